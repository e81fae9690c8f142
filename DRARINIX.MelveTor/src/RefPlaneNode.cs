using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using UnifiedInterop;
using Infragistics.Win.UltraWinTree;
using System.Collections.Generic;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// RefPlaneNode
    /// </summary>
    public class RefPlaneNode : DisplayItemNode ,IReferenceEntity, IReferenceEntityPlane, ITreeNodeInterface
    {
        /// <summary>
        /// Shared plane data; copies made with the copy constructor point at the same object.
        /// </summary>
        private RefPlaneObject m_OrginalPlaneItemObject;
        /// <summary>
        /// Display list id, separate from the pick name held in m_NodeID.
        /// </summary>
        private uint m_RedrawGLId;

        /// <summary>
        /// Constructor
        /// </summary>
        public RefPlaneNode()
            : base()
        {
            this.m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
            this.m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refPlaneNode">RefPlaneNode</param>
        public RefPlaneNode(RefPlaneNode refPlaneNode)
            : base()
        {
            // A null source leaves the node with no data object and no ids.
            if (refPlaneNode != null)
            {
                this.Text = refPlaneNode.Text;
                this.m_OrginalPlaneItemObject = refPlaneNode.m_OrginalPlaneItemObject;
                // Adding this node keeps the share count that DeleteNodeData checks.
                this.m_OrginalPlaneItemObject.TreeNodes.Add(this);
                this.m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
                this.m_RedrawGLId = (uint)UniqueIDGenerator.GetUniqueTag();
            }
        }

        public DRARINIXItemObjects OriginalDataObject
        {
            set
            {
                // A value of any other type sets the field to null.
                this.m_OrginalPlaneItemObject = value as RefPlaneObject;
            }
            get
            {
                return this.m_OrginalPlaneItemObject;
            }
        }

        /// <summary>
        /// Method to set the location of the reference plane
        /// </summary>
        /// <param name="Location_in">location of the reference plane</param>
        public unsafe void SetLocation(double* Location_in)
        {
            this.m_OrginalPlaneItemObject.SetLocation(Location_in);
        }
        /// <summary>
        /// Method to get the location of the reference plane
        /// </summary>
        /// <param name="Location_out">location of the reference plane</param>
        public unsafe void GetLocation(ref double* Location_out)
        {
            this.m_OrginalPlaneItemObject.GetLocation(ref Location_out);
        }
        /// <summary>
        /// Gets the location of the of the reference plane after taking in account
        /// of transformation of the parent node
        /// </summary>
        /// <returns>transformed location of the ref plane</returns>
        public EsPoint GetTransformedLocation()
        {
            EsPoint LocationPoint = new EsPoint(this.m_OrginalPlaneItemObject.GetLocation());
            // With no parent the local location is returned; a parent that is not a FileItemNode
            // throws on the cast.
            if ((FileItemNode)this.Parent == null)
            {
                return LocationPoint;
            }
            EsTransfMatrix TranSformMatrix = new EsTransfMatrix(((FileItemNode)this.Parent).GetTransformation_Cum());
            EsPoint TranSFormedLocationPoint = TranSformMatrix.Transform(LocationPoint);
            return TranSFormedLocationPoint;
        }
        /// <summary>
        /// Gets the normal direction of the  reference plane after taking in account
        /// of transformation of the parent node
        /// </summary>
        /// <returns>transformed normal direction of the ref plane</returns>
        public EsVector GetTransformedNormalDirection()
        {
            // Directions are put through the same matrix as the location; the result is not
            // normalized here, while Draw does normalize.
            EsVector NormalDir = new EsVector(this.m_OrginalPlaneItemObject.GetNormalDirection());
            if ((FileItemNode)this.Parent == null)
            {
                return NormalDir;
            }
            EsTransfMatrix TranSformMatrix = new EsTransfMatrix(((FileItemNode)this.Parent).GetTransformation_Cum());
            EsVector TranSFormedNormalDir = TranSformMatrix.Transform(NormalDir);
            return TranSFormedNormalDir;
        }
        /// <summary>
        /// Gets the reference direction of the  reference plane after taking in account
        /// of transformation of the parent node
        /// </summary>
        /// <returns>transformed reference direction of the ref plane</returns>
        public EsVector GetTransformedRefDirection()
        {
            EsVector RefDir = new EsVector(this.m_OrginalPlaneItemObject.GetReferenceDirection());
            if ((FileItemNode)this.Parent == null)
            {
                return RefDir;
            }
            EsTransfMatrix TranSformMatrix = new EsTransfMatrix(((FileItemNode)this.Parent).GetTransformation_Cum());
            EsVector TranSFormedRefDir = TranSformMatrix.Transform(RefDir);
            return TranSFormedRefDir;
        }
        /// <summary>
        /// Method to set the normal direction of the reference plane
        /// </summary>
        /// <param name="NormalDirection_in">normal direction of the reference plane</param>
        public unsafe void SetNormalDirection(double* NormalDirection_in)
        {
            this.m_OrginalPlaneItemObject.SetNormalDirection(NormalDirection_in);
        }
        /// <summary>
        /// Method to get the normal direction of the reference plane
        /// </summary>
        /// <param name="NormalDirection_out">normal direction of the reference plane</param>
        public unsafe void GetNormalDirection(ref double* NormalDirection_out)
        {
            this.m_OrginalPlaneItemObject.GetNormalDirection(ref NormalDirection_out);
        }
        /// <summary>
        /// Method to set the reference direction of the reference plane
        /// </summary>
        /// <param name="ReferenceDirection_in">reference direction of the reference plane</param>
        public unsafe void SetReferenceDirection(double* ReferenceDirection_in)
        {
            this.m_OrginalPlaneItemObject.SetReferenceDirection(ReferenceDirection_in);
        }
        /// <summary>
        /// Method to get the reference direction of the reference plane
        /// </summary>
        /// <param name="ReferenceDirection_out">reference direction of the reference plane</param>
        public unsafe void GetReferenceDirection(ref double* ReferenceDirection_out)
        {
            this.m_OrginalPlaneItemObject.GetReferenceDirection(ref ReferenceDirection_out);
        }
        /// <summary>
        /// Deletes the reference plane
        /// </summary>
        public void DeleteNodeData()
        {
            this.m_OrginalPlaneItemObject.TreeNodes.Remove(this);
            // The plane data is only cleared when no other tree node still shares it.
            if (this.m_OrginalPlaneItemObject.TreeNodes.Count == 0)
            {
                this.m_OrginalPlaneItemObject.DeleteNodeObjectData();
            }
            // Later calls that use the data object will throw after this.
            this.m_OrginalPlaneItemObject = null;
        }

        /// <summary>
        /// Creates and assigns the display attributes for the node
        /// </summary>
        public void CreateDisplayItem(DRARINIXColor RootColor)
        {
            // RootColor is not used.
            this.CreateDisplayItem();
        }
         public void CreateDisplayItem()
        {
            this.LeftImages.Clear();
            this.LeftImages.Add(Properties.Resources.Plane);

            string strCADName = string.Empty;
            if (CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
            {
                // A non-empty native CAD name replaces the cached node name in the tree.
                strCADName = this.GetNativeCADName(this);
            }

            if (string.IsNullOrEmpty(strCADName))
            {
                this.Text = this.m_OrginalPlaneItemObject.NODENAME;
            }
            else
            {
                this.Text = strCADName;
            }
            this.SetNodeTextColor();
            // The box is refreshed before the list is cleared, so the next Draw merges the current
            // box.
            this.UpdateBBox();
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
            // Only the plane's location is used, so the box is a point and not the drawn extent of
            // the plane.
            refPointlocation = this.m_OrginalPlaneItemObject.GetLocation();
            double[] locationCnvt = new double[3];

            double[,] parentCumTrans = null;
            if (this.Parent != null)
            {
                parentCumTrans = ((FileItemNode)this.Parent).GetTransformation_Cum();
                if (parentCumTrans != null)
                {
                    // If the transform returns null the local location is kept.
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
            if (refPointlocation != null)
            {
                eachBox.xmax = eachBox.xmin = refPointlocation[0];
                eachBox.ymax = eachBox.ymin = refPointlocation[1];
                eachBox.zmax = eachBox.zmin = refPointlocation[2];
            }
            SetNodeBoundingBox(eachBox);
            UpdateBoundingBox(eachBox);
        }
        /// <summary>
        /// Renders the reference plane
        /// </summary>
        /// <param name="nEntityType">type of the entity to render</param>
        /// <param name="InstanceColor">instance color</param>
        /// <param name="bPushNodeID">true to push node id</param>
        /// <param name="bRenderTranspEnt">true to render transparent entity</param>
        /// <returns>true if successful</returns>
        public bool RenderNode(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
        {
            // Nothing is drawn here; drawing goes through Draw and ReDraw.
            return true;
        }
        /// <summary>
        /// Method to get the entity type
        /// </summary>
        /// <returns>entity type</returns>
        public ENTITYTYPE GetEntityType(Int32 nEntityID)
        {
            // Planes report the point entity type, as written.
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
        /// Exclude the reference plane from the scene graph
        /// </summary>
        public void ProcessExclude()
        {
            this.Visible = false;
            // An empty box removes the excluded plane from bounding sums until ProcessInclude.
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
            return NODETYPE.DISPLAY_NODETYPE_REFPLANE;
        }
        /// <summary>
        /// Renders the reference plane on top of the screen.
        /// </summary>
        public void ReDraw()
        {
            if (this.ISVISIBILE == 0)
                return;
            // The list is built lazily when it is missing, for example after CreateDisplayItem.
            if (!DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
                this.Draw();
            DisplayUtility.GlUtility.GlSettingsON();
            // Unlike the point node, no blend or point size is set before the replay.
            DisplayUtility.GlUtility.CallList(this.m_RedrawGLId);
            DisplayUtility.GlUtility.GLSettingsOFF();
        }
        /// <summary>
        /// This is used to set the Plane with the Transformation matrix
        /// </summary>
        public void Draw()
        {
            // Hidden planes are not rebuilt, and an older list stays.
            if (this.ISVISIBILE == 0)
                return;
            if (DisplayUtility.GlUtility.IsGLList(this.m_RedrawGLId))
                DisplayUtility.GlUtility.DeleteGLList(this.m_RedrawGLId);
            DisplayUtility.GlUtility.GlSettingsON();
            float[] currLineWidth = new float[1];
            OpenGL.gl.GetFloatv((int)OpenGL.GetTarget.LineWidth, currLineWidth);
            // The key must parse as an unsigned integer or Convert throws.
            uint PRIVATE_KEY = Convert.ToUInt32(this.Key);
            DisplayUtility.GlUtility.CreateNewList(this.m_RedrawGLId);
            float PlaneSize = 1.5f;
            // Key then node id go on the name stack for picking; there are two pops to match.
            DisplayUtility.GlUtility.GlPushName(PRIVATE_KEY);
            DisplayUtility.GlUtility.GlPushName(this.m_NodeID);
            float[] color = new float[4];
            DRARINIXColor RGBColor = this.GetColor();
            color[0] = (float)RGBColor.Red;
            color[1] = (float)RGBColor.Green;
            color[2] = (float)RGBColor.Blue;
            color[3] = 1f;
            double[] locationPoint = new double[3];
            double[] NormalDir = new double[3];
            double[] RefDir = new double[3];
            // These arrays come from the data object and may be null if their elements are
            // missing.
            locationPoint = this.m_OrginalPlaneItemObject.GetLocation();
            NormalDir = this.m_OrginalPlaneItemObject.GetNormalDirection();
            RefDir = this.m_OrginalPlaneItemObject.GetReferenceDirection();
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
                    // Directions are changed by the same cumulative matrix as the location, then
                    // normalized below, so scaling in the matrix does not change the drawn size.
                    NormalDir = VectorMath.Vector3DTran(parentCumTrans, NormalDir);
                    RefDir = VectorMath.Vector3DTran(parentCumTrans, RefDir);
                }
            }
            // Normalize is applied even when there is no parent, so unnormalized stored directions
            // still draw correctly.
            Vector.Normalize(ref NormalDir);
            Vector.Normalize(ref RefDir);
            // Without the CAD background color setting the plane is always drawn blue and the
            // stored color is ignored.
            if (!GeneralSettings.CommonSettings.NeedCADBackGroundColor)
            {
                color[0] = 0;
                color[1] = 0;
                color[2] = 1;
            }
            
            // The 25.0 extent and the 1.5 size are fixed; they do not depend on the model or the
            // unit.
            DisplayUtility.GlUtility.DrawPlane(locationPoint, NormalDir, RefDir, 25.0, color, PlaneSize, false, new float[] { 1f, 1f, 1f, 1f });
            locationPoint = null;
            NormalDir = null;
            RefDir = null;
            locationCnvtTemp = null;
            parentCumTrans = null;
            DisplayUtility.GlUtility.GlPopName();
            DisplayUtility.GlUtility.GlPopName();                                            
            // Merges the box last stored by UpdateBBox, which covers the plane's location only.
            this.UpdateBoundingBox(this.GetNodeBoundingBox());
            // The saved line width is restored inside the list before it closes, so replaying the
            // list does not leave DrawPlane's width in place.
            OpenGL.gl.LineWidth(currLineWidth[0]);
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
            // The world location is used as the hit point, and EntityInterSecPoint is not used.
            EsPoint RefPlaneLocation = this.GetTransformedLocation();
            // Planes are only added when every bit of PICK_PLANE is set in the filter.
            if ((pickFilter & (int)Pick_Filter.PICK_PLANE) == (int)Pick_Filter.PICK_PLANE)
            {
                // HybridDictionary.Add throws if the same key is already in the table.
                Entiy_PointTable.Add(new Pair(First, this), RefPlaneLocation);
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
        /// Gets the color of the reference plane
        /// </summary>
        /// <returns>color of the reference plane</returns>
        public DRARINIXColor GetColor()
        {
            return (this.m_OrginalPlaneItemObject.GetColor());
        }
        /// <summary>
        /// Gets the name of the reference plane
        /// </summary>
        /// <returns>name of the reference plane</returns>
        public string GetName()
        {
            return (this.m_OrginalPlaneItemObject.NODENAME);
        }

        /// <summary>
        /// Sets the color of the reference plane
        /// </summary>
        /// <param name="drarinixColor">color to be applied</param>
        public void SetColor(DRARINIXColor drarinixColor)
        {
            // The color goes into an internal property as "RGB(r,g,b)" text; GetColor reads from
            // the data object, not from this property.
            string nodecolor = string.Format("RGB({0},{1},{2})", drarinixColor.Red.ToString(), drarinixColor.Green.ToString(), drarinixColor.Blue.ToString());
            this.AddInternalProperty(PROPERTY.PROP_ATTRIB_COLOUR, nodecolor, UNITS.UNITS_NOT_APPLICABLE, VALUE_TYPE.DRARINIX_STRING);
        }
    }
}
