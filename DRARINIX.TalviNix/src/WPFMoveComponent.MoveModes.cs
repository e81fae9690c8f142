/*
 * Handles the move-component dialog's modes: moving a component between two coordinate systems,
 * translating or rotating it about a coordinate system, and moving it in a specified direction.
 * Selection handlers follow one sequence: undo the previous preview through
 * RollBackPreviousNodeTransf, clear the pending matrices, select the new component, then place the
 * move arrows. Value handlers then move the temporary plane held in m_CompMovePlaneInfo and
 * re-apply the preview through TransformAboutCSys. Shared state includes m_FireValueChanged,
 * prevSelectedNode, the rollback and previous matrices, m_cog and refCsysNode. The matrix helpers
 * build 4x4 frames from reference coordinate nodes, and a body helper deletes OpenGL display
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Drivers = DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using System.Windows.Media.Media3D;
using System.Windows.Controls;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;

namespace DRARINIX.TalviNix
{
	public partial class WPFMoveComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
	{
        /// <summary>
        /// Computes the 4x4 matrix that carries geometry from the source coordinate system onto the
        /// destination one and writes it into rotationalMatrix. Both frames are first turned into
        /// matrices by GetTransformationMatrixFromCoordinate. rotationalMatrix must already be
        /// allocated by the caller, since the product is written into it.
        /// </summary>
        void FindRotation(ref RefCoordSysNode sourceCoordinate, ref RefCoordSysNode destinationCoordinate, ref double[,] rotationalMatrix)
        {
            double[,] sourceMatrix = new double[4, 4];
            double[,] sourceInversematrix = new double[4, 4];
            // The target arrays are allocated as 4x4 here because
            // GetTransformationMatrixFromCoordinate writes every one of the sixteen entries.
            GetTransformationMatrixFromCoordinate(ref sourceCoordinate, ref sourceMatrix);
            MathUtil.Matrix4X4.GetInverseMatrix(sourceMatrix, ref sourceInversematrix);

            double[,] destinationMatrix = new double[4, 4];
            GetTransformationMatrixFromCoordinate(ref destinationCoordinate, ref destinationMatrix);
            // destinationMatrix times the inverse of sourceMatrix: the inverse gives a point's
            // coordinates in the source frame, and the destination matrix places them in the
            // destination frame. Column 3 of both holds an origin, so the result includes a
            // translation as well as a rotation. Example: two frames with identical axes at
            // origins (0,0,0) and (5,0,0) give a matrix that shifts by (5,0,0).
            MathUtil.Matrix4X4.Product(destinationMatrix, sourceInversematrix, ref rotationalMatrix);
        }

        /// <summary>
        /// Builds a homogeneous 4x4 frame matrix from a reference coordinate node, using its
        /// transformed location, normal direction and ref direction. The matrix maps coordinates
        /// local to that frame into model space, and is the building block used by FindRotation.
        /// </summary>
        void GetTransformationMatrixFromCoordinate(ref RefCoordSysNode coordinate, ref double[,] tranformationMatrix)
        {
            var fileItemNode = coordinate.OriginalDataObject;
            // By their getters, location is the transformed location, refDirection is the
            // transformed normal, and sourceZaxis is the transformed ref direction. Go by the
            // getter, not the variable name.
            double[] location = coordinate.GetTransformedLocation().coord;
            double[] refDirection = coordinate.GetTransformedNormalDirection().coord;
            double[] sourceZaxis = coordinate.GetTransformedRefDirection().coord;
            double[] sourceYaxis = new double[3];
            // The second axis is derived as the cross product of the normal and the ref direction,
            // so only two directions need to be stored on the node.
            sourceYaxis = MathUtil.Vector.Cross(refDirection, sourceZaxis);

            for (int r = 0; r < 3; ++r)
            {
                // Columns are filled as: ref direction, derived axis, normal, origin. A point
                // given in frame coordinates is therefore mapped by the matrix into model
                // coordinates.
                tranformationMatrix[r, 0] = sourceZaxis[r];
                tranformationMatrix[r, 1] = sourceYaxis[r];
                tranformationMatrix[r, 2] = refDirection[r];
                tranformationMatrix[r, 3] = location[r];
            }
            // The bottom row 0,0,0,1 makes the matrix affine, so it can be inverted and multiplied
            // with other frames. Example: a frame located at (5,2,0) ends up with a last column of
            // (5,2,0,1).
            tranformationMatrix[3, 0] = 0;
            tranformationMatrix[3, 1] = 0;
            tranformationMatrix[3, 2] = 0;
            tranformationMatrix[3, 3] = 1;
        }

        /// <summary>
        /// Removes the tesselated display lists of a group of bodies
        /// </summary>
        /// <param name="arrBodies">List of bodies</param>
        private void TesselateSpecfiedBodies(List< DRARINIXTreeNode> arrBodies)
        {
            //count the number of bodies in the list
            int nBodies = arrBodies.Count;

            // Walks the list by index. Null entries and nodes of any other type are skipped
            // silently.
            for (int nBody = 0; nBody < nBodies; nBody++)
            {
                DRARINIXTreeNode currBodyNode = arrBodies[nBody];

                if (currBodyNode != null)
                {
                    UnifiedInterop.NODETYPE type = currBodyNode.GetNodeType();

                    // Only these four mesh node types carry tessellated face and edge list IDs;
                    // every other node type is left untouched.
                    if (type ==UnifiedInterop.NODETYPE.CFD_MESH_INSTANCE_NODE  ||
                        type ==UnifiedInterop.NODETYPE.SURF_MESH_INSTANCE_NODE  ||
                        type ==UnifiedInterop.NODETYPE.MULTI_REGION_ASSEMBLY_INSTANCE_NODE  ||
                        type ==UnifiedInterop.NODETYPE.SURF_MESH_INSTANCE_SRF_REGION)
                    {
                        TesselationItemNode bodyObject = currBodyNode as TesselationItemNode;

                        List<uint> faceListIDs = bodyObject.TESSELATED_FACELIST;

                        int nFaceListIDs = faceListIDs.Count;
                        // Each stored face list ID is handed to GlUtility.DelGLListAndId with a
                        // count of 1, so one display list is deleted per ID.
                        for (int nFaceListID = 0; nFaceListID < nFaceListIDs; nFaceListID++)
                        {
                            //remove the face list from the OpenGL context
                            GlUtility.DelGLListAndId(faceListIDs[nFaceListID], 1);
                        }

                        // Edge lists are deleted the same way as face lists, one ID at a time.
                        int nEdgeListIDs = bodyObject.TESSELATED_EDGELIST.Count;
                        for (int nEdgeListID = 0; nEdgeListID < nEdgeListIDs; nEdgeListID++)
                        {
                            GlUtility.DelGLListAndId(bodyObject.TESSELATED_EDGELIST[nEdgeListID], 1);
                        }

                    }
                }


            }
        }
        
        /// <summary>
        /// Rollbacks the transformation of the Move Component if any after the OK or Show button is not clicked.
        /// </summary>
        private void RollBackPreviousNodeTransf(DRARINIXTreeNode prevSelectedNode)
        {

            // Any open move-plane data is closed first, so the temporary plane from the last
            // preview is not left in the view.
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }
            // The node is restored only when both a rollback matrix and a node exist. Passing true
            // to UpdateNodeTransFromAndTesselate applies RollBackTransformationMatrix to undo the
            // previewed move.
            if (RollBackTransformationMatrix != null && prevSelectedNode != null)
            {
                UpdateNodeTransFromAndTesselate(prevSelectedNode, RollBackTransformationMatrix, true);

                // Clearing the matrices afterwards stops a second call from applying the same
                // rollback twice.
                RollBackTransformationMatrix = null;
                prevSelectedNode = null;
                PrevTransformationMatrix = null;
            }
        }

        #region Move between Two Coordinate Systems

        /// <summary>
        /// Occurs when the selection in the Component list changes.
        /// Moves the specified component to the co-ordinate system alignment : Between Two Coordinate Systems and previews the moved component
        /// </summary>
        private void ccecompmovecsyscompnameComboBox_ValueChanged(object sender, EventArgs e)
        {
            // An index of -1 means no component is selected. The flag is re-armed so the next real
            // selection is processed.
            if (ccecompmovecsyscompnameComboBox.SelectedIndex == -1)
            {
                m_FireValueChanged = true;
                return;
            }
            // When m_FireValueChanged is false, this event does nothing except set the flag back
            // to true. Setting it false beforehand therefore suppresses exactly one selection
            // change.
            if (m_FireValueChanged)
            {
                RollBackPreviousNodeTransf(prevSelectedNode);

                // The matrices are cleared here as well, because RollBackPreviousNodeTransf clears
                // them only when both the matrix and the node were present. A new component then
                // starts with nothing pending to undo.
                PrevTransformationMatrix = null;
                RollBackTransformationMatrix = null;

                CADDocument.ClearSelectedEntities();
                // SelectedIndex is checked only for -1. An index one past the list would throw
                // here.
                FileItemNode fileItemNode = m_FileItemNodeList[ccecompmovecsyscompnameComboBox.SelectedIndex] as FileItemNode;
                if (fileItemNode != null)
                {
                    // The component is placed in the document selection with -1 as the first
                    // element of the pair, so it is highlighted in the view.
                    CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, fileItemNode));
                }
                // The preview transform between the source and destination coordinate systems runs
                // only while the OK button is enabled. Otherwise the component is just selected
                // and redrawn.
                if (ccecompmovecsysOKButton.IsEnabled)
                    TransformBetweenTwoCSys(fileItemNode, m_SourceCSysNode, m_DestinationCSysNode);
                Document.RefreshDisplay();
            }
            else
                m_FireValueChanged = true;
        }

        /// <summary>
        /// Handles a new component choice in the translate/rotate-about-coordinates mode. It closes
        /// any move plane, zeroes the inputs, undoes the previous preview, and then positions the
        /// move arrows on the newly selected component.
        /// </summary>
        private void ccecomptransfcompnameComboBox_ValueChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (ccecomptransfcompnameComboBox.SelectedIndex == -1)
            {
                m_FireValueChanged = true;
                return;

            }

            // The plane is closed before the inputs are reset, so a stale plane is never moved by
            // the reset values.
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }

            // The inputs are zeroed between UnSubscribeEvents and SubscribeEvents, so resetting
            // them does not trigger a move preview. This reset happens even when
            // m_FireValueChanged is false.
            UnSubscribeEvents();
                this.ccecomptransfdispXEditBox.Text = ccecomptransfdispYEditBox.Text = ccecomptransfdispZEditBox.Text = "0";
                this.rotateSpinCtrl.Value = 0;
            SubscribeEvents();
            if (m_FireValueChanged)
            {
                // Unlike the between-two-coordinate-systems handler, the rollback call here is
                // guarded by a null check on prevSelectedNode.
                if (prevSelectedNode != null)
                    RollBackPreviousNodeTransf(prevSelectedNode);

                PrevTransformationMatrix = null;
                RollBackTransformationMatrix = null;

                CADDocument.ClearSelectedEntities();
                FileItemNode fileItemNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                if (fileItemNode != null)
                {
                    CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, fileItemNode));
                }
                // Arrow placement comes after the selection has been updated. The pick filter is
                // then narrowed to mesh models.
                SetMoveCompArrowPosition(fileItemNode);
                SetPickFilter((int)PICKFILTER.MeshModelFilter);
                Document.RefreshDisplay();
            }
            else
                m_FireValueChanged = true;
            // Marking the WPF routed event as handled stops the selection change from bubbling to
            // parent elements.
            e.Handled = true;
        }

        #endregion

        #region Move in Specified Direction
        /// <summary>
        /// Occurs when the selection in the Component list changes.
        /// Gets the Bounding box info for the selected Component and trasform the given axis to that BB
        /// </summary>
        private void ccecompInSpecDircompnameComboBox_ValueChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // On -1 this handler simply returns. Unlike the other component combos, it leaves
            // m_FireValueChanged unchanged.
            if (ccecompInSpecDircompnameComboBox.SelectedIndex == -1)
                return;
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }

            UnSubscribeEvents();
                // The translate and rotate spins are reset to 0 with events unsubscribed, so the
                // reset does not trigger a preview.
                drarinixSprcDirTranslateSpinCtrl.Value = 0;
                drarinixSprcDirRotateSpinCtrl.Value = 0;
            SubscribeEvents();

            if (m_FireValueChanged)
            {
                if (prevSelectedNode != null)
                    RollBackPreviousNodeTransf(prevSelectedNode);

                PrevTransformationMatrix = null;
                RollBackTransformationMatrix = null;

                CADDocument.ClearSelectedEntities();
                FileItemNode fileItemNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                if (fileItemNode != null)
                {
                    CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, fileItemNode));
                }
                // Arrows are placed only once a direction has been specified in m_SpecifiedDir,
                // since that is the axis the move follows.
                if (m_SpecifiedDir != null)
                    SetMoveCompArrowPosition(fileItemNode);
                Document.RefreshDisplay();
            }
            else
                m_FireValueChanged = true;
            e.Handled = true;
        }

        /// <summary>
        /// Occurs when the selection in the movetype Combo box changes.
        /// Resets the Component to its initial position and Chnages the moved plance based on MoveType
        /// </summary>
        private void ccecompSpecDirmovetypeComboBox_ValueChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The previous preview is undone before the mode switches. Here the spin resets happen
            // without unsubscribing events.
            RollBackPreviousNodeTransf(prevSelectedNode);
                drarinixSprcDirTranslateSpinCtrl.Value = 0;
                drarinixSprcDirRotateSpinCtrl.Value = 0;

            // m_bISVAOCreated is cleared on the existing plane before it is re-transformed below
            // for the new mode.
            if (m_CompMovePlaneInfo != null)
                m_CompMovePlaneInfo.m_bISVAOCreated = false;
            // Index 0 is the translate mode and shows only the translate spin; any other index is
            // treated as rotate.
            if (ccecompSpecDirmovetypeComboBox.SelectedIndex == 0)
            {
                drarinixSprcDirTranslateSpinCtrl.Visibility = System.Windows.Visibility.Visible;
                drarinixSprcDirRotateSpinCtrl.Visibility = System.Windows.Visibility.Hidden;
                if (m_CompMovePlaneInfo != null)
                {
                    // Without a centre of gravity this returns early. That skips the OK-button
                    // update, the display refresh and e.Handled.
                    if (m_cog == null)
                        return;
                    // m_cog is copied into a new array, so later edits to m_PointOnPlane cannot
                    // change the stored centre of gravity.
                    double[] cog = new double[3];
                    m_cog.CopyTo(cog, 0);

                    m_CompMovePlaneInfo.m_PointOnPlane = cog;
                    m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.MOVECOMP_INSPECDIR;

                    // TransformMoveCompPlane is called with 0, 90, 90 after each point or type
                    // change, so the plane is redrawn at its new location.
                    TransformMoveCompPlane(m_CompMovePlaneInfo, 0, 90, 90);
                }
                else
                {
                    // With no plane yet, arrows are created for the chosen component. This only
                    // happens when both a component and a direction are set.
                    if ((ccecompInSpecDircompnameComboBox.SelectedIndex != -1) && (m_SpecifiedDir != null))
                    {
                        FileItemNode currFileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;

                        SetMoveCompArrowPosition(currFileNode);
                        SetPickFilter((int)PICKFILTER.MeshModelFilter);
                    }
                }
            }
            else
            {

                drarinixSprcDirTranslateSpinCtrl.Visibility = System.Windows.Visibility.Hidden;
                drarinixSprcDirRotateSpinCtrl.Visibility = System.Windows.Visibility.Visible;
                if (m_CompMovePlaneInfo != null)
                {
                    // In rotate mode the plane is placed at the direction control's arrow start
                    // point. The array is assigned by reference, so the plane and the control
                    // share it, unlike the copied cog in the translate branch.
                    double[] Loc = MoveCompSpecDirDirectionCtrl.m_FlipArowStPnt;

                    m_CompMovePlaneInfo.m_PointOnPlane = Loc;
                    TransformMoveCompPlane(m_CompMovePlaneInfo, 0, 90, 90);
                }
                else
                {
                    if ((ccecompInSpecDircompnameComboBox.SelectedIndex != -1) && (m_SpecifiedDir != null))
                    {
                        FileItemNode currFileNode = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;

                        SetMoveCompArrowPosition(currFileNode);
                        SetPickFilter((int)PICKFILTER.MeshModelFilter);
                    }
                }
            }
            // The OK button state is recomputed after the mode change, so a zeroed spin value is
            // reflected in it.
            EnableDisableInSpecDirOkButton();
            if (Document != null)
            {
                Document.RefreshDisplay();
            }
            e.Handled = true;
        }
        #endregion

        #region Translate About Coordinates

        /// <summary>
        /// Occurs when the selection in the movetype Combo box changes.
        /// Modifies the move component UI , Changes the plane based on moveType, preview the rotation or translation
        /// </summary>
        private void ccecomptransfmovetypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            // The previous preview is undone first, so switching between translate and rotate
            // always starts from the component's unmoved position.
            RollBackPreviousNodeTransf(prevSelectedNode);

            UnSubscribeEvents();
                // All four inputs are zeroed while events are unsubscribed, so the reset itself
                // does not fire MoveValue_ValueChangedEvent.
                this.rotateSpinCtrl.Value = 0;
                this.ccecomptransfdispXEditBox.Text = "0";
                this.ccecomptransfdispYEditBox.Text = "0";
                this.ccecomptransfdispZEditBox.Text = "0";
            SubscribeEvents();

            int moveType = ccecomptransfmovetypeComboBox.SelectedIndex;

            // Index 0 is translation, and indices 1 to 3 rotate about X, Y and Z. For -1, or any
            // other index, the rotation panel is shown, but no case of the switch below matches,
            // so the plane and arrows are left alone.
            if (ccecomptransfmovetypeComboBox.SelectedIndex == 0)
            {

                this.moveCompUI.translation.Visibility = System.Windows.Visibility.Visible;
                this.moveCompUI.rotation.Visibility = System.Windows.Visibility.Hidden;

                if (m_CompMovePlaneInfo != null)
                {
                    // m_cog is cloned because MoveValue_ValueChanged writes into m_PointOnPlane
                    // element by element. Sharing the array would shift the stored centre of
                    // gravity as well.
                    double[] Loc = (double[])m_cog.Clone();
                    m_CompMovePlaneInfo.m_PointOnPlane = Loc;
                }
                else if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
                {
                    FileItemNode currFileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                    SetMoveCompArrowPosition(currFileNode);
                    SetPickFilter((int)PICKFILTER.MeshModelFilter);
                }
            }
            else
            {
                this.moveCompUI.translation.Visibility = System.Windows.Visibility.Hidden;
                this.moveCompUI.rotation.Visibility = System.Windows.Visibility.Visible;
                // The rotation spin steps one unit per increment.
                rotateSpinCtrl.Increment = 1;
                switch (moveType)
                {
                    case 1:
                        {
                            rotateLabel.Content = "Rotate about X by";
                            double[] Loc;
                            if (m_CompMovePlaneInfo != null)
                            {
                                Loc = new double[3];
                                // When no reference coordinate system is set, the rotation centre
                                // falls back to the origin, since a new double[3] holds zeros.
                                if (refCsysNode == null)
                                {
                                    Loc = new double[3];
                                }
                                else
                                {
                                    Loc = refCsysNode.GetTransformedLocation().coord;
                                }
                                // Each rotation case sets the arrow axis, marks the plane as a
                                // rotation plane, clears m_bISVAOCreated and moves the plane to
                                // the rotation centre. The three cases differ only in the label
                                // text and the ArrowDir value.
                                m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.xDir;
                                m_CompMovePlaneInfo.m_bISVAOCreated = false;
                                m_CompMovePlaneInfo.m_bIsRotation = true;
                                m_CompMovePlaneInfo.m_PointOnPlane = Loc;
                                TransformMoveCompPlane(m_CompMovePlaneInfo, 0, 90, 90);
                            }
                            else if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
                            {
                                FileItemNode currFileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                                SetMoveCompArrowPosition(currFileNode);
                                SetPickFilter((int)PICKFILTER.MeshModelFilter);
                            }
                            break;
                        }
                    case 2:
                        {
                            rotateLabel.Content = "Rotate about Y by";
                            double[] Loc;
                            if (m_CompMovePlaneInfo != null)
                            {
                                Loc = new double[3];

                                if (refCsysNode == null)
                                {
                                    Loc = new double[3];
                                }
                                else
                                {
                                    Loc = refCsysNode.GetTransformedLocation().coord;
                                }

                                m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.yDir;
                                m_CompMovePlaneInfo.m_bISVAOCreated = false;
                                m_CompMovePlaneInfo.m_bIsRotation = true;
                                m_CompMovePlaneInfo.m_PointOnPlane = Loc;
                                TransformMoveCompPlane(m_CompMovePlaneInfo, 0, 90, 90);
                            }
                            else if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
                            {
                                FileItemNode currFileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                                SetMoveCompArrowPosition(currFileNode);
                                SetPickFilter((int)PICKFILTER.MeshModelFilter);
                            }
                            break;
                        }
                    case 3:
                        {
                            rotateLabel.Content = "Rotate about Z by";
                            if (m_CompMovePlaneInfo != null)
                            {
                                double[] Loc = new double[3];

                                if (refCsysNode == null)
                                {
                                    Loc = new double[3];
                                }
                                else
                                {
                                    Loc = refCsysNode.GetTransformedLocation().coord;
                                }

                                m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.zDir;
                                m_CompMovePlaneInfo.m_bISVAOCreated = false;
                                m_CompMovePlaneInfo.m_bIsRotation = true;
                                m_CompMovePlaneInfo.m_PointOnPlane = Loc;
                                TransformMoveCompPlane(m_CompMovePlaneInfo, 0, 90, 90);
                            }
                            else if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
                            {
                                FileItemNode currFileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                                SetMoveCompArrowPosition(currFileNode);
                                SetPickFilter((int)PICKFILTER.MeshModelFilter);
                            }
                            break;
                        }
                }
            }
            // The OK button is re-evaluated after the inputs were zeroed. In every mode it ends up
            // disabled until a non-zero value is entered.
            EnableDisableCompTransOkButton();
            if (Document != null)
            {
                Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Occurs when the value changes in the translation or rorate Control.
        /// </summary>
        private void MoveValue_ValueChangedEvent(object sender, EventArgs e)
        {
            // The first value change after selection places the arrows when no centre of gravity
            // exists yet. The preview below needs the plane info those arrows provide.
            if (m_cog == null && ccecomptransfcompnameComboBox.SelectedIndex != -1)
            {
                FileItemNode currFileNode = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                
                SetMoveCompArrowPosition(currFileNode);
            }

            // Without plane info there is nothing to preview, so the change is ignored.
            if (m_CompMovePlaneInfo == null)
                return;

            MoveValue_ValueChanged();
        }

        /// <summary>
        /// This is to preview the component while its moved.
        /// </summary>
        void MoveValue_ValueChanged()
        {
            // Builds the live preview from the current inputs. For translation, the plane point is
            // recomputed from m_cog each time, so displacements are absolute offsets from the
            // centre of gravity, not cumulative steps. For rotation, the plane sits at the
            // reference coordinate system's origin. Afterwards the component itself is transformed
            // through TransformAboutCSys.
            TRANSFORMTYPE transfType = GetSubOptionType();
            int indexSelectedInSubmenu = -1;

            if (transfType == TRANSFORMTYPE.Translation)
            {
                DisplacementVector dispInfo = new DisplacementVector();
                ConvFactor = CADDocument.GetDisplayConverFactor();

                try
                {
                    // Each box is parsed separately. An unparsable entry has its text reset to
                    // "0", and that component keeps the value the new DisplacementVector starts
                    // with, while the other two still apply.
                    dispInfo.xDisplacement = double.Parse(this.ccecomptransfdispXEditBox.Text);
                }
                catch
                {
                    ccecomptransfdispXEditBox.Text = "0";
                }
                try
                {
                    dispInfo.yDisplacement = double.Parse(this.ccecomptransfdispYEditBox.Text);
                }
                catch
                {
                    ccecomptransfdispYEditBox.Text = "0";
                }
                try
                {
                    dispInfo.zDisplacement = double.Parse(this.ccecomptransfdispZEditBox.Text);
                }
                catch
                {
                    ccecomptransfdispZEditBox.Text = "0";
                }

                m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.MOVECOMP_TRANSFORMBETWEENTWOCSYS;
                double[] cog = (double[])m_cog.Clone();

                // The local axes come from the plane: u is the clip-face ref direction, w is the
                // negated plane normal, and v is the cross product of the ref direction and the
                // normal. Each axis is normalised before use.
                double[] uAxisDir = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                MathUtil.Vector.Normalize(ref uAxisDir);
                double[] wAxisDir = new double[] { -m_CompMovePlaneInfo.m_PlaneNormal[0], -m_CompMovePlaneInfo.m_PlaneNormal[1], -m_CompMovePlaneInfo.m_PlaneNormal[2] };
                double[] vAxisDir = MathUtil.VectorMath.VectorCross(m_CompMovePlaneInfo.m_ClipFaceRefDir, m_CompMovePlaneInfo.m_PlaneNormal);
                MathUtil.Vector.Normalize(ref vAxisDir);

                MathUtil.Vector.Normalize(ref wAxisDir);

                // All three branches add the same three terms, only in a different order, so the
                // point is the same for any of the three arrow directions. If Dir is none of them,
                // m_PointOnPlane keeps its previous value. Example: cog (10,0,0), u (1,0,0), v
                // (0,1,0), w (0,0,1), ConvFactor 1, x 5, z 2 gives (15,0,2).
                if (Dir == MoveCompPlane.ArrowDir.xDir)
                {
                    m_CompMovePlaneInfo.m_PointOnPlane[0] = cog[0] + uAxisDir[0] * dispInfo.xDisplacement / ConvFactor + wAxisDir[0] * dispInfo.zDisplacement / ConvFactor +
                                                            vAxisDir[0] * dispInfo.yDisplacement / ConvFactor;
                    m_CompMovePlaneInfo.m_PointOnPlane[1] = cog[1] + uAxisDir[1] * dispInfo.xDisplacement / ConvFactor + wAxisDir[1] * dispInfo.zDisplacement / ConvFactor +
                                                            vAxisDir[1] * dispInfo.yDisplacement / ConvFactor;
                    m_CompMovePlaneInfo.m_PointOnPlane[2] = cog[2] + uAxisDir[2] * dispInfo.xDisplacement / ConvFactor + wAxisDir[2] * dispInfo.zDisplacement / ConvFactor +
                                                            vAxisDir[2] * dispInfo.yDisplacement / ConvFactor;
                }
                else if (Dir == MoveCompPlane.ArrowDir.yDir)
                {
                    m_CompMovePlaneInfo.m_PointOnPlane[0] = cog[0] + vAxisDir[0] * dispInfo.yDisplacement / ConvFactor + uAxisDir[0] * dispInfo.xDisplacement / ConvFactor + wAxisDir[0] * dispInfo.zDisplacement / ConvFactor;
                    m_CompMovePlaneInfo.m_PointOnPlane[1] = cog[1] + vAxisDir[1] * dispInfo.yDisplacement / ConvFactor + uAxisDir[1] * dispInfo.xDisplacement / ConvFactor + wAxisDir[1] * dispInfo.zDisplacement / ConvFactor;
                    m_CompMovePlaneInfo.m_PointOnPlane[2] = cog[2] + vAxisDir[2] * dispInfo.yDisplacement / ConvFactor + uAxisDir[2] * dispInfo.xDisplacement / ConvFactor + wAxisDir[2] * dispInfo.zDisplacement / ConvFactor;
                }
                else if (Dir == MoveCompPlane.ArrowDir.zDir)
                {
                    m_CompMovePlaneInfo.m_PointOnPlane[0] = cog[0] + wAxisDir[0] * dispInfo.zDisplacement / ConvFactor + uAxisDir[0] * dispInfo.xDisplacement / ConvFactor + vAxisDir[0] * dispInfo.yDisplacement / ConvFactor;
                    m_CompMovePlaneInfo.m_PointOnPlane[1] = cog[1] + wAxisDir[1] * dispInfo.zDisplacement / ConvFactor + uAxisDir[1] * dispInfo.xDisplacement / ConvFactor + vAxisDir[1] * dispInfo.yDisplacement / ConvFactor;
                    m_CompMovePlaneInfo.m_PointOnPlane[2] = cog[2] + wAxisDir[2] * dispInfo.zDisplacement / ConvFactor + uAxisDir[2] * dispInfo.xDisplacement / ConvFactor + vAxisDir[2] * dispInfo.yDisplacement / ConvFactor;
                }

            }
            else
            {
                // In rotation mode the plane point is the reference coordinate system's location,
                // or the origin when none is set.
                double[] Loc = new double[3];
                if (refCsysNode == null)
                {
                    Loc = new double[3];
                }
                else
                {
                    Loc = refCsysNode.GetTransformedLocation().coord;
                }
                m_CompMovePlaneInfo.m_PointOnPlane = Loc;

            }
            // The pick filter is switched to the temporary plane before the plane is redrawn at
            // its new point.
            SetPickFilter((int)PICKFILTER.TempPlaneFilter);
            TransformMoveCompPlane(m_CompMovePlaneInfo, 0, 90, 90);

            EnableDisableCompTransOkButton();
            indexSelectedInSubmenu = -1;
            // The component index is taken from whichever mode is active. When neither flag is
            // set, or no component is selected, the plane moves but the component is not
            // transformed.
            if (isInAboutCSys == true)
            {
                indexSelectedInSubmenu = ccecomptransfcompnameComboBox.SelectedIndex;
            }

            else if (isInSpecDirection == true)
            {
                indexSelectedInSubmenu = ccecompInSpecDircompnameComboBox.SelectedIndex;
            }
            if (indexSelectedInSubmenu != -1)
            {
                TransformAboutCSys((DRARINIXTreeNode)m_FileItemNodeList[indexSelectedInSubmenu], m_AboutCSysNode, transfType);
            }
            Document.RefreshDisplay();

        }

        /// <summary>
        /// Vaaldates the rotation/ Translation values
        /// </summary>
        private void EnableDisableCompTransOkButton()
        {
            // The OK button is enabled only when the move would change something. For translation,
            // at least one displacement must be non-zero; for rotation, the spin value must be
            // non-zero.
            bool enableOKButton = false;
            if (ccecomptransfmovetypeComboBox.SelectedIndex == 0)
            {
                DisplacementVector dispInfo = new DisplacementVector();

                // All three conversions share one try block, so a failure on X skips Y and Z.
                // Example: "abc", "3", "0" leaves all three at their starting values, and the
                // button stays disabled.
                try
                {
                    dispInfo.xDisplacement = Convert.ToDouble(this.ccecomptransfdispXEditBox.Text);
                    dispInfo.yDisplacement = Convert.ToDouble(this.ccecomptransfdispYEditBox.Text);
                    dispInfo.zDisplacement = Convert.ToDouble(this.ccecomptransfdispZEditBox.Text);
                }
                catch
                {
                }

                if (dispInfo.xDisplacement == 0 &&
                    dispInfo.yDisplacement == 0 &&
                    dispInfo.zDisplacement == 0)
                {
                    enableOKButton = false;
                }
                else
                {
                    enableOKButton = true;
                }
            }
            else
            {
                if (Convert.ToDouble(rotateSpinCtrl.Value) != 0)
                {
                    enableOKButton = true;
                }
            }

            if (enableOKButton == true)
            {
                ccecomptransOKButton.IsEnabled = true;
            }
            else
            {
                ccecomptransOKButton.IsEnabled = false;
            }
        }

        #endregion

        /// <summary>
        /// Focusing a component combo records which control is active in m_ControlFocusInfo. It
        /// also switches picking to assemblies, instances or bodies, so a click in the view can
        /// choose the component.
        /// </summary>
        private void ccecomptransfcompnameComboBox_GotFocus(object sender, EventArgs e)
        {
            m_ControlFocusInfo = ControlFocusInfo.AboutCoordCompNameComboBox;
            SetPickFilter((int)PICKFILTER.AssemblyOrInstanceOrBodyFilter);
        }

        /// <summary>
        /// Same as the handler above, but for the between-two-coordinate-systems component list.
        /// </summary>
        private void ccecompmovecsyscompnameComboBox_GotFocus(object sender, EventArgs e)
        {
            m_ControlFocusInfo = ControlFocusInfo.BetweenTwoCoordCompNameComboBox;
            SetPickFilter((int)PICKFILTER.AssemblyOrInstanceOrBodyFilter);
        }

        /// <summary>
        /// Same as the handlers above, but for the specified-direction component list.
        /// </summary>
        private void ccecompInSpecDircompnameComboBox_GotFocus(object sender, EventArgs e)
        {
            m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionComboBox;
            SetPickFilter((int)PICKFILTER.AssemblyOrInstanceOrBodyFilter);
        }

	}
}
