using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using UnifiedInterop;
using Infragistics.Win.UltraWinTree;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// This class represents a Tree Node of reference point
    /// </summary>
    public class ReferencePointNode : DisplayItemNode ,IReferenceEntity, IReferenceEntityPoint, ITreeNodeInterface
    {
        /// <summary>
        /// Display list id for this node, drawn by Draw and replayed by ReDraw; a fresh tag is
        /// taken per node so copies never share a list.
        /// </summary>
        private uint m_RedrawGLId;
        /// <summary>
        /// Shared data object; several tree nodes can point at the same instance, and it tracks
        /// them in its TreeNodes list.
        /// </summary>
        private ReferencePointObject m_OrginalPointNodeObj;

        /// <summary>
        /// Creates an instance of the class ReferencePointNode
        /// </summary>
        public ReferencePointNode()
            : base()
        {
            // Both ids come from the same generator so the pick name and the display list id are
            // distinct per node.
            this.m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
            this.m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
        }
        /// <summary>
        /// Creates an instance of the class ReferencePointNode by cloning the
        /// given reference point node
        /// </summary>
        /// <param name="refPointNode">reference point node to be cloned</param>
        public ReferencePointNode(ReferencePointNode refPointNode)
            : base()
        {
            // A null source leaves the node without a data object and without ids, so later calls
            // that use m_OrginalPointNodeObj will throw.
            if (refPointNode != null)
            {
                this.Text = refPointNode.Text;
                // The copy shares the source's data object rather than duplicating it, so location
                // and color edits show in both nodes.
                this.m_OrginalPointNodeObj = refPointNode.m_OrginalPointNodeObj;
                // Registering here keeps the count that DeleteNodeData relies on; the shared data
                // is only cleared once every node has left the list.
                this.m_OrginalPointNodeObj.TreeNodes.Add(this);
                this.m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
                this.m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
            }
        }
        /// <summary>
        /// Gets or sets the original corresponding data object
        /// </summary>
        public DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                return this.m_OrginalPointNodeObj;
            }
            set
            {
                // A value that is not a ReferencePointObject sets the field to null instead of
                // throwing.
                this.m_OrginalPointNodeObj = value as ReferencePointObject;
            }
        }
        /// <summary>
        /// Sets the location of the reference point
        /// </summary>
        /// <param name="Location_in">location of the reference point</param>
        public unsafe void SetLocation(double* Location_in)
        {
            this.m_OrginalPointNodeObj.SetLocation(Location_in);
        }
        /// <summary>
        /// Gets the current location of the reference point
        /// </summary>
        /// <param name="Location_out">address to the pre allocated array</param>
        public unsafe void GetLocation(ref double* Location_out)
        {
            this.m_OrginalPointNodeObj.GetLocation(ref Location_out);
        }
        /// <summary>
        /// Gets the transformed location of the reference point
        /// </summary>
        public EsPoint GetTransformedLocation()
        {
            EsPoint LocationPoint = new EsPoint(this.m_OrginalPointNodeObj.GetLocation());
            // With no parent the stored location is returned untransformed. A parent that is not a
            // FileItemNode makes the cast throw.
            if ((FileItemNode)this.Parent == null)
            {
                return LocationPoint;
            }
            EsTransfMatrix TranSformMatrix = new EsTransfMatrix(((FileItemNode)this.Parent).GetTransformation_Cum());
            EsPoint TranSFormedLocationPoint = TranSformMatrix.Transform(LocationPoint);
            return TranSFormedLocationPoint;
        }
        /// <summary>
        /// Deletes the reference point
        /// </summary>
        public void DeleteNodeData()
        {
            // Unregister first so the count below reflects only the nodes still using the data.
            this.m_OrginalPointNodeObj.TreeNodes.Remove(this);
            // The XML data is only cleared when this was the last node sharing it; other copies
            // keep working otherwise.
            if (this.m_OrginalPointNodeObj.TreeNodes.Count == 0)
            {
                this.m_OrginalPointNodeObj.DeleteNodeObjectData();
            }
            // After this call the node has no data object, and any method that reads it will
            // throw.
            this.m_OrginalPointNodeObj = null;
        }

        /// <summary>
        /// Creates and assigns the display attributes for the node
        /// </summary>
        public void CreateDisplayItem(DRARINIXColor RootColor)
        {
            // The root color is not used; the color always comes from the data object.
            this.CreateDisplayItem();
        }
        public void CreateDisplayItem()
        {
            this.LeftImages.Clear();
            this.LeftImages.Add(Properties.Resources.Point);

            string strCADName = string.Empty;
            if (CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
            {
                // The native CAD name wins when the setting is on and it is not empty; otherwise
                // the cached node name is shown.
                strCADName = this.GetNativeCADName(this);
            }

            if (string.IsNullOrEmpty(strCADName))
            {
                this.Text = this.m_OrginalPointNodeObj.NODENAME;
            }
            else
            {
                this.Text = strCADName;
            }
            this.SetNodeTextColor();
            // The bounding box is refreshed before the list is dropped, so the next Draw reports
            // the current box.
            this.UpdateBBox();
            // Dropping the display list makes the next ReDraw rebuild it from the current location
            // and color.
            this.ClearGlList();
        }

        private void ClearGlList()
        {
            if (DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
            {
                DisplayUtility.GlUtility.DeleteGLList(this.m_RedrawGLId);
            }
        }
        /// <summary>
        /// Compute the bounding box of an active node in the Tree View.
        /// </summary>
        public void DisplayBBoxComputationAlone()
        {
            return;
        }
        /// <summary>
        /// Computes and updates the bounding box
        /// </summary>
        private void UpdateBBox()
        {
            double[] refPointlocation = new double[3];
            // The preallocated array is replaced by the one GetLocation returns, which is null
            // when the Location element is missing.
            refPointlocation = this.m_OrginalPointNodeObj.GetLocation();
            double[] locationCnvt = new double[3];

            double[,] parentCumTrans = null;
            if (this.Parent != null)
            {
                parentCumTrans = ((FileItemNode)this.Parent).GetTransformation_Cum();
                if (parentCumTrans != null)
                {
                    // The point is moved into the parent's cumulative frame; if the transform
                    // returns null the local coordinates are kept.
                    locationCnvt = Matrix4X4.TransformPoint(parentCumTrans, refPointlocation);
                    if (locationCnvt != null)
                    {
                        refPointlocation[0] = locationCnvt[0];
                        refPointlocation[1] = locationCnvt[1];
                        refPointlocation[2] = locationCnvt[2];
                    }
                }
            }
            Box3D eachBox = new Box3D();
            // Without a location the box is left at its default value.
            if (refPointlocation != null)
            {
                // A point gives a zero-size box, with min equal to max on every axis.
                eachBox.xmax = eachBox.xmin = refPointlocation[0];
                eachBox.ymax = eachBox.ymin = refPointlocation[1];
                eachBox.zmax = eachBox.zmin = refPointlocation[2];
            }
            // The node's own box is stored first, then merged into the wider bounding box.
            SetNodeBoundingBox(eachBox);
            UpdateBoundingBox(eachBox);
        }
        /// <summary>
        /// Renders the reference point
        /// </summary>
        /// <param name="nEntityType">type of the entity to render</param>
        /// <param name="InstanceColor">instance color</param>
        /// <param name="bPushNodeID">true to push node id</param>
        /// <param name="bRenderTranspEnt">true to render transparent entity</param>
        /// <returns>true if successful</returns>
        public bool RenderNode(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
        {
            // Nothing is drawn here; the point is only drawn through Draw and ReDraw.
            return true;
        }
        /// <summary>
        /// Method to get the entity type
        /// </summary>
        /// <returns>entity type</returns>
        public ENTITYTYPE GetEntityType(Int32 nEntityID)
        {
            return ENTITYTYPE.ENT_POINT;
        }
        /// <summary>
        /// Method to get the scene's bounding box without any wirebodies
        /// </summary>
        /// <param name="BBoxWithoutWire">the variable to store bounding box without wirebody</param>
        public void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire)
        {
        }
        /// <summary>
        /// Exclude the reference point from the scene graph
        /// </summary>
        public void ProcessExclude()
        {
            this.Visible = false;
            // An empty box takes the excluded point out of bounding box sums; ProcessInclude
            // recomputes it.
            this.SetNodeBoundingBox(new Box3D());
        }
        /// <summary>
        /// Include the Node in the scene graph
        /// </summary>
        public void ProcessInclude()
        {
            this.Visible = true;
            this.UpdateBBox();
        }
        /// <summary>
        /// Gets the display node type
        /// </summary>
        /// <returns>display node type</returns>
        public NODETYPE GetDisplayNodeType()
        {
            return NODETYPE.DISPLAY_NODETYPE_REFPOINT;
        }
        /// <summary>
        /// Renders the reference point on top of the screen.
        /// </summary>
        public void ReDraw()
        {
            if (this.ISVISIBILE == 0)
                return;
            // The list is built lazily, so the first ReDraw after CreateDisplayItem or a delete
            // calls Draw.
            if (!DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
                this.Draw();
            DisplayUtility.GlUtility.GlSettingsON();
            // Blending is turned on with the value as written before the stored list is replayed.
            DisplayUtility.GlUtility.BlendON(516);
            // Point size is set outside the list, so it applies every time the list is replayed.
            OpenGL.gl.PointSize(3.0f);
            DisplayUtility.GlUtility.CallList(this.m_RedrawGLId);
            DisplayUtility.GlUtility.GLSettingsOFF();
        }
        /// <summary>
        /// Builds the display list of the reference point with the transformation matrix
        /// </summary>
        public void Draw()
        {
            // A hidden node neither builds nor refreshes its list; any old list is left as it is.
            if (this.ISVISIBILE == 0)
                return;
            if (DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
                DisplayUtility.GlUtility.DeleteGLList(this.m_RedrawGLId);
            DisplayUtility.GlUtility.GlSettingsON();
            float[] currLineWidth = new float[1];
            // The current line width is saved so it can be restored before the list ends.
            OpenGL.gl.GetFloatv((int)OpenGL.GetTarget.LineWidth, currLineWidth);
            // The tree key must parse as an unsigned integer; any other key makes Convert throw.
            uint PRIVATE_KEY = Convert.ToUInt32(this.Key);
            DisplayUtility.GlUtility.CreateNewList(this.m_RedrawGLId);
            // Two names are pushed, key first and node id second, so a pick hit carries both; the
            // two pops below must match.
            DisplayUtility.GlUtility.GlPushName(PRIVATE_KEY);
            DisplayUtility.GlUtility.GlPushName(this.m_NodeID);
            float[] color = new float[4];
            DRARINIXColor RGBColor = this.GetColor();
            color[0] = (float)RGBColor.Red;
            color[1] = (float)RGBColor.Green;
            color[2] = (float)RGBColor.Blue;
            // The point is drawn fully opaque whatever the stored color is.
            color[3] = 1f;
            double[] locationPoint = new double[3];
            // The location array from the data object is changed in place by the transform step
            // below.
            locationPoint = this.m_OrginalPointNodeObj.GetLocation();
            double[,] parentCumTrans = null;
            double[] locationCnvtTemp = new double[3];
            if (this.Parent != null)
            {
                parentCumTrans = ((FileItemNode)this.Parent).GetTransformation_Cum();
                if (parentCumTrans != null)
                {
                    locationCnvtTemp = Matrix4X4.TransformPoint(parentCumTrans, locationPoint);
                    if (locationCnvtTemp != null)
                    {
                        locationPoint[0] = locationCnvtTemp[0];
                        locationPoint[1] = locationCnvtTemp[1];
                        locationPoint[2] = locationCnvtTemp[2];
                    }
                }
            }
            DisplayUtility.GlUtility.RenderPoint(locationPoint, color);
            locationPoint = null;
            locationCnvtTemp = null;
            parentCumTrans = null;
            DisplayUtility.GlUtility.GlPopName();
            DisplayUtility.GlUtility.GlPopName();
            // The box passed in is the one last stored by UpdateBBox; it is not recomputed from
            // the drawn point.
            this.UpdateBoundingBox(this.GetNodeBoundingBox());
            OpenGL.gl.LineWidth(currLineWidth[0]);
            // EndList comes after the line width restore, so the restore is recorded in the list
            // as well.
            DisplayUtility.GlUtility.EndList();
            DisplayUtility.GlUtility.GLSettingsOFF();
        }
        /// <summary>
        /// Gets this node display list ID
        /// </summary>
        public uint NODE_DRAW_GLLIST
        {
            get { return this.m_RedrawGLId; }
        }
        /// <summary>
        /// Adds the picked data to list
        /// </summary>
        /// <param name="First">top node of the tree</param>
        /// <param name="pickFilter">pick filter type</param>
        /// <param name="Entiy_PointTable">list containing all the picked objects</param>
        /// <param name="EntityInterSecPoint">point of intersection on picked object</param>
        /// <param name="IsSelectOther">flag to select same object</param>
        public void AddPickedDataToList(int First, int pickFilter, ref HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            // The world location is stored as the hit point, and EntityInterSecPoint is not used.
            EsPoint RefPointLocation = this.GetTransformedLocation();
            // The point is only added when the filter has every bit of PICK_ENTITY set.
            if ((pickFilter & (int)Pick_Filter.PICK_ENTITY) == (int)Pick_Filter.PICK_ENTITY)
            {
                // HybridDictionary.Add throws if an equal key is already in the table.
                Entiy_PointTable.Add(new Pair(First, this), RefPointLocation);
            }
        }
        /// <summary>
        /// Checks if a node is pickable
        /// </summary>
        /// <returns>true if node is pickable</returns>
        public bool IsPickable()
        {
            if (this.ISVISIBILE == 0) return false;
            return true;
        }
        /// <summary>
        /// Gets the color of the reference point
        /// </summary>
        /// <returns>color of the reference point</returns>
        public DRARINIXColor GetColor()
        {
            return (this.m_OrginalPointNodeObj.GetColor());
        }
        /// <summary>
        /// Gets the name of the reference point
        /// </summary>
        /// <returns>name of the reference point</returns>
        public string GetName()
        {
            return (this.m_OrginalPointNodeObj.NODENAME);
        }
        /// <summary>
        /// Sets the color of the reference point
        /// </summary>
        /// <param name="drarinixColor">color to be applied</param>
        public void SetColor(DRARINIXColor drarinixColor)
        {
            // The color is saved as text such as "RGB(255,0,0)" in an internal property; GetColor
            // reads the data object's color property, not this node.
            string nodecolor = string.Format("RGB({0},{1},{2})", drarinixColor.Red.ToString(), drarinixColor.Green.ToString(), drarinixColor.Blue.ToString());
            this.AddInternalProperty(PROPERTY.PROP_ATTRIB_COLOUR, nodecolor, UNITS.UNITS_NOT_APPLICABLE, VALUE_TYPE.DRARINIX_STRING);
        }
    }
}
