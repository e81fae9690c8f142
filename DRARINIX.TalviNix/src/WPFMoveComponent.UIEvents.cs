/*
 * Handles the user-interaction side of the component move feature: tree selections, focus and
 * clear events from pick and direction controls, the In Specified Direction OK and Cancel buttons,
 * and drawing of the move preview arrows. Focus handlers record the active control in
 * m_ControlFocusInfo. OnTreeNodeSelected maps the picked node, and SelectItemFromList uses that
 * focus value to route it into the matching combo box or pick control. The combo box indices line
 * up with positions in m_FileItemNodeList, and the stored C-Sys nodes, m_SpecifiedDir and
 * m_CompMovePlaneInfo are shared by every handler. Resetting a preview follows one order: roll
 * back the transform on prevSelectedNode, call UnSubscribeEvents, zero the value controls, then
 * call SubscribeEvents.
 */
using System;
using System.Windows.Forms;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.CADDocuments;
using OpenTK;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;
using DRARINIX.DisplayComponent;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.CybeLor;
using Pair = System.Web.UI.Pair;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// This class provides implementation of the Move Component feature's 2 options
    /// 1) Move Component relative to a pair of C-Sys.
    /// 2) Move Component in a specified direction.
    /// </summary>

    public partial class WPFMoveComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents

    {
        #region UI_EVENTS

        /// <summary>
        /// Routes a selected tree node into the control named by m_ControlFocusInfo. A component's
        /// position in m_FileItemNodeList is used directly as the combo index, and it is also
        /// stored in the option's m_SelCompIndex field. A C-Sys node is searched for in
        /// m_CSysNodeList. If the node is in neither list, nothing changes.
        /// </summary>
        void SelectItemFromList(DRARINIXTreeNode SelectedNode)
        {
            switch (m_ControlFocusInfo)
            {
                case ControlFocusInfo.AboutCoordCompNameComboBox:
                    {
                        // Linear search by reference equality; the first match sets the combo and
                        // the loop stops.
                        for (int index = 0; index < m_FileItemNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[index])
                            {
                                if (ccecomptransfcompnameComboBox.SelectedIndex == index) // Combo items are not unique so have to forciby change index as combo might not fire events as it can't consider it as change in index
                                    ccecomptransfcompnameComboBox.SelectedIndex = -1;
                                ccecomptransfcompnameComboBox.SelectedIndex = index;
                                // Keeps the About C-Sys option's component index in step with the
                                // combo, which was just set to the same value.
                                this.m_SelCompIndex_AboutCSys = index;
                                break;
                            }

                        }
                        break;
                    }
                case ControlFocusInfo.BetweenTwoCoordCompNameComboBox:
                    {
                        for (int index = 0; index < m_FileItemNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[index])
                            {
                                ccecompmovecsyscompnameComboBox.SelectedIndex = index;
                                this.m_SelCompIndex_BetWeenCSys = index;

                                break;
                            }
                        }
                        break;
                    }
                case ControlFocusInfo.InSpecifiedDirectionComboBox:
                    {
                        for (int index = 0; index < m_FileItemNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[index])
                            {
                                ccecompInSpecDircompnameComboBox.SelectedIndex = index;
                                this.m_SelCompIndex_InSpecDir = index;

                                break;
                            }
                        }
                        break;
                    }
                case ControlFocusInfo.SourceCoordinateCtrl:
                    {
                        // A source pick is accepted only if the node is in m_CSysNodeList. The
                        // preview runs only once both pick controls show text and the
                        // between-C-Sys combo has items.
                        for (int index = 0; index < m_CSysNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_CSysNodeList[index])
                            {
                                drarinixMoveCompSourceCSysPickCtrl.SetPickedEntity(SelectedNode);
                                m_SourceCSysNode = SelectedNode;
                                if (!string.IsNullOrEmpty(drarinixMoveCompSourceCSysPickCtrl.Pick_Text) && !string.IsNullOrEmpty(drarinixMoveCompDestinationCSysPickCtrl.Pick_Text) && ccecompmovecsyscompnameComboBox.Items.Count > 0)
                                {
                                    ccecompmovecsysOKButton.IsEnabled = true;
                                    // The component comes from the between-C-Sys combo's current
                                    // index, and it is previewed as moved from the source frame to
                                    // the destination frame.
                                    TransformBetweenTwoCSys((DRARINIXTreeNode)m_FileItemNodeList[ccecompmovecsyscompnameComboBox.SelectedIndex], m_SourceCSysNode, m_DestinationCSysNode);
                                }
                            }
                        }

                        // A component picked while the source control has focus still selects it
                        // in the between-C-Sys combo. This loop has no break, so with a node
                        // listed once exactly one index is set.
                        for (int index = 0; index < m_FileItemNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[index])
                            {
                                ccecompmovecsyscompnameComboBox.SelectedIndex = index;
                                this.m_SelCompIndex_BetWeenCSys = index;
                            }
                        }
                        break;
                    }
                case ControlFocusInfo.DestinationCoordCtrl:
                    {
                        for (int index = 0; index < m_CSysNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_CSysNodeList[index])
                            {
                                drarinixMoveCompDestinationCSysPickCtrl.SetPickedEntity(SelectedNode);
                                m_DestinationCSysNode = SelectedNode;

                                // Same readiness test as for the source. Here the transform is
                                // previewed before OK is enabled, and then focus moves to OK so
                                // the user can confirm.
                                if (!string.IsNullOrEmpty(drarinixMoveCompSourceCSysPickCtrl.Pick_Text) && !string.IsNullOrEmpty(drarinixMoveCompDestinationCSysPickCtrl.Pick_Text) && ccecompmovecsyscompnameComboBox.Items.Count > 0)
                                {
                                    TransformBetweenTwoCSys((DRARINIXTreeNode)m_FileItemNodeList[ccecompmovecsyscompnameComboBox.SelectedIndex], m_SourceCSysNode, m_DestinationCSysNode);
                                    ccecompmovecsysOKButton.IsEnabled = true;
                                    ccecompmovecsysOKButton.Focus();
                                }
                            }
                        }

                        for (int index = 0; index < m_FileItemNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[index])
                            {
                                ccecompmovecsyscompnameComboBox.SelectedIndex = index;
                                this.m_SelCompIndex_BetWeenCSys = index;
                            }
                        }

                        break;
                    }
                case ControlFocusInfo.AboutCSysCoordinateCtrl:
                    {
                        for (int index = 0; index < m_CSysNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_CSysNodeList[index])
                            {
                                drarinixAboutCSysPickCtrl.SetPickedEntity(SelectedNode);
                                m_AboutCSysNode = SelectedNode;

                                // Choosing a new About C-Sys first undoes the preview on
                                // prevSelectedNode and zeroes the X, Y, Z displacement and the
                                // rotation, so the new frame starts from no offset.
                                RollBackPreviousNodeTransf(prevSelectedNode);
                                UnSubscribeEvents();
                                ccecomptransfdispXEditBox.Text = ccecomptransfdispYEditBox.Text = ccecomptransfdispZEditBox.Text = "0";
                                rotateSpinCtrl.Value = 0.0;
                                SubscribeEvents();
                                // The node is read as a RefCoordSysNode for its transformed normal
                                // and reference directions. These are cached as three-element
                                // arrays in m_CSysNorDir and m_CSysRefDir for the preview.
                                refCsysNode = SelectedNode as RefCoordSysNode;
                                EsVector normal = refCsysNode.GetTransformedNormalDirection();
                                EsVector refDir = refCsysNode.GetTransformedRefDirection();
                                m_CSysNorDir = new double[] { normal.i, normal.j, normal.k };
                                m_CSysRefDir = new double[] { refDir.i, refDir.j, refDir.k };
                                // The component comes from the About C-Sys combo's current index,
                                // so the preview is shown only when a component is already selected.
                                if (ccecomptransfcompnameComboBox.SelectedIndex != -1)
                                {
                                    var data = m_FileItemNodeList[ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;

                                    SetMoveCompArrowPosition(data); // To Give the preview of Move comp data
                                }
                            }
                        }

                        // A component picked while the About C-Sys control has focus becomes the
                        // About combo's selection.
                        for (int index = 0; index < m_FileItemNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[index])
                            {
                                ccecomptransfcompnameComboBox.SelectedIndex = index;
                                this.m_SelCompIndex_AboutCSys = index;
                            }
                        }

                        break;
                    }
                case ControlFocusInfo.InSpecifiedDirectionControl:
                    {
                        // Only component nodes are handled for this focus. Axis and plane picks
                        // set the direction directly in OnTreeNodeSelected.
                        for (int index = 0; index < m_FileItemNodeList.Count; index++)
                        {
                            if (SelectedNode == (DRARINIXTreeNode)m_FileItemNodeList[index])
                            {
                                ccecompInSpecDircompnameComboBox.SelectedIndex = index;
                                this.m_SelCompIndex_InSpecDir = index;

                                break;
                            }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Maps the picked tree node to what the feature accepts. A file item stands for its parent
        /// node, while component and C-Sys nodes pass through unchanged. An axis or plane node is
        /// used at once as the specified direction. It returns true only when a node was routed
        /// through SelectItemFromList and made the document's sole selected entity; otherwise it
        /// refreshes the display and returns false.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            Pair dispNodeId = null;
            DRARINIXTreeNode selectedNode = null;

            switch(((DRARINIXTreeNode)node).GetNodeType())
            {
                case NODETYPE.FILEITEM_NODE:
                    {
                        // The parent, not the file item itself, is what the component lists are
                        // searched for.
                        DRARINIXTreeNode parentNode = ((DRARINIXTreeNode)node).Parent as DRARINIXTreeNode;
                        selectedNode = parentNode;
                        // In About C-Sys mode, picking the component that is already selected
                        // forces the combo to re-select it.
                        if(isInAboutCSys == true)
                            Check_And_Manipulate_AlreadySelectedItem(parentNode);
                        break;
                    }
                case NODETYPE.COMPONENT_NODE:
                    {
                        selectedNode = (DRARINIXTreeNode)node;
                        if (isInAboutCSys == true)
                            Check_And_Manipulate_AlreadySelectedItem(selectedNode);
                        break;
                    }
                // C-Sys nodes are passed on unchanged; SelectItemFromList decides from the focus
                // whether they fill a pick control.
                case NODETYPE.REF_COORDSYS_NODE:
                    {
                        selectedNode = (DRARINIXTreeNode)node;
                    }
                    
                    break;
                // An axis gives the direction: its node id and the node are paired for the
                // direction control, and its transformed normal is stored in m_SpecifiedDir. The Y
                // and Z displacement boxes are disabled, leaving only X editable.
                case NODETYPE.REF_AXIS_NODE:
                    {
                        dispNodeId = new Pair((int)((DisplayItemNode)node).m_NodeID, node);
                        MoveCompSpecDirDirectionCtrl.SetPickedEntity(dispNodeId);
                        ChangePickFilterToPMI();

                        RefAxisNode refAxiNode = (node as RefAxisNode);
                        m_SpecifiedDir = refAxiNode.GetTransformedNormalDirection().coord;
                        ccecomptransfdispYEditBox.IsEnabled = false;
                        ccecomptransfdispZEditBox.IsEnabled = false;
                    }
                    break;
                // A plane gives the direction in the same way, using the plane's transformed
                // normal.
                case NODETYPE.REF_PLANE_NODE:
                    {
                        dispNodeId = new Pair((int)((DisplayItemNode)node).m_NodeID, node);
                        MoveCompSpecDirDirectionCtrl.SetPickedEntity(dispNodeId);
                        ChangePickFilterToPMI();

                        RefPlaneNode refPlaneNode = (node as RefPlaneNode);
                        m_SpecifiedDir = refPlaneNode.GetTransformedNormalDirection().coord;
                        ccecomptransfdispYEditBox.IsEnabled = false;
                        ccecomptransfdispZEditBox.IsEnabled = false;
                    }
                    break;
            }

            // Axis and plane picks leave selectedNode null, so they skip this block and end with a
            // refresh and false.
            if (selectedNode != null)
            {                
                SelectItemFromList(selectedNode);
                this.CADDocument.ClearSelectedEntities();
                // The document's selection is cleared and replaced by this node alone.
                this.CADDocument.AddSelectedEntity(new Pair(-1, node));
                return true;
            }

            ((DocumentBase)this.CADDocument).RefreshDisplay();
            return false;
        }

        /// <summary>
        /// If the picked node is the component already selected in the About combo, the combo is
        /// set to -1 and then back to the same index so it registers a change. m_FireValueChanged
        /// is false only during the step to -1.
        /// </summary>
        private void Check_And_Manipulate_AlreadySelectedItem(DRARINIXTreeNode selectedNode)
        {
            if (selectedNode == null)
                return;

            if (isInAboutCSys == true)
            {
                int index = ccecomptransfcompnameComboBox.SelectedIndex;
                // Nothing to compare when no component is selected.
                if (index == -1)
                    return;
                if ((m_FileItemNodeList[index] as FileItemNode) == selectedNode)
                {
                    m_FireValueChanged = false;
                    ccecomptransfcompnameComboBox.SelectedIndex = -1;
                    m_FireValueChanged = true;

                    ccecomptransfcompnameComboBox.SelectedIndex = index;                        
                }

            }
        }
        public void OnTreeLostFocus()
        {
        }

        /// <summary>
        /// Reacts only to "C-Sys" focus info from a pick control. The control's Tag string picks
        /// the m_ControlFocusInfo value that routes the next tree pick. The tags must match
        /// exactly, including "Source C_Sys" with an underscore.
        /// </summary>
        private void FocusInfoEvent(object sender, object info)
        {
            if (info.ToString() == "C-Sys")
            {
                CCECADControls.DRARINIXPickControl pickControl = sender as CCECADControls.DRARINIXPickControl;
                if (pickControl != null)
                {
                    switch (pickControl.Tag.ToString())
                    {
                        case "Source C_Sys":
                            {
                                this.m_ControlFocusInfo = ControlFocusInfo.SourceCoordinateCtrl;
                                // After the source C-Sys, focus is set to move on to the
                                // destination pick control.
                                drarinixMoveCompSourceCSysPickCtrl.NextFocusControl = drarinixMoveCompDestinationCSysPickCtrl;
                                break;
                            }
                        case "Destination C-Sys":
                            {
                                this.m_ControlFocusInfo = ControlFocusInfo.DestinationCoordCtrl;
                                break;
                            }
                        case "About C-Sys":
                            {
                                this.m_ControlFocusInfo = ControlFocusInfo.AboutCSysCoordinateCtrl;
                                break;
                            }
                    }
                }
            }
        }       
       
        /// <summary>
        /// Normalizes an edit box when editing ends: empty text becomes "0", and text that
        /// double.Parse rejects also becomes "0". The parsed value is thrown away; only validity
        /// matters. For example, "abc" becomes "0" and "2.5" stays as it is.
        /// </summary>
        private void ccecomptransfdispEditBox_AfterExitEditMode(object sender, EventArgs e)
        {
            
           LorlaLio.DRARINIXEditBox editBox = sender as LorlaLio.DRARINIXEditBox;
            if (editBox.Text == string.Empty)
                editBox.Text = "0";
            try
            {
                double.Parse(editBox.Text);
            }
            catch
            {
                editBox.Text = "0";
            }

        }

        /// <summary>
        /// When a pick control is cleared, the matching stored node is set to null and the preview
        /// on prevSelectedNode is rolled back. Clearing the source or the destination disables OK,
        /// because the between-C-Sys move needs both. Every clear ends by emptying the document and
        /// tree selections and refreshing the display.
        /// </summary>
        private void PickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            TalviNix.CCECADControls.DRARINIXPickControl pickControl = sender as TalviNix.CCECADControls.DRARINIXPickControl;
            if (pickControl != null)
            {
                switch (pickControl.Tag.ToString())
                {
                    case "Source C_Sys":
                        {
                            ccecompmovecsysOKButton.IsEnabled = false;
                            RollBackPreviousNodeTransf(prevSelectedNode);
                            m_SourceCSysNode = null;
                            break;
                        }
                    case "Destination C-Sys":
                        {
                            ccecompmovecsysOKButton.IsEnabled = false;
                            RollBackPreviousNodeTransf(prevSelectedNode);
                            m_DestinationCSysNode = null;
                            break;
                        }
                    case "About C-Sys":
                        {
                            
                            // Clearing the About C-Sys also zeroes the displacement and rotation,
                            // closes any plane preview data, and redraws the arrow preview for the
                            // About combo's current component.
                            m_AboutCSysNode = null;
                            refCsysNode = null;
                            RollBackPreviousNodeTransf(prevSelectedNode);
                            UnSubscribeEvents();
                            ccecomptransfdispXEditBox.Text = ccecomptransfdispYEditBox.Text = ccecomptransfdispZEditBox.Text = "0";
                            rotateSpinCtrl.Value = 0.0;
                            SubscribeEvents();

                            // If Moving comonent is NULL then don't go ahead
                            if (m_CompMovePlaneInfo != null)
                            {
                                ClosemoveCompData();
                            }

                            var data = m_FileItemNodeList[this.ccecomptransfcompnameComboBox.SelectedIndex] as FileItemNode;
                            SetMoveCompArrowPosition(data); // To Give the preview of Move comp data

                            break;
                        }

                }
                // This runs for any pick control sender, including one whose tag matches no case.
                CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                ((DocumentBase)CADDocument).RefreshDisplay();
            }
        }

        #region SpecificDirectionEvent

        /// <summary>
        /// Commits the In Specified Direction move. It returns early when no component is selected,
        /// or, after closing any plane preview, when the direction text is null. The document state
        /// becomes COMPLETED unless it is already COMPLETED or INPROCESS. The view is then fitted
        /// and the UI reset for the next use.
        /// </summary>
        private void ccecompSpecDirOKButton_Click(object sender, EventArgs e)
        {
            if (ccecompInSpecDircompnameComboBox.SelectedIndex == -1)
                return;

            if (m_CompMovePlaneInfo != null) 
            {
                ClosemoveCompData();
            }

            if (MoveCompSpecDirDirectionCtrl.EditBoxText == null)
                return;
                
            if (CADDocument.DocumentState != DOCUMENTSTATE.COMPLETED && CADDocument.DocumentState != DOCUMENTSTATE.INPROCESS)
                CADDocument.DocumentState = DOCUMENTSTATE.COMPLETED;

            //ZoomAllWindow Command
            CADDocument.DisplayControl.Fit();
            // Focus goes back to the component combo, so the next tree pick selects a component.
            m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionComboBox;
            MakeUIReadyForNextUse();
        }

        /// <summary>
        /// Closes any plane preview data, then asks the document to reset its active feature when
        /// the document is a CADDocumentBase.
        /// </summary>
        private void ccecompSpecDirCancelButton_Click(object sender, EventArgs e)
        {
            if (m_CompMovePlaneInfo != null)
            {
                ClosemoveCompData();
            }
            var cadDoc = this.Document as CADDocumentBase;
            if (cadDoc != null)
                cadDoc.ResetFeature();
        }

        /// <summary>
        /// Clearing the direction control drops m_SpecifiedDir and the selected entity id, but only
        /// for the control tagged "X Direction". Every clear then re-checks OK, clears the
        /// selections, rolls back the preview, zeroes both spin controls, closes plane data and
        /// refreshes.
        /// </summary>
        private void MoveCompSpecDirDirectionCtrl_DirectionCtrlOnDataClearEvent(object sender)
        {
            var dirCtrl = sender as CCECADControls.DRARINIXDirectionControl;
            if (dirCtrl != null)
            {
                //No need to set Focus Controler
                if (dirCtrl.Tag.ToString() == "X Direction")
                {
                    m_SpecifiedDir = null;
                    m_SelectedEntityId = 0;
                }
                // Re-evaluated from the control's X, Y, Z text, so OK reflects the cleared state.
                EnableDisableInSpecDirOkButton();

                CADDocument.ClearSelectedEntities(); // Selected entities after reset of Direction control
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                RollBackPreviousNodeTransf(prevSelectedNode);
                UnSubscribeEvents();
                drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                SubscribeEvents();

                if (m_CompMovePlaneInfo != null)
                {
                    ClosemoveCompData();
                }
                ((DocumentBase)this.CADDocument).RefreshDisplay();

            }

        }

        #region Flip
        /// <summary>
        /// Reloads m_SpecifiedDir from the control's normalized X, Y, Z values. With a plane
        /// preview present, the plane normal becomes the negated direction, for example (0,0,1)
        /// gives (0,0,-1), and m_bISVAOCreated is reset to false. Without one, the values are
        /// zeroed, a perpendicular reference direction is computed, and the arrow preview is shown
        /// for the selected component.
        /// </summary>
        private void MoveCompSpecDirDirectionCtrl_InfoValueChangedEvent(object sender, System.EventArgs e)
        {
            UpdateRefData(MoveCompSpecDirDirectionCtrl);
            EnableDisableInSpecDirOkButton();
            m_SelectedEntityId = 0;
            RollBackPreviousNodeTransf(prevSelectedNode);
            if (m_CompMovePlaneInfo != null)
            {
                m_CompMovePlaneInfo.m_PlaneNormal = new double[3] { -m_SpecifiedDir[0], -m_SpecifiedDir[1], -m_SpecifiedDir[2] };
                m_CompMovePlaneInfo.m_bISVAOCreated = false;

            }
            else
            {
                RollBackPreviousNodeTransf(prevSelectedNode);
                UnSubscribeEvents();
                drarinixSprcDirTranslateSpinCtrl.Value = 0.0;
                drarinixSprcDirRotateSpinCtrl.Value = 0.0;
                SubscribeEvents();
                ChangePickFilterToPMI();
                m_Ref_SpecifiedDir = new double[3];
                // m_Ref_SpecifiedDir is a fresh array that GetPerpendicularVector fills with a
                // vector perpendicular to m_SpecifiedDir.
                MathUtility.GetPerpendicularVector(m_SpecifiedDir, ref m_Ref_SpecifiedDir);
                if (ccecompInSpecDircompnameComboBox.SelectedIndex != -1)
                {
                    var data = m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex] as FileItemNode;
                    SetMoveCompArrowPosition(data); // To Give the preview of Move comp data
                }
            }
            ((DocumentBase)CADDocument).RefreshDisplay();
        }

        /// <summary>
        /// Rereads the direction from the control. If a plane preview exists, the negated direction
        /// goes into its normal and the transform is reapplied through
        /// MoveCompSpecDirDirectionCtrl_ValueChanged.
        /// </summary>
        private void MoveCompSpecDirDirectionCtrl_FlipEvent(object sender, System.EventArgs e)
        {
            var dirCtrl = sender as CCECADControls.DRARINIXDirectionControl;
            if (dirCtrl != null)
            {
                UpdateRefData(dirCtrl);
            }
            
            if (m_CompMovePlaneInfo != null)
            {
                m_CompMovePlaneInfo.m_PlaneNormal = new double[3] { -m_SpecifiedDir[0], -m_SpecifiedDir[1], -m_SpecifiedDir[2] };
                m_CompMovePlaneInfo.m_bISVAOCreated = false;
                MoveCompSpecDirDirectionCtrl_ValueChanged();
            }
            // Any GL list held for the feature display node is deleted before the refresh.
            if (m_featureDisplayNode != null && GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }

            if (CADDocument != null)
            { 
                Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Recomputes the In Specified Direction preview. The sub-option type picks translation or
        /// rotation, the displacement is gathered, and the axis is rebuilt. The OK state is
        /// checked, and then the component selected in the combo is transformed about
        /// m_AboutCSysNode. The callers shown run it only when plane preview data exists.
        /// </summary>
        private void MoveCompSpecDirDirectionCtrl_ValueChanged()
        {
            TRANSFORMTYPE subOptionType = GetSubOptionType_InSpecifiedDirection();
            DisplacementVector transVector = new DisplacementVector();
            GetDataInSpecifiedDir(ref transVector, subOptionType);
            CreateAxisForInSpecDir();

            EnableDisableInSpecDirOkButton();
            TransformAboutCSys((DRARINIXTreeNode)m_FileItemNodeList[ccecompInSpecDircompnameComboBox.SelectedIndex], m_AboutCSysNode, subOptionType);
            
            Document.RefreshDisplay();
        }

        /// <summary>
        /// Copies the first three values of inputData into targetData, creating a three-element
        /// target when it is null. A null input leaves the target unchanged. For example, input
        /// (0,1,0) with a null target gives a new array (0,1,0).
        /// </summary>
        private void UpdatePreviewData(double[] inputData, ref double[] targetData)
        {
            if (inputData == null)
                return;

            if (targetData == null)
            {
                targetData = new double[3];
            }

            if (targetData == null)
                targetData = new double[3];

            for (int i = 0; i < 3; i++)
            {
                if (targetData[i] != inputData[i])
                {
                    targetData[i] = inputData[i];
                }
            }
        }

        /// <summary>
        /// Parses the control's X, Y, Z strings, normalizes the vector, and copies it into
        /// m_SpecifiedDir. For example, "3","4","0" gives (0.6,0.8,0). A parse exception is
        /// swallowed: components set before the failure are kept, later ones stay zero, and
        /// normalization is skipped.
        /// </summary>
        private void UpdateRefData(CCECADControls.DRARINIXDirectionControl dirCtrl)
        {
            if (dirCtrl == null)
                return;

            double[] refDir = new double[3];

            try
            {
                refDir[0] = Convert.ToDouble(dirCtrl.X_Direction);
                refDir[1] = Convert.ToDouble(dirCtrl.Y_Direction);
                refDir[2] = Convert.ToDouble(dirCtrl.Z_Direction);
                MathUtil.Vector.Normalize(ref refDir);

            }

            catch
            {

            }

            UpdatePreviewData(refDir, ref this.m_SpecifiedDir);
            refDir = null;
        }
        #endregion

        /// <summary>
        /// Only "Direction" info from the control tagged "X Direction" moves focus to
        /// InSpecifiedDirectionControl.
        /// </summary>
        private void MoveCompSpecDirDirectionCtrl_FocusInfoEvent(object sender, object info)
        {
            if (info.ToString() == "Direction")
            {
                var dirCtrl = sender as CCECADControls.DRARINIXDirectionControl;
                if (dirCtrl != null)
                {
                    if (dirCtrl.Tag.ToString() == "X Direction")
                    {
                        this.m_ControlFocusInfo = ControlFocusInfo.InSpecifiedDirectionControl;
                    }
                }
            }
        }

        /// <summary>
        /// Value changes are applied only once a direction and plane preview data both exist.
        /// </summary>
        private void MoveCompSpecDirDirectionCtrl_ValueChangedEvent(object sender, System.EventArgs e)
        {
            if (m_SpecifiedDir == null || m_CompMovePlaneInfo == null)
                return;
            MoveCompSpecDirDirectionCtrl_ValueChanged();            
        }
        /// <summary>
        /// Enables OK only when the control's direction is non-zero and the active amount is
        /// non-zero. Move type index 0 reads the translation spin; any other index reads the
        /// rotation spin. It returns the same bool. For example, direction (0,0,1) with translation
        /// 5 enables OK, while translation 0 disables it.
        /// </summary>
        private bool EnableDisableInSpecDirOkButton()
        {
            bool isValidDistance = false;
            bool bRetVal = false;
            DisplacementVector displVector = new DisplacementVector();

            try
            {
                // Parse failures are swallowed, so any component not parsed keeps the value set by
                // the DisplacementVector constructor.
                displVector.xDisplacement = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.X_Direction);
                displVector.yDisplacement = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Y_Direction);
                displVector.zDisplacement = Convert.ToDouble(MoveCompSpecDirDirectionCtrl.Z_Direction);
            }
            catch
            {

            }

            if (displVector.xDisplacement != 0 || displVector.yDisplacement != 0 || displVector.zDisplacement != 0)
                bRetVal = true;

            if (ccecompSpecDirmovetypeComboBox.SelectedIndex == 0)
            {
                double translation = Convert.ToDouble(drarinixSprcDirTranslateSpinCtrl.Value);
                if (!bRetVal)
                    isValidDistance = false;
                else if(translation != 0)
                    isValidDistance = true;
                
            }
            else
            {
                double rotation = Convert.ToDouble(drarinixSprcDirRotateSpinCtrl.Value);
                if (!bRetVal)
                    isValidDistance = false;
                else if (rotation != 0)
                    isValidDistance = true;
            }

            if (isValidDistance == true)
            {
                ccecompSpecDirOKButton.IsEnabled = true;
                return true;
            }
            else
            {
                ccecompSpecDirOKButton.IsEnabled = false;
                return false;
            }
        }
        #endregion
        #endregion
        #region Display Methods

        /// <summary>
        /// Sets the rotation flag on m_CompMovePlaneInfo from the current sub-option, taken from
        /// the About C-Sys or the In Specified Direction settings. It then draws the arrows and
        /// redraws the PMI coordinate-system display nodes. A tri-axis plane draws every ArrowDir
        /// except ZDir; an axis-only or plane-only plane draws just its own m_ArrowDir.
        /// </summary>
        private void DrawMovePlaneEntities(MoveCompPlane planeInfo, ScreenTransforms scrTransforms)
        {
            if (planeInfo == null)
                return;

            TRANSFORMTYPE transfType = (isInAboutCSys == true) ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
            if (transfType == TRANSFORMTYPE.Translation || transfType == TRANSFORMTYPE.SpecifiedDir_Translation)
                m_CompMovePlaneInfo.m_bIsRotation = false;
            else
                m_CompMovePlaneInfo.m_bIsRotation = true;
            if (planeInfo.m_PlaneType == MoveCompPlane.PlaneType.TriAxis)
            {
                // Enum.GetValues lists the ArrowDir values in their declared order.
                foreach (MoveCompPlane.ArrowDir arrowDir in Enum.GetValues(typeof(MoveCompPlane.ArrowDir)))
                {
                    if (arrowDir == MoveCompPlane.ArrowDir.ZDir)
                        continue;
                    DrawMoveCompArrow(planeInfo, arrowDir);
                }
            }
            else if (planeInfo.m_PlaneType == MoveCompPlane.PlaneType.AxisOnly || planeInfo.m_PlaneType == MoveCompPlane.PlaneType.PlaneOnly)
            {
                DrawMoveCompArrow(planeInfo, planeInfo.m_ArrowDir);
            }

            // Of all the display nodes, only PMI nodes whose subtype is a coordinate system are
            // redrawn.
            for (int i = 0; i < m_dispCtrl.m_DisplayNodes.Count; i++)
            {
                var dispNode = m_dispCtrl.m_DisplayNodes[i] as IDisplayTreeNode;
                if (dispNode != null)
                {
                    var pmiNode = dispNode as PMIItemNode;
                    if (pmiNode != null && pmiNode.GetEsDataSubType() == ESDATASUBTYPE.ESDATASUBTYPE_PMICOORDINATE_SYSTEM)
                    {
                        // This condition added for solving the issue of Magnifier tool
                        if (m_dispCtrl is Cad3DCoreProfileGLControl || m_dispCtrl is CoreProfileGLControl)
                        {
                            // For core-profile controls, the MVP matrix is the model-view matrix
                            // times the projection matrix, the order OpenTK's row-vector
                            // convention needs. The viewport covers the whole control from (0,0).
                            // The node is then drawn in the temporary feature category; any other
                            // control uses ReDraw.
                            CoreProfileUtility.ShaderInputs sInputs = new CoreProfileUtility.ShaderInputs();
                            sInputs.mvpMat = ((m_dispCtrl as CoreProfileGLControl).ModelViewMatrix *
                                              (m_dispCtrl as CoreProfileGLControl).ProjectionMatrix);
                            sInputs.viewport = new Vector4(0, 0, m_dispCtrl.Width, m_dispCtrl.Height);
                            sInputs.shaderList = (m_dispCtrl as CoreProfileGLControl).ShaderList;
                            dispNode.UpdateGLParams(sInputs, scrTransforms);
                            pmiNode.DrawCoreProfile(DRAWCATEGORY.DRAWCATEGORY_FEATURE_TEMP);
                        }
                        else
                            pmiNode.ReDraw();
                    }
                }
            }
        }

        #endregion
    }
}
