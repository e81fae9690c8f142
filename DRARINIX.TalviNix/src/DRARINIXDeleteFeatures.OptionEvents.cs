/*
 * Runs the option panel of a delete-features tool that works on fillets, holes and faces. Choosing
 * a sub-option empties the shared result lists, list views and delete/undo buttons, then picks the
 * tab and the pick filter for that mode. The combo box and spin control handlers keep the
 * highlight, delete and undo buttons in step with the chosen search type, comparison and value,
 * and switch between picking faces in the view and searching by value. The highlight handler runs
 * the fillet or hole search behind a progress dialog thread, and enables delete when the document
 * ends up with selected entities. Deleting holes rolls back to the undo mark when nothing was
 * deleted, and End releases the lists, the mark and the body map and restores the document's
 * multi-select setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using PLMComponents.Parasolid.PK_.Unsafe;

using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.TalviNix.Properties;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;

using DRARINIX.Drivers;
using System.Web.UI;
using Infragistics.Win.UltraWinListView;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        #region Sub Option Changes
        /// <summary>
        /// Whenever the user chooses a suboption, the controls and widgets
        /// supporting the user action are set up here.
        /// </summary>
        public void SetSubOption(string key, bool checkedState)
        {
            // Every change of sub-option starts from a blank state. The selection and highlight
            // are cleared, both result lists are emptied and all six delete/undo buttons are
            // disabled, so results found in one mode cannot be deleted from another.
            ClearSelectAndHighlightEnty();
            m_BlendResultList.Clear();
            m_DetailResultList.Clear();

            drarinixFilletDeleteBtn.Enabled = false;
            drarinixFilletUndoButton.Enabled = false;
            drarinixHoleUndoBtn.Enabled = false;
            drarinixHoleDeleteBtn.Enabled = false;
            FaceDelete_UndoButton.Enabled = false;
            FaceDelete_DeleteBtn.Enabled = false;

            drarinixFilletselectionListView.Items.Clear();
            drarinixSelectedHolesListView.Items.Clear();
            drarinixSearchFeatFaceDeleteListViw.Items.Clear();
            // The pick filter is first forced to none while the controls are reset. The
            // SelectedIndex assignments below can fire the combo boxes' ValueChanged handlers when
            // the index changes, and those handlers set their own pick filters and multi-select
            // state.
            int pickState = (int)PickStateType.PICK_STATE_NONE;
            SetPickFilter(pickState);
            CADDocument.DisplayControl.AllowMultiSelect = false;

            // Only the chosen key is set to true here; this method does not reset the other keys
            // in FeatureSubOption.
            FeatureSubOption[key] = true;
            // The key selects the tab by index: 0 for fillets, 1 for holes and 2 for faces. An
            // unknown key matches no case, so only the reset above takes effect.
            switch (key)
            {
                case "Delete Fillets":
                    drarinixSearchFilletOptionComboBox.SelectedIndex = 0;
                    FillettypeComboBox.SelectedIndex = 0;
                    DeleteFeaturesHeaderLabel.Text = "Fillets";
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[0];
                    UpdatecceFilletNumericSpinControlUnits();
                    drarinixFilletHighlightButton.Enabled = true;
                    break;

                case "Delete Holes":
                    DeleteFeaturesHeaderLabel.Text = "Holes";
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[1];
                    drarinixSearchHoleOptionComboBox.SelectedIndex = 0;
                    drarinixSearchHoleTypeComboBox.SelectedIndex = 0;
                    drarinixHoleHighlightButton.Enabled = true;
                    UpdatecceHoleNumericSpinControlUnits();
                    break;

                // Faces is the only mode that turns picking on up front. Because the final
                // SetPickFilter call comes after the switch, this pickState overrides whatever
                // filter a combo handler set during the setup. Fillet and hole modes end with
                // picking off.
                case "Delete Faces":
                    pickState = (int)PickStateType.PICK_STATE_DELETE_FEATURES;
                    m_CntlFocusInfo = FocusInfo.FaceCntl;
                    DeleteFeaturesHeaderLabel.Text = "Faces";
                    delfeaturetypeComboBox.SelectedIndex = 0;
                    drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[2];
                    break;
            }

            // IMPORTANT TO DO AFTER UI SETUP ABOVE
            SetPickFilter(pickState);
        }

        /// <summary>
        /// Resizes the tab control to the width and height of the background panel that belongs to
        /// the newly active tab. A tab key that matches none of the three cases leaves the size
        /// unchanged.
        /// </summary>
        private void drarinixTabControl1_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            string sKey = e.Tab.Key;
            switch (sKey)
            {
                case "Delete Fillet":
                    drarinixTabControl1.Size = new Size(drarinixSearchFilletBGPanel.Width, drarinixSearchFilletBGPanel.Height);
                    break;
                case "Delete Holes":
                    drarinixTabControl1.Size = new Size(drarinixDeleteHoleBGPanel.Width, drarinixDeleteHoleBGPanel.Height);
                    break;
                case "Delete Faces":
                    drarinixTabControl1.Size = new Size(drarinixDeleteFacesBGPanel.Width, drarinixDeleteFacesBGPanel.Height);
                    break;
            }
        }
        #endregion

        #region End Process
        /// <summary>
        /// Releases the tool's per-session state. Afterwards the entity lists and result lists are
        /// null, so methods that call Clear on them, such as DeleteHoleFeature and the highlight
        /// methods, cannot run again until those lists are recreated.
        /// </summary>
        public void End()
        {
            if (m_BlendResultList != null)
            {
                m_BlendResultList.Clear();
                m_BlendResultList = null;
            }
            if (m_DetailResultList != null)
            {
                m_DetailResultList.Clear();
                m_DetailResultList = null;
            }
            // A nonzero undo mark is still held here. It is deleted and reset to 0 so that it does
            // not outlive the tool.
            if ((int)m_UndoDelMark != 0)
            {
                PsUtility.DeletePMark((int)m_UndoDelMark);
                m_UndoDelMark = (PMARK_t)0;
            }
            // Unlike the result lists, these three lists are cleared without a null check, so End
            // requires them to be non-null when it is called.
            m_NewEnty.Clear();
            m_DeletedEnty.Clear();
            m_ChangedEnty.Clear();
            m_NewEnty = null;
            m_DeletedEnty = null;
            m_ChangedEnty = null;
            ClearSelectAndHighlightEnty();

            // The bounding boxes are recomputed only when more deletes were confirmed than undone.
            // For example, 2 deletes and 1 undo gives 2 > 1, so the boxes are rebuilt; 1 delete
            // and 1 undo skips this step. The root box is first reset to a freshly initialized
            // Box3D, and then updated from the root node.
            if (m_nOkButtonClickCount > m_nUndoButtonClickCount)
            {
                DRARINIXTree drarinixTree = CADDocument.GetTree();
                Box3D drarinixBox = new Box3D();
                drarinixBox.Initialize();
                DRARINIXTreeNode RootNode = drarinixTree.Nodes[0] as DRARINIXTreeNode;
                RootNode.SetNodeBoundingBox(drarinixBox);
                CCECADFeatureUtility.UpdateBoundingBoxAfterSimplification(RootNode);
            }

            // Restore the default document options
            CADDocument.DisplayControl.AllowMultiSelect = m_nDefaultDocMultiSelState;

            // The body map is released last. The highlight methods treat a null map as having
            // nothing to search.
            if (m_BodyEntityNodeMap != null)
            {
                m_BodyEntityNodeMap.Clear();
                m_BodyEntityNodeMap = null;
            }
        }
        #endregion

        #region Addin Identification
        /// <summary>
        /// These three identification members return constants: the feature name, true for having a
        /// UI, and false for docking.
        /// </summary>
        public string GetFeatureName()
        {
            return "DRARINIXDeleteFeatures";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Sets the unit type of the hole spin control from the hole search type. Diameter and
        /// depth use linear units and taper angle uses angular units; any other type leaves the
        /// current unit unchanged.
        /// </summary>
        void UpdatecceHoleNumericSpinControlUnits()
        {
            switch ((HOLE_SEARCH_TYPE)drarinixSearchHoleTypeComboBox.SelectedIndex)
            {
                case HOLE_SEARCH_TYPE.WITH_DIAMETER:
                case HOLE_SEARCH_TYPE.WITH_DEPTH:
                    drarinixHoleNumericSpinControl.UnitType = UnitType.Linear;
                    break;
                case HOLE_SEARCH_TYPE.WITH_TAPER_ANGLE:
                    drarinixHoleNumericSpinControl.UnitType = UnitType.Angular;
                    break;
            }
        }

        /// <summary>
        /// Fillet values are always radii, so the fillet spin control always uses linear units.
        /// </summary>
        void UpdatecceFilletNumericSpinControlUnits()
        {
            drarinixFilletNumericSpinControl.UnitType = UnitType.Linear;
        }

        /// <summary>
        /// Highlight is disabled only when the value is 0, the fillet type is
        /// ALL_FILLETS_WITH_RADIUS and the comparison is EqualTO, LessThanOrEqualTo or
        /// EqualToSelected. For example, 0 with GreateThanOrEqualTo enables it. A comparison index
        /// outside these four leaves the button unchanged.
        /// </summary>
        private void drarinixFilletNumericSpinControl_ValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToDouble(drarinixFilletNumericSpinControl.Value) == 0 && FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.ALL_FILLETS_WITH_RADIUS)
            {
                switch (drarinixSearchFilletOptionComboBox.SelectedIndex)
                {
                    case (int)FEATURE_SEARCH_OPTION.EqualTO:
                    case (int)FEATURE_SEARCH_OPTION.LessThanOrEqualTo:
                    case (int)FEATURE_SEARCH_OPTION.EqualToSelected:
                        drarinixFilletHighlightButton.Enabled = false;
                        break;
                    case (int)FEATURE_SEARCH_OPTION.GreateThanOrEqualTo:
                        drarinixFilletHighlightButton.Enabled = true;
                        break;
                }
            }
            else
                drarinixFilletHighlightButton.Enabled = true;

            // Any new value makes the earlier highlight stale. Delete and undo are disabled and
            // the highlight is cleared, so the user must highlight again before deleting.
            drarinixFilletUndoButton.Enabled = false;
            drarinixFilletDeleteBtn.Enabled = false;

            ClearSelectAndHighlightEnty();
        }

        /// <summary>
        /// Applies the same zero-value rule to holes, but across the three value-based hole types.
        /// A value of 0 with any other hole type, or any nonzero value, enables highlight.
        /// </summary>
        private void drarinixHoleNumericSpinControl_ValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToDouble(drarinixHoleNumericSpinControl.Value) == 0)
            {
                if (drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.WITH_DIAMETER ||
                    drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.WITH_DEPTH ||
                    drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.WITH_TAPER_ANGLE)
                {
                    switch (drarinixSearchHoleOptionComboBox.SelectedIndex)
                    {
                        case (int)FEATURE_SEARCH_OPTION.EqualTO:
                        case (int)FEATURE_SEARCH_OPTION.LessThanOrEqualTo:
                        case (int)FEATURE_SEARCH_OPTION.EqualToSelected:
                            drarinixHoleHighlightButton.Enabled = false;
                            break;
                        case (int)FEATURE_SEARCH_OPTION.GreateThanOrEqualTo:
                            drarinixHoleHighlightButton.Enabled = true;
                            break;
                    }
                }
                else
                    drarinixHoleHighlightButton.Enabled = true;
            }
            else
                drarinixHoleHighlightButton.Enabled = true;

            drarinixHoleDeleteBtn.Enabled = false;
            drarinixHoleUndoBtn.Enabled = false;

            ClearSelectAndHighlightEnty();
        }

        /// <summary>
        /// EqualTO and LessThanOrEqualTo need a nonzero value before highlight is allowed, while
        /// GreateThanOrEqualTo allows it even at 0. EqualToSelected turns the mode into picking a
        /// reference face in the view instead of typing a value.
        /// </summary>
        private void drarinixSearchFilletOptionComboBox_ValueChanged(object sender, EventArgs e)
        {
            switch (drarinixSearchFilletOptionComboBox.SelectedIndex)
            {
                case (int)FEATURE_SEARCH_OPTION.EqualTO:
                case (int)FEATURE_SEARCH_OPTION.LessThanOrEqualTo:
                    SetPickFilter((int)PickStateType.PICK_STATE_NONE);
                    drarinixFilletNumericSpinControl.Enabled = true;
                    if (Convert.ToDouble(drarinixFilletNumericSpinControl.Value) == 0)
                        drarinixFilletHighlightButton.Enabled = false;
                    else
                        drarinixFilletHighlightButton.Enabled = true;
                    break;
                case (int)FEATURE_SEARCH_OPTION.GreateThanOrEqualTo:
                    SetPickFilter((int)PickStateType.PICK_STATE_NONE);
                    drarinixFilletNumericSpinControl.Enabled = true;
                    drarinixFilletHighlightButton.Enabled = true;
                    break;
                case (int)FEATURE_SEARCH_OPTION.EqualToSelected:
                    SetPickFilter((int)PickStateType.PICK_STATE_DELETE_FEATURES);
                    m_CntlFocusInfo = FocusInfo.FaceCntl;
                    drarinixFilletNumericSpinControl.Enabled = false;
                    drarinixFilletNumericSpinControl.Value = "0.0";
                    drarinixFilletHighlightButton.Enabled = false;
                    break;
            }

            ClearSelectAndHighlightEnty();

            drarinixFilletDeleteBtn.Enabled = false;
            drarinixFilletUndoButton.Enabled = false;
            // Focus goes back to the dialog after the combo change, whichever case ran.
            myDialog.Focus();
        }

        /// <summary>
        /// Unlike the fillet handler, the pick filter is reset to none before the switch, and only
        /// EqualToSelected turns picking back on.
        /// </summary>
        private void drarinixSearchHoleOptionComboBox_ValueChanged(object sender, EventArgs e)
        {
            SetPickFilter((int)PickStateType.PICK_STATE_NONE);
            switch (drarinixSearchHoleOptionComboBox.SelectedIndex)
            {
                case (int)FEATURE_SEARCH_OPTION.EqualTO:
                case (int)FEATURE_SEARCH_OPTION.LessThanOrEqualTo:
                    drarinixHoleNumericSpinControl.Enabled = true;
                    if (Convert.ToDouble(drarinixHoleNumericSpinControl.Value) == 0)
                        drarinixHoleHighlightButton.Enabled = false;
                    else
                        drarinixHoleHighlightButton.Enabled = true;
                    break;
                case (int)FEATURE_SEARCH_OPTION.GreateThanOrEqualTo:
                    drarinixHoleNumericSpinControl.Enabled = true;
                    drarinixHoleHighlightButton.Enabled = true;
                    break;
                case (int)FEATURE_SEARCH_OPTION.EqualToSelected:
                    SetPickFilter((int)PickStateType.PICK_STATE_DELETE_FEATURES);
                    drarinixHoleNumericSpinControl.Enabled = false;
                    drarinixHoleNumericSpinControl.Value = "0.0";
                    drarinixHoleHighlightButton.Enabled = false;
                    m_CntlFocusInfo = FocusInfo.FaceCntl;
                    break;
            }

            ClearSelectAndHighlightEnty();

            drarinixHoleUndoBtn.Enabled = false;
            drarinixHoleDeleteBtn.Enabled = false;
            myDialog.Focus();
        }

        /// <summary>
        /// Multi-select is turned off on entry and turned on again only for SELECTED. ALL_FILLETS
        /// shows the comparison and value controls but disables them. ALL_FILLETS_WITH_RADIUS
        /// enables the comparison. SELECTED hides both controls and shows the picked-face list
        /// instead.
        /// </summary>
        private void FillettypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            CADDocument.DisplayControl.AllowMultiSelect = false;
            switch ((FILLET_SEARCH_TYPE)FillettypeComboBox.SelectedIndex)
            {
                case FILLET_SEARCH_TYPE.ALL_FILLETS:
                    drarinixSearchFilletOptionComboBox.Visible = true;
                    drarinixFilletNumericSpinControl.Visible = true;
                    drarinixSearchFilletOptionComboBox.Enabled = false;
                    drarinixFilletNumericSpinControl.Enabled = false;
                    drarinixFilletselectionListView.Visible = false;
                    ChainselectCheckBox.Enabled = false;
                    SetPickFilter((int)PickStateType.PICK_STATE_NONE);
					drarinixFilletHighlightButton.Enabled = true;
                    break;

                case FILLET_SEARCH_TYPE.ALL_FILLETS_WITH_RADIUS:
                    {
                        drarinixSearchFilletOptionComboBox.Visible = true;
                        drarinixFilletNumericSpinControl.Visible = true;
                        drarinixFilletselectionListView.Visible = false;
                        drarinixSearchFilletOptionComboBox.Enabled = true;
                        ChainselectCheckBox.Enabled = false;
                        // The spin control may have been disabled by ALL_FILLETS or by
                        // EqualToSelected. It is enabled again unless the comparison is still
                        // EqualToSelected, and highlight starts disabled until the checks below
                        // decide.
                        if (!drarinixFilletNumericSpinControl.Enabled)
                        {
                            if (drarinixSearchFilletOptionComboBox.SelectedIndex != (int)FEATURE_SEARCH_OPTION.EqualToSelected)
                            {
                                drarinixFilletNumericSpinControl.Enabled = true;
                                drarinixFilletHighlightButton.Enabled = false;
                            }
                        }

                        if (drarinixSearchFilletOptionComboBox.SelectedIndex == (int)FEATURE_SEARCH_OPTION.EqualToSelected)
                        {
                            SetPickFilter((int)PickStateType.PICK_STATE_DELETE_FEATURES);
                            drarinixFilletHighlightButton.Enabled = false;
                        }
                        else if (drarinixSearchFilletOptionComboBox.SelectedIndex == (int)FEATURE_SEARCH_OPTION.GreateThanOrEqualTo)
                        {
                            SetPickFilter((int)PickStateType.PICK_STATE_NONE);
                            drarinixFilletHighlightButton.Enabled = true;
                        }
                        else
                        {
                            // For EqualTO and LessThanOrEqualTo, highlight is enabled only when
                            // the value is above 0. At 0 the button keeps whatever state it
                            // already had.
                            SetPickFilter((int)PickStateType.PICK_STATE_NONE);
                            // The spin control's Value may hold a boxed double or text, so it is
                            // converted rather than cast.
                            if (Convert.ToDouble(drarinixFilletNumericSpinControl.Value) > 0)
                                drarinixFilletHighlightButton.Enabled = true;
                        }
                    }
                    break;

                case FILLET_SEARCH_TYPE.SELECTED:
                    drarinixFilletselectionListView.Items.Clear();
                    drarinixSearchFilletOptionComboBox.Visible = false;
                    drarinixFilletNumericSpinControl.Visible = false;
                    drarinixFilletselectionListView.Visible = true;
                    ChainselectCheckBox.Enabled = true;
                    SetPickFilter((int)PickStateType.PICK_STATE_DELETE_FEATURES);
                    m_CntlFocusInfo = FocusInfo.FaceCntl;
                    drarinixFilletHighlightButton.Enabled = false;
                    CADDocument.DisplayControl.AllowMultiSelect = true;
                    break;
            }

            // Results from the earlier fillet type no longer apply, so the list is emptied and
            // delete and undo are switched off.
            m_BlendResultList.Clear();
            if (drarinixFilletDeleteBtn.Enabled)
                drarinixFilletDeleteBtn.Enabled = false;
            if (drarinixFilletUndoButton.Enabled)
                drarinixFilletUndoButton.Enabled = false;

            ClearSelectAndHighlightEnty();
        }

        /// <summary>
        /// The picked-face list and the document selection are emptied on every change. PMI_FEATURE
        /// allows picking a single face and SELECTED_FACES_ONLY allows several. Both types end with
        /// delete-feature picking on and focus on the face control.
        /// </summary>
        private void delfeaturetypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            drarinixSearchFeatFaceDeleteListViw.Items.Clear();
            CADDocument.ClearSelectedEntities();
            if (FaceDelete_DeleteBtn.Enabled)
                FaceDelete_DeleteBtn.Enabled = false;
            switch ((DRARINIXDeleteFeatures.FACE_FEATURE_SEARCH_TYPE)delfeaturetypeComboBox.SelectedIndex)
            {
                case DRARINIXDeleteFeatures.FACE_FEATURE_SEARCH_TYPE.PMI_FEATURE:
                    CADDocument.DisplayControl.AllowMultiSelect = false;
                    drarinixGroupBox4.Text = "Select a feature face";
                    break;

                case DRARINIXDeleteFeatures.FACE_FEATURE_SEARCH_TYPE.SELECTED_FACES_ONLY:
                    CADDocument.DisplayControl.AllowMultiSelect = true;
                    drarinixGroupBox4.Text = "Select Faces";
                    break;
            }
            SetPickFilter((int)PickStateType.PICK_STATE_DELETE_FEATURES);
            m_CntlFocusInfo = FocusInfo.FaceCntl;
            Document.RefreshDisplay();
        }

        /// <summary>
        /// The handler runs in a fixed order: reset the value to "0.0", set highlight and picking
        /// from the comparison, restore default visibility, then apply per-type overrides. Because
        /// the type switch runs last, it wins. For example, ALL_HOLES with EqualTO first disables
        /// highlight, and then the switch enables it again and disables the comparison and value.
        /// </summary>
        private void drarinixSearchHoleTypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            SetPickFilter((int)PickStateType.PICK_STATE_NONE);
            drarinixHoleNumericSpinControl.Value = "0.0";
            if (drarinixSearchHoleOptionComboBox.SelectedIndex == (int)FEATURE_SEARCH_OPTION.EqualToSelected)
            {
                drarinixHoleHighlightButton.Enabled = false;
                SetPickFilter((int)PickStateType.PICK_STATE_DELETE_FEATURES);
            }
            else
            {
                drarinixHoleNumericSpinControl.Enabled = true;
                if (drarinixSearchHoleOptionComboBox.SelectedIndex != (int)FEATURE_SEARCH_OPTION.GreateThanOrEqualTo)
                    drarinixHoleHighlightButton.Enabled = false;
                else
                    drarinixHoleHighlightButton.Enabled = true;
            }
            drarinixSearchHoleOptionComboBox.Visible = true;
            drarinixHoleNumericSpinControl.Visible = true;
            drarinixHoleHighlightButton.Visible = true;
            drarinixSelectedHolesListView.Visible = false;

            switch ((HOLE_SEARCH_TYPE)drarinixSearchHoleTypeComboBox.SelectedIndex)
            {
                case HOLE_SEARCH_TYPE.ALL_HOLES:
                    drarinixSearchHoleOptionComboBox.Enabled = false;
                    drarinixHoleHighlightButton.Enabled = true;
                    drarinixHoleNumericSpinControl.Enabled = false;
                    break;

                case HOLE_SEARCH_TYPE.WITH_DIAMETER:
                case HOLE_SEARCH_TYPE.WITH_DEPTH:
                    SetUnitLinear();
                    drarinixSearchHoleOptionComboBox.Enabled = true;
                    break;

                case HOLE_SEARCH_TYPE.ALL_HOLES_WITH_TAPER_ANGLE:
                    drarinixSearchHoleOptionComboBox.Enabled = false;
                    drarinixHoleHighlightButton.Enabled = true;
                    drarinixHoleNumericSpinControl.Enabled = false;
                    break;

                case HOLE_SEARCH_TYPE.WITH_TAPER_ANGLE:
                    {
                        // Taper angle switches the spin control to angular units with a step of 1.
                        drarinixHoleNumericSpinControl.UnitType = UnitType.Angular;
                        drarinixHoleNumericSpinControl.Increment = 1;
                        drarinixSearchHoleOptionComboBox.Enabled = true;
                    }
                    break;

                // Both selection types hide the value controls, show an emptied picked-hole list
                // and enable picking, with highlight off until faces are picked.
                case HOLE_SEARCH_TYPE.SELECTED_FACE:
                case HOLE_SEARCH_TYPE.SELECTED:
                    drarinixSelectedHolesListView.Visible = true;
                    drarinixSelectedHolesListView.Items.Clear();
                    drarinixSearchHoleOptionComboBox.Visible = false;
                    drarinixHoleNumericSpinControl.Visible = false;
                    drarinixHoleHighlightButton.Enabled = false;
                    m_CntlFocusInfo = FocusInfo.FaceCntl;
                    SetPickFilter((int)PickStateType.PICK_STATE_DELETE_FEATURES);
                    break;
            }

            if (drarinixHoleDeleteBtn.Enabled)
                drarinixHoleDeleteBtn.Enabled = false;
            m_DetailResultList.Clear();

            ClearSelectAndHighlightEnty();

            myDialog.Focus();
        }
        #endregion

        #region Highlight and Delete
        /// <summary>
        /// In SELECTED mode, the picked faces are grouped by GroupTheFaces, and each group is
        /// searched on its own. Every non-empty result is appended to m_BlendResultList as a
        /// List&lt;int&gt; of face ids. In the other modes, each body in the map that is not hidden
        /// is searched as a whole.
        /// </summary>
        void HightLightFillets()
        {
            drarinixFilletDeleteBtn.Enabled = false;
            drarinixFilletUndoButton.Enabled = false;

            m_BlendResultList.Clear();
            if (FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.SELECTED)
            {
                ArrayList listOfGroupedFaces = new ArrayList();
                CCECADFeatureUtility.GroupTheFaces(GetPairsFromListView(drarinixFilletselectionListView), ref listOfGroupedFaces);

                for (int Idx = 0; Idx < listOfGroupedFaces.Count; Idx++)
                {
                    ArrayList resultList = new ArrayList();
                    List<int> faces = (List<int>)listOfGroupedFaces[Idx];
                    SearchAndHighLightFillets(faces, true, ref resultList);
                    if (resultList.Count > 0)
                        m_BlendResultList.AddRange(resultList);
                }

                for (int idx = 0; idx < m_BlendResultList.Count; idx++)
                {
                    Pair p;
                    List<int> FaceIds = (List<int>)m_BlendResultList[idx];
                    for (int idx1 = 0; idx1 < FaceIds.Count; idx1++)
                    {
                        // Items are keyed by the face id string, so this check skips faces that
                        // are already listed, whether the user picked them or an earlier result
                        // group added them.
                        if (false == drarinixFilletselectionListView.Items.Exists(FaceIds[idx1].ToString()))
                        {
                            int nBody = PsUtility.GetParentBody(FaceIds[idx1]);
                            // Faces whose parent body is not in m_BodyEntityNodeMap are left out
                            // of the list view, although they stay in m_BlendResultList.
                            if (m_BodyEntityNodeMap != null && true == m_BodyEntityNodeMap.ContainsKey(nBody))
                            {
                                EntityItemNode drarinixTmpNode = m_BodyEntityNodeMap[nBody];
                                p = new Pair(FaceIds[idx1], drarinixTmpNode);
                                UltraListViewItem item = new UltraListViewItem();
                                item.Value = "FACE<" + p.First.ToString() + ">";
                                item.Tag = p;
                                item.Key = FaceIds[idx1].ToString();
                                drarinixFilletselectionListView.Items.Add(item);
                            }
                        }
                    }
                }
                // After a selected-face search, highlight stays off until the selection or options
                // change.
                drarinixFilletHighlightButton.Enabled = false;
            }
            else
            {
                if (m_BodyEntityNodeMap != null)
                {
                    // The map's values are copied into a list and then walked by index; the copy
                    // is released afterwards.
                    List<EntityItemNode> listBodies = new List<EntityItemNode>(m_BodyEntityNodeMap.Values);
                    for (int bidx = 0; bidx < listBodies.Count; bidx++)
                    {
                        if (listBodies[bidx].IsVisible() != DRARINIX.EnSuiteUIUtility.VisualState.Hidden)
                        {

                            ArrayList resultList = new ArrayList();
                            SearchAndHighLightFillets((BODY_t)listBodies[bidx].GetOriginalBody(), true, ref resultList);
                            if (resultList.Count > 0)
                                m_BlendResultList.AddRange(resultList);
                        }
                    }
                    listBodies.Clear();
                    listBodies = null;
                }
            }
        }

        /// <summary>
        /// Returns with an empty m_DetailResultList when the type is SELECTED_FACE or there is no
        /// body map. Otherwise every body that is not hidden is passed to
        /// SearchAndHighLightDetails; this method itself collects no results.
        /// </summary>
        void HighlightHoles()
        {
            drarinixHoleUndoBtn.Enabled = false;
            drarinixHoleDeleteBtn.Enabled = false;

            m_DetailResultList.Clear();
            if (drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.SELECTED_FACE ||
                m_BodyEntityNodeMap == null) return;

            List<EntityItemNode> bodies = new List<EntityItemNode>(m_BodyEntityNodeMap.Values);
            for (int bidx = 0; bidx < bodies.Count; bidx++)
            {
                if (bodies[bidx].IsVisible() != VisualState.Hidden)
                    SearchAndHighLightDetails((BODY_t)bodies[bidx].GetOriginalBody(), true);
            }
            bodies.Clear();
            bodies = null;
        }

        /// <summary>
        /// The function HighlightButtonClick will search for delete entities according to their
        /// inputs and highlight the entities which fit for deletion.
        /// </summary>
        private void HighlightButtonClick(object sender, EventArgs e)
        {
            // ShowProgress runs on its own thread while the search runs on the calling thread.
            // Join waits for ShowProgress to return before Finish is called.
            DRARINIXProcessDialog drarinixDialog = new DRARINIXProcessDialog();
            Form OwnerForm = this.Document as Form;
            drarinixDialog.SetupAndShow(OwnerForm);
            System.Threading.Thread doWorkThread = null;
            doWorkThread = new System.Threading.Thread(drarinixDialog.ShowProgress);
            doWorkThread.Start();

            // An undo mark left from an earlier delete is deleted and reset to 0 before the new
            // search. After that, the earlier delete can no longer be rolled back through this
            // mark.
            if ((int)m_UndoDelMark > 0)
            {
                PsUtility.DeletePMark((int)m_UndoDelMark);
                m_UndoDelMark = (PMARK_t)0;
            }

            CADDocument.ClearSelectedEntities();

            bool bForHoles = false;
            // The mode comes from the header text set in SetSubOption. "Fillets" and "Holes" run a
            // search, and "Faces" falls to default and does nothing.
            string deleteType = DeleteFeaturesHeaderLabel.Text;
            switch (deleteType)
            {
                case "Fillets":
                    HightLightFillets();
                    break;
                case "Holes":
                    HighlightHoles();
                    bForHoles = true;
                    break;
                default: break;
            }

            // Delete is enabled from the document's selection after the search, not from the
            // result lists. For example, a search that leaves 3 selected entities enables the hole
            // or fillet delete button, depending on bForHoles; an empty selection leaves both
            // disabled.
            List<Pair> highlightEnity = CADDocument.GetSelectedEntities();
            if (highlightEnity != null && highlightEnity.Count > 0)
            {
                if (bForHoles)
                    drarinixHoleDeleteBtn.Enabled = true;
                else
                    drarinixFilletDeleteBtn.Enabled = true;
            }

            Document.RefreshDisplay();
            if (doWorkThread != null)
            {
                doWorkThread.Join();
                doWorkThread = null;
            }
            drarinixDialog.Finish();
            ((DRARINIXButton)sender).Refresh();
        }

        /// <summary>
        /// Clears the new, deleted and changed entity lists before DeleteDetails runs. A positive
        /// m_nDeltdFeaCnt counts as success: undo is enabled, the picked list is emptied and
        /// m_nOkButtonClickCount is increased, which End compares with the undo count.
        /// </summary>
        void DeleteHoleFeature()
        {
            m_NewEnty.Clear();
            m_DeletedEnty.Clear();
            m_ChangedEnty.Clear();

            DeleteDetails();

            if (m_nDeltdFeaCnt > 0)
            {
                drarinixHoleDeleteBtn.Enabled = false;
                drarinixHoleUndoBtn.Enabled = true;
                drarinixSelectedHolesListView.Items.Clear();
                if (drarinixSearchHoleOptionComboBox.SelectedIndex == (int)FEATURE_SEARCH_OPTION.EqualToSelected)
                    drarinixHoleHighlightButton.Enabled = false;

                m_nOkButtonClickCount++;
            }
            else
            {
                drarinixHoleUndoBtn.Enabled = false;
                // With nothing deleted, the model goes back to the undo mark first, and only then
                // is the mark released and reset to 0. Deleting the mark first would leave nothing
                // to go back to.
                PsUtility.GotoPmark((int)m_UndoDelMark);
                PsUtility.DeletePMark((int)m_UndoDelMark);
                m_UndoDelMark = (PMARK_t)0;
            }
        }
        #endregion
    }
}
