/*
 * Deletes fillet, hole and face-based features from CAD bodies and keeps the dialog's buttons,
 * list views and context menu in step with the results. A delete click creates a pmark and stores
 * it in m_UndoDelMark, then runs one of the delete routines. That routine sets m_nDeltdFeaCnt and
 * m_nFailFea, and rolls the model back to that mark when nothing was deleted. The click handler
 * then re-renders, rebuilds the fillet selection list, updates the document state and shows any
 * failure message. Deleting face sets uses a separate pmark per set, so one failed set is rolled
 * back without undoing sets that succeeded. Mouse and selection handlers tie list view rows, group
 * header bolding and document selection together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;
using DRARINIX.LorlaLio;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Shared;
using Infragistics.Win.IGControls;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        #region Logic
        /// <summary>
        /// Runs the fillet deletion for the fillet tab and sets that tab's buttons from the result.
        /// The caller must already have stored a fresh pmark in m_UndoDelMark, because the failure
        /// branch rolls back to it. The entity lists are cleared first so results from an earlier
        /// click are not mixed in.
        /// </summary>
        private void DeleteFilletFeature()
        {
            m_NewEnty.Clear();
            m_DeletedEnty.Clear();
            m_ChangedEnty.Clear();
            DeleteFillets();
            // m_nDeltdFeaCnt is set by DeleteFillets; zero means every attempted deletion failed
            // or nothing was searched.
            if (m_nDeltdFeaCnt > 0)
            {
                // Delete stays available only when fillet sets remain and the SELECTED search type
                // is active, so the user can delete the rest of the selection.
                if (m_BlendResultList.Count != 0 && FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.SELECTED)
                {
                    drarinixFilletDeleteBtn.Enabled = true;
                }
                else
                {
                    drarinixFilletDeleteBtn.Enabled = false;
                }

                drarinixFilletUndoButton.Enabled = true;
                // The selection list is emptied here; the click handler refills it from the
                // remaining m_BlendResultList sets when SELECTED is active.
                drarinixFilletselectionListView.Items.Clear();
                if (drarinixSearchFilletOptionComboBox.SelectedIndex == (int)FEATURE_SEARCH_OPTION.EqualToSelected || FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.SELECTED)
                {
                    drarinixFilletHighlightButton.Enabled = false;
                }
                // Counted against m_nUndoButtonClickCount in the click handler to decide the
                // document state.
                m_nOkButtonClickCount++;
            }
            else
            {
                drarinixFilletUndoButton.Enabled = false;
                // Nothing was deleted, so the model returns to the mark taken before the attempt
                // and the mark is dropped; zero marks that no undo point is held.
                DRARINIX.Drivers.PsUtility.GotoPmark(m_UndoDelMark);
                DRARINIX.Drivers.PsUtility.DeletePMark(m_UndoDelMark);
                m_UndoDelMark = 0;
            }
        }
        /// <summary>
        /// Deletes each fillet face set as one blend deletion and adds the outcomes to the caller's
        /// counters and deleted face list. Each element of filletFaceSets must be a List&lt;int&gt;
        /// of face ids. Example: three sets where the second fails give nDelFeatures += 2,
        /// nFailedFea += 1, and delFaces gets the faces of sets one and three only.
        /// </summary>
        private void DeleteFilletFaceSets(ArrayList filletFaceSets, ref int nDelFeatures, ref int nFailedFea,
                                   ref List<int> delFaces)
        {
            for (int setIdx = 0; setIdx < filletFaceSets.Count; setIdx++)
            {
                // A separate mark per set lets a failed set be undone on its own while keeping
                // earlier successful sets.
                int tmpDelMarkNew = 0;
                PsUtility.CreatePMark(ref tmpDelMarkNew);

                var faceList = (List<int>)filletFaceSets[setIdx];
                FACE_t[] faceArray = new FACE_t[faceList.Count];

                for (int faceIdx = 0; faceIdx < faceList.Count; faceIdx++)
                {
                    // Face ids are copied one by one into the FACE_t array that DeleteBlends
                    // takes.
                    faceArray[faceIdx] = faceList[faceIdx];
                }

                bool deleted = PsUtility.DeleteBlends(faceList.Count, faceArray);
                if (!deleted)
                {
                    nFailedFea++;
                    // Rolls back whatever the failed blend deletion did to the model before
                    // dropping the mark.
                    PsUtility.GotoPmark(tmpDelMarkNew);
                    PsUtility.DeletePMark(tmpDelMarkNew);
                }
                else
                {
                    nDelFeatures++;
                    // On success the mark is only deleted, not rolled back to, so the change is
                    // kept.
                    PsUtility.DeletePMark(tmpDelMarkNew);
                    // The body is simplified through the set's first face, which identifies the
                    // body the set belonged to.
                    BodySimplify_AfterDelete(faceList[0]);
                    delFaces.AddRange(faceList);
                }
            }
        }


        /// <summary>
        /// Deletes features found on the selected face in three passes: searched fillet sets,
        /// searched detail sets, and finally whatever rows are still listed, grouped into face
        /// sets. Each pass removes its deleted faces from the list view, so the last pass only sees
        /// faces that earlier passes did not delete. Only the FEATURES_ON_SELECTED_FACE search type
        /// does anything past starting the bulletin board.
        /// </summary>
        private void DeleteFeaturesOnSelectedFace()
        {
            // The bulletin board records entity changes made during the deletion so they can be
            // read back with GetModifiedEntity.
            if (!DRARINIX.Drivers.BulletinBoard.IsBulletinBoardON())
                DRARINIX.Drivers.BulletinBoard.StartBB();
            if (delfeaturetypeComboBox.SelectedIndex == (int)FACE_FEATURE_SEARCH_TYPE.FEATURES_ON_SELECTED_FACE)
            {
                int nFailFea = 0;
                int nDeleteFeatureCnt = 0;

                if (m_BlendResultList.Count != 0)
                {
                    int nTempDltFea = 0, nTempFailFea = 0;
                    List<int> delFaceList = new List<int>();
                    DeleteFilletFaceSets(m_BlendResultList,ref nTempDltFea, ref nTempFailFea, ref delFaceList);
                    nDeleteFeatureCnt = nTempDltFea;
                    nFailFea = nTempFailFea;
                    RemoveItemsFromListView(drarinixSearchFeatFaceDeleteListViw, delFaceList);
                    // Each inner set is cleared before the outer list, so the searched results are
                    // fully consumed whatever the outcome.
                    foreach (var mBlendResultList in m_BlendResultList)
                    {
                        ((List<int>)mBlendResultList).Clear();
                    }
                    m_BlendResultList.Clear();
                }
                if (m_DetailResultList.Count != 0)
                {
                    List<int> delFaceList = new List<int>();
                    int nTempDltFea = 0, nTempFailFea = 0;
                    // DeleteFaceSets takes the deleted face list before the counters, unlike
                    // DeleteFilletFaceSets.
                    DeleteFaceSets(m_DetailResultList,ref delFaceList, ref nTempDltFea, ref nTempFailFea);
                    foreach (var mDetailResultList in m_DetailResultList)
                    {
                        ((List<int>)mDetailResultList).Clear();
                    }
                    m_DetailResultList.Clear();
                    RemoveItemsFromListView(drarinixSearchFeatFaceDeleteListViw, delFaceList);
                    delFaceList.Clear();
                    nDeleteFeatureCnt += nTempDltFea;
                    nFailFea += nTempFailFea;

                }
                // Rows left at this point are faces not yet deleted by the fillet or detail
                // passes.
                if (drarinixSearchFeatFaceDeleteListViw.Items.Count > 0)
                {
                    ArrayList seleFaceGroups = new ArrayList();
                    // GroupTheFaces turns the listed (face, node) pairs into face sets that
                    // DeleteFaceSets can take.
                    CCECADFeatureUtility.GroupTheFaces(GetPairsFromListView(this.drarinixSearchFeatFaceDeleteListViw), ref seleFaceGroups);
                
                    List<int> delFaceList = new List<int>();
                    int nTempDltFea = 0, nTempFailFea = 0;
                    DeleteFaceSets(seleFaceGroups, ref delFaceList, ref nTempDltFea, ref nTempFailFea);
                    RemoveItemsFromListView(drarinixSearchFeatFaceDeleteListViw, delFaceList);
                    delFaceList.Clear();
                    nDeleteFeatureCnt += nTempDltFea;
                    nFailFea += nTempFailFea;
                }
                // Totals from all three passes are published for the click handler, which reads
                // them to choose the message and redraw.
                m_nDeltdFeaCnt = nDeleteFeatureCnt;
                m_nFailFea = nFailFea;
                if (nDeleteFeatureCnt > 0)
                {
                    FaceDelete_UndoButton.Enabled = true;
                    FaceDelete_DeleteBtn.Enabled = false; 
                    m_nOkButtonClickCount++;

                    // The new, deleted and changed entity lists are filled only when something was
                    // deleted.
                    BulletinBoard.GetModifiedEntity(ref m_NewEnty,true, ref m_DeletedEnty,true, ref m_ChangedEnty,true);
                }
                else
                {
                    FaceDelete_UndoButton.Enabled = false;
                    // With no deletions the model returns to the click's mark; the modified
                    // entities are still read into a throwaway list before the bulletin board is
                    // closed.
                    DRARINIX.Drivers.PsUtility.GotoPmark(m_UndoDelMark);
                    DRARINIX.Drivers.PsUtility.DeletePMark(m_UndoDelMark);
                    m_UndoDelMark = 0;
                    ArrayList discardedEnty = new ArrayList();
                    BulletinBoard.GetModifiedEntity(ref discardedEnty, false, ref discardedEnty, false, ref discardedEnty, false);
                }
                BulletinBoard.CloseBB();
            }            
        }

        /// <summary>
        /// Deletes on the face tab, choosing the routine from the search type combo box. The caller
        /// must have set m_UndoDelMark to a fresh pmark, since the failure paths roll back to it.
        /// </summary>
        private void DeleteFeatureFace()
        {
            m_NewEnty.Clear();
            m_DeletedEnty.Clear();
            m_ChangedEnty.Clear();
            if (delfeaturetypeComboBox.SelectedIndex == (int)FACE_FEATURE_SEARCH_TYPE.FEATURES_ON_SELECTED_FACE)
            {
                // That routine sets its own buttons, counters and rollback, so this method returns
                // right after it to avoid handling them twice.
                DeleteFeaturesOnSelectedFace();
                if (m_nDeltdFeaCnt > 0)
                {
                    drarinixSearchFeatFaceDeleteListViw.Items.Clear();
                    ClearSelectAndHighlightEnty();
                }
                return;
            }
            if (delfeaturetypeComboBox.SelectedIndex == (int)FACE_FEATURE_SEARCH_TYPE.AUTO_SELECT_FEATURE && m_BlendResultList.Count != 0)
            {
                // The count is taken before DeleteFillets runs so it can be compared with the
                // number actually deleted.
                int nSearchedFeatureCnt = m_BlendResultList.Count;
                DeleteFillets();
                // The list and selection are cleared only when every searched fillet was deleted;
                // a partial result keeps them for another try.
                if (m_nDeltdFeaCnt == nSearchedFeatureCnt)
                {
                    ClearSelectAndHighlightEnty();
                    if (drarinixSearchFeatFaceDeleteListViw.Items != null &&
                        drarinixSearchFeatFaceDeleteListViw.Items.Count > 0)
                    {
                        drarinixSearchFeatFaceDeleteListViw.Items.Clear();
                    }
                }
            }
            else
                DeleteSeleFaces();
            if (m_nDeltdFeaCnt > 0)
            {
                FaceDelete_UndoButton.Enabled = true;
                FaceDelete_DeleteBtn.Enabled = false;
                m_nOkButtonClickCount++;
                return;
            }
            // Nothing was deleted: the undo button is disabled and the model goes back to the
            // click's mark, which is then released and zeroed.
            FaceDelete_UndoButton.Enabled = false;
            //Delete Pmark also
            DRARINIX.Drivers.PsUtility.GotoPmark(m_UndoDelMark);
            DRARINIX.Drivers.PsUtility.DeletePMark(m_UndoDelMark);
            m_UndoDelMark = 0;
        }

        #endregion

        #region Eventhandlers

        /// <summary>
        /// Handles every delete and undo button on the dialog, dispatching on the sender's control
        /// Name. Renaming a button in the designer silently drops it from this switch. Delete cases
        /// show a progress thread, take a new undo mark and run the matching delete routine.
        /// Afterwards this method redraws, updates the document state and shows one warning.
        /// </summary>
        private void UndoORDeleteButnClick(object sender, EventArgs e)
        {
            DRARINIXButton senderButton = sender as DRARINIXButton;
            if (senderButton == null)
                return;

            // The process dialog is shown over the host document's form while the work runs.
            DRARINIXProcessDialog RunningJob = new DRARINIXProcessDialog();
            Form frmSender = Document as Form;
            RunningJob.SetupAndShow(frmSender);

            System.Threading.Thread oProgress = null;
            // Reset so each click reports only its own results.
            m_nDeltdFeaCnt = 0;
            m_nFailFea = 0;
            int curPMark = 0;
            bool isUndoOper = false;
            switch (senderButton.Name)
            {
                case "drarinixFilletDeleteBtn":
                    oProgress = new System.Threading.Thread(RunningJob.ShowProgress);
                    oProgress.Start();
                    DRARINIX.Drivers.PsUtility.CreatePMark(ref curPMark);
                    // Stored before the delete routine runs because that routine rolls back to
                    // m_UndoDelMark when nothing is deleted.
                    m_UndoDelMark = curPMark;
                    DeleteFilletFeature();
                    break;
                case "drarinixFilletUndoButton":
                    // The undo cases leave m_nDeltdFeaCnt as UndoDelete sets it. If it stays zero,
                    // isUndoOper keeps the failure message from showing.
                    UndoDelete();
                    drarinixFilletUndoButton.Enabled = false;
                    isUndoOper = true;
                    m_nUndoButtonClickCount++;
                    break;
                case "drarinixHoleDeleteBtn":
                    oProgress = new System.Threading.Thread(RunningJob.ShowProgress);
                    oProgress.Start();
                    DRARINIX.Drivers.PsUtility.CreatePMark(ref curPMark);
                    m_UndoDelMark = curPMark;
                    DeleteHoleFeature();
                    break;
                case "drarinixHoleUndoBtn":
                    UndoDelete();
                    drarinixHoleUndoBtn.Enabled = false;
                    isUndoOper = true;
                    m_nUndoButtonClickCount++;
                    break;
                case "FaceDelete_DeleteBtn":
                    oProgress = new System.Threading.Thread(RunningJob.ShowProgress);
                    oProgress.Start();

                    // The mark from an earlier successful delete is kept so it can be restored if
                    // this attempt deletes nothing.
                    int preCurPMark = m_UndoDelMark;
                    DRARINIX.Drivers.PsUtility.CreatePMark(ref curPMark);
                    m_UndoDelMark = curPMark;
                    DeleteFeatureFace();
                    if (m_nDeltdFeaCnt == 0)
                    {
                        // DeleteFeatureFace has already rolled back, deleted and zeroed the new
                        // mark on failure, so the field goes back to the earlier mark.
                        m_UndoDelMark = preCurPMark;
                    }
                    break;
                case "FaceDelete_UndoButton":
                    UndoDelete();
                    FaceDelete_UndoButton.Enabled = false;
                    // After undo, Delete stays enabled only while faces remain listed.
                    if (drarinixSearchFeatFaceDeleteListViw.Items.Count == 0)
                        FaceDelete_DeleteBtn.Enabled = false;
                    isUndoOper = true;
                    m_nUndoButtonClickCount++;
                    break;
            }
            string errorMessage = "";
            if (m_nDeltdFeaCnt > 0)
            {
                CADDocument.ClearHighLightedEntities();
                CADDocument.ClearSelectedEntities();
                // Highlights, selection and graphics entities are cleared before ReRenderDisplay,
                // so no stale display items point at deleted faces.
                DeleteGlEntyList();
                ReRenderDisplay(isUndoOper);
                // Rebuilds the fillet selection list from the fillet sets still pending, so the
                // user sees and can delete what is left.
                if (m_BlendResultList.Count > 0 && FillettypeComboBox.SelectedIndex == (int)FILLET_SEARCH_TYPE.SELECTED)
                {
                    CADDocument.ClearSelectedEntities();
                    for (int blendIdx = 0; blendIdx < m_BlendResultList.Count; blendIdx++)
                    {
                        List<int> tmpSetList = new List<int>();
                        tmpSetList = (List<int>)m_BlendResultList[blendIdx];

                        for (int faceIndex = 0; faceIndex < tmpSetList.Count; faceIndex++)
                        {
                            // Faces whose parent body has no entry in m_BodyEntityNodeMap are
                            // skipped and not listed or selected.
                            int parentBody = PsUtility.GetParentBody(tmpSetList[faceIndex]);
                            if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(parentBody)))
                            {
                            EntityItemNode eNode = m_BodyEntityNodeMap[parentBody];
                            // The (face id, body node) pair is the Tag that
                            // ListViw_ItemSelectionChanged passes back to the document selection.
                            Pair selectedEntity = new Pair(tmpSetList[faceIndex], eNode);
                            UltraListViewItem tbItem = new UltraListViewItem();
                            
                            tbItem.Value = "FACE<" + selectedEntity.First + ">";
                            tbItem.Tag = selectedEntity;
                            // The face id string is the item key, and the value reads like
                            // FACE<57> for face 57.
                            tbItem.Key = tmpSetList[faceIndex].ToString();
                            drarinixFilletselectionListView.Items.Add(tbItem);
                            CADDocument.AddSelectedEntity(selectedEntity);
                            }
                        }
                    }
                }

                Document.RefreshDisplay();
                
                // A partial failure still reports, and non-face tools add a hint to use the face
                // delete tool.
                if (m_nFailFea > 0)
                {
                    errorMessage = "Some feature(s) cannot be deleted.";
                    if (senderButton.Name != "FaceDelete_DeleteBtn")      
                        errorMessage += "\nUse Deleteface tool to remove the selected feature(s)";
                    else if (m_nDeltdFeaCnt == 0)
                        errorMessage = "Selected face(s) cannot be deleted.";
                }
            }
            else if (!isUndoOper)
            {
                // Reached only when a delete, not an undo, removed nothing. The face delete button
                // gets its own message in place of the feature one.
                errorMessage = "Selected feature(s) cannot be deleted.";
                if (senderButton.Name != "FaceDelete_DeleteBtn")
                    errorMessage += "\nUse Deleteface tool to remove the selected feature(s)";
                else
                    errorMessage = "Selected face(s) cannot be deleted.";
            }
            // The progress thread is joined before the dialog is finished, so it does not outlive
            // RunningJob.
            if (oProgress != null)
                oProgress.Join();
            // Example: two deletes and one undo leave 2 > 1, so an inactive document becomes
            // Modified. One delete and one undo are equal, so the state goes back to
            // m_nInitialDocState.
            if (m_nOkButtonClickCount > (m_nUndoButtonClickCount))
            {
                if (CADDocument.DocumentState == DOCUMENTSTATE.inActive)
                {
                    CADDocument.DocumentState = DOCUMENTSTATE.Modified;
                }
            }
            else if ((m_nOkButtonClickCount == m_nUndoButtonClickCount) && (CADDocument.DocumentState != (DOCUMENTSTATE)m_nInitialDocState))
                    {
                CADDocument.DocumentState = (DOCUMENTSTATE)m_nInitialDocState;
            }

            RunningJob.Finish();
            if (errorMessage.Length > 0)
            {
                // The warning is shown only after the progress dialog has finished.
                GeneralUI.ActivateWarningMsgWnd(CADDocument, CADDocument.MainApplication.GetApplicationName(), "Operation Failed", errorMessage);
            }
        }
        #endregion


        #region ContextMenu to Select All

        /// <summary>
        /// On right click, the shared context menu is attached to this face list view and enabled
        /// to suit the rows. On left click, the face group is marked active and picking is limited
        /// to faces.
        /// </summary>
        private void drarinixSearchFeatFaceDeleteListViw_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Invoke ContextMenu to select all option
                this.drarinixSearchFeatFaceDeleteListViw.ContextMenu = (ContextMenu)this.m_Contextmenu;

                // Set the Tag to ListView from which ContextMenu is to be invoked
                m_Contextmenu.Tag = this.drarinixSearchFeatFaceDeleteListViw.Name;
                if (drarinixSearchFeatFaceDeleteListViw.Items != null && drarinixSearchFeatFaceDeleteListViw.Items.Count > 0)
                {
                    // Select entire row if right button is clicked.
                    UltraListViewItem item = drarinixSearchFeatFaceDeleteListViw.ItemFromPoint(e.Location);
                    if (item != null)
                    {
                        // The row under the cursor is added to the current selection; other
                        // selected rows stay selected.
                        drarinixSearchFeatFaceDeleteListViw.SelectedItems.Add(item);
                    }

                    // Code to hide select all option depends on no. of rows. If there is only one row then select all option should not be visible.
                    if (this.drarinixSearchFeatFaceDeleteListViw.Items.Count == 1)
                    {
                        // MenuItems[1] is the select-all entry the comments describe.
                        this.drarinixSearchFeatFaceDeleteListViw.ContextMenu.MenuItems[1].Visible = false;
                    }
                    else
                    {
                        this.drarinixSearchFeatFaceDeleteListViw.ContextMenu.MenuItems[1].Visible = true;
                    }

                    // Code to enable or disable Context Menu option depends on if there is any selected rows or not.
                    if (drarinixSearchFeatFaceDeleteListViw.SelectedItems != null && drarinixSearchFeatFaceDeleteListViw.SelectedItems.Count > 0)
                    {
                        // MenuItems[0] needs at least one selected row, while MenuItems[1] is
                        // enabled in both branches.
                        this.drarinixSearchFeatFaceDeleteListViw.ContextMenu.MenuItems[0].Enabled = true;
                        this.drarinixSearchFeatFaceDeleteListViw.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    else
                    {
                        this.drarinixSearchFeatFaceDeleteListViw.ContextMenu.MenuItems[0].Enabled = false;
                        this.drarinixSearchFeatFaceDeleteListViw.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    this.drarinixSearchFeatFaceDeleteListViw.ContextMenu.Show(this.drarinixSearchFeatFaceDeleteListViw, new Point(e.X, e.Y));
                }
                else
                    this.drarinixSearchFeatFaceDeleteListViw.ContextMenu = null;
            }
            if (e.Button == MouseButtons.Left)
            {
                drarinixGroupBox4.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                // Records that the face control has focus and restricts picking to faces, so
                // graphics picks go into this list.
                m_CntlFocusInfo = FocusInfo.FaceCntl;

                SetPickFilter(((int)FaceSelection.OnlyFaces));
                drarinixSearchFeatFaceDeleteListViw.Focus();

                if (drarinixSearchFeatFaceDeleteListViw.Items != null && drarinixSearchFeatFaceDeleteListViw.Items.Count == 0)
                {
                    // An empty list means nothing should stay selected or highlighted in the view.
                    ClearSelectAndHighlightEnty();
                }
            }
        }
        /// <summary>
        /// Same context menu logic as the face list view, for the fillet selection list. Left click
        /// only bolds the fillet group header and clears the selection when the list is empty,
        /// without changing the pick filter.
        /// </summary>
        private void drarinixFilletselectionListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Invoke ContextMenu to select all option
                this.drarinixFilletselectionListView.ContextMenu = (ContextMenu)this.m_Contextmenu;

                // Set the Tag to ListView from which ContextMenu is to be invoked
                m_Contextmenu.Tag = this.drarinixFilletselectionListView.Name;
                if (drarinixFilletselectionListView.Items != null && drarinixFilletselectionListView.Items.Count > 0)
                {
                    // Select entire row if right button is clicked.
                    UltraListViewItem item = drarinixFilletselectionListView.ItemFromPoint(e.Location);
                    if (item != null)
                    {
                        drarinixFilletselectionListView.SelectedItems.Add(item);
                    }

                    // Code to hide select all option depends on no. of rows. If there is only one row then select all option should not be visible.
                    if (this.drarinixFilletselectionListView.Items.Count == 1)
                    {
                        // A single row hides the select-all entry at MenuItems[1].
                        this.drarinixFilletselectionListView.ContextMenu.MenuItems[1].Visible = false;
                    }
                    else
                    {
                        this.drarinixFilletselectionListView.ContextMenu.MenuItems[1].Visible = true;
                    }

                    // Code to enable or disable Context Menu option depends on if there is any selected rows or not.
                    if (drarinixFilletselectionListView.SelectedItems != null && drarinixFilletselectionListView.SelectedItems.Count > 0)
                    {
                        // MenuItems[0] follows whether any row is selected; MenuItems[1] stays
                        // enabled.
                        this.drarinixFilletselectionListView.ContextMenu.MenuItems[0].Enabled = true;
                        this.drarinixFilletselectionListView.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    else
                    {
                        this.drarinixFilletselectionListView.ContextMenu.MenuItems[0].Enabled = false;
                        this.drarinixFilletselectionListView.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    this.drarinixFilletselectionListView.ContextMenu.Show(this.drarinixFilletselectionListView, new Point(e.X, e.Y));
                }
                else
                    this.drarinixFilletselectionListView.ContextMenu = null;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Marks the fillet group as the active one.
                FilletRadiusGroupBox.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                if (drarinixFilletselectionListView.Items != null && drarinixFilletselectionListView.Items.Count == 0)
                {
                    ClearSelectAndHighlightEnty();
                }
            }

        }
        /// <summary>
        /// Same context menu logic for the hole list view. Left click bolds the hole group header
        /// and clears the selection when the list is empty.
        /// </summary>
        private void drarinixSelectedHolesListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Invoke ContextMenu to select all option
                this.drarinixSelectedHolesListView.ContextMenu = (ContextMenu)this.m_Contextmenu;

                // Set the Tag to ListView from which ContextMenu is to be invoked
                m_Contextmenu.Tag = this.drarinixSelectedHolesListView.Name;
                if (drarinixSelectedHolesListView.Items != null && drarinixSelectedHolesListView.Items.Count > 0)
                {
                    // Select entire row if right button is clicked.
                    UltraListViewItem item = drarinixSelectedHolesListView.ItemFromPoint(e.Location);
                    if (item != null)
                    {
                        drarinixSelectedHolesListView.SelectedItems.Add(item);
                    }

                    // Code to hide select all option depends on no. of rows. If there is only one row then select all option should not be visible.
                    if (this.drarinixSelectedHolesListView.Items.Count == 1)
                    {
                        // A single row hides the select-all entry at MenuItems[1].
                        this.drarinixSelectedHolesListView.ContextMenu.MenuItems[1].Visible = false;
                    }
                    else
                    {
                        this.drarinixSelectedHolesListView.ContextMenu.MenuItems[1].Visible = true;
                    }

                    // Code to enable or disable Context Menu option depends on if there is any selected rows or not.
                    if (drarinixSelectedHolesListView.SelectedItems != null && drarinixSelectedHolesListView.SelectedItems.Count > 0)
                    {
                        this.drarinixSelectedHolesListView.ContextMenu.MenuItems[0].Enabled = true;
                        this.drarinixSelectedHolesListView.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    else
                    {
                        this.drarinixSelectedHolesListView.ContextMenu.MenuItems[0].Enabled = false;
                        this.drarinixSelectedHolesListView.ContextMenu.MenuItems[1].Enabled = true;
                    }
                    this.drarinixSelectedHolesListView.ContextMenu.Show(this.drarinixSelectedHolesListView, new Point(e.X, e.Y));
                }
                else
                    this.drarinixSelectedHolesListView.ContextMenu = null;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Marks the hole group as the active one.
                drarinixGroupBox3.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                if (drarinixSelectedHolesListView.Items != null && drarinixSelectedHolesListView.Items.Count == 0)
                {
                    ClearSelectAndHighlightEnty();
                }
            }
        }

        /// <summary>
        /// Removes the bold from a list view's group header when it loses focus, undoing what the
        /// mouse-down and selection handlers set. It matches controls by Name string, so a renamed
        /// list view is ignored.
        /// </summary>
        private void ListViw_Leave(object sender, EventArgs e)
        {
            DRARINIXListView pListViw = sender as DRARINIXListView;
            if (pListViw == null)
                return;

            switch (pListViw.Name)
            {
                case  "drarinixSearchFeatFaceDeleteListViw":
                    drarinixGroupBox4.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                    break;
                case "drarinixFilletselectionListView":
                    FilletRadiusGroupBox.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                    break;
                case "drarinixSelectedHolesListView":
                    drarinixGroupBox3.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                    break;
            }
        }

        /// <summary>
        /// Gives a list view focus as the pointer enters it. Because of this, the list view left
        /// behind gets its Leave event and its header loses the bold.
        /// </summary>
        private void ListViw_MouseEnter(object sender, EventArgs e)
        {
            DRARINIXListView pListViw = sender as DRARINIXListView;
            if (pListViw == null)
                return;
            pListViw.Focus();
        }

        /// <summary>
        /// Mirrors list view selection into the document selection. Selected rows replace the
        /// document selection with their Pair tags. An empty list selection clears both sides, and
        /// only when the document still has something selected, to avoid needless redraws.
        /// </summary>
        private void ListViw_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            DRARINIXListView pListViw = sender as DRARINIXListView;
            if (pListViw == null)
                return;
            switch (pListViw.Name)
            {
                case "drarinixSearchFeatFaceDeleteListViw":
                    drarinixGroupBox4.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    break;
                case "drarinixFilletselectionListView":
                    FilletRadiusGroupBox.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    break;
                case "drarinixSelectedHolesListView":
                    drarinixGroupBox3.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    break;
            }

            if (e.SelectedItems.Count > 0)
            {
                // The document selection is replaced, not added to, so it matches the rows now
                // selected.
                CADDocument.ClearSelectedEntities();
                foreach (UltraListViewItem item in e.SelectedItems)
                {
                    
                    Pair sourceEntity = item.Tag as Pair;
                    CADDocument.AddSelectedEntity(sourceEntity);
                }
                this.Document.RefreshDisplay();
            }
            else
            {
                // Clear all selection
                List<Pair> pSelectedEntity = CADDocument.GetSelectedEntities();

                // The check keeps an already empty selection from triggering another clear and
                // refresh.
                if (pSelectedEntity != null && pSelectedEntity.Count > 0)
                {
                    pListViw.SelectedItems.Clear();
                    CADDocument.ClearSelectedEntities();
                    this.Document.RefreshDisplay();
                }
            }
        }
        #endregion
    }
}
