/*
 * Shows a reference axis in the model tree and the OpenGL view. The node reads location,
 * direction, name and color from a RefAxisObject that several node copies share, and maps location
 * and direction through the parent file's transformation. It compiles the axis into a display list
 * named m_RedrawGLId: CreateDisplayItem refreshes text and bounding box and drops the list, and
 * ReDraw recompiles it on demand before calling it. Each node registers in the shared object's
 * TreeNodes, and DeleteNodeData deletes the object's data only when the last node leaves.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Tree node of a reference axis; its location and direction are held by a RefAxisObject,
    /// shared by the copies of the node.
    /// </summary>
    public class RefAxisNode : DisplayItemNode, IReferenceEntity, IReferenceEntityAxis, ITreeNodeInterface
    {
        /// <summary>
        /// Shared with every copy made by the copy constructor; its TreeNodes list holds the nodes
        /// that still use it.
        /// </summary>
        private RefAxisObject m_OrginalAxisItemObject;
        /// <summary>
        /// Display-list name drawn from UniqueIDGenerator, separate from m_NodeID, so each node
        /// copy compiles and calls a list of its own.
        /// </summary>
        private uint m_RedrawGLId;

        public RefAxisNode()
            : base()
        {
            // Each node takes two tags: m_NodeID, pushed as a pick name, and a second one used as
            // its display-list name.
            this.m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
            this.m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
        }

        public RefAxisNode(RefAxisNode refAxisNode)
            : base()
        {
            if (refAxisNode != null)
            {
                this.Text = refAxisNode.Text;
                this.m_OrginalAxisItemObject = refAxisNode.m_OrginalAxisItemObject;
                // DeleteNodeData later undoes this registration; the shared object keeps its data
                // while any registered node remains.
                this.m_OrginalAxisItemObject.TreeNodes.Add(this);
                this.m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
                this.m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
            }
        }

        public DRARINIXItemObjects OriginalDataObject
        {
            set { this.m_OrginalAxisItemObject = value as RefAxisObject; }
            get { return this.m_OrginalAxisItemObject; }
        }

        public unsafe void SetLocation(double* Location_in)
        {
            this.m_OrginalAxisItemObject.SetLocation(Location_in);
        }

        public unsafe void GetLocation(ref double* Location_out)
        {
            this.m_OrginalAxisItemObject.GetLocation(ref Location_out);
        }

        public unsafe void SetDirection(double* Direction_in)
        {
            this.m_OrginalAxisItemObject.SetDirection(Direction_in);
        }

        public unsafe void GetDirection(ref double* Direction_out)
        {
            this.m_OrginalAxisItemObject.GetDirection(ref Direction_out);
        }

        /// <summary>
        /// The location in the coordinates of the model, through the parent file's placement.
        /// </summary>
        public EsPoint GetTransformedLocation()
        {
            EsPoint LocationPoint = new EsPoint(this.m_OrginalAxisItemObject.GetLocation());
            // A node that is not yet under a parent reports the stored location untransformed.
            if ((FileItemNode)this.Parent == null)
            {
                return LocationPoint;
            }
            EsTransfMatrix TranSformMatrix = new EsTransfMatrix(((FileItemNode)this.Parent).GetTransformation_Cum());
            return TranSformMatrix.Transform(LocationPoint);
        }

        /// <summary>
        /// The axis direction in the coordinates of the model.
        /// </summary>
        public EsVector GetTransformedNormalDirection()
        {
            EsVector Direction = new EsVector(this.m_OrginalAxisItemObject.GetDirection());
            if ((FileItemNode)this.Parent == null)
            {
                return Direction;
            }
            EsTransfMatrix TranSformMatrix = new EsTransfMatrix(((FileItemNode)this.Parent).GetTransformation_Cum());
            return TranSformMatrix.Transform(Direction);
        }

        public void DeleteNodeData()
        {
            this.m_OrginalAxisItemObject.TreeNodes.Remove(this);
            // Example: two copies share the object. Removing the first leaves Count 1 and the data
            // is kept; removing the second reaches 0 and the data is deleted.
            if (this.m_OrginalAxisItemObject.TreeNodes.Count == 0)
            {
                this.m_OrginalAxisItemObject.DeleteNodeObjectData();
            }
            // After this the node holds no object, so the methods that read
            // m_OrginalAxisItemObject are not to be called on it again.
            this.m_OrginalAxisItemObject = null;
        }

        public void CreateDisplayItem(DRARINIXColor RootColor)
        {
            this.CreateDisplayItem();
        }

        public void CreateDisplayItem()
        {
            // Clearing first keeps repeated calls from stacking a second icon.
            this.LeftImages.Clear();
            this.LeftImages.Add(Properties.Resources.Axis);
            string strCADName = string.Empty;
            // The native CAD name is shown only when this setting is on and the name is non-empty;
            // otherwise the shared object's NODENAME is used.
            if (CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
            {
                strCADName = this.GetNativeCADName(this);
            }
            this.Text = string.IsNullOrEmpty(strCADName) ? this.m_OrginalAxisItemObject.NODENAME : strCADName;
            this.SetNodeTextColor();
            this.UpdateBBox();
            // Dropping the compiled list makes the next ReDraw rebuild it from the current color,
            // location and direction.
            if (DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
            {
                DisplayUtility.GlUtility.DeleteGLList(this.m_RedrawGLId);
            }
        }

        public void DisplayBBoxComputationAlone()
        {
        }

        /// <summary>
        /// The box of an axis is its location point.
        /// </summary>
        private void UpdateBBox()
        {
            // The axis contributes a zero-size box at its transformed location. For example,
            // location (10, 0, 5) gives xmin = xmax = 10, ymin = ymax = 0 and zmin = zmax = 5; a
            // null coord leaves the default Box3D.
            double[] location = this.GetTransformedLocation().coord;
            Box3D eachBox = new Box3D();
            if (location != null)
            {
                eachBox.xmax = eachBox.xmin = location[0];
                eachBox.ymax = eachBox.ymin = location[1];
                eachBox.zmax = eachBox.zmin = location[2];
            }
            SetNodeBoundingBox(eachBox);
            UpdateBoundingBox(eachBox);
        }

        public bool RenderNode(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
        {
            return true;
        }

        public ENTITYTYPE GetEntityType(Int32 nEntityID)
        {
            return ENTITYTYPE.ENT_POINT;
        }

        public void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire)
        {
        }

        public void ProcessExclude()
        {
            this.Visible = false;
            // An excluded axis keeps its data, but its box is reset to an empty Box3D;
            // ProcessInclude recomputes the box.
            this.SetNodeBoundingBox(new Box3D());
        }

        public void ProcessInclude()
        {
            this.Visible = true;
            this.UpdateBBox();
        }

        public NODETYPE GetDisplayNodeType()
        {
            return NODETYPE.ESC_REFERENCE_AXIS;
        }

        public void ReDraw()
        {
            // Hidden nodes (ISVISIBILE 0) are neither compiled nor called.
            if (this.ISVISIBILE == 0)
                return;
            // Compiles lazily: the first ReDraw after construction, or after CreateDisplayItem
            // dropped the list, builds it with Draw.
            if (!DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
                this.Draw();
            DisplayUtility.GlUtility.GlSettingsON();
            DisplayUtility.GlUtility.CallList(this.m_RedrawGLId);
            DisplayUtility.GlUtility.GLSettingsOFF();
        }

        /// <summary>
        /// Compiles the axis, as a line of fixed length from its location along its direction,
        /// into the node's display list, named for picking by key and node id.
        /// </summary>
        public void Draw()
        {
            if (this.ISVISIBILE == 0)
                return;
            // Any earlier list under the same name is deleted before recompiling.
            if (DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
                DisplayUtility.GlUtility.DeleteGLList(this.m_RedrawGLId);
            DisplayUtility.GlUtility.GlSettingsON();
            // Key must convert to a uint, since it becomes the first pick name.
            uint PRIVATE_KEY = Convert.ToUInt32(this.Key);
            DisplayUtility.GlUtility.CreateNewList(this.m_RedrawGLId);
            // Two names are pushed, key then node id, so a selection hit on the axis carries both.
            // The two pops below keep the name stack balanced inside the list.
            DisplayUtility.GlUtility.GlPushName(PRIVATE_KEY);
            DisplayUtility.GlUtility.GlPushName(this.m_NodeID);
            DRARINIXColor RGBColor = this.GetColor();
            float[] color = new float[] { (float)RGBColor.Red, (float)RGBColor.Green, (float)RGBColor.Blue, 1f };
            // When NeedCADBackGroundColor is off, the CAD color is replaced by opaque blue (0, 0,
            // 1, 1).
            if (!GeneralSettings.CommonSettings.NeedCADBackGroundColor)
            {
                color[0] = 0;
                color[1] = 0;
                color[2] = 1;
            }
            double[] location = this.GetTransformedLocation().coord;
            double[] direction = this.GetTransformedNormalDirection().coord;
            // Normalized in place so DrawAxis receives a unit vector; for example, (0, 0, 4)
            // becomes (0, 0, 1).
            Vector.Normalize(ref direction);
            DisplayUtility.GlUtility.DrawAxis(location, direction, 50, color, 1.5f);
            DisplayUtility.GlUtility.GlPopName();
            DisplayUtility.GlUtility.GlPopName();
            this.UpdateBoundingBox(this.GetNodeBoundingBox());
            DisplayUtility.GlUtility.EndList();
            DisplayUtility.GlUtility.GLSettingsOFF();
        }

        public uint NODE_DRAW_GLLIST
        {
            get { return this.m_RedrawGLId; }
        }

        public void AddPickedDataToList(int First, int pickFilter, ref HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            // Recorded only when the caller's filter includes the reference-axis bit. The entry's
            // key pairs the hit index First with this node, and its value is the transformed axis
            // location rather than EntityInterSecPoint.
            if ((pickFilter & (int)PICKFILTER.PICKFILTER_REF_AXIS) == (int)PICKFILTER.PICKFILTER_REF_AXIS)
            {
                Entiy_PointTable.Add(new Pair(First, this), this.GetTransformedLocation());
            }
        }

        public bool IsPickable()
        {
            // Picking follows visibility: a hidden axis is never reported as pickable.
            return this.ISVISIBILE != 0;
        }

        public DRARINIXColor GetColor()
        {
            return this.m_OrginalAxisItemObject.GetColor();
        }

        public string GetName()
        {
            return this.m_OrginalAxisItemObject.NODENAME;
        }

        public void SetColor(DRARINIXColor drarinixColor)
        {
            // Stored as a text property; for example, red 255, green 0 and blue 0 become
            // "RGB(255,0,0)".
            string nodecolor = string.Format("RGB({0},{1},{2})", drarinixColor.Red.ToString(), drarinixColor.Green.ToString(), drarinixColor.Blue.ToString());
            this.AddInternalProperty(PROPERTY.PROP_ATTRIB_COLOUR, nodecolor, UNITS.UNITS_NOT_APPLICABLE, VALUE_TYPE.DRARINIX_STRING);
        }
    }
}
