/*
 * Creates datum coordinate systems, axes, planes and points from the dialog's input controls, and
 * moves or copies an existing datum entity by a translation or rotation. Each create button calls
 * CreateSelectedDatumNode, which reads the active tab's controls and hands the values to
 * CreateDatumEntityNode. The handler then resets the shared m_dPreview* vectors and calls
 * MakeUIReadyForNextUse. Move and copy share one path. UpdateParamsFromSelRefNode loads the picked
 * entity into the m_dPreview* fields in world terms, and GetTransformationMatrix builds a matrix
 * from the combo box choice and the reference CSys. Copy then creates a new entity from the
 * transformed preview values, while move changes the source data object in place. The m_dPreview*
 * arrays carry state between these calls, so they must be reloaded from the pick before any matrix
 * is applied to them.
 */
using System;
using System.Web;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using UnifiedInterop;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor;
using DRARINIX.DraveTia;
using DRARINIX.CybeLor;
using UnifiedInterop;
using DRARINIX.DisplayComponent;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.TalviNix;
using DRARINIX.CADDocuments;
using DRARINIX.DisplayUtility;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// CAD feature class for making new datum Csys node.
    /// </summary>
    public partial class CreateCSys : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Sizes the tab control to the background panel of the tab that just became active, so
        /// each page's content fits. The key "tab1" maps to the move/copy panel. Any key not listed
        /// here leaves the size unchanged.
        /// </summary>
        private void drarinixTabControl1_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
        {
            switch (e.Tab.Key)
            {
                case "C-Sys":
                    {
                        this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixCsysBGPanel.Width, this.drarinixCsysBGPanel.Height);
                        break;
                    }
                case "Axis":
                    {
                        this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixAxisBGPanel.Width, this.drarinixAxisBGPanel.Height);
                        break;
                    }
                case "Plane":
                    {
                        this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixPlaneBGPanel.Width, this.drarinixPlaneBGPanel.Height);
                        break;
                    }
                case "Point":
                    {
                        this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixPointBGPanel.Width, this.drarinixPointBGPanel.Height);
                        break;
                    }
                case "tab1":
                    {
                        this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixMoveCysBGPanel.Width, this.drarinixMoveCysBGPanel.Height);
                        break;
                    }
            }
        }

        /// <summary>
        /// The answer is fixed at false and does not depend on any state of the dialog.
        /// </summary>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Cancels the current feature through the document. With no document attached, the click
        /// does nothing.
        /// </summary>
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            if (this.CADDocument != null)
            {
                this.CADDocument.ResetFeature();
            }
        }

        /// <summary>
        /// Creates the coordinate system. On failure it returns before touching the preview
        /// vectors, so the entered values stay available for correction. On success the preview
        /// frame goes back to its defaults: origin, normal +Z and reference +X. With these values
        /// the derived Y axis (normal × reference) is +Y, a right-handed world frame.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (this.CreateSelectedDatumNode() == false)
                return;

            m_dPreviewNormalDir[0] = 0;
            m_dPreviewNormalDir[1] = 0;
            m_dPreviewNormalDir[2] = 1;

            m_dPreviewLocation[0] = 0;
            m_dPreviewLocation[1] = 0;
            m_dPreviewLocation[2] = 0;

            m_dPreviewRefDirection[0] = 1;
            m_dPreviewRefDirection[1] = 0;
            m_dPreviewRefDirection[2] = 0;

            MakeUIReadyForNextUse();
        }

        /// <summary>
        /// An axis keeps its direction in m_dPreviewNormalDir, and the default here is +X.
        /// m_dPreviewRefDirection is not used by axes and is left as it is.
        /// </summary>
        private void drarinixAxisOkButton_Click(object sender, System.EventArgs e)
        {
            if (this.CreateSelectedDatumNode() == false)
                return;

            m_dPreviewNormalDir[0] = 1;
            m_dPreviewNormalDir[1] = 0;
            m_dPreviewNormalDir[2] = 0;

            m_dPreviewLocation[0] = 0;
            m_dPreviewLocation[1] = 0;
            m_dPreviewLocation[2] = 0;

            MakeUIReadyForNextUse();
        }

        /// <summary>
        /// Returns the dialog to its first input state after a create. It resets the controls,
        /// clears the document selection and deletes the GL display list of the feature's preview
        /// node so the preview disappears before the refresh. It then sends focus back to the
        /// location input and resets the pick filters. Without a document, none of this happens.
        /// </summary>
        private void MakeUIReadyForNextUse()
        {
            if (this.CADDocument != null)
            {
                ResetControls();
                this.CADDocument.ClearSelectedEntities();

                DRARINIX.DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                this.Document.RefreshDisplay();

                this.eCSysFocusInfo = CSysFocusInfo.Location;
                this.SetPickFilter((int)PICKFILTER.DRARINIX_RESET_FEATURE_FILTERS);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the axis OK button as soon as it becomes enabled, so the user
        /// can confirm without clicking.
        /// </summary>
        private void drarinixAxisOkButton_EnabledChanged(object sender, System.EventArgs e)
        {
            if (this.drarinixAxisOkButton.Enabled == true)
            {
                this.drarinixAxisOkButton.Focus();
            }
        }
        
        /// <summary>
        /// Plane defaults are normal +X and reference +Z. The derived in-plane axis, normal ×
        /// reference, is therefore (0,-1,0).
        /// </summary>
        private void PlaneOKButton_Click(object sender, System.EventArgs e)
        {
            if (this.CreateSelectedDatumNode() == false)
                return;

            m_dPreviewNormalDir[0] = 1;
            m_dPreviewNormalDir[1] = 0;
            m_dPreviewNormalDir[2] = 0;

            m_dPreviewLocation[0] = 0;
            m_dPreviewLocation[1] = 0;
            m_dPreviewLocation[2] = 0;

            m_dPreviewRefDirection[0] = 0;
            m_dPreviewRefDirection[1] = 0;
            m_dPreviewRefDirection[2] = 1;

            MakeUIReadyForNextUse();
        }

        /// <summary>
        /// Runs after a successful copy. Unlike the create handlers, it turns the preview flag off
        /// and sets all three preview vectors to zero rather than to unit defaults. The preview GL
        /// list is deleted only when the node exists and the list is still registered.
        /// </summary>
        private void copyOkButton_Click(object sender, System.EventArgs e)
        {
            if (this.CopySelectedNode() == false)
            {
                return;
            }

            this.ResetEditBoxText();

            this.m_bNeedPreview = false;
            for (int i = 0; i < 3; i++)
            {
                this.m_dPreviewLocation[i] = 0.0;
                this.m_dPreviewRefDirection[i] = 0.0;
                this.m_dPreviewNormalDir[i] = 0.0;
            }
            if (this.CADDocument != null)
            {
                ResetControls();

                if (this.m_featureDisplayNode != null &&
                    DRARINIX.DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    DRARINIX.DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }
                this.CADDocument.RefreshDisplay();

                // Index 0 makes GetTransformationMatrix build a translation, so the next move or
                // copy starts as a translation. Picking then returns to the reference entity with
                // the component explorer filter.
                this.referenceComboBox.SelectedIndex = 0;
                this.eCSysFocusInfo = CSysFocusInfo.ReferenceEntity;
                int iFilter = (int)(PICKFILTER.DRARINIX_COMP_EXPLORER_FILTERS);
                this.SetPickFilter(iFilter);
            }

            // Move stays disabled until a new reference entity and transform are set up.
            this.moveButton.Enabled = false;
        }

        /// <summary>
        /// Same reset sequence as the copy handler, but it follows MoveSelectedNode, which changes
        /// the source entity instead of adding a new one.
        /// </summary>
        private void moveButton_Click(object sender, System.EventArgs e)
        {
            if (this.MoveSelectedNode() == false)
            {
                return;
            }

            this.ResetEditBoxText();

            this.m_bNeedPreview = false;
            for (int i = 0; i < 3; i++)
            {
                this.m_dPreviewLocation[i] = 0.0;
                this.m_dPreviewRefDirection[i] = 0.0;
                this.m_dPreviewNormalDir[i] = 0.0;
            }
            if (this.CADDocument != null)
            {
                ResetControls();

                if (this.m_featureDisplayNode != null &&
                    DRARINIX.DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    DRARINIX.DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }
                this.CADDocument.RefreshDisplay();

                this.referenceComboBox.SelectedIndex = 0;
                this.eCSysFocusInfo = CSysFocusInfo.ReferenceEntity;
                int iFilter = (int)(PICKFILTER.DRARINIX_COMP_EXPLORER_FILTERS);
                this.SetPickFilter(iFilter);
            }

            this.moveButton.Enabled = false;
        }

        /// <summary>
        /// A point has no directions, so only its location and the stored picked-point data are
        /// cleared.
        /// </summary>
        private void drarinixPointOkButton_Click(object sender, System.EventArgs e)
        {
            if (this.CreateSelectedDatumNode() == false)
                return;

            m_dPickedPointData = null;

            m_dPreviewLocation[0] = 0;
            m_dPreviewLocation[1] = 0;
            m_dPreviewLocation[2] = 0;

            MakeUIReadyForNextUse();
        }

        /// <summary>
        /// Copies the picked datum entity to a new one placed by the current transformation. It
        /// returns false when nothing valid is picked, when no entity type is selected, or when the
        /// matrix cannot be built. The source node's type decides which preview vectors are
        /// transformed and whose color the copy takes.
        /// </summary>
        private bool CopySelectedNode()
        {
            DRARINIXTreeNode refTreeNode = null;
            // Fills m_dPreviewLocation and the direction vectors from the picked entity, already
            // mapped through its parent's cumulative transformation.
            if (!UpdateParamsFromSelRefNode(ref refTreeNode))
            {
                return false;
            }
            
            REFENTITYTYPE RefEntityType = REFENTITYTYPE.NONE;
            RefEntityType = GetRefEntityType();
            if (RefEntityType == REFENTITYTYPE.NONE)
            {
                return false;
            }

            // With bRotAngleAvailable false, any rotation angle is read fresh from the spin
            // control and converted to radians.
            double[,] dMoveCopyTransfMat = null;
            bool bRotAngleAvailable = false;

            //get transformation matrix
            dMoveCopyTransfMat = GetTransformationMatrix(bRotAngleAvailable);

            // refTreeNode is still null when the picked node had an accepted type but was not of
            // the matching node class.
            if ((dMoveCopyTransfMat == null) || (refTreeNode == null))
            {
                return false;
            }

            double[] tempLocation = null;
            double[] tempNormal = null;
            double[] tempRef = null;

            DRARINIXColor color;
            color = new DRARINIXColor();

            switch (refTreeNode.GetNodeType())
            {
                case NODETYPE.DRARINIX_CSYSTEM_FOLDER:
                    DRARINIX.MelveTor.RefCoordSysNode refCSys = refTreeNode as DRARINIX.MelveTor.RefCoordSysNode;
                    RefCoordSysObject refCSysObject = refCSys.OriginalDataObject as RefCoordSysObject;

                    // The location goes through TransformPoint and the directions through
                    // Vector3DTran. A CSys and a plane carry all three values, an axis only its
                    // location and direction, and a point only its location.
                    tempLocation = Matrix4X4.TransformPoint(dMoveCopyTransfMat, m_dPreviewLocation);
                    tempNormal = VectorMath.Vector3DTran(dMoveCopyTransfMat, m_dPreviewNormalDir);
                    tempRef = VectorMath.Vector3DTran(dMoveCopyTransfMat, m_dPreviewRefDirection);

                    color = refCSys.GetColor();
                    break;
                case NODETYPE.DRARINIX_AXIS_FOLDER:
                    DRARINIX.MelveTor.RefAxisNode refAxis = refTreeNode as DRARINIX.MelveTor.RefAxisNode;
                    RefAxisObject refAxisObject = refAxis.OriginalDataObject as RefAxisObject;

                    tempLocation = Matrix4X4.TransformPoint(dMoveCopyTransfMat, m_dPreviewLocation);
                    tempNormal = VectorMath.Vector3DTran(dMoveCopyTransfMat, m_dPreviewNormalDir);

                    color = refAxis.GetColor();
                    break;
                case NODETYPE.DRARINIX_POINTS_FOLDER:
                    DRARINIX.MelveTor.ReferencePointNode refPoint = refTreeNode as DRARINIX.MelveTor.ReferencePointNode;
                    ReferencePointObject refPointObject = refPoint.OriginalDataObject as ReferencePointObject;

                    tempLocation = Matrix4X4.TransformPoint(dMoveCopyTransfMat, m_dPreviewLocation);
                    color = refPoint.GetColor();
                    break;
                case NODETYPE.DRARINIX_PLANE_FOLDER:
                    DRARINIX.MelveTor.RefPlaneNode refPlane = refTreeNode as DRARINIX.MelveTor.RefPlaneNode;
                    RefPlaneObject refPlaneObject = refPlane.OriginalDataObject as RefPlaneObject;

                    tempLocation = Matrix4X4.TransformPoint(dMoveCopyTransfMat, m_dPreviewLocation);
                    tempNormal = VectorMath.Vector3DTran(dMoveCopyTransfMat, m_dPreviewNormalDir);
                    tempRef = VectorMath.Vector3DTran(dMoveCopyTransfMat, m_dPreviewRefDirection);

                    color = refPlane.GetColor();
                    break;
            }

            // Builds the color string the creators take, for example red 255, green 128, blue 0
            // gives "RGB(255,128,0)". The CSys branch of CreateDatumEntityNode does not pass this
            // string on.
            string sColor = "RGB(" + color.Red.ToString() + "," +
                                     color.Green.ToString() + "," +
                                     color.Blue.ToString() + ")";

            CreateDatumEntityNode(RefEntityType, tempLocation, tempNormal, tempRef, sColor);

            tempLocation = null;
            tempNormal = null;
            tempRef = null;
            dMoveCopyTransfMat = null;

            return true;
        }

        /// <summary>
        /// Moves the picked datum entity by the current transformation. The matrix is applied to
        /// the shared data object itself, so every tree node showing that object moves too.
        /// Afterward the document is marked dirty, and the move matrix is rebuilt from the entity's
        /// new position.
        /// </summary>
        private bool MoveSelectedNode()
        {
            DRARINIXTreeNode refTreeNode = null;
            if (!UpdateParamsFromSelRefNode(ref refTreeNode))
            {
                return false;
            }

            REFENTITYTYPE RefEntityType = REFENTITYTYPE.NONE;
            RefEntityType = GetRefEntityType();
            if (RefEntityType == REFENTITYTYPE.NONE)
            {
                return false;
            }
            
            double[,] dMoveCopyTransfMat = null;

            // Get XYZ transformation matrix to move feature
            double[,] dMoveCopyLocalMat = new double[4, 4];

            bool bRotAngleAvailable = false;

            ArrayList listRelatedNodes = new ArrayList();

            //get transformation matrix
            dMoveCopyTransfMat = GetTransformationMatrix(bRotAngleAvailable);

            if ((dMoveCopyTransfMat == null) || (refTreeNode == null))
            {
                return false;
            }

            NODETYPE refType = refTreeNode.GetNodeType();
            switch (refType)
            {
                case NODETYPE.DRARINIX_CSYSTEM_FOLDER:

                    DRARINIX.MelveTor.RefCoordSysNode refCSys = refTreeNode as DRARINIX.MelveTor.RefCoordSysNode;
                    RefCoordSysObject refCSysObject = refCSys.OriginalDataObject as RefCoordSysObject;
                    // Changes the stored geometry in place; no new node is created.
                    refCSysObject.MoveCoordSysNode(dMoveCopyTransfMat);

                    // TreeNodes holds each tree node that shows this data object. Each one
                    // rebuilds its display item so all views show the new position, and each is
                    // cast to the same node class as the picked node.
                    listRelatedNodes = refCSys.OriginalDataObject.TreeNodes;
                    for (int i = 0; i < listRelatedNodes.Count; ++i)
                    {
                        (listRelatedNodes[i] as DRARINIX.MelveTor.RefCoordSysNode).CreateDisplayItem();
                    }
                    break;
                case NODETYPE.DRARINIX_AXIS_FOLDER:

                    DRARINIX.MelveTor.RefAxisNode refAxis = refTreeNode as DRARINIX.MelveTor.RefAxisNode;
                    RefAxisObject refAxisObject = refAxis.OriginalDataObject as RefAxisObject;

                    refAxisObject.MoveRefAxisNode(dMoveCopyTransfMat);

                    listRelatedNodes = refAxis.OriginalDataObject.TreeNodes;
                    for (int i = 0; i < listRelatedNodes.Count; ++i)
                    {
                        (listRelatedNodes[i] as DRARINIX.MelveTor.RefAxisNode).CreateDisplayItem();
                    }
                    break;
                case NODETYPE.DRARINIX_POINTS_FOLDER:

                    DRARINIX.MelveTor.ReferencePointNode refPoint = refTreeNode as DRARINIX.MelveTor.ReferencePointNode;
                    ReferencePointObject refPointObject = refPoint.OriginalDataObject as ReferencePointObject;

                    refPointObject.MoveRefPointNode(dMoveCopyTransfMat);

                    listRelatedNodes = refPoint.OriginalDataObject.TreeNodes;
                    for (int i = 0; i < listRelatedNodes.Count; ++i)
                    {
                        (listRelatedNodes[i] as DRARINIX.MelveTor.ReferencePointNode).CreateDisplayItem();
                    }
                    break;
                case NODETYPE.DRARINIX_PLANE_FOLDER:

                    DRARINIX.MelveTor.RefPlaneNode refPlane = refTreeNode as DRARINIX.MelveTor.RefPlaneNode;
                    RefPlaneObject refPlaneObject = refPlane.OriginalDataObject as RefPlaneObject;

                    refPlaneObject.MovePlaneNode(dMoveCopyTransfMat);

                    listRelatedNodes = refPlane.OriginalDataObject.TreeNodes;
                    for (int i = 0; i < listRelatedNodes.Count; ++i)
                    {
                        (listRelatedNodes[i] as DRARINIX.MelveTor.RefPlaneNode).CreateDisplayItem();
                    }
                    break;
            }

            listRelatedNodes = null;
            // DIRTY is set only when the state is neither UNSAVED_DATA nor already DIRTY, so an
            // UNSAVED_DATA state is kept.
            if (this.CADDocument.DocumentState != DOCUMENTSTATE.DRARINIX_UNSAVED_DATA &&
                this.CADDocument.DocumentState != DOCUMENTSTATE.DRARINIX_DIRTY)
            {
                this.CADDocument.DocumentState = DOCUMENTSTATE.DRARINIX_DIRTY;
            }

            // Reloads the preview vectors from the moved entity. ComputeMoveCopyMatrix then reuses
            // the stored m_dRotAngle instead of reading the spin control.
            if (UpdateParamsFromSelRefNode(ref refTreeNode))
            {
                ComputeMoveCopyMatrix();
            }

            refTreeNode = null;
            dMoveCopyTransfMat = null;

            return true;
        }

        /// <summary>
        /// Maps the preview vectors through the cumulative transformation of the node's parent,
        /// which is cast to FileItemNode. The location is copied element by element only when
        /// TransformPoint returns a value. The direction arrays are replaced by the returned ones:
        /// axes transform only the normal, CSys and planes both directions, and points only the
        /// location. A null node or a null matrix leaves everything unchanged.
        /// </summary>
        private void UpdatePreviewParams(DRARINIXTreeNode treeNode)
        {
            double[] tempLocation = new double[3];
            double[,] matrix = null;

            if (treeNode != null)
            {
                // Matrix is already inverted
                matrix = ((DRARINIX.MelveTor.FileItemNode)treeNode.Parent).GetTransformation_Cum();

                if (matrix != null)
                {
                    tempLocation = Matrix4X4.TransformPoint(matrix, m_dPreviewLocation);
                    if (tempLocation != null)
                    {
                        m_dPreviewLocation[0] = tempLocation[0];
                        m_dPreviewLocation[1] = tempLocation[1];
                        m_dPreviewLocation[2] = tempLocation[2];
                    }

                    NODETYPE nodeType = treeNode.GetNodeType();
                    switch (nodeType)
                    {
                        case NODETYPE.DRARINIX_AXIS_FOLDER:
                            m_dPreviewNormalDir = VectorMath.Vector3DTran(matrix, m_dPreviewNormalDir);
                            break;
                        case NODETYPE.DRARINIX_CSYSTEM_FOLDER:
                        case NODETYPE.DRARINIX_PLANE_FOLDER:
                            m_dPreviewNormalDir = VectorMath.Vector3DTran(matrix, m_dPreviewNormalDir);
                            m_dPreviewRefDirection = VectorMath.Vector3DTran(matrix, m_dPreviewRefDirection);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the entity picked in referencePickCtrl and accepts only CSys, axis, point and
        /// plane nodes. It copies the entity's stored location and directions into the preview
        /// fields, then moves them into world terms with UpdatePreviewParams. It returns true for
        /// an accepted type even when the class cast fails, and in that case treeNode is left
        /// unchanged, so callers also check it for null.
        /// </summary>
        private bool UpdateParamsFromSelRefNode(ref DRARINIXTreeNode treeNode)
        {
            DRARINIXTreeNode selectedNode = this.referencePickCtrl.GetPickedEntity();
            if (selectedNode == null)
            {
                return false;
            }

            NODETYPE nodeType = selectedNode.GetNodeType();
            if ((nodeType != NODETYPE.DRARINIX_CSYSTEM_FOLDER) &&
                (nodeType != NODETYPE.DRARINIX_AXIS_FOLDER) &&
                (nodeType != NODETYPE.DRARINIX_POINTS_FOLDER) &&
                (nodeType != NODETYPE.DRARINIX_PLANE_FOLDER))
            {
                return false;
            }

            switch (nodeType)
            {
                case NODETYPE.DRARINIX_CSYSTEM_FOLDER:
                    DRARINIX.MelveTor.RefCoordSysNode refCSys = selectedNode as DRARINIX.MelveTor.RefCoordSysNode;
                    if (refCSys != null)
                    {
                        RefCoordSysObject refCSysObject = refCSys.OriginalDataObject as RefCoordSysObject;
                        // The data object's values are loaded first because UpdatePreviewParams
                        // transforms whatever the preview fields hold at that moment.
                        m_dPreviewLocation = refCSysObject.GetLocation();
                        m_dPreviewRefDirection = refCSysObject.GetReferenceDirection();
                        m_dPreviewNormalDir = refCSysObject.GetNormalDirection();
                        UpdatePreviewParams(selectedNode);
                        treeNode = refCSys;
                    }
                    break;
                case NODETYPE.DRARINIX_AXIS_FOLDER:
                    DRARINIX.MelveTor.RefAxisNode refAxis = selectedNode as DRARINIX.MelveTor.RefAxisNode;
                    if (refAxis != null)
                    {
                        RefAxisObject refAxisObject = refAxis.OriginalDataObject as RefAxisObject;
                        m_dPreviewLocation = refAxisObject.GetLocation();
                        m_dPreviewNormalDir = refAxisObject.GetDirection();
                        UpdatePreviewParams(selectedNode);
                        treeNode = refAxis;
                    }
                    break;
                case NODETYPE.DRARINIX_POINTS_FOLDER:
                    DRARINIX.MelveTor.ReferencePointNode refPoint = selectedNode as DRARINIX.MelveTor.ReferencePointNode;
                    if (refPoint != null)
                    {
                        m_dPreviewLocation = (refPoint.OriginalDataObject as ReferencePointObject).GetLocation();
                        UpdatePreviewParams(selectedNode);
                        treeNode = refPoint;
                    }
                    break;
                case NODETYPE.DRARINIX_PLANE_FOLDER:
                    DRARINIX.MelveTor.RefPlaneNode refPlane = selectedNode as DRARINIX.MelveTor.RefPlaneNode;
                    if (refPlane != null)
                    {
                        RefPlaneObject refPlaneObject = refPlane.OriginalDataObject as RefPlaneObject;
                        m_dPreviewLocation = refPlaneObject.GetLocation();
                        m_dPreviewRefDirection = refPlaneObject.GetReferenceDirection();
                        m_dPreviewNormalDir = refPlaneObject.GetNormalDirection();
                        UpdatePreviewParams(selectedNode);
                        treeNode = refPlane;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Reads the rotation angle from the spin control. When conversion fails, the control is
        /// reset to 0 and the method returns false. The rotation matrix function takes radians, so
        /// degree input is multiplied by π/180; for example, 90 becomes about 1.5708. Input in
        /// other angular units is passed through unchanged.
        /// </summary>
        private bool GetRotationValue(ref double dRotAngle)
        {
            dRotAngle = 0;
            try
            {
                dRotAngle = Convert.ToDouble(this.rotateSpinCtrl.Value);
            }
            catch
            {
                dRotAngle = 0;
                this.rotateSpinCtrl.Value = 0.0;
                return false;
            }
            //converting from degree to rad as rotation matrix function accept as a paramete in rad.
            if ((int)this.CADDocument.GetDocumentAngularDisplayUnit() == (int)CCEANGULARUNITS.DRARINIX_DEGREE)
            {
                dRotAngle = 0.017453292519943295 * dRotAngle;
            }
            return true;
        }

        /// <summary>
        /// Supplies the frame that translations and rotations are measured in. A picked CSys gives
        /// its transformed (world) location, normal and reference direction. A picked node of any
        /// other type, or a missing transformed value, makes the method return false. With nothing
        /// picked, the world frame is used.
        /// </summary>
        private bool GetRotateAboutCSysParams(ref double[] dLocation, ref double[] dNormal, ref double[] dRefDirection)
        {
            DRARINIXTreeNode selectedCSysNode = this.referenceCSysPickCtrl.GetPickedEntity();
            if (selectedCSysNode != null)
            {
                if (selectedCSysNode.GetNodeType() == NODETYPE.DRARINIX_CSYSTEM_FOLDER)
                {
                    DRARINIX.MelveTor.RefCoordSysNode refCSys = selectedCSysNode as DRARINIX.MelveTor.RefCoordSysNode;
                    RefCoordSysObject refCSysObject = refCSys.OriginalDataObject as RefCoordSysObject;                    

                    dLocation = refCSys.GetTransformedLocation().coord;
                    dNormal = refCSys.GetTransformedNormalDirection().coord;
                    dRefDirection = refCSys.GetTransformedRefDirection().coord;

                    if (dLocation == null || dNormal == null || dRefDirection == null)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                dLocation = new double[] { 0, 0, 0 };
                dNormal = new double[] { 0, 0, 1 };
                dRefDirection = new double[] { 1, 0, 0 };
            }

            return true;
        }

        /// <summary>
        /// Builds the move/copy matrix from the combo box. Index 0 is a translation along the
        /// reference frame's axes. Index 1 rotates about the reference direction (local X), index 2
        /// about normal × reference (local Y) and index 3 about the normal (local Z). Every
        /// rotation axis passes through the reference frame's location. Any other index, such as -1
        /// with nothing selected, gives null, and so does a failed frame lookup or angle read.
        /// </summary>
        private double[,] GetTransformationMatrix(bool bRotAngleAvailable)
        {
            double[,] transfMat = null;

            double[] axisDirVector = new double[3];            
            double[] coSysLocation = null;
            double[] coSysDirVector = null;
            double[] coSysRefVector = null;

            if (!GetRotateAboutCSysParams(ref coSysLocation, ref coSysDirVector, ref coSysRefVector))
            {
                return null;
            }

            TRANSFORMTYPE transType = TRANSFORMTYPE.Translation;
            switch (this.referenceComboBox.SelectedIndex)
            {
                case 0:
                    transType = TRANSFORMTYPE.Translation;
                    break;
                case 1:
                    // The axis is cloned so it does not share an array with the frame vectors. In
                    // the default world frame, index 2 gives cross((0,0,1),(1,0,0)) = (0,1,0).
                    axisDirVector = (double[])(coSysRefVector.Clone());
                    transType = TRANSFORMTYPE.RotationX;
                    break;
                case 2:
                    axisDirVector = VectorMath.VectorCross(coSysDirVector, coSysRefVector);
                    transType = TRANSFORMTYPE.RotationY;
                    break;
                case 3:
                    axisDirVector = (double[])(coSysDirVector.Clone());
                    transType = TRANSFORMTYPE.RotationZ;
                    break;

                default:
                    return null;
            }

            if (transType == TRANSFORMTYPE.Translation)
            {
                transfMat = GetTranslationMatrix(coSysLocation, coSysDirVector, coSysRefVector);
            }
            else
            {
                double rotAngle = 0.0;
                // Copy and move pass false and read the spin control. ComputeMoveCopyMatrix passes
                // true and reuses m_dRotAngle.
                if (!bRotAngleAvailable)
                {
                    if (!GetRotationValue(ref rotAngle))
                    {
                        return null;
                    }
                }
                else
                {
                    rotAngle = this.m_dRotAngle;
                }
                transfMat = MathUtility.CreateRotationAboutArbitraryAxis(coSysLocation, axisDirVector, rotAngle);
            }
            
            axisDirVector = null;

            return transfMat;
        }

        /// <summary>
        /// Stores a fresh matrix in m_dMoveCopyTransfMatrix only when VerifyPreviewParams accepts
        /// the current preview values. It uses the stored rotation angle and reports whether a
        /// matrix was produced.
        /// </summary>
        private bool ComputeMoveCopyMatrix()
        {
            if (!VerifyPreviewParams())
            {
                return false;
            }

            //get transformation matrix
            bool bRotAngleAvailable = true;
            m_dMoveCopyTransfMatrix = GetTransformationMatrix(bRotAngleAvailable);
            
            return (m_dMoveCopyTransfMatrix != null);
        }

        /// <summary>
        /// Builds the local-to-world matrix of a frame. The columns are the reference direction
        /// (X), normal × reference (Y), the normal (Z) and the location as translation, with a
        /// bottom row of 0,0,0,1. The world frame (origin, normal +Z, reference +X) gives the
        /// identity. The result is a rigid transform only when both directions are unit length and
        /// perpendicular.
        /// </summary>
        private double[,] GetTransfMatrixFromCSysParams(double[] location, double[] dNormal, double[] dRefDirection)
        {
            double[] temp = new double[3];
            double[,] transfMatrix = new double[4, 4];
            temp = Vector.Cross(dNormal, dRefDirection);
            for (int i = 0; i < 3; i++)
            {
                transfMatrix[i, 0] = dRefDirection[i];
                transfMatrix[i, 1] = temp[i];
                transfMatrix[i, 2] = dNormal[i];
                transfMatrix[i, 3] = location[i];
            }
            transfMatrix[3, 0] = 0;
            transfMatrix[3, 1] = 0;
            transfMatrix[3, 2] = 0;
            transfMatrix[3, 3] = 1;
            temp = null;
            return transfMatrix;
        }

        /// <summary>
        /// Returns a translation by the X, Y and Z displacements, measured along the axes of the
        /// given frame. A value that fails to parse gives null. The displacements are divided by
        /// the display conversion factor to get internal units, as locations are on the create
        /// path.
        /// </summary>
        private double[,] GetTranslationMatrix(double[] location, double[] dNormal, double[] dRefDirection)
        {
            double[] directionVectors = new double[3];
            try
            {
                directionVectors[0] = System.Convert.ToDouble(this.ccecomptransfdispXEditBox.Text);
                directionVectors[1] = System.Convert.ToDouble(this.ccecomptransfdispYEditBox.Text);
                directionVectors[2] = System.Convert.ToDouble(this.ccecomptransfdispZEditBox.Text);
            }
            catch
            {
                directionVectors = null;
                return null;
            }

            double[,] mat1 = new double[4, 4];
            double[,] mat2 = new double[4, 4];
            double[,] mat3 = new double[4, 4];
            double[,] productMat = new double[4, 4];
            double[,] result = new double[4, 4];

            // mat1 maps frame-local to world and mat2 is its inverse. The result mat1·mat3·mat2
            // takes a world point into the frame, shifts it there, and maps it back. For example,
            // if the frame's X axis points along world Y, a displacement X = 10 with factor 1
            // moves points 10 along world Y.
            mat1 = GetTransfMatrixFromCSysParams(location, dNormal, dRefDirection);
            Matrix4X4.GetInverseMatrix(mat1, ref mat2);

            // Create an Xdirection, Ydirection, Zdirection local matrix..
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    mat3[i, j] = (((i == j) ? 1 : 0));
                }
            }
            double dConverFactor = this.CADDocument.GetDisplayConverFactor();
            mat3[0, 3] = directionVectors[0] / dConverFactor;
            mat3[1, 3] = directionVectors[1] / dConverFactor;
            mat3[2, 3] = directionVectors[2] / dConverFactor;

            // Transform from world to local with a 3 matrix product.
            Matrix4X4.Product(mat3, mat2, ref productMat);
            Matrix4X4.Product(mat1, productMat, ref result);

            mat1 = null;
            mat2 = null;
            mat3 = null;
            productMat = null;
            directionVectors = null;

            return result;
        }

        /// <summary>
        /// Creates the entity described by the active tab's controls. When validation fails, it
        /// clears the tree and document selection, fully reinitializes the feature, reopens the
        /// same pane and returns false. Locations are divided by the display conversion factor, for
        /// example 254 with a factor of 25.4 becomes 10. Direction components are unitless and are
        /// not scaled.
        /// </summary>
        private bool CreateSelectedDatumNode()
        {
            if (!this.ValidateInputData(true))
            {
                // The header tag is read here and later passed to SubOption, so the user lands
                // back on the same pane after reinitialization.
                string paneTag = CSysHeaderLabel.Tag.ToString();

                if (this.CADDocument.GetTree().SelectedNodes.Count > 0)
                {
                    this.CADDocument.GetTree().SelectedNodes.Clear();
                    this.CADDocument.GetTree().Override.ResetActiveNodeAppearance();
                }
                CADDocument.ClearSelectedEntities();
                this.Document.RefreshDisplay();
                InitializeControlMembers();
                Initialize();
                SubOption(paneTag, true);
                return false;
            }
            double convFactor = this.CADDocument.GetDisplayConverFactor();
            REFENTITYTYPE refType = REFENTITYTYPE.NONE;
            refType = GetRefEntityType();
            double[] locationVector = new double[3];
            double[] normalDir = new double[3];
            double[] refDirection = new double[3];

            // GetRefEntityType is evaluated again here. Each branch sets refType explicitly, and
            // NONE ends the method with false.
            switch (this.GetRefEntityType())
            {
                case REFENTITYTYPE.CSYS:
                    {
                        //set location
                        locationVector[0] = Convert.ToDouble(this.CsysLocationCtrl.X_Location) / convFactor;
                        locationVector[1] = Convert.ToDouble(this.CsysLocationCtrl.Y_Location) / convFactor;
                        locationVector[2] = Convert.ToDouble(this.CsysLocationCtrl.Z_Location) / convFactor;

                        //set normal direction
                        normalDir[0] = Convert.ToDouble(this.CsysDirectionCtrl2.X_Direction);
                        normalDir[1] = Convert.ToDouble(this.CsysDirectionCtrl2.Y_Direction);
                        normalDir[2] = Convert.ToDouble(this.CsysDirectionCtrl2.Z_Direction);

                        //set reference direction
                        refDirection[0] = Convert.ToDouble(this.CsysDirectionCtrl1.X_Direction);
                        refDirection[1] = Convert.ToDouble(this.CsysDirectionCtrl1.Y_Direction);
                        refDirection[2] = Convert.ToDouble(this.CsysDirectionCtrl1.Z_Direction);

                        refType = REFENTITYTYPE.CSYS;
                        break;
                    }
                case REFENTITYTYPE.AXIS:
                    { 
                        //set location
                        locationVector[0] = Convert.ToDouble(this.AxisLocationCtrl.X_Location) / convFactor;
                        locationVector[1] = Convert.ToDouble(this.AxisLocationCtrl.Y_Location) / convFactor;
                        locationVector[2] = Convert.ToDouble(this.AxisLocationCtrl.Z_Location) / convFactor;

                        // Index 0 defines the axis by two points, with direction = second point −
                        // first point, normalized. For example, base (0,0,0) and second point
                        // (0,0,5) give (0,0,1). Otherwise the direction is read straight from the
                        // direction control.
                        if (this.AxitTypeComboBox.SelectedIndex == 0)
                        {
                            // set user given points
                            EsPoint basePoint = new EsPoint(locationVector);
                            EsPoint directionPoint = new EsPoint()
                            {
                                X = Convert.ToDouble(this.AxisLocationCtrl2.X_Location) / convFactor,
                                Y = Convert.ToDouble(this.AxisLocationCtrl2.Y_Location) / convFactor,
                                Z = Convert.ToDouble(this.AxisLocationCtrl2.Z_Location) / convFactor,
                            };

                            // compute direction
                            EsVector direction = directionPoint - basePoint;
                            direction.Normalize();
                            normalDir = direction.coord;

                            basePoint = null;
                        }
                        else
                        {
                            //set axis direction
                            normalDir[0] = Convert.ToDouble(this.AxisDirectionCtrl.X_Direction);
                            normalDir[1] = Convert.ToDouble(this.AxisDirectionCtrl.Y_Direction);
                            normalDir[2] = Convert.ToDouble(this.AxisDirectionCtrl.Z_Direction);
                        }
                        refType = REFENTITYTYPE.AXIS;
                        break;
                    }
                case REFENTITYTYPE.PLANE:
                    {
                        //set location
                        locationVector[0] = Convert.ToDouble(this.CreateplaneLocationCtrl.X_Location) / convFactor;
                        locationVector[1] = Convert.ToDouble(this.CreateplaneLocationCtrl.Y_Location) / convFactor;
                        locationVector[2] = Convert.ToDouble(this.CreateplaneLocationCtrl.Z_Location) / convFactor;

                        //set normal direction
                        normalDir[0] = Convert.ToDouble(this.CreateplaneDirectionCtrl1.X_Direction);
                        normalDir[1] = Convert.ToDouble(this.CreateplaneDirectionCtrl1.Y_Direction);
                        normalDir[2] = Convert.ToDouble(this.CreateplaneDirectionCtrl1.Z_Direction);

                        //set reference direction
                        refDirection[0] = Convert.ToDouble(this.CreateplaneDirectionCtrl2.X_Direction);
                        refDirection[1] = Convert.ToDouble(this.CreateplaneDirectionCtrl2.Y_Direction);
                        refDirection[2] = Convert.ToDouble(this.CreateplaneDirectionCtrl2.Z_Direction);

                        refType = REFENTITYTYPE.PLANE;
                        break;
                    }
                case REFENTITYTYPE.POINT:
                    {
                        //set location
                        locationVector[0] = Convert.ToDouble(this.PointTypeLocationCtrl.X_Location) / convFactor;
                        locationVector[1] = Convert.ToDouble(this.PointTypeLocationCtrl.Y_Location) / convFactor;
                        locationVector[2] = Convert.ToDouble(this.PointTypeLocationCtrl.Z_Location) / convFactor;
                        refType = REFENTITYTYPE.POINT;
                        break;
                    }
                case REFENTITYTYPE.NONE:
                    {
                        return false;
                    }
            }

            // A null color string is passed, so new entities get no explicit color from this path.
            // Copies pass the source color instead.
            bool bStatus = CreateDatumEntityNode(refType, locationVector, normalDir, refDirection, null);

            locationVector = null;
            normalDir = null;
            refDirection = null;

            return bStatus;            
        }

        /// <summary>
        /// Sends creation to the creator for the given entity type. New entities are placed under
        /// the tree's first root node, which is taken to be a FileItemNode. The CSys creator takes
        /// no color, and an axis gets no reference direction.
        /// </summary>
        private bool CreateDatumEntityNode(REFENTITYTYPE refType, double[] dLocation,
                                           double[] dNormalDir, double[] dRefDirection,
                                           string colorString)
        {
            if (refType == REFENTITYTYPE.NONE)
            {
                return false;
            }

            DRARINIX.MelveTor.RefCoordSysNode refCoordSysNode = null;
            DRARINIX.MelveTor.RefAxisNode refAxisNode = null;
            DRARINIX.MelveTor.ReferencePointNode refPointNode = null;
            DRARINIX.MelveTor.RefPlaneNode refPlaneNode = null;
            bool bStatus = false;


            double convFactor = this.CADDocument.GetDisplayConverFactor();
            DRARINIX.MelveTor.FileItemNode RootNode =
                CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.FileItemNode;

            switch (refType)
            {
                case REFENTITYTYPE.CSYS:
                    bStatus = CreateCoOrdinateSystem(ref refCoordSysNode, RootNode, dLocation, dNormalDir, dRefDirection);
                    break;
                case REFENTITYTYPE.AXIS:
                    bStatus = CreateAxis(ref refAxisNode, RootNode, dLocation, dNormalDir, colorString);
                    break;
                case REFENTITYTYPE.PLANE:
                    bStatus = CreatePlane(ref refPlaneNode, RootNode, dLocation, dNormalDir, dRefDirection, colorString);
                    break;
                case REFENTITYTYPE.POINT:
                    bStatus = CreatePoint(ref refPointNode, RootNode, dLocation, colorString);
                    break;
            }
            return bStatus;
        }

        /// <summary>
        /// Adds a new coordinate system node under the root. Its name joins "CSys" with the root
        /// data object's next ID, for example "CSys4" when that ID is 4. It stores the location and
        /// the normalized directions, then builds the display and GL data and adds the node to the
        /// display list. Finally it marks the root modified and the document dirty. It always
        /// returns true.
        /// </summary>
        private bool CreateCoOrdinateSystem(ref DRARINIX.MelveTor.RefCoordSysNode refCoordSysNode, DRARINIX.MelveTor.FileItemNode RootNode,
                                            double[] dLocation, double[] dNormalDir, double[] dRefDirection)
        {
            NODETYPE nodeType = NODETYPE.DRARINIX_CSYSTEM_FOLDER;
             
            int nextID = RootNode.GetEsDataObject().GetNextID();
            string csysName = "CSys" + nextID.ToString();

            bool bSubNodeCreted = false;
            refCoordSysNode = CADDocument.GetMelveTorObject().CreateNewNode(
                RootNode, nodeType, csysName, ref bSubNodeCreted) as DRARINIX.MelveTor.RefCoordSysNode;

            refCoordSysNode.AddInternalProperty(PROPERTY.DRARINIX_NAME, csysName, UNITS.DRARINIX_IDENTITY, VALUE_TYPE.CCESTRING);

            (refCoordSysNode.OriginalDataObject as RefCoordSysObject).SetLocation(dLocation);            
            // Directions are stored at unit length, so an entered (0,0,2) is stored as (0,0,1).
            Vector.Normalize(ref dNormalDir);            
            (refCoordSysNode.OriginalDataObject as RefCoordSysObject).SetNormalDirection(dNormalDir);            
            Vector.Normalize(ref dRefDirection);            
            (refCoordSysNode.OriginalDataObject as RefCoordSysObject).SetReferenceDirection(dRefDirection);            
            
            refCoordSysNode.CreateDisplayItem();

            // The display item is created first, then its GL data is updated, and only then is the
            // node added to the displayed set and the view refreshed.
            UpdateGLDataForNode(refCoordSysNode);

            this.CADDocument.DisplayControl.m_DisplayNodes.Add(refCoordSysNode);
            this.Document.RefreshDisplay();
            RootNode.OriginalDataObject.ISMODIFIED = true;
            // As in MoveSelectedNode, an UNSAVED_DATA state is kept, and DIRTY is set only from
            // other states.
            if (this.CADDocument.DocumentState != DOCUMENTSTATE.DRARINIX_UNSAVED_DATA &&
                this.CADDocument.DocumentState != DOCUMENTSTATE.DRARINIX_DIRTY)
            {
                this.CADDocument.DocumentState = DOCUMENTSTATE.DRARINIX_DIRTY;
            }
            return true;
        }
    }
}
