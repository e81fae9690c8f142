/*
 * Moves a selected component node in a CAD assembly tree by building a 4x4 transformation matrix
 * from the move dialog's inputs and applying it to the node. The dialog has three modes: moving
 * about a coordinate system (a translation, or a rotation about one of its axes), moving between
 * two coordinate systems, and moving along or about a picked direction.
 * ComputeTransformationMatrix chooses the matrix builder for the sub-option.
 * UpdateNodeTransFromAndTesselate then turns that matrix into an incremental move and stores it as
 * a local transform or a position override. It then refreshes bounding boxes, display items and GL
 * data through TransformBodies and either UpdateNodeGLMatrix or retessellation. prevSelectedNode,
 * PrevTransformationMatrix and RollBackTransformationMatrix carry state between previews and are
 * cleared by MakeUIReadyForNextUse after each commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayComponent;

using UnifiedInterop;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using DRARINIX.MathUtil;
using DRARINIX.Drivers;
using PLMComponents.Parasolid.PK_.Unsafe;
using PK_ = PLMComponents.Parasolid.PK_;
using DRARINIX.DisplayUtility;
using DRARINIX.DraveTia;
using DRARINIX.CADDocuments;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CoreProfileDisplayUtility;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting.Messaging;
using static System.Windows.Forms.AxHost;

namespace DRARINIX.TalviNix
{
    public partial class WPFMoveComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        
        /// <summary>
        /// Commits an about-coordinate-system move. The handler computes no matrix of its own: it
        /// checks that a component and a CSys are chosen, marks the document updated, fits and
        /// refreshes the view, and then resets the page for the next move.
        /// </summary>
        private void ccecomptransOKButton_Click(object sender, EventArgs e)
        {
            // Move-plane data is closed before the validity check, so it is closed even when the
            // click then returns early.
            if (null != m_CompMovePlaneInfo)
            {
                ClosemoveCompData();
            }
            // A SelectedIndex of -1 means no component is chosen, and a null Pick_Text means no
            // coordinate system has been picked. Either case leaves the dialog as it is.
            if ((ccecomptransfcompnameComboBox.SelectedIndex == -1) || (null == drarinixAboutCSysPickCtrl.Pick_Text))
            {                
                return;
            }
            // Only states other than DS_UPDATED and DS_EMPTY are promoted to DS_UPDATED, so an
            // empty document stays empty.
            if ((CADDocument.DocumentState != DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.DS_UPDATED) && (CADDocument.DocumentState != DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.DS_EMPTY))
            {
                CADDocument.DocumentState = DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.DS_UPDATED;
            }
            CADDocument.DisplayControl.Fit();            
            Document.RefreshDisplay();
            // The focus value must be set before MakeUIReadyForNextUse, because it picks which
            // group of controls that method resets.
            m_ControlFocusInfo = ControlFocusInfo.AboutCoordCompNameComboBox;
            MakeUIReadyForNextUse();
        }

        /// <summary>
        /// Maps the move-type combo box index to a transform type: 0 gives Translation, and 1, 2
        /// and 3 give RotationX, RotationY and RotationZ. For example, index 2 gives RotationY,
        /// which FindRotationAboutCSys turns into a rotation about the CSys's derived Y axis. A
        /// SelectedIndex of -1 or any other index falls back to Translation.
        /// </summary>
        private TRANSFORMTYPE GetSubOptionType()
        {
            TRANSFORMTYPE TransformInfo = TRANSFORMTYPE.Translation;            
            switch (ccecomptransfmovetypeComboBox.SelectedIndex)
            {
                case 0:                    
                    TransformInfo = TRANSFORMTYPE.Translation;
                    break;
                case 1:
                    TransformInfo = TRANSFORMTYPE.RotationX;
                    break;
                case 2:
                    TransformInfo = TRANSFORMTYPE.RotationY;
                    break;
                case 3:
                    TransformInfo = TRANSFORMTYPE.RotationZ;
                    break;
                default:                    
                    TransformInfo = TRANSFORMTYPE.Translation;
                    break;
            }
            return TransformInfo;
        }

        /// <summary>
        /// Only indices 0 and 1 are mapped. Any other index, including -1, keeps the initial
        /// SpecifiedDir_Translation.
        /// </summary>
        private TRANSFORMTYPE GetSubOptionType_InSpecifiedDirection()
        {
            TRANSFORMTYPE TransformInfo = TRANSFORMTYPE.SpecifiedDir_Translation;
            switch (ccecompSpecDirmovetypeComboBox.SelectedIndex)
            {
                case 0:
                    TransformInfo = TRANSFORMTYPE.SpecifiedDir_Translation;
                    break;
                case 1:
                    TransformInfo = TRANSFORMTYPE.SpecifiedDir_Rotation;
                    break;
            }
            return TransformInfo;
        }

        /// <summary>
        /// Clears the state shared between previews, so the next preview is not composed with the
        /// last committed matrix. It then resets only the controls of the mode named by
        /// m_ControlFocusInfo. If no branch matches, only the shared state is cleared before the
        /// selection is dropped.
        /// </summary>
        private void MakeUIReadyForNextUse()
        {
            prevSelectedNode = null;
            PrevTransformationMatrix = null;
            RollBackTransformationMatrix = null;
            if(m_ControlFocusInfo == ControlFocusInfo.BetweenTwoCoordCompNameComboBox)
            {
                // The flag is set to false before the combo box index is changed in this branch.
                m_FireValueChanged = false;
                ccecompmovecsyscompnameComboBox.SelectedIndex = 0;                                
                drarinixMoveCompSourceCSysPickCtrl.Pick_Text = null;
                m_SourceCSysNode = null;                
                drarinixMoveCompDestinationCSysPickCtrl.Pick_Text = null;
                m_DestinationCSysNode = null;
                ccecompmovecsysOKButton.IsEnabled = false;
                // Each of the three branches ends by setting the same pick filter value.
                SetPickFilter(8); 
            }
            else if(m_ControlFocusInfo == ControlFocusInfo.AboutCoordCompNameComboBox || m_ControlFocusInfo == ControlFocusInfo.AboutCSysCoordinateCtrl)
            {
                drarinixAboutCSysPickCtrl.Pick_Text = null;
                m_AboutCSysNode = null;
                // Both CSys direction fields are cleared along with the picked node.
                m_CSysNorDir = m_CSysRefDir = null;
                refCsysNode = null;
                m_cog = null;
                ccecomptransOKButton.IsEnabled = false;
                UnSubscribeEvents();
                ccecomptransfcompnameComboBox.SelectedIndex = 0;
                ccecomptransfmovetypeComboBox.SelectedIndex = 0;
                ccecomptransfdispXEditBox.Text = "0";
                ccecomptransfdispYEditBox.Text = "0";
                ccecomptransfdispZEditBox.Text = "0";
                rotateSpinCtrl.Value = 0;
                // The translation panel is shown and the rotation panel hidden, to match move type
                // index 0, which GetSubOptionType maps to Translation.
                moveCompUI.translation.Visibility = System.Windows.Visibility.Visible;
                moveCompUI.rotation.Visibility = System.Windows.Visibility.Hidden;
                SubscribeEvents();                
                prevSelectedNode = null;
                PrevTransformationMatrix = null;
                RollBackTransformationMatrix = null;
                SetPickFilter(8);
            }
            else if(m_ControlFocusInfo == ControlFocusInfo.InSpecifiedDirectionComboBox || m_ControlFocusInfo == ControlFocusInfo.InSpecifiedDirectionControl)
            {
                m_FireValueChanged = false;
                // With m_SpecifiedDir null, a specified-direction translation leaves the matrix
                // unset and FindRotationInSpecDirection returns false until a new direction is
                // picked.
                m_SpecifiedDir = null;
                ccecompInSpecDircompnameComboBox.SelectedIndex = 0;
                drarinixSprcDirTranslateSpinCtrl.Value = 0;
                drarinixSprcDirRotateSpinCtrl.Value = 0;
                UnSubscribeEvents();
                // The direction control's text, arrow and stored data are all cleared, so the
                // arrow start point used as a rotation pivot is not carried over.
                MoveCompSpecDirDirectionCtrl.EditBoxText = null;
                MoveCompSpecDirDirectionCtrl.ClearArrow();
                ccecompSpecDirOKButton.IsEnabled = false;
                ccecompSpecDirmovetypeComboBox.SelectedIndex = 0;
                drarinixSprcDirRotateSpinCtrl.Value = 0;
                drarinixSprcDirTranslateSpinCtrl.Value = 0;
                MoveCompSpecDirDirectionCtrl.ClearData();
                m_SelectedEntityId = 0;
                SubscribeEvents();                
                prevSelectedNode = null;
                PrevTransformationMatrix = null;
                RollBackTransformationMatrix = null;
                SetPickFilter(8);
            }
            // Every path, including one where no branch matched, ends by clearing the selection
            // and refreshing the display.
            CADDocument.ClearSelectedEntities();
            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Resets the active feature when Document is a CADDocumentBase. Otherwise the click does
        /// nothing.
        /// </summary>
        private void ccecomptransCancelButton_Click(object sender, EventArgs e)
        {
            DRARINIX.CADDocuments.CADDocumentBase CCECADDoc = Document as DRARINIX.CADDocuments.CADDocumentBase;
            if (CCECADDoc != null)
            {
                CCECADDoc.ResetFeature();
            }
        }

        /// <summary>
        /// Same reset as the about-CSys cancel button, used for the between-two-CSys page.
        /// </summary>
        private void ccecompmovecsyscancelButton_Click(object sender, EventArgs e)
        {
            DRARINIX.CADDocuments.CADDocumentBase CCECADDoc = Document as DRARINIX.CADDocuments.CADDocumentBase;
            if (CCECADDoc != null)
            {
                CCECADDoc.ResetFeature();
            }
        }

        /// <summary>
        /// Builds the preview matrix for the about-CSys mode, using m_AboutCSysNode as the
        /// reference and the move-type combo as the sub-option. The temporary-feature flag returned
        /// by ComputeTransformationMatrix is discarded.
        /// </summary>
        private void ComputePreviewMatrix(ref double [,]transformationMatrix)
        {
            TRANSFORMTYPE MoveOrRotate = GetSubOptionType();                      
            ComputeTransformationMatrix(m_AboutCSysNode, MoveOrRotate, ref transformationMatrix);                            
        }

        /// <summary>
        /// Builds the specified-direction preview. It also passes m_AboutCSysNode, so when that is
        /// not a RefCoordSysNode a temporary frame is built. For a rotation, that frame sits at the
        /// direction arrow's start point.
        /// </summary>
        private void ComputeInSpecDirectionPreviewMatrix(ref double [,]transformationMatrix)
        {
            TRANSFORMTYPE MoveOrRotate = GetSubOptionType_InSpecifiedDirection();           
            ComputeTransformationMatrix(m_AboutCSysNode, MoveOrRotate, ref transformationMatrix);
        }

        /// <summary>
        /// Builds the 4x4 transform for the given sub-option relative to sourCoordinate. The result
        /// is returned through transformationMatrix, and the return value is the flag from the
        /// rotation builders. Translations always return false. A specified-direction rotation
        /// returns false when no direction is set, and a CSys-axis rotation returns true.
        /// </summary>
        private bool ComputeTransformationMatrix(DRARINIXTreeNode sourCoordinate, TRANSFORMTYPE MoveOrRotate, ref double[,] transformationMatrix)
        {  
            RefCoordSysNode sourCS = sourCoordinate as RefCoordSysNode;
            if (sourCS == null)
            {
                string CSysString = "Global Co-ordinate System";                
                bool bReadOnly = false; 
                // A new REF_CSYS node is created through the MelveTor object and given its own
                // data node, so the matrix builders have a real RefCoordSysNode to read its
                // location and directions from.
                sourCS =  CADDocument.GetMelveTorObject().CreateNewNode(null, NODETYPE.REF_CSYS, CSysString,ref bReadOnly) as RefCoordSysNode;
                // The first tree node is cast to FileItemNode. Its data object supplies the detail
                // XML document and the next free node ID.
                EsDataObject esDataObj = ((((Document as CADDocumentBase).GetTree()).Nodes[0] as FileItemNode).GetEsDataObject());
                XmlDocument xmldoc = esDataObj.GetDetailInfoXMLDocument();               
                int nodeID = Convert.ToInt32(esDataObj.GetNextID());                
                RefCoordSysObject CsysDataObject = sourCS.OriginalDataObject as RefCoordSysObject;                
                // Writes the new CSys's data node into that XML under the fetched ID.
                CsysDataObject.CreateESDataNode(xmldoc, nodeID);                                
                double[] location, ref_dir, nor_dir;    
                // If the transformation computation happens with respect to specified direction, 
                //then set the appropriate CSys direction values for reference and normal. 
                if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
                {
                    location = MoveCompSpecDirDirectionCtrl.m_FlipArowStPnt;
                    ref_dir = m_Ref_SpecifiedDir;
                    nor_dir = m_SpecifiedDir;
                    CsysDataObject.SetLocation(location);
                    CsysDataObject.SetReferenceDirection(ref_dir);
                    CsysDataObject.SetNormalDirection(nor_dir);
                }
                else
                {
                    // The global frame: origin at (0,0,0), reference direction X (1,0,0) and
                    // normal Z (0,0,1). Translations and axis rotations therefore use global axes
                    // when no CSys is picked.
                    location = new double[3] { 0, 0, 0 };
                    ref_dir = new double[3] { 1, 0, 0 };
                    nor_dir = new double[3] { 0, 0, 1 };
                    CsysDataObject.SetLocation(location);
                    CsysDataObject.SetReferenceDirection(ref_dir);
                    CsysDataObject.SetNormalDirection(nor_dir);
                }               
            }
            // The matrix is always reallocated here, so whatever array the caller passed is
            // replaced. If no branch writes it, as in a specified-direction translation with no
            // direction, the caller gets this fresh array.
            transformationMatrix = new double[4, 4];
            bool bNeedTempFeature = false;             
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {
                if (null != m_SpecifiedDir)
                {
                    // The displacement is the spin value times each component of m_SpecifiedDir.
                    // For example, a value of 10 along (0,0,1) gives a displacement of (0,0,10).
                    double transFactor = Convert.ToDouble(drarinixSprcDirTranslateSpinCtrl.Value);                    
                    DisplacementVector displace = new DisplacementVector();
                    displace.xDisplacement = ((Convert.ToDouble(transFactor)) * (Convert.ToDouble(m_SpecifiedDir.GetValue(0))));
                    displace.yDisplacement = ((Convert.ToDouble(transFactor)) * (Convert.ToDouble(m_SpecifiedDir.GetValue(1))));
                    displace.zDisplacement = ((Convert.ToDouble(transFactor)) * (Convert.ToDouble(m_SpecifiedDir.GetValue(2))));                   
                    FindTranslationMatrixAboutCSys(ref sourCS, ref displace, ref transformationMatrix);
                }
            }
            else if (MoveOrRotate == TRANSFORMTYPE.Translation)
            {
                DisplacementVector displace = new DisplacementVector();
                displace.xDisplacement = Convert.ToDouble(ccecomptransfdispXEditBox.Text);
                displace.yDisplacement = Convert.ToDouble(ccecomptransfdispYEditBox.Text);
                displace.zDisplacement = Convert.ToDouble(ccecomptransfdispZEditBox.Text);
                FindTranslationMatrixAboutCSys(ref sourCS, ref displace, ref transformationMatrix);
            }
            else if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
            {
                double angleOfRotation = Convert.ToDouble(drarinixSprcDirRotateSpinCtrl.Value);
                // Degrees are converted to radians, so 90 becomes π/2, about 1.5708. Values in
                // other angular units are passed through unchanged.
                if(CADDocument.GetDocumentAngularDisplayUnit() == CCEANGULARUNITS.DEGREES)
                    angleOfRotation = (Math.PI / 180.0) * angleOfRotation;
                bNeedTempFeature = FindRotationInSpecDirection(ref sourCS, angleOfRotation, ref transformationMatrix);
            }
            else
            {
                double angleOfRotation = Convert.ToDouble(rotateSpinCtrl.Value);
                if (CADDocument.GetDocumentAngularDisplayUnit() == CCEANGULARUNITS.DEGREES)
                    angleOfRotation = (Math.PI / 180.0) * angleOfRotation;
                bNeedTempFeature = FindRotationAboutCSys(ref sourCS, MoveOrRotate, angleOfRotation, ref transformationMatrix);
            }
            return bNeedTempFeature;
        }

        /// <summary>
        /// Applies a matrix to a FileItemNode and refreshes everything that depends on it. Outside
        /// rollback, the matrix is taken as the total move since the preview started, and only the
        /// change since the last call is applied: global = T × inverse(Prev). For example, previews
        /// of X=5 and then X=8 apply T(5) and then T(8)×T(-5) = T(3), so the node ends up moved 8.
        /// The inverse of T is kept in RollBackTransformationMatrix. In rollback mode the matrix is
        /// applied as given.
        /// </summary>
        private void UpdateNodeTransFromAndTesselate(DRARINIXTreeNode selectedNode, double[,] TransformationMatrix, bool IsRollBack = false)
        {
            prevSelectedNode = selectedNode;
            FileItemNode fileNode = selectedNode as FileItemNode;
            double[,] Translation_Global = new double[4, 4];
            // selectedNode must be a FileItemNode, because its local matrix, cumulative matrix and
            // parent are read without a null check.
            double[,] Translation_local = fileNode.LocalTransformMatrix;
            double[,] Translation_parentCum = new double[4, 4];            
            double[,] tempResultMatrix = new double[4, 4];
            double[,] globalMatrix = new double[4, 4];
            double[,] PrevCummulativeMatrix;
            if (IsRollBack == false)
            {
                RollBackTransformationMatrix = new double[4, 4];
                Matrix4X4.GetInverseMatrix(TransformationMatrix, ref RollBackTransformationMatrix);
                if (PrevTransformationMatrix != null)
                {
                    double[,] RollBackmatrix = new double[4, 4];
                    Matrix4X4.GetInverseMatrix(PrevTransformationMatrix, ref RollBackmatrix);
                    // Order matters: the new total is multiplied by the inverse of the previous
                    // total, which removes what earlier previews already applied.
                    Matrix4X4.Product(TransformationMatrix, RollBackmatrix, ref globalMatrix);
                }
                else
                {
                    globalMatrix = TransformationMatrix;
                }
                // Stored so the next preview can compute its change relative to this one.
                PrevTransformationMatrix = TransformationMatrix;
            }
            else
            {
                globalMatrix = TransformationMatrix;
            }
            // The parent's cumulative matrix is inverted below so the moved placement can be
            // expressed relative to the parent.
            PrevCummulativeMatrix = ((fileNode.Parent) as FileItemNode).GetTransformation_Cum();
            if (PrevCummulativeMatrix != null)
            {
                Matrix4X4.GetInverseMatrix(PrevCummulativeMatrix, ref Translation_parentCum);
            }
            double[,] TemporaryParentCummulativeD = fileNode.GetTransformation_Cum();
            // Translation_Global = inverse(parentCum) × global × nodeCum gives the node's new
            // placement in its parent's frame. This is the form stored as a position override.
            Matrix4X4.Product(globalMatrix, TemporaryParentCummulativeD, ref tempResultMatrix);
            Matrix4X4.Product(Translation_parentCum, tempResultMatrix, ref Translation_Global);            
            bool bIsRootFileNode = false;
            // A node whose parent has no parent sits directly under the tree root. Such a node
            // stores the move in its own local matrix instead of an override.
            if (fileNode.Parent.Parent == null)
            {
                bIsRootFileNode = true;
            }
            if (bIsRootFileNode == true)
            {
                // For root-level nodes the override value computed above is replaced by global ×
                // local, which is written straight into the node's local transform.
                Matrix4X4.Product(globalMatrix, Translation_local, ref Translation_Global);
                fileNode.SetTransformation_local(Translation_Global);
            }
            else
            {
                double[] swapValue = new double[16];
                // The 16 matrix values are flattened and turned into a string. The root
                // FileItemNode stores that string as this node's OVERRIDE_POSITION, and the same
                // string is kept on the node with its override flag set.
                DisplayUtility.GlUtility.ConvertTwoDimToOneDim(Translation_Global, ref swapValue);
                string matValue = DRARINIX.MelveTor.XMLUtil.ConvertDoubleArrayToString(swapValue);
                (selectedNode.RootNode as FileItemNode).SetOverrides(selectedNode as ITreeNode, PROPERTY.OVERRIDE_POSITION, matValue, UNITS.UNITLESS, VALUE_TYPE.MATRIX4X4);
                fileNode.SetTransformOverrideFlag(true);
                fileNode.m_OverriddenTransMatrix = matValue;
            }
            // The parent's data object is flagged as modified after the move.
            if (fileNode.Parent != null)
            {
                ((fileNode.Parent) as FileItemNode).OriginalDataObject.ISMODIFIED = true;
            }            
            // A root-level node recomputes its own cumulative matrix. Otherwise only the direct
            // FileItemNode children recompute theirs.
            if (bIsRootFileNode == true)
            {
                fileNode.ComputeCummulativeMatrix();
            }
            else
            {
                for (int i = 0; i < fileNode.Nodes.Count; i++)
                {
                    if (fileNode.Nodes[i] is FileItemNode)
                    {
                        (fileNode.Nodes[i] as FileItemNode).ComputeCummulativeMatrix();
                    }
                }
            }            
            // TransformBodies collects the bodies whose boxes it refreshed. The legacy display
            // profile updates GL instance matrices over the subtree. Other profiles retessellate
            // the collected bodies, regenerate four GL entity categories and flag the display
            // nodes for redraw.
            List<DRARINIXTreeNode> TransformedBodies = new List<DRARINIXTreeNode>();
            TransformBodies(selectedNode, ref globalMatrix, ref TransformedBodies);
            if (CADDocument.DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.DISPLAY_CONTROL_PROFILE_LEGACY)
            {
                UpdateNodeGLMatrix(selectedNode);
            }
            else
            {
                TesselateSpecfiedBodies(TransformedBodies);
                CADDocument.RegenerateGL(ENTITYTYPE.GEOMETRY);
                CADDocument.RegenerateGL(ENTITYTYPE.DISPLAYENTITIES);
                CADDocument.RegenerateGL(ENTITYTYPE.TESSELLATED_LINESET);
                CADDocument.RegenerateGL(ENTITYTYPE.TESSELLATED_SURFACE_BODYS);
                CADDocument.DisplayControl.NEED_DRAW_DISPLAY_NODES = true;
            }
            Document.RefreshDisplay();
            Translation_Global = null;
            Translation_local = null;
        }

        /// <summary>
        /// Computes the matrix for the sub-option and applies it in one step. The temporary-feature
        /// flag is ignored and the method always returns true.
        /// </summary>
        private bool TransformAboutCSys(DRARINIXTreeNode selectedNode, DRARINIXTreeNode sourCoordinate, TRANSFORMTYPE MoveOrRotate)
        {            
            double[,] globalMatrix = new double[4, 4];
            ComputeTransformationMatrix(sourCoordinate, MoveOrRotate, ref globalMatrix);
            UpdateNodeTransFromAndTesselate(selectedNode, globalMatrix);
            return true;
        }

        /// <summary>
        /// Builds a translation expressed in the given CSys: result = C × T × inverse(C), where C
        /// is the CSys matrix and T is the identity with the displacement in its last column. The
        /// displacement is carried into C's frame. For example, with C a 90° turn about Z, an X
        /// displacement of 1 moves the part along global Y.
        /// </summary>
        private void FindTranslationMatrixAboutCSys(ref RefCoordSysNode sourceCoordinate, ref DisplacementVector displacement, ref double[,] translationMatrix)
        {            
            double[,] CSysMatrix = new double[4, 4];            
            double[,] InvCSysMatrix = new double[4, 4];

            GetTransformationMatrixFromCoordinate(ref sourceCoordinate, ref CSysMatrix);     
            Matrix4X4.GetInverseMatrix(CSysMatrix, ref InvCSysMatrix);
            double[,] Translation = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    Translation[i, j] = (i == j) ? 1 : 0;
                }
            }
            // Displacements are divided by the document's display conversion factor before use.
            // For example, with a factor of 2, an entered 10 becomes 5 in the matrix.
            double displayConversionFactor = CADDocument.GetDisplayConverFactor();            
            Translation[0, 3] = (displacement.xDisplacement / displayConversionFactor);
            Translation[1, 3] = (displacement.yDisplacement / displayConversionFactor);
            Translation[2, 3] = (displacement.zDisplacement / displayConversionFactor);
            double[,] tempTranslationMatrix = new double[4, 4];            
            Matrix4X4.Product(Translation, InvCSysMatrix, ref tempTranslationMatrix);
            Matrix4X4.Product(CSysMatrix, tempTranslationMatrix, ref translationMatrix);
            CSysMatrix = null;
            InvCSysMatrix = null;
            Translation = null;
            tempTranslationMatrix = null;
        }

        /// <summary>
        /// Builds an orthonormal frame from the CSys and rotates about one of its axes through the
        /// CSys location. v is the reference direction, w = normal × v, and u = v × w is the normal
        /// made orthogonal again. RotationX uses v, RotationY uses w and RotationZ uses u. For
        /// example, reference (1,0,0) and normal (0,0,1) give w = (0,1,0) and u = (0,0,1). Other
        /// types leave the matrix as passed, and the method always returns true.
        /// </summary>
        private bool FindRotationAboutCSys(ref RefCoordSysNode sourceCoordinate, TRANSFORMTYPE nRotationType, double dRotationAngle, ref double[,] rotationalMatrix)
        {
            DRARINIXItemObjects DRARINIXObject = sourceCoordinate.OriginalDataObject;
            double[] pivotPoint = sourceCoordinate.GetTransformedLocation().coord;
            double[] u = sourceCoordinate.GetTransformedNormalDirection().coord;
            double[] v = sourceCoordinate.GetTransformedRefDirection().coord;
            double[] w = new double[3];
            // Normalizing v before the cross products keeps w and u unit length after their own
            // normalization, whatever the stored vector lengths.
            Vector.Normalize(ref v);
            w = Vector.Cross( u, v);
            Vector.Normalize(ref w);
            u = Vector.Cross(v, w);
            Vector.Normalize(ref u);
            if (TRANSFORMTYPE.RotationX == nRotationType)
            {
                rotationalMatrix = ((MathUtility.CreateRotationAboutArbitraryAxis(pivotPoint, v, dRotationAngle)));
            }
            else if (TRANSFORMTYPE.RotationY == nRotationType)
            {
                rotationalMatrix = ((MathUtility.CreateRotationAboutArbitraryAxis(pivotPoint, w, dRotationAngle)));
            }
            else if (TRANSFORMTYPE.RotationZ == nRotationType)
            {
                rotationalMatrix = ((MathUtility.CreateRotationAboutArbitraryAxis(pivotPoint, u, dRotationAngle)));
            }
            pivotPoint = null;
            u = null;
            v = null;
            w = null;
            return true;
        }

        /// <summary>
        /// Rotates by the angle about m_SpecifiedDir through the CSys location as pivot. With no
        /// direction it returns false at once and leaves rotationalMatrix untouched.
        /// </summary>
        private bool FindRotationInSpecDirection(ref RefCoordSysNode sourceCoordinate, double dRotationAngle, ref double[,] rotationalMatrix)
        {
            if (null == m_SpecifiedDir)
            {
                return false;
            }
            DRARINIXItemObjects DRARINIXObject = sourceCoordinate.OriginalDataObject;
            double[] pivotPoint = sourceCoordinate.GetTransformedLocation().coord;
            double[] u = m_SpecifiedDir;
            Vector.Normalize(ref u);
            rotationalMatrix = ((MathUtility.CreateRotationAboutArbitraryAxis(pivotPoint, u, dRotationAngle)));
            pivotPoint = null;            
            return true;
        }

        /// <summary>
        /// Moves the node by the matrix that FindRotation derives from the source and destination
        /// frames. The move goes through UpdateNodeTransFromAndTesselate, so it is recorded as the
        /// previous matrix and given a rollback inverse like any preview.
        /// </summary>
        private void TransformBetweenTwoCSys(DRARINIXTreeNode selectedNode, DRARINIXTreeNode sourCoordinate, DRARINIXTreeNode destCoordinate)
        {            
            RefCoordSysNode sourCS = sourCoordinate as RefCoordSysNode;
            RefCoordSysNode destCS = destCoordinate as RefCoordSysNode;
            double[,] rotationalMatrix = new double[4, 4];            
            FindRotation(ref sourCS, ref destCS, ref rotationalMatrix);            
            UpdateNodeTransFromAndTesselate(selectedNode, rotationalMatrix);
            rotationalMatrix = null;            
        }

        /// <summary>
        /// Walks the subtree recursively. IMIS_ID and FV_ID children are treated as containers and
        /// descended into. Any other child with GL data gets its cumulative matrix written to the
        /// GL render table, keyed by its node ID and GL object ID. Children that are neither are
        /// skipped.
        /// </summary>
        private void UpdateNodeGLMatrix(DRARINIXTreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                DRARINIXTreeNode child = node.Nodes[i] as DRARINIXTreeNode;                
                var type = child.GetNodeType();                
                if ((type == NODETYPE.IMIS_ID) || (type == NODETYPE.FV_ID))
                {
                    UpdateNodeGLMatrix(child);
                }
                else if(child.OriginalDataObject.GLDataObject != null)
                {
                    double[,] transformCum = child.GetTransformation_Cum();
                    // Assumes the renderer implements ICADGL4Operations and the display control
                    // implements ICoreProfileDisplayControl, since both casts are used without
                    // checks.
                    ICCEGLDataTable glTable = ((CADDocument.DisplayControl.CADRenderer as ICADGL4Operations).DocumentGLRenderTable);
                    int GLOBJECTID = child.OriginalDataObject.GLDataObject.GLOBJECTID;
                    uint InstanceUnderGLBody = child.NodeID;
                    DRARINIX.MathUtil.EsTransfMatrix transformMatrix = new EsTransfMatrix(transformCum);
                    Dictionary<ShaderProgramCategory, ICCEShader> shaderList = (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;
                    glTable.UpdateInstanceTransformation(InstanceUnderGLBody, GLOBJECTID, transformMatrix, ref shaderList);
                }
            }
        }

        /// <summary>
        /// Refreshes bounding boxes and display items under a node. A FileItemNode first gets a
        /// freshly initialized box. Each child is then handled by type: bodies and tessellated
        /// bodies get new boxes, PMI and reference entities rebuild their display items, and
        /// IMIS_ID and FV_ID containers are walked recursively with the same list. Other types are
        /// ignored.
        /// </summary>
        private void TransformBodies(DRARINIXTreeNode node, ref double[,] rotationalMatrix, ref List<DRARINIXTreeNode> TransformedBodies)
        {
            Box3D box = new Box3D();
            box.Initialize();
            if (null != (node as FileItemNode))
            {
                (node as FileItemNode).SetNodeBoundingBox(box);
            }
            for (int i = 0; i < node.GetChildCount(); i++)
            {                
                DRARINIXTreeNode child = node.GetChild(i) as DRARINIXTreeNode;                
                var type = child.GetNodeType();
                switch (type)
                {
                    case NODETYPE.BODIES_ID:
                        {
                            EntityItemNode bodyNode = child as EntityItemNode;
                            // When the Parasolid box setting is on, boxes come from the
                            // transformed body. Otherwise the node computes only its display box.
                            if (LoadSettings.m_PSBoxComputation == true)
                            {
                                bool bNeedToClean = false;
                                int id = bodyNode.GetTransformedBodyTag(ref bNeedToClean);
                                // Only a positive tag is treated as a body. For 0 or a negative
                                // tag, the body is neither measured nor added to
                                // TransformedBodies.
                                if (0 < id)
                                {
                                    TransformedBodies.Add(child);                                    
                                    Box3D BoundingBox = new Box3D();
                                    BoundingBox = PsUtility.GetBoundingBox(id);
                                    bodyNode.SetNodeBoundingBox(BoundingBox);                                 
                                    bodyNode.UpdateBoundingBox(BoundingBox);
                                    (bodyNode.Parent as FileItemNode).UpdateModifiedBoundingBox();
                                    // When GetTransformedBodyTag reports it through bNeedToClean,
                                    // the entity is deleted after its box has been read.
                                    if (true == bNeedToClean) 
                                    {
                                        PsUtility.DeleteEntity(id);
                                    }
                                }
                            }
                            else
                            {                                
                                bodyNode.DisplayBBoxComputationAlone();
                            }                           
                        }
                        break;
                    case NODETYPE.TESSELATEDBODIES_ID:
                    case NODETYPE.TESSELATED_SURFACEBODY_ID:
                    case NODETYPE.TESSELATED_LINESETBODY_ID:
                        {                            
                            TesselationItemNode tessNode = child as TesselationItemNode;
                            // Tessellated bodies are always added to the list for retessellation,
                            // whichever box setting is active.
                            TransformedBodies.Add(child);
                            if (LoadSettings.m_PSBoxComputation == true)
                            {                                
                                BoundingBox BBox = new BoundingBox();
                                BBox = (tessNode.OriginalDataObject as TesselationItemObject).GetBoundingBox();
                                // Copies the stored box's six limits into a Box3D.
                                Box3D tessBoundingBox = new Box3D { xmax = BBox.XMax, xmin = BBox.XMin, ymax = BBox.YMax, ymin = BBox.YMin, zmin = BBox.ZMin, zmax = BBox.ZMax };
                                tessNode.SetNodeBoundingBox(tessBoundingBox);
                                double[,] CummulativeT = (((tessNode.Parent) as FileItemNode).GetTransformation_Cum());
                                if (CummulativeT != null)
                                {
                                    // The stored box is moved by the parent's cumulative matrix
                                    // when there is one. Otherwise it is used as is.
                                    tessNode.TransformBoundingBox(CummulativeT);
                                }
                                tessNode.UpdateBoundingBox(tessNode.GetNodeBoundingBox());
                                if ((tessNode.Parent) as FileItemNode != null)
                                {
                                    (tessNode.Parent as FileItemNode).UpdateModifiedBoundingBox();
                                }
                            }
                            else
                            {                                
                                tessNode.DisplayBBoxComputationAlone(); 
                            }
                        }
                        break;
                    case NODETYPE.PMI_ID:
                        (child as PMIItemNode).CreateDisplayItem();
                        break;
                    case NODETYPE.PMI_NONSEMANTIC_ID:
                        (child as DRARINIX.MelveTor.PMI.PMIGenericNonSemanticEntity).CreateDisplayItem();
                        break;
                    case NODETYPE.PMI_NOTE_ID:
                        (child as DRARINIX.MelveTor.PMI.PMINote).CreateDisplayItem();
                        break;
                    case NODETYPE.PMI_DATUMTARGET_ID:
                        (child as DRARINIX.MelveTor.PMI.PMIDatumTarget).CreateDisplayItem();
                        break;
                    case NODETYPE.PMI_DATUMFEATURE_ID:
                        (child as DRARINIX.MelveTor.PMI.PMIDatumFeature).CreateDisplayItem();
                        break;
                    case NODETYPE.PMI_ROUGHNESSSYMBOL_ID:
                        (child as DRARINIX.MelveTor.PMI.PMIRoughnessSymbol).CreateDisplayItem();
                        break;
                    case NODETYPE.REF_CSYS:
                        (child as RefCoordSysNode).CreateDisplayItem();
                        break;
                    case NODETYPE.REF_AXIS:
                        (child as RefAxisNode).CreateDisplayItem();
                        break;
                    case NODETYPE.REF_POINT:
                        (child as ReferencePointNode).CreateDisplayItem();
                        break;
                    case NODETYPE.REF_PLANE:
                        (child as RefPlaneNode).CreateDisplayItem();
                        break;
                    case NODETYPE.IMIS_ID:
                        TransformBodies(child, ref rotationalMatrix, ref TransformedBodies);
                        break;
                    case NODETYPE.FV_ID:
                        TransformBodies(child, ref rotationalMatrix, ref TransformedBodies);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Applies a 4x4 matrix to a Parasolid entity. The array's [i,j] values are copied into the
        /// matching matrixIiJj fields of the standard-form transform. Planes and lines go through
        /// GEOM.transform, and their tag is replaced through the ref parameter with the resulting
        /// geometry. Any other class goes through BODY.transform with bodyId left as it was. Both
        /// calls use a tolerance of 0.01.
        /// </summary>
        private void RotateBody(ref int bodyId, ref double[,] rotationalMatrix)
        {
            PK_.Unsafe.TRANSF_sf_t rotationalMatrixObject = new PK_.Unsafe.TRANSF_sf_t();
            rotationalMatrixObject.matrixI0J0 = (double)rotationalMatrix[0, 0];
            rotationalMatrixObject.matrixI0J1 = (double)rotationalMatrix[0, 1];
            rotationalMatrixObject.matrixI0J2 = (double)rotationalMatrix[0, 2];
            rotationalMatrixObject.matrixI0J3 = (double)rotationalMatrix[0, 3];
            rotationalMatrixObject.matrixI1J0 = (double)rotationalMatrix[1, 0];
            rotationalMatrixObject.matrixI1J1 = (double)rotationalMatrix[1, 1];
            rotationalMatrixObject.matrixI1J2 = (double)rotationalMatrix[1, 2];
            rotationalMatrixObject.matrixI1J3 = (double)rotationalMatrix[1, 3];
            rotationalMatrixObject.matrixI2J0 = (double)rotationalMatrix[2, 0];
            rotationalMatrixObject.matrixI2J1 = (double)rotationalMatrix[2, 1];
            rotationalMatrixObject.matrixI2J2 = (double)rotationalMatrix[2, 2];
            rotationalMatrixObject.matrixI2J3 = (double)rotationalMatrix[2, 3];
            rotationalMatrixObject.matrixI3J0 = (double)rotationalMatrix[3, 0];
            rotationalMatrixObject.matrixI3J1 = (double)rotationalMatrix[3, 1];
            rotationalMatrixObject.matrixI3J2 = (double)rotationalMatrix[3, 2];
            rotationalMatrixObject.matrixI3J3 = (double)rotationalMatrix[3, 3];
            unsafe
            {
                PK_.Unsafe.TRANSF_t rotationMatrix = new PK_.Unsafe.TRANSF_t();
                // Creates the transform entity from the standard-form struct. Both are stack
                // values, so their addresses are passed inside the unsafe block.
                PK_.Unsafe.TRANSF.create(&rotationalMatrixObject, &rotationMatrix);
                int bdyPtr;
                PK_.Unsafe.CLASS_t bodyClass;
                // The entity's class decides whether it is transformed as geometry or as a body.
                PK_.Unsafe.ENTITY.ask_class((PK_.Unsafe.ENTITY_t)bodyId, &bodyClass);
                if (bodyClass == PK_.Unsafe.CLASS_t.CLASS_plane || bodyClass == PK_.Unsafe.CLASS_t.CLASS_line)
                {
                    PK_.Unsafe.GEOM_t body;
                    PK_.Unsafe.LOGICAL_t correctness;
                    // The transformed geometry comes back as a new tag, which is written back to
                    // the caller through bodyId.
                    PK_.Unsafe.GEOM.transform((PK_.Unsafe.GEOM_t)bodyId, rotationMatrix, 0.01, &body, &correctness);
                    bodyId = (int)body;
                }
                else
                {
                    PK_.Unsafe.BODY.transform((PK_.Unsafe.BODY_t)bodyId, rotationMatrix, 0.01, &bdyPtr, null, null);
                }
            }
        }
    }
}
