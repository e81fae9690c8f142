/*
 * Deletes fillets, holes and hand-picked faces from Parasolid bodies and keeps the document's
 * highlight, selection and modified flags in step. The search methods ask CCECADFeatureUtility for
 * blend or detail face sets and copy each set into a List<int> of face tags inside
 * m_BlendResultList or m_DetailResultList. They highlight each face as a (face tag, body tree
 * node) pair added to the document selection. The delete methods run inside a bulletin board
 * session and give each face set its own partition mark, rolling back to it when that set cannot
 * be deleted and simplifying the parent body when it can. Before the session is closed, the new,
 * deleted and changed entities are read back into shared lists. UndoDelete later uses those lists
 * and m_UndoDelMark to clear modified flags and return the model to that mark.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using DRARINIX.MelveTor;
using DRARINIX.Drivers;
using DRARINIX.CybeLor;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinListView;


namespace DRARINIX.TalviNix
{
    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        private FocusInfo m_CntlFocusInfo;

        private int m_nOkButtonClickCount = 0;
        private int m_nUndoButtonClickCount = 0;
        /// <summary>
        /// Number of face sets deleted successfully; DeleteSeleFaces resets it to zero, while
        /// DeleteFillets and DeleteDetails add to whatever value it already holds.
        /// </summary>
        private int m_nDeltdFeaCnt;
        /// <summary>
        /// Popup menu whose "Remove" and "Remove All" items both route to menuItem_Click.
        /// </summary>
        private IGContextMenu m_Contextmenu;
        /// <summary>
        /// Each element is a List&lt;int&gt; of face tags that form one blend face set, filled
        /// either by a fillet search or by grouping the faces picked in the fillet list view;
        /// DeleteFillets consumes it.
        /// </summary>
        private System.Collections.ArrayList m_BlendResultList = new System.Collections.ArrayList();
        /// <summary>
        /// Each element is a List&lt;int&gt; of face tags for one hole or detail face set, filled
        /// by SearchAndHighLightDetails and consumed by DeleteDetails and
        /// ProcessDeletionForSelFace.
        /// </summary>
        private System.Collections.ArrayList m_DetailResultList = new System.Collections.ArrayList();
        private int m_nInitialDocState;
        /// <summary>
        /// Number of face sets whose deletion failed and were rolled back to their partition mark
        /// in the latest delete pass.
        /// </summary>
        private int m_nFailFea;
        /// <summary>
        /// Entity tags reported as new by the bulletin board after a successful delete;
        /// UndoDeleteGlEntyList walks this list to find which body nodes to unflag.
        /// </summary>
        private System.Collections.ArrayList m_NewEnty = new ArrayList();
        /// <summary>
        /// Deleted and changed entity tags from the same bulletin board read; UndoDelete clears
        /// them together with m_NewEnty.
        /// </summary>
        private System.Collections.ArrayList m_DeletedEnty = new ArrayList();
        private System.Collections.ArrayList m_ChangedEnty = new ArrayList();
        /// <summary>
        /// Maps a Parasolid body tag to its tree node; when it is null, highlighting, the per-body
        /// delete passes and undo flag resets are all skipped.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EntityItemNode> m_BodyEntityNodeMap;
        private List<EntityItemNode> m_FlaggedBodyNodes = new List<EntityItemNode>(); //Body nodes flagged modified by the last delete.
        private List<FileItemNode> m_FlaggedFileNodes = new List<FileItemNode>(); //File nodes flagged modified by the last delete.
        /// <summary>
        /// Partition mark that UndoDelete rolls the model back to, then deletes and resets to zero.
        /// </summary>
        PLMComponents.Parasolid.PK_.Unsafe.PMARK_t  m_UndoDelMark = 0;
        private double m_dTessSphereRadius;
        private bool m_nDefaultDocMultiSelState;

        private System.ComponentModel.IContainer components;
        private DRARINIXTabControl drarinixTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private DRARINIXLabel DeleteFeaturesHeaderLabel;
        private UltraTabPageControl ultraTabPageControl1;
        private DRARINIXPanel drarinixSearchFilletBGPanel;
        private DRARINIXButton drarinixFilletDeleteBtn;
        private DRARINIXButton drarinixFilletUndoButton;
        private DRARINIXButton drarinixFilletHighlightButton;
        private DRARINIXGroupBox FilletRadiusGroupBox;
        private DRARINIXComboBox drarinixSearchFilletOptionComboBox;
        private DRARINIXNumericSpinControl drarinixFilletNumericSpinControl;
        private UltraTabPageControl ultraTabPageControl2;
        private DRARINIXPanel drarinixDeleteHoleBGPanel;
        private DRARINIXButton drarinixHoleDeleteBtn;
        private DRARINIXButton drarinixHoleUndoBtn;
        private DRARINIXButton drarinixHoleHighlightButton;
        private DRARINIXComboBox drarinixSearchHoleTypeComboBox;
        private DRARINIXGroupBox drarinixGroupBox3;
        private DRARINIXComboBox drarinixSearchHoleOptionComboBox;
        private DRARINIXNumericSpinControl drarinixHoleNumericSpinControl;
        private UltraTabPageControl ultraTabPageControl3;
        private DRARINIXPanel drarinixDeleteFacesBGPanel;
        private DRARINIXButton FaceDelete_DeleteBtn;
        private DRARINIXButton FaceDelete_UndoButton;
        private DRARINIXGroupBox drarinixGroupBox4;
        private DRARINIXListView drarinixSearchFeatFaceDeleteListViw;
        private DRARINIXComboBox FillettypeComboBox;
        private DRARINIXCheckBox ChainselectCheckBox;
        private DRARINIXGroupBox delfeaturetypeGBox;
        private DRARINIXComboBox delfeaturetypeComboBox;
        private DRARINIXListView drarinixFilletselectionListView;
        private DRARINIXListView drarinixSelectedHolesListView;

        /// <summary>
        /// Hides the inherited Cancel button, builds the context menu, and registers the three
        /// delete modes as feature sub-options, each starting as false.
        /// </summary>
        public DRARINIXDeleteFeatures()
        {
            InitializeComponent();
            this.Cancel.Visible = false;
            m_Contextmenu = new IGContextMenu();
            m_Contextmenu.Style = (Infragistics.Win.IGControls.MenuStyle)6;
            m_Contextmenu.MenuItems.Add(new IGMenuItem("&Remove", new System.EventHandler(menuItem_Click)));
            m_Contextmenu.MenuItems.Add(new IGMenuItem("Remove &All", new System.EventHandler(menuItem_Click)));
            base.FeatureSubOption.Add("Delete Fillets", false);
            base.FeatureSubOption.Add("Delete Holes", false);
            base.FeatureSubOption.Add("Delete Faces", false);
        }

        #region Private Methods
        /// <summary>
        /// Tests for highlighted or selected entities before clearing them, because afterwards both
        /// lists are empty; the display is refreshed only when something was actually cleared.
        /// </summary>
        private void ClearSelectAndHighlightEnty()
        {
            bool bRerenderDispaly = false;
            if ((CADDocument.GetHighlightedList().Count > 0))
            {
                bRerenderDispaly = true;
            }
            // The selected-entity list can be null, so it is checked before Count; this test runs
            // only when no highlight was already found.
            if ((bRerenderDispaly == false && CADDocument.GetSelectedEntities() != null && CADDocument.GetSelectedEntities().Count > 0))
            {
                bRerenderDispaly = true;
            }
            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();
            if ((bRerenderDispaly == true))
            {
                base.Document.RefreshDisplay();
            }
        }
        /// <summary>
        /// Copies every blend face set out of the Parasolid return structure into a new
        /// List&lt;int&gt; appended to filletFaceSets, optionally highlighting each face through
        /// its parent body. The structure is then released with identify_blends_r_f, so its arrays
        /// must be copied first. When n_blend_facesets is zero nothing is added and nothing is
        /// freed.
        /// </summary>
        private unsafe void CollectFilletFaces(PLMComponents.Parasolid.PK_.Unsafe.FACE.identify_blends_r_t BlendReturnStruct, bool NeedToHightLight, ref System.Collections.ArrayList filletFaceSets)
        {
            if ((BlendReturnStruct.n_blend_facesets > 0))
            {
                PLMComponents.Parasolid.PK_.Unsafe.FACE.identifier_array_t* arrayStruct;
                System.Collections.Generic.List<int> faceSet;
                int curFaceInSet;
                int currentParentBody;
                
                for (int j = 0; (j < BlendReturnStruct.n_blend_facesets); j++)
                {
                    // blend_facesets points to an array of face-set structs, and index j selects
                    // one set; for example, sets of lengths 3 and 2 become two lists of 3 and 2
                    // tags.
                    arrayStruct = BlendReturnStruct.blend_facesets;
                    faceSet = new System.Collections.Generic.List<int>();
                    for (int i = 0; (i < arrayStruct[j].length); i++)
                    {
                        curFaceInSet = (int) arrayStruct[j].array[i];
                        faceSet.Add(curFaceInSet);
                        if (NeedToHightLight == true)
                        {
                            currentParentBody = PsUtility.GetParentBody(curFaceInSet);
                            HighlightSelectedFace(curFaceInSet, currentParentBody);
                        }
                    }
                    filletFaceSets.Add((object) faceSet);
                }
                // Frees the Parasolid-owned arrays; any later read of blend_facesets would use
                // released memory, which is why all copying happens above.
                PLMComponents.Parasolid.PK_.Unsafe.FACE.identify_blends_r_f(&BlendReturnStruct);
            }
        }
        
        /// <summary>
        /// Selects a face by adding a (face tag, body node) Pair to the document's selection; a
        /// face whose parent body has no node in m_BodyEntityNodeMap is skipped without notice.
        /// </summary>
        private void HighlightSelectedFace(int iFaceId, int iParentBody)
        {
            if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(iParentBody)))
                {
                System.Web.UI.Pair pair = new System.Web.UI.Pair(iFaceId, m_BodyEntityNodeMap[iParentBody]);
                  CADDocument.AddSelectedEntity((object)pair);
            }
        }
        /// <summary>
        /// Copies the document display unit onto both spin controls; a unit outside the four listed
        /// cases leaves their LinearUnits unchanged. The hole spin control is then given the
        /// Angular unit type in every case.
        /// </summary>
        private void SetUnitLinear()
        {
            switch (CADDocument.GetDocumentDisplayUnit())
            {
                case CCEUNITS.DRARINIX_UNITS_INCH:
                    this.drarinixFilletNumericSpinControl.LinearUnits = LinearUnits.INCH;
                    this.drarinixHoleNumericSpinControl.LinearUnits = LinearUnits.INCH;
                    break;
                case CCEUNITS.DRARINIX_UNITS_MM:
                    this.drarinixFilletNumericSpinControl.LinearUnits = LinearUnits.MM;
                    this.drarinixHoleNumericSpinControl.LinearUnits = LinearUnits.MM;
                    break;
                case CCEUNITS.DRARINIX_UNITS_DECIMAL_TENTH_OF_FOOT:
                    this.drarinixFilletNumericSpinControl.LinearUnits = LinearUnits.TENTH_FOOT;
                    this.drarinixHoleNumericSpinControl.LinearUnits = LinearUnits.TENTH_FOOT;
                    break;
                case CCEUNITS.DRARINIX_UNITS_FEET_INCH:
                    this.drarinixFilletNumericSpinControl.LinearUnits = LinearUnits.FEET_INCH;
                    this.drarinixHoleNumericSpinControl.LinearUnits = LinearUnits.FEET_INCH;
                    break;
            }
            this.drarinixHoleNumericSpinControl.UnitType = UnitType.Angular;
        }
        /// <summary>
        /// Compares a measured hole value with the hole spin control using the operator picked in
        /// the option combo box. Both values are first rounded to the document precision, with
        /// midpoints going away from zero, so at precision 2 the values 1.204 and 1.2 both become
        /// 1.2 and count as equal.
        /// </summary>
        private bool CheckValueWithCond(double HoleValue)
        {
            HoleValue = Math.Round(HoleValue, CADDocument.GetDocumentPrecession(), MidpointRounding.AwayFromZero);
            double SearchedValue = 0;
            SearchedValue = Convert.ToDouble(this.drarinixHoleNumericSpinControl.Value);
            SearchedValue = Math.Round(SearchedValue, CADDocument.GetDocumentPrecession(), MidpointRounding.AwayFromZero);
            // The combo box index is cast straight to FEATURE_SEARCH_OPTION, so the item order
            // must match the enum; any option not listed here returns false.
            switch ((FEATURE_SEARCH_OPTION)this.drarinixSearchHoleOptionComboBox.SelectedIndex)
            {
                case FEATURE_SEARCH_OPTION.EqualTO:
                case FEATURE_SEARCH_OPTION.EqualToSelected:
                    if ((HoleValue == SearchedValue))
                        return true;
                    break;
                case FEATURE_SEARCH_OPTION.LessThanOrEqualTo:
                    if ((HoleValue <= SearchedValue))
                        return true;
                    break;
                case FEATURE_SEARCH_OPTION.GreateThanOrEqualTo:
                    if ((HoleValue >= SearchedValue))
                        return true;
                    break;

            }
            return false;
        }
        #region Search Functions
        /// <summary>
        /// Searches blends among a given list of faces, using the fillet radius constraint and the
        /// chain-select checkbox, and appends any sets found to filletFaceSets.
        /// </summary>
        private void SearchAndHighLightFillets(System.Collections.Generic.List<int> FacesList, bool NeedToHighlight, ref System.Collections.ArrayList filletFaceSets)
        {
            //perform search
            PLMComponents.Parasolid.PK_.Unsafe.FACE.identify_blends_r_t BlendReturnStruct = new PLMComponents.Parasolid.PK_.Unsafe.FACE.identify_blends_r_t();
            // Results are collected, and the return structure freed, only when the search reports
            // success.
            if (CCECADFeatureUtility.SearchFillets(FacesList, this.GetFilletDoubleConstraint(), this.ChainselectCheckBox.Checked, ref BlendReturnStruct))
            {
                CollectFilletFaces(BlendReturnStruct, NeedToHighlight, ref filletFaceSets);
            }
        }
        /// <summary>
        /// Same search as the face-list overload, but across all faces of one body; DeleteFillets
        /// uses it for its per-body pass.
        /// </summary>
        private void SearchAndHighLightFillets(PLMComponents.Parasolid.PK_.Unsafe.BODY_t body, bool NeedToHighlight, ref System.Collections.ArrayList filletFaceSets)
        {
            //perform search
            PLMComponents.Parasolid.PK_.Unsafe.FACE.identify_blends_r_t BlendReturnStruct = new PLMComponents.Parasolid.PK_.Unsafe.FACE.identify_blends_r_t();
            if (CCECADFeatureUtility.SearchFillets(body, this.GetFilletDoubleConstraint(), this.ChainselectCheckBox.Checked, ref BlendReturnStruct))
            {
                CollectFilletFaces(BlendReturnStruct, NeedToHighlight, ref filletFaceSets);
            }
        }
        /// <summary>
        /// Finds detail face sets on a body and measures each with GetHoleDetail, scaled by the
        /// display conversion factor, to get diameter, entry depth and taper angle. The hole type
        /// combo box decides whether a set is kept. A kept set is copied into m_DetailResultList as
        /// its own group and its faces are highlighted against the body's node.
        /// </summary>
        private unsafe void SearchAndHighLightDetails(PLMComponents.Parasolid.PK_.Unsafe.BODY_t body, bool NeedToHighlight)
        {
            PLMComponents.Parasolid.PK_.Unsafe.identify_details_r_t detailsRelatedInfo = new PLMComponents.Parasolid.PK_.Unsafe.identify_details_r_t();

            bool bShouldAddFace = false;
            if (CCECADFeatureUtility.SearchDetails(body, GetHoleDoubleConstraint(), ref detailsRelatedInfo) && (detailsRelatedInfo.n_facesets > 0))
            {
                for (int i = 0; i < detailsRelatedInfo.n_facesets; i++)
                {
                    bShouldAddFace = false;
                    double dDiameter = 0;
                    double dDepthEntry = 0;
                    double dTaperAngle = 0;
                    double dValueToConsider = 0;
                    double dConversionFactor = CADDocument.GetDisplayConverFactor();
                    System.Collections.Generic.List<int> faceList = new System.Collections.Generic.List<int>(); ;
                    for (int j = 0; j < detailsRelatedInfo.facesets[i].length; j++)
                    {
                        faceList.Add((int)detailsRelatedInfo.facesets[i].array[j]);
                    }
                    if (PsUtility.GetHoleDetail(faceList, dConversionFactor, ref dDiameter, ref dDepthEntry, ref dTaperAngle))
                    {
                        // ALL_HOLES and ALL_HOLES_WITH_TAPER_ANGLE accept a set directly when the
                        // measured value is positive; the WITH_ types only choose which value is
                        // compared below, and any other type leaves the set rejected.
                        switch ((HOLE_SEARCH_TYPE)this.drarinixSearchHoleTypeComboBox.SelectedIndex)
                        {
                            case HOLE_SEARCH_TYPE.ALL_HOLES:
                                if (dDiameter > 0)
                                {
                                    bShouldAddFace = true;
                                }
                                break;
                            case HOLE_SEARCH_TYPE.WITH_DIAMETER:
                                dValueToConsider = dDiameter;
                                break;
                            case HOLE_SEARCH_TYPE.WITH_DEPTH:
                                dValueToConsider = dDepthEntry;
                                break;
                            case HOLE_SEARCH_TYPE.ALL_HOLES_WITH_TAPER_ANGLE:

                                if (dTaperAngle > 0)
                                {
                                    bShouldAddFace = true;
                                }
                                break;
                            case HOLE_SEARCH_TYPE.WITH_TAPER_ANGLE:
                                // With the spin control in degrees, the measured angle is
                                // multiplied by pi/180 before the comparison, so 90 becomes about
                                // 1.5708.
                                if (drarinixHoleNumericSpinControl.AngularUnits == AngularUnits.DEGREES)
                                {
                                    // Convert to radians 
                                    dTaperAngle =( dTaperAngle * Math.PI)/(180);
                                }
                                dValueToConsider = dTaperAngle;
                                break;
                        }

                    }
                    // A zero value is never compared, so the set is also dropped when
                    // GetHoleDetail fails, because dValueToConsider then stays zero.
                    if (dValueToConsider != 0 && CheckValueWithCond(dValueToConsider) == true)
                    {
                        bShouldAddFace = true;
                    }
                    if (bShouldAddFace == true)
                    {
                        // The tags are copied again here because the Parasolid arrays are freed
                        // once the loop ends.
                        System.Collections.Generic.List<int> detailFace = new System.Collections.Generic.List<int>(detailsRelatedInfo.facesets[i].length);
                        for (int j = 0; j < detailsRelatedInfo.facesets[i].length; j++)
                        {
                            int curFaceInSet = (int) detailsRelatedInfo.facesets[i].array[j];
                            detailFace.Add(curFaceInSet);
                            HighlightSelectedFace(curFaceInSet, (int) body);
                        }
                        this.m_DetailResultList.Add(detailFace);// Group of details
                    }
                    bShouldAddFace = false;
                }

                // Both Parasolid-allocated arrays are released only on this path, where the search
                // succeeded and returned at least one set.
                PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(detailsRelatedInfo.facesets);
                PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(detailsRelatedInfo.details);
            }
        }
        #endregion
        /// <summary>
        /// Tidies the body that owns the given face after a deletion: it simplifies the body's
        /// geometry, shares duplicate geometry, and then removes redundant topology from the body.
        /// </summary>
        private unsafe void BodySimplify_AfterDelete(int FACE)
        {
            int parentBody = PsUtility.GetParentBody(FACE);
            int stat = 0;
            PLMComponents.Parasolid.PK_.Unsafe.BODY.simplify_geom((PLMComponents.Parasolid.PK_.Unsafe.BODY_t)parentBody, PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t.@true, &stat, null);
            PLMComponents.Parasolid.PK_.Unsafe.BODY.share_geom((PLMComponents.Parasolid.PK_.Unsafe.BODY_t)parentBody, PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t.@false, &stat);
            PLMComponents.Parasolid.PK_.Unsafe.TOPOL.delete_redundant((PLMComponents.Parasolid.PK_.Unsafe.TOPOL_t)parentBody);
        }

        #region TAB DELETE FACE
        /// <summary>
        /// Deletes the faces listed in the face-delete list view. The faces are grouped into sets
        /// by GroupTheFaces, and the method returns before any bulletin board work when no groups
        /// result. After deletion, a nonzero count clears the list view and records the modified
        /// entities; otherwise the board is read into a throwaway list.
        /// </summary>
        private void DeleteSeleFaces()
        {
            this.m_nFailFea = 0;
            this.m_nDeltdFeaCnt = 0;
            System.Collections.ArrayList grpFacesToDelete = new ArrayList();
            CCECADFeatureUtility.GroupTheFaces(GetPairsFromListView(drarinixSearchFeatFaceDeleteListViw), ref grpFacesToDelete);
            if (grpFacesToDelete.Count == 0)
            {
                return;
            }
            // A session is started only if none is running, so a caller's open session is reused
            // rather than restarted.
            if (BulletinBoard.IsBulletinBoardON() == false)
            {
                BulletinBoard.StartBB();
            }

            System.Collections.Generic.List<int> faceSetsDeleted = new System.Collections.Generic.List<int>();
            // Counters are passed by ref, so the deleted and failed totals land directly in the
            // fields.
            DeleteFaceSets(grpFacesToDelete, ref faceSetsDeleted, ref this.m_nDeltdFeaCnt, ref this.m_nFailFea);
            faceSetsDeleted.Clear();
            if (this.m_nDeltdFeaCnt > 0)
            {
                this.drarinixSearchFeatFaceDeleteListViw.Items.Clear();
                BulletinBoard.GetModifiedEntity(ref this.m_NewEnty, true, ref this.m_DeletedEnty, true, ref this.m_ChangedEnty, true);

            }
            else
            {
                System.Collections.ArrayList flagItem = new System.Collections.ArrayList();
                BulletinBoard.GetModifiedEntity(ref flagItem, false, ref flagItem, false, ref flagItem, false);
            }
            BulletinBoard.CloseBB();
        }
        #endregion
        #region DELETE FILLETS BUTTON
        /// <summary>
        /// Deletes the blend face sets in m_BlendResultList, each under its own partition mark;
        /// when the fillet type is SELECTED, the list is first rebuilt from the fillet selection
        /// list view. A failed set is rolled back. A deleted set is counted, its body is
        /// simplified, and the set is removed from notDeletedFillets.
        /// </summary>
        private void DeleteFillets()
        {
            if (this.FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.SELECTED)        //deletion of selected fillet faces
            {
                this.m_BlendResultList.Clear();
                CCECADFeatureUtility.GroupTheFaces(GetPairsFromListView(drarinixFilletselectionListView), ref this.m_BlendResultList);
            }
            this.m_nFailFea = 0;
            if (BulletinBoard.IsBulletinBoardON() == false)
            {
                BulletinBoard.StartBB();
            }
            // The clone is shallow, so Remove(faceList) below finds the very same List<int>
            // reference and leaves only the sets that failed.
            System.Collections.ArrayList notDeletedFillets = (System.Collections.ArrayList)this.m_BlendResultList.Clone();
            for (int i = 0; (i < this.m_BlendResultList.Count); i++)
            {
                int nMark = 0;
                PsUtility.CreatePMark(ref nMark);
                System.Collections.Generic.List<int> faceList = (System.Collections.Generic.List<int>)this.m_BlendResultList[i];
                PLMComponents.Parasolid.PK_.Unsafe.FACE_t[] faceArray = new PLMComponents.Parasolid.PK_.Unsafe.FACE_t[faceList.Count];
                for (int j = 0; j < faceList.Count; j++)
                {
                    faceArray[j] = (PLMComponents.Parasolid.PK_.Unsafe.FACE_t)faceList[j];
                }
                if (PsUtility.DeleteBlends(faceList.Count, faceArray) == false)
                {
                    this.m_nFailFea = this.m_nFailFea + 1;
                    PsUtility.GotoPmark(nMark);
                    PsUtility.DeletePMark(nMark);
                }
                else
                {
                    this.m_nDeltdFeaCnt = this.m_nDeltdFeaCnt + 1;
                    PsUtility.DeletePMark(nMark);
                    // The first face of the set locates the body to simplify.
                    BodySimplify_AfterDelete(faceList[0]);
                    notDeletedFillets.Remove(faceList);

                }
            }
            // When every set failed, or every set was deleted, the list is emptied, the modified
            // entities are recorded and the session is closed.
            if (this.m_nFailFea == this.m_BlendResultList.Count || this.m_nDeltdFeaCnt == this.m_BlendResultList.Count)
            {
                this.m_BlendResultList.Clear();
                BulletinBoard.GetModifiedEntity(ref this.m_NewEnty, true, ref this.m_DeletedEnty, true, ref this.m_ChangedEnty, true);
                BulletinBoard.CloseBB();
                return;
            }
            // For a mixed result in the all-fillets modes, each visible body is searched again
            // with highlighting, and DeleteFillets runs once more on that body's sets alone; each
            // nested call does its own session handling.
            if (this.FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.ALL_FILLETS || this.FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.ALL_FILLETS_WITH_RADIUS)
            {
                if ((m_BodyEntityNodeMap != null))
                {
                    System.Collections.Generic.List<EntityItemNode> bodyList = new System.Collections.Generic.List<EntityItemNode>(m_BodyEntityNodeMap.Values);
                    for ( int i=0;i<bodyList.Count;i++)
                    {
                        if (bodyList[i].IsVisible()!=0)
                        {
                            this.m_BlendResultList.Clear();
                            System.Collections.ArrayList filletsWithinBody = new System.Collections.ArrayList();
                            SearchAndHighLightFillets((PLMComponents.Parasolid.PK_.Unsafe.BODY_t)bodyList[i].GetOriginalBody(), true, ref  filletsWithinBody);
                            if (filletsWithinBody.Count != 0)
                            {
                                this.m_BlendResultList.AddRange(filletsWithinBody);
                            }
                            DeleteFillets();
                        }
                    }
                    bodyList.Clear();
                    bodyList = null;
                    return;// Processed all entites
                }

            }
            else
                if (this.FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.SELECTED)
                {
                    // In SELECTED mode only the sets that failed stay in the list, ready for
                    // another attempt.
                    this.m_BlendResultList = notDeletedFillets;
                    BulletinBoard.GetModifiedEntity(ref this.m_NewEnty, true, ref this.m_DeletedEnty, true, ref this.m_ChangedEnty, true);
                    BulletinBoard.CloseBB();
                    return;
                }
        }
        #endregion

        #region DELETE HOLES BUTTON
        /// <summary>
        /// Deletes holes in two stages. First, in WITH_USER_SELECTED_HOLES mode, it deletes the
        /// searched detail sets, ignoring their failures, and drops their faces from the list view.
        /// Then it groups whatever is still listed in the view and deletes those groups, with
        /// failures counted in m_nFailFea.
        /// </summary>
        private void ProcessDeletionForSelFace()
        {
            if (this.drarinixSelectedHolesListView.Items.Count < 1)
            {
                return;
            }
            if (BulletinBoard.IsBulletinBoardON() == false)
            {
                BulletinBoard.StartBB();
            }
            if (m_DetailResultList.Count > 0 && this.drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.WITH_USER_SELECTED_HOLES)
            {
                System.Collections.Generic.List<int> notDeletedFaces = new System.Collections.Generic.List<int>();
                int iIgnoreFailed = 0;
                // The list filled here receives the tags of sets that were deleted, and
                // RemoveItemsFromListView uses it to drop exactly those rows.
                DeleteFaceSets(this.m_DetailResultList, ref notDeletedFaces, ref this.m_nDeltdFeaCnt, ref iIgnoreFailed);
                // Each inner face list is emptied before the outer list is cleared.
                foreach (object item in m_DetailResultList)
                {
                    ((System.Collections.Generic.List<int>)item).Clear();
                }
                m_DetailResultList.Clear();
                RemoveItemsFromListView(drarinixSelectedHolesListView, notDeletedFaces);
                notDeletedFaces.Clear();
            }
            if (this.drarinixSelectedHolesListView.Items.Count > 0)
            {
                System.Collections.ArrayList holeFacesGrps = new ArrayList();
                CCECADFeatureUtility.GroupTheFaces(GetPairsFromListView(drarinixSelectedHolesListView), ref holeFacesGrps);
                System.Collections.Generic.List<int> faceSetsDeleted = new System.Collections.Generic.List<int>();
                DeleteFaceSets(holeFacesGrps, ref faceSetsDeleted, ref this.m_nDeltdFeaCnt, ref this.m_nFailFea);
                faceSetsDeleted.Clear();
            }
            // Modified entities are kept only when something was deleted; otherwise the board is
            // read into a throwaway list.
            if (this.m_nDeltdFeaCnt > 0)
            {
                BulletinBoard.GetModifiedEntity(ref this.m_NewEnty, true, ref this.m_DeletedEnty, true, ref this.m_ChangedEnty, true);
                BulletinBoard.CloseBB();
            }
            else
            {
                System.Collections.ArrayList flagItem = new System.Collections.ArrayList();
                BulletinBoard.GetModifiedEntity(ref flagItem, false, ref flagItem, false, ref flagItem, false);
            }
            BulletinBoard.CloseBB();
        }

        /// <summary>
        /// In the selected-holes modes with rows in the list view, the work is handed to
        /// ProcessDeletionForSelFace. Otherwise each set in m_DetailResultList is deleted as a
        /// single faceset under its own partition mark, and a failed set is rolled back.
        /// </summary>
        private unsafe void DeleteDetails()
        {
            if (this.drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.SELECTED_HOLES
                || this.drarinixSearchHoleTypeComboBox.SelectedIndex == (int)HOLE_SEARCH_TYPE.WITH_USER_SELECTED_HOLES)
            {
                if (this.drarinixSelectedHolesListView.Items.Count > 0)
                {
                    ProcessDeletionForSelFace();
                    return;
                }
            }
            if (BulletinBoard.IsBulletinBoardON() == false)
            {
                BulletinBoard.StartBB();
            }
            m_nFailFea = 0;
            for (int i = 0; i < m_DetailResultList.Count; i++)
            {
                int nMark = 0;
                PsUtility.CreatePMark(ref nMark);

                PLMComponents.Parasolid.PK_.Unsafe.FACE.array_t[] detailsToDelete = new PLMComponents.Parasolid.PK_.Unsafe.FACE.array_t[1];
                System.Collections.Generic.List<int> detailFaceList = (System.Collections.Generic.List<int>)m_DetailResultList[i];
                // The face buffer is stack-allocated, so the raw pointer stored in detailsToDelete
                // stays valid only until DeleteDetails returns.
                PLMComponents.Parasolid.PK_.Unsafe.FACE_t* detailFaceToDelete = stackalloc PLMComponents.Parasolid.PK_.Unsafe.FACE_t[detailFaceList.Count];
                for (int j = 0; j < detailFaceList.Count; j++)
                {
                    detailFaceToDelete[j] = (PLMComponents.Parasolid.PK_.Unsafe.FACE_t)detailFaceList[j];
                }
                detailsToDelete[0].array = detailFaceToDelete;
                detailsToDelete[0].length = detailFaceList.Count;
                if (PsUtility.DeleteFacesets(1, detailsToDelete) == false)
                {
                    m_nFailFea = m_nFailFea + 1;
                    PsUtility.GotoPmark(nMark);
                    PsUtility.DeletePMark(nMark);
                }
                else
                {
                    // The first face tag is read back from the array to locate the body to
                    // simplify.
                    int iFirstFace = (int)detailsToDelete[0].array[0];
                    BodySimplify_AfterDelete(iFirstFace);
                    this.m_nDeltdFeaCnt = this.m_nDeltdFeaCnt + 1;
                    PsUtility.DeletePMark(nMark);
                }
            }
            // An all-failed or all-deleted outcome records the modified entities and closes the
            // session.
            if (m_nFailFea == m_DetailResultList.Count || m_nDeltdFeaCnt == m_DetailResultList.Count)
            {
                BulletinBoard.GetModifiedEntity(ref m_NewEnty, true, ref m_DeletedEnty, true, ref m_ChangedEnty, true);
                BulletinBoard.CloseBB();
                return;
            }
            // For a mixed outcome, every mode except ALL_HOLES_WITH_TAPER_ANGLE searches each
            // visible body again without the highlight flag and recurses; the failure totals of
            // the nested passes are summed into m_nFailFea.
            if (this.drarinixSearchHoleTypeComboBox.SelectedIndex != (int)HOLE_SEARCH_TYPE.ALL_HOLES_WITH_TAPER_ANGLE && m_BodyEntityNodeMap != null)
            {
                this.m_DetailResultList.Clear();
                int iNoOfFail = 0;
                System.Collections.Generic.List<EntityItemNode> bodyList = new System.Collections.Generic.List<EntityItemNode>(m_BodyEntityNodeMap.Values);
                for (int i=0;i<bodyList.Count;i++)
                {
                    if (bodyList[i].IsVisible()!=0)
                    {
                        m_DetailResultList.Clear();
                        SearchAndHighLightDetails( (PLMComponents.Parasolid.PK_.Unsafe.BODY_t)bodyList[i].GetOriginalBody(), false);
                        DeleteDetails();
                        iNoOfFail += m_nFailFea;
                    }
                }
                this.m_nFailFea = iNoOfFail;
                bodyList.Clear();
                bodyList = null;
                return;

            }
        }
        /// <summary>
        /// Removes the list view rows whose Tag is a Pair with First equal to one of the given face
        /// tags. Matching rows are gathered first and removed afterwards, because removing rows
        /// from Items while enumerating it would change the collection mid-loop.
        /// </summary>
        private void RemoveItemsFromListView(DRARINIXListView listViewCtrl, System.Collections.Generic.List<int>  facesToRemove)
        {
            if (facesToRemove.Count == 0)
            {
                return;
            }
            System.Collections.Generic.List<UltraListViewItem> itemsToBeRemoved = new System.Collections.Generic.List<UltraListViewItem>();
            foreach (UltraListViewItem item in listViewCtrl.Items)
            {
                if (facesToRemove.Contains((int)((System.Web.UI.Pair)item.Tag).First))
                {
                    itemsToBeRemoved.Add(item);
                }
            }
            foreach (UltraListViewItem item in itemsToBeRemoved)
            {
                listViewCtrl.Items.Remove(item);
            }
            itemsToBeRemoved.Clear();
        }
        /// <summary>
        /// Deletes each face set under its own partition mark. When the whole set cannot be deleted
        /// at once, the model is rolled back and a set of more than one face is retried one face at
        /// a time, each face under its own mark. If any single face fails, the whole set is rolled
        /// back to the outer mark and counted as a failure. For example, with {a,b,c}: the joint
        /// delete fails, a and b succeed, c fails, so one failure is counted and a and b are
        /// restored.
        /// </summary>
        private void DeleteFaceSets(System.Collections.ArrayList FacesToDelete, ref System.Collections.Generic.List<int> faceSetsDeleted, ref int nDeltdFeaCnt, ref int nFailFea)
        {
            if (FacesToDelete.Count < 1)
            {
                return;
            }
            for (int setCnt = 0; setCnt < FacesToDelete.Count; setCnt++)
            {
                int nMark = 0;
                PsUtility.CreatePMark(ref nMark);
                System.Collections.Generic.List<int> faceSet = (System.Collections.Generic.List<int>)FacesToDelete[setCnt];
                if (faceSet.Count >= 1)
                {
                    if (!DeleteGivenFaces(faceSet))
                    {
                        PsUtility.GotoPmark(nMark);
                        if (faceSet.Count > 1)
                        {
                            int iFaceAttemptFailedCnt = 0;// To avoid face combining to fails
                            foreach (object itemRaw in faceSet)
                            {
                                int subFace = (int)itemRaw;
                                int nMarkForIndividual = 0;
                                PsUtility.CreatePMark(ref nMarkForIndividual);
                                System.Collections.Generic.List<int> tempFaceList = new System.Collections.Generic.List<int>(1);
                                tempFaceList.Add(subFace);

                                if (!DeleteGivenFaces(tempFaceList))
                                {
                                    PsUtility.GotoPmark(nMarkForIndividual);
                                    iFaceAttemptFailedCnt++;
                                }
                                PsUtility.DeletePMark(nMarkForIndividual);
                            }
                            if (iFaceAttemptFailedCnt != 0)// All or some of faces failed to delete
                            {
                                nFailFea = nFailFea + 1;
                                PsUtility.GotoPmark(nMark);

                            }
                            else
                            {// All faces have been deleted
                                nDeltdFeaCnt = nDeltdFeaCnt + 1;
                                for (int i = 0; i < faceSet.Count; i++)
                                {
                                    faceSetsDeleted.Add(faceSet[i]);
                                }
                                // Every face of the set is reported as deleted before the first
                                // face is used to locate and simplify the body.
                                BodySimplify_AfterDelete(faceSet[0]);
                            }
                        }
                    }
                    else
                    {
                        nDeltdFeaCnt = nDeltdFeaCnt + 1;
                        for (int i = 0; i < faceSet.Count; i++)
                        {
                            faceSetsDeleted.Add(faceSet[i]);
                        }
                        BodySimplify_AfterDelete(faceSet[0]);
                    }
                    // The outer mark is removed on every path once the set has been handled.
                    PsUtility.DeletePMark(nMark);
                }
            }
        }

        /// <summary>
        /// Deletes one face set using up to three attempts in order: DeleteFacesets, then
        /// DeleteFaces with PARTIAL_SHEET_POINTER_WEAK, then DeleteFaces with
        /// COMPLETE_FROM_BOUNDARY_WEAK. The first success ends the sequence and true is returned.
        /// On false, the callers roll back to their partition mark.
        /// </summary>
        private unsafe bool DeleteGivenFaces(System.Collections.Generic.List<int> FaceList)
        {
            // The stack buffer must outlive every attempt below, and it does, because it belongs
            // to this method's frame.
            PLMComponents.Parasolid.PK_.Unsafe.FACE_t* faceArray = stackalloc PLMComponents.Parasolid.PK_.Unsafe.FACE_t[FaceList.Count];
            for (int i = 0; i < FaceList.Count; i++)
            {
                faceArray[i] = (PLMComponents.Parasolid.PK_.Unsafe.FACE_t)FaceList[i];
            }
            PLMComponents.Parasolid.PK_.Unsafe.FACE.array_t[] faceSets = new PLMComponents.Parasolid.PK_.Unsafe.FACE.array_t[1];
            faceSets[0].array = faceArray;
            faceSets[0].length = FaceList.Count;
            const int PARTIAL_SHEET_POINTER_WEAK = 18083;
            const int COMPLETE_FROM_BOUNDARY_WEAK = 18084;
            bool bBodyStatus = PsUtility.DeleteFacesets(1, faceSets);
            if (!bBodyStatus)
            {
                bBodyStatus = PsUtility.DeleteFaces(FaceList.Count, faceArray, (PLMComponents.Parasolid.PK_.Unsafe.FACE.heal_t)PARTIAL_SHEET_POINTER_WEAK);
            }
            if (!bBodyStatus)
            {
                bBodyStatus = PsUtility.DeleteFaces(FaceList.Count, faceArray, (PLMComponents.Parasolid.PK_.Unsafe.FACE.heal_t)COMPLETE_FROM_BOUNDARY_WEAK);
            }
            return bBodyStatus;
        }


        /// <summary>
        /// Undoes the last delete. Modified flags are cleared first, while the tags in m_NewEnty
        /// can still be resolved to parent bodies, since rolling back to m_UndoDelMark can remove
        /// entities created after that mark. Then the selection is cleared, the display is rendered
        /// again, and the entity lists are emptied.
        /// </summary>
        private void UndoDelete()
        {
            UndoDeleteGlEntyList();
            PsUtility.GotoPmark((int)this.m_UndoDelMark);
            PsUtility.DeletePMark((int)this.m_UndoDelMark);
            this.m_UndoDelMark = 0;
            this.CADDocument.ClearSelectedEntities();
            ReRenderDisplay(true);
            base.Document.RefreshDisplay();
            this.m_NewEnty.Clear();
            this.m_DeletedEnty.Clear();
            this.m_ChangedEnty.Clear();
        }

        /// <summary>
        /// For each new entity, finds its parent body's node and clears that node's modified flag
        /// and its file node's flag; entities whose body has no node in the map are skipped.
        /// </summary>
        private void UndoDeleteGlEntyList()
        {
            for (int i = 0; (i < this.m_NewEnty.Count); i++)
            {

                int BodyTag = PsUtility.GetParentBody((int)this.m_NewEnty[i]);
                if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(BodyTag)))
                {
                    EntityItemNode entyItem = m_BodyEntityNodeMap[BodyTag];
                    // Only flags that DeleteGlEntyList set are cleared, once per node. The parent
                    // file node is handled the same way.
                    if (m_FlaggedBodyNodes.Remove(entyItem))
                    {
                        entyItem.OriginalDataObject.ISMODIFIED = false;
                    }
                    // The "as" cast gives null for a parent that is not a FileItemNode, and
                    // Remove(null) finds nothing unless null was added earlier.
                    if ((entyItem.Parent != null) && m_FlaggedFileNodes.Remove(entyItem.Parent as FileItemNode))
                    {
                        (entyItem.Parent as FileItemNode).OriginalDataObject.ISMODIFIED = false;
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
