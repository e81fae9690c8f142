/*
 * Applies transformations to assembly components: it moves or rotates a chosen file-item node
 * relative to a coordinate system, between two coordinate systems, or along or about a picked
 * direction. The selected tab and sub-option combo boxes pick a TRANSFORMTYPE, and
 * ComputeTransformationMatrix turns it into a 4x4 matrix. UpdateNodeTransFromAndTesselate folds
 * that matrix into the node's transform, stores the result, and redraws the node. The fields
 * prevSelectedNode, PrevTransformationMatrix and RollBackTransformationMatrix remember the last
 * applied matrix, so a later matrix on the same node replaces it instead of adding to it.
 * MakeUIReadyForNextUse clears those fields after OK, and End uses prevSelectedNode to roll back
 * whatever is still pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;

using DRARINIX.EnSuiteUIUtility;

using DRARINIX.CADDocuments;
using DRARINIX.MelveTor;
using DRARINIX.TalviNix.CCECADControls;

using DRARINIX.LorlaLio;
using DRARINIX.MathUtil;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Implements the CCECAD feature for Component Transformations.
    /// </summary>
    public partial class DRARINIXAssemTransformations : CADFeatureBase, IFeatureUI
    {

        #region Events

        /// <summary>
        /// On Directive End of the feature.
        /// </summary>
        public void End()
        {
            // Any open move-plane data is closed before the rollback. MakeUIReadyForNextUse nulls
            // prevSelectedNode after an OK, so only a transform not yet confirmed is still
            // referenced here.
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }
            RollBackPreviousNodeTransf(prevSelectedNode);
            ClearFeatureDisplayNode();
        }

        //IN Translate Move and Rotate, on Unit Change.
        private void locationUnitLabel_TextChanged(object sender, EventArgs e)
        {
            // The factor for the old unit is read before m_CurrentUnit is replaced, and then
            // divided into the new unit's factor. For example, an old factor of 1 and a new factor
            // of 1000 give a ratio of 1000, so a displayed 2.5 becomes 2500.
            double dcurrentLinearUnitFactor = UnitConvert.GetUnitConversionFactor(m_CurrentUnit);

            m_CurrentUnit = GetCurrentLinearUnit();

            dcurrentLinearUnitFactor = UnitConvert.GetUnitConversionFactor(m_CurrentUnit) / dcurrentLinearUnitFactor;

            // Handlers are detached while the three boxes are rewritten, so the new text does not
            // trigger them, and they are reattached at the end.
            UnSubscribeEvents();
            double dlocationunitValueX1 = System.Convert.ToDouble(this.ccecomptransfdispXEditBox.Text);
            double dlocationunitValueY1 = System.Convert.ToDouble(this.ccecomptransfdispYEditBox.Text);
            double dlocationunitValueZ1 = System.Convert.ToDouble(this.ccecomptransfdispZEditBox.Text);


            this.ccecomptransfdispXEditBox.Text = (dlocationunitValueX1 * dcurrentLinearUnitFactor).ToString();
            this.ccecomptransfdispYEditBox.Text = (dlocationunitValueY1 * dcurrentLinearUnitFactor).ToString();
            this.ccecomptransfdispZEditBox.Text = (dlocationunitValueZ1 * dcurrentLinearUnitFactor).ToString();
            SubscribeEvents();
        }


        private int Dpi(int value)
        {
            // Scales a pixel value by aspectRatio. Math.Round rounds halves to even, so 10 with a
            // ratio of 1.25 gives 12.5, which rounds to 12.
            return (int)Math.Round(value * this.aspectRatio);
        }

        ///<summary>
        /// This method is used     to know whether the feature is supported in the current profile or not.
        /// </summary>
        public bool IsSupportedInCoreProfileMode()
        {
            // The feature is reported as supported in every profile.
            return true;
        }
        #endregion

        //On Tab change, adjust sizes to avoid scrollbar.
        private void drarinixTabControl1_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
        {
            // Pending move-plane data is closed before the layout changes, as it is when the
            // feature ends.
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }

            // Keys are matched as exact strings. Any other key leaves the tab control's size
            // unchanged; each matched key resizes the control to the width and height of one
            // background panel.
            switch (e.Tab.Key)
            {
                case "Move component about C-Sys":
                    this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixBetweenCSysBGPanel.Width, this.drarinixBetweenCSysBGPanel.Height);
                    break;
                case "Displace/Rotate the component":
                    this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixAboutCSysBGPanel.Width, this.drarinixAboutCSysBGPanel.Height);
                    break;
                case "Move component in Specified Dir":
                    this.drarinixTabControl1.Size = new System.Drawing.Size(this.drarinixSpecDirBGPanel.Width, this.drarinixSpecDirBGPanel.Height);
                    break;
            }
        }

        #region Move Comp About Specified CSys

        //Component about C-Sys Ok Button clicked, initialize operation.
        private void ccecompmovecsysOKButton_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a component is selected and both the source and destination
            // picks hold text.
            if (ccecompmovecsyscompnameComboBox.SelectedIndex == -1 || 
                (drarinixMoveCompSourceCSysPickCtrl.Pick_Text == null) || 
                (drarinixMoveCompDestinationCSysPickCtrl.Pick_Text == null))
                return;
            
            // The state is raised to INTENSIVE only when it is neither INTENSIVE nor BUSY, so a
            // BUSY state is never overwritten here.
            if (CADDocument.DocumentState != DOCUMENTSTATE.INTENSIVE && 
                CADDocument.DocumentState != DOCUMENTSTATE.BUSY)
            {
                CADDocument.DocumentState = DOCUMENTSTATE.INTENSIVE;
            }

            // This value picks the reset branch that MakeUIReadyForNextUse runs for this tab.
            m_ControlFocusInfo = DRARINIXAssemTransformations.ControlFocusInfo.BetweenTwoCoordCompNameComboBox;

            MakeUIReadyForNextUse();
        } 

        #endregion

        #region Move Comp About C-Sys
        private void ccecomptransOKButton_Click(object sender, EventArgs e)
        {
            // Leftover move-plane data is closed before the inputs are checked, so it is closed
            // even when the click then returns early.
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }

            // The click requires a component and a picked coordinate system; otherwise it returns
            // silently.
            if (ccecomptransfcompnameComboBox.SelectedIndex == -1 ||
                (drarinixAboutCSysPickCtrl.Pick_Text == null))
                return;

            if (CADDocument.DocumentState != DOCUMENTSTATE.INTENSIVE && 
                CADDocument.DocumentState != DOCUMENTSTATE.BUSY)
            {
                CADDocument.DocumentState = DOCUMENTSTATE.INTENSIVE;
            }
            // The view is fitted and refreshed before the controls are reset.
            this.CADDocument.DisplayControl.Fit();            
            this.Document.RefreshDisplay();
            m_ControlFocusInfo = DRARINIXAssemTransformations.ControlFocusInfo.AboutCoordCompNameComboBox;

            MakeUIReadyForNextUse();
        }
        #endregion

        #region Move comp In specified dir.

        private TRANSFORMTYPE GetSubOptionType()
        {
            TRANSFORMTYPE retType = TRANSFORMTYPE.Translation;
            // Indexes 0 to 3 map to a translation or a rotation about X, Y or Z. Index -1 or any
            // other value falls back to Translation.
            switch (this.ccecomptransfmovetypeComboBox.SelectedIndex)
            {
                case 0: retType = DRARINIXAssemTransformations.TRANSFORMTYPE.Translation;
                    break;
                case 1: retType = DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX;
                    break;
                case 2: retType = DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY;
                    break;
                case 3: retType = DRARINIXAssemTransformations.TRANSFORMTYPE.RotationZ;
                    break;
            }
            return retType;
        }

        private TRANSFORMTYPE GetSubOptionType_InSpecifiedDirection()
        {
            TRANSFORMTYPE retType = TRANSFORMTYPE.SpecifiedDir_Translation;

            // Index 1 selects rotation; every other index, including -1, keeps
            // SpecifiedDir_Translation.
            switch (this.ccecompSpecDirmovetypeComboBox.SelectedIndex)
            {
                case 0:
                    retType = DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Translation;
                    break;
                case 1:
                    retType = DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Rotation;
                    break;
            }
            return retType;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Clears the preview-tracking fields first. As a result, End no longer rolls back the
        /// transform that was just applied, and the next preview starts with no previous matrix to
        /// undo.
        /// </summary>
        private void MakeUIReadyForNextUse()
        {
            #region PrevRevoke Reset Previous transformation Matrix
            prevSelectedNode = null;
            PrevTransformationMatrix = null;
            RollBackTransformationMatrix = null; 
            #endregion

            switch(m_ControlFocusInfo)
            {
                case ControlFocusInfo.BetweenTwoCoordCompNameComboBox:

                    // The flag is cleared before the combo box index is changed.
                    m_FireValueChanged = false;
                    ccecompmovecsyscompnameComboBox.SelectedIndex = 0;

                    this.drarinixMoveCompSourceCSysPickCtrl.Pick_Text = null;
                    this.m_SourceCSysNode = null;

                    this.drarinixMoveCompDestinationCSysPickCtrl.Pick_Text = null;
                    this.m_DestinationCSysNode = null;

                    this.ccecompmovecsysOKButton.Enabled = false;

                    // Later picks are limited to coordinate-system entities for the source and
                    // destination controls.
                    SetPickFilter((int)DRARINIX.EnSuiteUIUtility.ENTITYTYPE.E_REFORCOORDSYS);
                    
                    break;

                case ControlFocusInfo.AboutCoordCompNameComboBox:
                case ControlFocusInfo.AboutCSysCoordinateCtrl:


                    this.drarinixAboutCSysPickCtrl.Pick_Text = null;
                    m_AboutCSysNode = null;
                    // The normal and reference directions, the reference coordinate node and the
                    // centre of gravity are all dropped, so nothing from the last operation
                    // carries over.
                    this.m_CSysNorDir = this.m_CSysRefDir = null;
                    this.refCsysNode = null;
                    this.m_cog = null;

                    this.ccecomptransOKButton.Enabled = false;

                    // Events stay detached while the combo boxes, tab, displacement boxes and
                    // angle are reset to their defaults.
                    this.UnSubscribeEvents();

                    ccecomptransfcompnameComboBox.SelectedIndex = 0;
                    ccecomptransfmovetypeComboBox.SelectedIndex = 0;

                    moveTypeTabCtrl.SelectedTab = moveTypeTabCtrl.Tabs[0];

                    this.ccecomptransfdispXEditBox.Text = "0";
                    this.ccecomptransfdispYEditBox.Text = "0";
                    this.ccecomptransfdispZEditBox.Text = "0";
                    rotateSpinCtrl.ultraNumericEditor1.Value = "0";
                    this.SubscribeEvents();

                    #region PrevRevoke Reset Previous transformation Matrix and Prev Node selected
                    prevSelectedNode = null;
                    PrevTransformationMatrix = null;
                    RollBackTransformationMatrix = null; 
                    #endregion

                    // This tab picks components, so the filter is set to file items.
                    this.SetPickFilter((int)DRARINIX.EnSuiteUIUtility.ENTITYTYPE.E_FILEITEM);
                    break;
                case ControlFocusInfo.InSpecifiedDirectionComboBox:
                case ControlFocusInfo.InSpecifiedDirectionControl:
                    
                    m_FireValueChanged = false;
                    // With m_SpecifiedDir null, a specified-direction translation leaves the
                    // matrix untouched, and a specified-direction rotation returns false until a
                    // new direction is picked.
                    m_SpecifiedDir = null;

                    ccecompInSpecDircompnameComboBox.SelectedIndex = 0;
                    drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                    drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = 0;

                    this.UnSubscribeEvents();
                    MoveCompSpecDirDirectionCtrl.EditBoxText = null;
                    MoveCompSpecDirDirectionCtrl.ClearArrow();
                    ccecompSpecDirOKButton.Enabled = false;

                    ccecompSpecDirmovetypeComboBox.SelectedIndex = 0;
                    drarinixSprcDirRotateSpinCtrl.Value = 0;
                    drarinixSprcDirTranslateSpinCtrl.Value = 0;
                    // The direction control's arrow, text and data are all cleared, and the picked
                    // entity id is reset to 0.
                    MoveCompSpecDirDirectionCtrl.ClearData();
                    m_SelectedEntityId = 0;
                    this.SubscribeEvents();

                    #region PrevRevoke Reset Previous transformation Matrix and Prev Node selected
                    prevSelectedNode = null;
                    PrevTransformationMatrix = null;
                    RollBackTransformationMatrix = null; 
                    #endregion

                    // The next pick for this tab must be a coordinate-system entity.
                    SetPickFilter((int)DRARINIX.EnSuiteUIUtility.ENTITYTYPE.E_REFORCOORDSYS);
                    break;
            }
            // This runs after every branch, and also when m_ControlFocusInfo matches no case.
            CADDocument.ClearSelectedEntities();
            this.CADDocument.RefreshDisplay();
        }

        private void ccecomptransCancelButton_Click(object sender, EventArgs e)
        {
            // The feature is reset only when Document is a CADDocumentBase; otherwise the click
            // does nothing.
            CADDocumentBase document = this.Document as CADDocumentBase;

            if (document != null)
                document.ResetFeature();
        }

        private void ccecompmovecsyscancelButton_Click(object sender, EventArgs e)
        {
            // Same reset path as the other cancel button.
            CADDocumentBase document = this.Document as CADDocumentBase;

            if (document != null)
                document.ResetFeature();
        }

        private void ComputePreviewMatrix(ref double[,] transformationMatrix)
        {
            // The reference is m_AboutCSysNode, and the sub-option comes from the move-type combo
            // box of the about-C-Sys tab.
            TRANSFORMTYPE subOptionType = GetSubOptionType();
            ComputeTransformationMatrix(m_AboutCSysNode, subOptionType, ref transformationMatrix);
        }

        private void ComputeInSpecDirectionPreviewMatrix(ref double[,] transformationMatrix)
        {
            // Uses the same reference node as ComputePreviewMatrix but takes the sub-option from
            // the specified-direction combo box, so only the two SpecifiedDir types can arrive
            // here.
            TRANSFORMTYPE subOptionType = GetSubOptionType_InSpecifiedDirection();
            ComputeTransformationMatrix(m_AboutCSysNode, subOptionType, ref transformationMatrix);
        }

        /// <summary>
        /// Used ComputeTransformationMatrix
        /// </summary>
        /// <param name="sourCoordinate"></param>
        /// <param name="MoveOrRotate"></param>
        /// <param name="transformationMatrix"></param>
        /// <returns></returns>
        private bool ComputeTransformationMatrix(DRARINIXTreeNode sourCoordinate, TRANSFORMTYPE MoveOrRotate, ref double[,] transformationMatrix)
        {
             //sometimes this can be null, if workedVolumeInforamtion is selected as the coordinate for transformations.
            RefCoordSysNode sourceCoordinateNode = sourCoordinate as RefCoordSysNode;
            // When the argument is null or not a RefCoordSysNode, a REFCOORDSYS node is created
            // and its data node is written into the top file item's detail XML under the next free
            // ID. Its frame is then set from the specified-direction control for
            // SpecifiedDir_Rotation. For every other type it is set to the world origin, with
            // reference axis X and normal Z.
            if (sourceCoordinateNode == null)
            {
                //Because default GCSys is not kept in Model Tree(Only in WV tree)
                //We insert it to use it as Reference for Transformations, and finally Deleting this GCSys

                string RootCSys_Name = "Global Co-ordinate System";
                // Passed by ref to CreateNewNode, which may change it; the value is not read
                // afterwards.
                bool bClampNodeCreation = false;
                sourceCoordinateNode = CADDocument.GetMelveTorObject().CreateNewNode(null, UnifiedInterop.NODETYPE.REFCOORDSYS, RootCSys_Name, ref bClampNodeCreation) as RefCoordSysNode;
                EsDataObject dataObject = (((this.Document as CADDocumentBase).GetTree().Nodes[0] as FileItemNode).GetEsDataObject());
                XmlDocument xmlDoc = dataObject.GetDetailInfoXMLDocument();
                int newNodeID = Convert.ToInt32(dataObject.GetNextID());
                RefCoordSysObject refCSysObj = sourceCoordinateNode.OriginalDataObject as RefCoordSysObject;
                refCSysObj.CreateESDataNode(xmlDoc, newNodeID);
                double[] aboutLocation;
                double[] normalDirection;
                double[] refDirection;
                if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
                {
                    // For a rotation about a picked direction, the frame's origin is the arrow's
                    // start point and its normal is the picked direction.
                    aboutLocation = this.MoveCompSpecDirDirectionCtrl.m_FlipArowStPnt;
                    refDirection = this.m_Ref_SpecifiedDir;
                    normalDirection = this.m_SpecifiedDir;
                    refCSysObj.SetLocation(aboutLocation);
                    refCSysObj.SetReferenceDirection(refDirection);
                    refCSysObj.SetNormalDirection(normalDirection);

                }
                else
                {
                    aboutLocation = new double[3] { 0, 0, 0 };
                    refDirection = new double[3] { 1, 0, 0 };
                    normalDirection = new double[3] { 0, 0, 1 };
                    refCSysObj.SetLocation(aboutLocation);
                    refCSysObj.SetReferenceDirection(refDirection);
                    refCSysObj.SetNormalDirection(normalDirection);
                }

            }
            // Replaces the caller's array with a zero 4x4. A specified-direction translation with
            // no direction returns this all-zero matrix.
            transformationMatrix = new double[4, 4];
            // Only the two rotation branches assign bRes, so both translation branches return
            // false.
            bool bRes = false;
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {
                if (this.m_SpecifiedDir != null)
                {
                    double dDist = Convert.ToDouble(this.drarinixSprcDirTranslateSpinCtrl.Value);
                    DisplacementVector displacementValues = new DisplacementVector();
                    // The distance scales each component of the direction, and the direction is
                    // not normalized here. For example, a distance of 10 along (0, 0.6, 0.8) gives
                    // a displacement of (0, 6, 8).
                    displacementValues.xDisplacement = Convert.ToDouble(dDist) * Convert.ToDouble(this.m_SpecifiedDir.GetValue(0));
                    displacementValues.yDisplacement = Convert.ToDouble(dDist) * Convert.ToDouble(this.m_SpecifiedDir.GetValue(1));
                    displacementValues.zDisplacement = Convert.ToDouble(dDist) * Convert.ToDouble(this.m_SpecifiedDir.GetValue(2));

                    FindTranslationMatrixAboutCSys(ref sourceCoordinateNode, ref displacementValues, ref transformationMatrix);
                }
            }
            else if (MoveOrRotate == TRANSFORMTYPE.Translation)
            {
                DisplacementVector displacementValues = new DisplacementVector();
                // The box values are in display units; FindTranslationMatrixAboutCSys divides them
                // by the display conversion factor.
                displacementValues.xDisplacement = System.Convert.ToDouble(this.ccecomptransfdispXEditBox.Text);
                displacementValues.yDisplacement = System.Convert.ToDouble(this.ccecomptransfdispYEditBox.Text);
                displacementValues.zDisplacement = System.Convert.ToDouble(this.ccecomptransfdispZEditBox.Text);

                FindTranslationMatrixAboutCSys(ref sourceCoordinateNode, ref displacementValues, ref transformationMatrix);
            }
            else if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
            {
                // The angle is converted only when the document displays degrees; otherwise it is
                // used as radians. For example, 90 becomes pi/2, about 1.5708.
                Double dRotationAngle = Convert.ToDouble(this.drarinixSprcDirRotateSpinCtrl.Value);

                if (CADDocument.GetDocumentAngularDisplayUnit() == CCEANGULARUNITS.DEGREE)
                {
                    //Need to convert angle in radians for calculation
                    dRotationAngle = (Math.PI / 180.0) * dRotationAngle;
                }

                bRes = FindRotationInSpecDirection(ref sourceCoordinateNode, dRotationAngle, ref transformationMatrix);
            }
            else
            {
                Double dRotationAngle = Convert.ToDouble(this.rotateSpinCtrl.Value);

                if (CADDocument.GetDocumentAngularDisplayUnit() == CCEANGULARUNITS.DEGREE)
                {
                    //Need to convert angle in radians for calculation
                    dRotationAngle = (Math.PI / 180.0) * dRotationAngle;
                }
                // The selected axis type decides whether the X, Y or Z axis of the coordinate node
                // is used.
                bRes = FindRotationAboutCSys(ref sourceCoordinateNode, MoveOrRotate, dRotationAngle, ref transformationMatrix);
            }

            return bRes;
        }

        private void UpdateNodeTransFromAndTesselate(DRARINIXTreeNode selectedNode, double[,] TransformationMatrix, bool IsRollBack = false)
        {
            #region PrevRevoke The last un-rolledback node is kept as it is.
            // Recorded on every call, including rollbacks, so End and later previews refer to this
            // node.
            prevSelectedNode = selectedNode; 
            #endregion

            // The node must be a FileItemNode with a FileItemNode parent, because both are
            // dereferenced without checks.
            FileItemNode nFileItemSelectedNode = selectedNode as FileItemNode;

            double[,] sumTransMat = new double[4, 4];
            double[,] localTransMat;

            double[,] parTransMatrix = new double[4, 4] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
            double[,] InverseMat = new double[4, 4];
            double[,] finalMatrix = new double[4, 4];
            double[,] curNodeCummMatrix = new double[4, 4];
            double[,] transformedCummMatrix = new double[4, 4];

            localTransMat = nFileItemSelectedNode.LocalTransformMatrix;

            #region PrevRevoke - TransForPrevNodeToBeAdjusted * TransformationMatrix
            double[,] TransForPrevNodeToBeAdjusted = new double[4, 4];
            // On a normal call, the inverse of the new matrix is kept for rollback, and the matrix
            // is stored as the previous one. On a rollback call, the matrix is applied as it is,
            // and the previous-matrix fields are left alone.
            if (!IsRollBack)
            {
                RollBackTransformationMatrix = new double[4, 4];
                // The rollback matrix always undoes the full current preview, not just the change
                // from the last one.
                Matrix4X4.GetInverseMatrix(TransformationMatrix, ref RollBackTransformationMatrix);

                if (PrevTransformationMatrix != null)
                {
                    double[,] RollBackMat = new double[4, 4];
                    Matrix4X4.GetInverseMatrix(PrevTransformationMatrix, ref RollBackMat);
                    // Undoes the previous preview and applies the new one in a single product,
                    // new * inverse(previous), so repeated previews on the same node do not stack
                    // up; the cumulative matrix on the node already contains the previous preview.
                    Matrix4X4.Product(TransformationMatrix, RollBackMat, ref TransForPrevNodeToBeAdjusted);
                }
                else
                {
                    // With no earlier preview, the full matrix is applied. For example, a first
                    // preview of +5 in X is applied directly; a second preview of +8 then applies
                    // 8 times the inverse of 5, which is +3, leaving the node at +8.
                    TransForPrevNodeToBeAdjusted = TransformationMatrix;
                }
                    // Array assignment stores a reference, so later changes to the caller's array
                    // would also change PrevTransformationMatrix.
                    PrevTransformationMatrix = TransformationMatrix;
            }
            else
            {
                TransForPrevNodeToBeAdjusted = TransformationMatrix;
            } 
            #endregion

            // The parent's cumulative matrix is inverted so the new world placement can be
            // expressed relative to the parent.
            parTransMatrix = (nFileItemSelectedNode.Parent as FileItemNode).GetTransformation_Cum();

            if (parTransMatrix != null)
            {
                Matrix4X4.GetInverseMatrix(parTransMatrix, ref InverseMat);
            }

            curNodeCummMatrix = nFileItemSelectedNode.GetTransformation_Cum();

            // The final matrix is inverse(parent) times delta times the node's cumulative matrix.
            // For example, with pure translations of parent +10, node cumulative +12 and delta +3,
            // the final local translation is 15 - 10 = 5.
            Matrix4X4.Product(TransForPrevNodeToBeAdjusted, curNodeCummMatrix, ref transformedCummMatrix);
            Matrix4X4.Product(InverseMat, transformedCummMatrix, ref finalMatrix);

            bool bRootNode = false;

            // The node counts as a root node when its parent is the top of the tree, that is, when
            // the parent has no parent of its own.
            if (((DRARINIXTreeNode)nFileItemSelectedNode).Parent.Parent == null)
            {
                bRootNode = true;
            }

            if (bRootNode)
            {
                // Top-level nodes have the delta premultiplied onto their own local matrix, which
                // is written back directly.
                Matrix4X4.Product(TransForPrevNodeToBeAdjusted, localTransMat, ref sumTransMat);
                nFileItemSelectedNode.SetTransformation_local(sumTransMat);
            }

            if (!bRootNode)
            {
                // Deeper nodes keep their local matrix. Instead, the 4x4 is flattened to 16
                // doubles, converted to a string, and stored as a TRANSFORMATIONMATRIX override on
                // the root file item. The same string is cached on the node along with its
                // override flag.
                double[] coordNodeOverriddenTransMatrix = new double[16];
                DisplayUtility.GlUtility.ConvertTwoDimToOneDim(finalMatrix, ref coordNodeOverriddenTransMatrix);
                string finalstmatrix = XMLUtil.ConvertDoubleArrayToString(coordNodeOverriddenTransMatrix);
                ((selectedNode).RootNode as FileItemNode).SetOverrides(selectedNode as UnifiedInterop.ITreeNode, 
                    UnifiedInterop.PROPERTY.TRANSFORMATIONMATRIX, finalstmatrix, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
               
                nFileItemSelectedNode.SetTransformOverrideFlag(true);
                nFileItemSelectedNode.m_OverriddenTransMatrix = finalstmatrix;
            }

            #region Set Node Modified Property ISMODIFIED
            // The parent's data object is marked modified whenever a parent exists.
            if (((DRARINIXTreeNode)nFileItemSelectedNode).Parent != null)
                (((DRARINIXTreeNode)nFileItemSelectedNode).Parent as FileItemNode).OriginalDataObject.ISMODIFIED = true; 
            #endregion

            // A top-level node recomputes its own cumulative matrix. For deeper nodes, only the
            // direct children that are FileItemNodes are recomputed.
            if (bRootNode)
            {
                nFileItemSelectedNode.ComputeCummulativeMatrix();
            }
            else
            {
                for (int i = 0; i < selectedNode.Nodes.Count; ++i)
                {
                    if (selectedNode.Nodes[i] is FileItemNode)
                    {
                        ((FileItemNode)selectedNode.Nodes[i]).ComputeCummulativeMatrix();
                    }
                }
            }

            List<DRARINIXTreeNode> bodyChildNodes = new List<DRARINIXTreeNode>();

            // Bodies under the node are moved by the same delta and collected into bodyChildNodes
            // for retessellation.
            TransformBodies(selectedNode, ref TransForPrevNodeToBeAdjusted, ref bodyChildNodes);

            // In the default display profile, only the GL instance matrices are updated. Other
            // profiles retessellate the collected bodies, regenerate surfaces, points, isocurves
            // and edges, and flag the display nodes for redraw.
            if (this.CADDocument.DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.DEFAULT)
            {
                UpdateNodeGLMatrix(selectedNode);
            }
            else
            {
                TesselateSpecfiedBodies(bodyChildNodes);
                this.CADDocument.RegenerateGL(ENTITYTYPE.E_SURFACE);
                this.CADDocument.RegenerateGL(ENTITYTYPE.E_POINT);
                this.CADDocument.RegenerateGL(ENTITYTYPE.E_ISOCURVE);
                this.CADDocument.RegenerateGL(ENTITYTYPE.E_EDGE);
                this.CADDocument.DisplayControl.NEED_DRAW_DISPLAY_NODES = true;
            }
            this.Document.RefreshDisplay();

            sumTransMat = null;
            localTransMat = null;
            
        }

        /// <summary>
        /// Perform about a specified source Co-ordinate System.
        /// </summary>
        private bool TransformAboutCSys(DRARINIXTreeNode selectedNode, DRARINIXTreeNode sourCoordinate, TRANSFORMTYPE MoveOrRotate)
        {
            // The result of ComputeTransformationMatrix is ignored, so this always returns true.
            // It goes through the non-rollback path, so the matrix becomes the tracked preview.
            double[,] transformationMatrix = new double[4, 4];
            ComputeTransformationMatrix(sourCoordinate, MoveOrRotate, ref transformationMatrix);
            UpdateNodeTransFromAndTesselate(selectedNode, transformationMatrix);
            return true;
        }

        /// <summary>
        /// Builds F times T times the inverse of F, where F is the coordinate system's frame matrix
        /// and T is a translation. The displacement is therefore read along the frame's axes; if F
        /// maps X to world Y, a displacement of (d, 0, 0) moves the component along world Y.
        /// </summary>
        private void FindTranslationMatrixAboutCSys(ref RefCoordSysNode sourceCoordinate, ref DisplacementVector displacement, ref double[,] translationMatrix)
        {
            double[,] firstMatrix = new double[4, 4];
            double[,] firstInverseMatrix = new double[4, 4];
            GetTransformationMatrixFromCoordinate(ref sourceCoordinate, ref firstMatrix);
            Matrix4X4.GetInverseMatrix(firstMatrix, ref firstInverseMatrix);

            double[,] secondMatrix = new double[4, 4];

            for (int i = 0; i < 4; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    // Starts from the identity; only the translation column is filled in.
                    secondMatrix[i, j] = i == j ? 1 : 0;
                }
            }
            // Displacement is converted from display units. For example, a factor of 1000 turns an
            // entry of 2500 into 2.5.
            double dFactor = CADDocument.GetDisplayConverFactor();
            secondMatrix[0, 3] = displacement.xDisplacement/dFactor;
            secondMatrix[1, 3] = displacement.yDisplacement/dFactor;
            secondMatrix[2, 3] = displacement.zDisplacement/dFactor;

            double[,] temp = new double[4, 4];
            // Multiplication order matters: the point is first taken into the frame, then shifted,
            // then taken back out.
            Matrix4X4.Product(secondMatrix, firstInverseMatrix, ref temp);

            Matrix4X4.Product(firstMatrix, temp, ref translationMatrix);

            firstMatrix = null;
            firstInverseMatrix = null;
            secondMatrix = null;
            temp = null;
        }

        private bool FindRotationAboutCSys(ref RefCoordSysNode sourceCoordinate, TRANSFORMTYPE nRotationType, double dRotationAngle, ref double[,] rotationalMatrix)
        {
             //current sele csys centre0
            double[] about = sourceCoordinate.GetTransformedLocation().coord;

             //current sele csys z direction
            double[] normalDirection = sourceCoordinate.GetTransformedNormalDirection().coord;

             //current sele csys x direction
            double[] refDirection = sourceCoordinate.GetTransformedRefDirection().coord;
            double[] yDir = new double[3];
            // The axes are made orthonormal: Y = N x X, and the normal is rebuilt as X x Y. This
            // gives X, Y and Z axes at right angles even when the stored normal is not exactly
            // perpendicular to X.
            Vector.Normalize(ref refDirection);
            yDir = Vector.Cross(normalDirection, refDirection);
            Vector.Normalize(ref yDir);
            normalDirection = Vector.Cross(refDirection, yDir);
            Vector.Normalize(ref normalDirection);
            // Any type other than RotationX, RotationY or RotationZ leaves rotationalMatrix as it
            // was passed in.
            switch (nRotationType)
            {
                case TRANSFORMTYPE.RotationX:
                        // The rotation passes through the frame's transformed origin, so the
                        // component turns about that point, not the world origin.
                        rotationalMatrix = MathUtility.CreateRotationAboutArbitraryAxis(about, refDirection, dRotationAngle);
                    break;
                case TRANSFORMTYPE.RotationY:
                    rotationalMatrix = MathUtility.CreateRotationAboutArbitraryAxis(about, yDir, dRotationAngle);
                    break;
                case TRANSFORMTYPE.RotationZ:
                    rotationalMatrix = MathUtility.CreateRotationAboutArbitraryAxis(about, normalDirection, dRotationAngle);
                    break;
            }
            about = null;
            normalDirection = null;
            refDirection = null;
            yDir = null;
            return true;
        }

        //Computes the rotation about the specified direction.
        private bool FindRotationInSpecDirection(ref RefCoordSysNode sourceCoordinate, double dRotationAngle, ref double[,] rotationalMatrix)
        {
            // Without a picked direction, the matrix is left unchanged and false is returned.
            if (this.m_SpecifiedDir == null)
                return false;

            //current sele csys centre0
            double[] about = sourceCoordinate.GetTransformedLocation().coord;
            double[] specDir = m_SpecifiedDir;
            Vector.Normalize(ref specDir);
            // The axis runs through the coordinate node's transformed location along the picked
            // direction.
            rotationalMatrix = MathUtility.CreateRotationAboutArbitraryAxis(about, specDir, dRotationAngle);

            about = null;
            return true;

        }

        private void TransformBetweenTwoCSys(DRARINIXTreeNode selectedNode, DRARINIXTreeNode sourCoordinate, DRARINIXTreeNode destCoordinate)
        {
            // Both arguments are cast with as, so any node that is not a RefCoordSysNode reaches
            // FindRotation as null.
            RefCoordSysNode sourceCoordinateNode = sourCoordinate as RefCoordSysNode;
            RefCoordSysNode destinationCoordinateNode = destCoordinate as RefCoordSysNode;

            double[,] transformationMatrix = new double[4, 4];
            FindRotation(ref sourceCoordinateNode, ref destinationCoordinateNode, ref transformationMatrix);

            // The matrix from FindRotation goes through the same update path as the other modes,
            // including preview tracking.
            UpdateNodeTransFromAndTesselate(selectedNode, transformationMatrix);
            transformationMatrix = null;
        }
        private void UpdateNodeGLMatrix(DRARINIXTreeNode node)
        {
            // Walks only the direct children of the node, recursing into PART and SET nodes. Every
            // other child that has a GL data object gets its instance matrix replaced in the
            // renderer's table with its cumulative matrix.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                DRARINIXTreeNode childNode = node.Nodes[i] as DRARINIXTreeNode;
                UnifiedInterop.NODETYPE type = childNode.GetNodeType();

                if (type == UnifiedInterop.NODETYPE.PART || type == UnifiedInterop.NODETYPE.SET)
                {
                    UpdateNodeGLMatrix(childNode);
                }
                else
                {
                    if (childNode.OriginalDataObject.GLDataObject != null)
                    {
                        double[,] coordcummmat = childNode.GetTransformation_Cum();
                        ICCEGLDataTable gLdatatable = (this.CADDocument.DisplayControl.CADRenderer as ICADGL4Operations).DocumentGLRenderTable;
                        int CoordGLOBJECTID = childNode.OriginalDataObject.GLDataObject.GLOBJECTID;
                        uint CoordNodeId = ((ITreeNodeGLInterface)(childNode as ITreeNodeInterface)).NodeID;
                        EsTransfMatrix esmat = new EsTransfMatrix(coordcummmat);
                        Dictionary<ShaderProgramCategory, ICCEShader> shaderList = (this.CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;
                        // The entry is identified by both the node id and the GL object id, and
                        // the shader list is passed so the update can use the current display
                        // control's shaders.
                        gLdatatable.UpdateInstanceTransformation(CoordNodeId, CoordGLOBJECTID, esmat, ref shaderList);
                    }
                }
            }
        }

        #endregion
    }
}
