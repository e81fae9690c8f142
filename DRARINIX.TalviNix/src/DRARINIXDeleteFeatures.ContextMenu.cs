/*
 * Handles the context menu of the delete-features panel and the chain-select toggle for fillets.
 * Each of three list views (faces, fillets, holes) holds items whose Tag is a Pair of a face token
 * and its body node, and two shared collections, m_BlendResultList and m_DetailResultList, hold
 * groups of face tokens as List<int>. Removing rows from a view also removes their tokens from the
 * matching groups, so the views and the groups stay in step. Chain select rebuilds the fillet
 * groups from the current fillet rows and adds any newly found faces back into the view.
 */
using DRARINIX.LorlaLio;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Windows.Forms;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXDeleteFeatures : CADFeatureBase, IFeatureUI, ICADFeature
    {
        #region Events
        /// <summary>
        /// Chooses the action from the menu item text and the target list from m_Contextmenu.Tag,
        /// which holds the name of the list view that opened the menu. After any handled or
        /// unhandled item, selection and highlighting are cleared.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            Infragistics.Win.IGControls.IGMenuItem mnu = sender as Infragistics.Win.IGControls.IGMenuItem;

            // A sender that is not an IGMenuItem returns at once, so the highlight is not cleared
            // in that case.
            if (mnu == null)
            {
                return;
            }

            // The texts include '&', which marks the keyboard mnemonic letter in the menu caption,
            // so they must match the captions exactly.
            switch (mnu.Text)
            {

                #region Remove ContextMenu

                case "&Remove":
                    switch (m_Contextmenu.Tag.ToString())
                    {
                        #region Face Deletion
                        // The face list draws on both collections, so each removed token is taken
                        // out of the blend groups and the detail groups.
                        case "drarinixSearchFeatFaceDeleteListViw":
                            if (this.drarinixSearchFeatFaceDeleteListViw.SelectedItems != null && this.drarinixSearchFeatFaceDeleteListViw.SelectedItems.Count > 0)
                            {
                                UltraListViewSelectedItemsCollection cSelected = this.drarinixSearchFeatFaceDeleteListViw.SelectedItems;
                                // The selection is copied first so the loop does not enumerate the
                                // selection while rows are being removed from the view.
                                ArrayList lIList = new ArrayList();

                                foreach (UltraListViewItem item in cSelected)
                                {
                                    lIList.Add(item);
                                }

                                foreach (UltraListViewItem item in lIList)
                                {
                                    this.drarinixSearchFeatFaceDeleteListViw.Items.Remove(item);

                                    if (m_BlendResultList.Count > 0)
                                    {
                                        // Only the first group holding the token loses it; groups
                                        // left empty are kept here, unlike in the fillet case.
                                        Pair _pair = item.Tag as Pair;
                                        for (int i = 0; i < m_BlendResultList.Count; i++)
                                        {
                                            if ((m_BlendResultList[i] as List<int>).Contains((int)_pair.First))
                                            {
                                                (m_BlendResultList[i] as List<int>).Remove((int)_pair.First);
                                                break;
                                            }
                                        }

                                    }

                                    if (m_DetailResultList.Count > 0)
                                    {
                                        Pair _pair = item.Tag as Pair;
                                        for (int i = 0; i < m_DetailResultList.Count; i++)
                                        {
                                            if ((m_DetailResultList[i] as List<int>).Contains((int)_pair.First))
                                            {
                                                (m_DetailResultList[i] as List<int>).Remove((int)_pair.First);
                                                break;
                                            }

                                        }
                                    }

                                }
                            }
                            // Runs even when nothing was selected, so an already empty list still
                            // leaves the delete button disabled.
                            if (this.drarinixSearchFeatFaceDeleteListViw.Items.Count == 0)
                            {
                                FaceDelete_DeleteBtn.Enabled = false;
                            }
                            break;
                        #endregion

                        #region Fillet deletion
                        // Fillet rows map only to blend groups, so only m_BlendResultList is
                        // changed.
                        case "drarinixFilletselectionListView":
                            if (this.drarinixFilletselectionListView.SelectedItems != null && this.drarinixFilletselectionListView.SelectedItems.Count > 0)
                            {
                                UltraListViewSelectedItemsCollection cSelected = this.drarinixFilletselectionListView.SelectedItems;
                                ArrayList lIList = new ArrayList();

                                foreach (UltraListViewItem item in cSelected)
                                {
                                    lIList.Add(item);
                                }

                                foreach (UltraListViewItem item in lIList)
                                {
                                    this.drarinixFilletselectionListView.Items.Remove(item);
                                    Pair _pair = item.Tag as Pair;

                                    for (int i = 0; i < m_BlendResultList.Count; i++)
                                    {
                                        if ((m_BlendResultList[i] as List<int>).Contains((int)_pair.First))
                                        {
                                            (m_BlendResultList[i] as List<int>).Remove((int)_pair.First);
                                            break;
                                        }

                                    }
                                }

                                // lIList now refers to the same ArrayList as m_BlendResultList,
                                // not a copy, so RemoveAt shrinks the list being scanned; i--
                                // makes the next pass check the item that moved into slot i.
                                // Example: groups [ [], [], [5] ] lose both empty groups and end
                                // as [ [5] ].
                                lIList = m_BlendResultList;
                                for (int i = 0; i < lIList.Count; i++)
                                {
                                    if ((lIList[i] as List<int>).Count == 0)
                                    {
                                        m_BlendResultList.RemoveAt(i);
                                        i--;
                                    }
                                }
                            }
                            if (this.drarinixFilletselectionListView.Items.Count == 0)
                            {
                                drarinixFilletDeleteBtn.Enabled = false;
                                drarinixFilletHighlightButton.Enabled = false;
                            }
                            break;
                        #endregion

                        #region Holes selection
                        // Hole rows map only to detail groups.
                        case "drarinixSelectedHolesListView":
                            if (this.drarinixSelectedHolesListView.SelectedItems != null && this.drarinixSelectedHolesListView.SelectedItems.Count > 0)
                            {
                                UltraListViewSelectedItemsCollection cSelected = this.drarinixSelectedHolesListView.SelectedItems;
                                ArrayList lIList = new ArrayList();

                                foreach (UltraListViewItem item in cSelected)
                                {
                                    lIList.Add(item);
                                }

                                foreach (UltraListViewItem item in lIList)
                                {
                                    this.drarinixSelectedHolesListView.Items.Remove(item);
                                    Pair _pair = item.Tag as Pair;

                                    // The matching group is taken out, loses the token and is
                                    // added back at the end, so its position in m_DetailResultList
                                    // changes. The break is required: the list was changed during
                                    // the foreach, and going on would make the enumerator fail.
                                    foreach (List<int> cresult in m_DetailResultList)
                                    {
                                        if (cresult.Contains((int)((Pair)item.Tag).First))
                                        {
                                            m_DetailResultList.Remove(cresult);
                                            cresult.Remove((int)((Pair)item.Tag).First);
                                            m_DetailResultList.Add(cresult);
                                            break;
                                        }

                                    }

                                }

                            }
                            // The undo button is disabled here together with the delete button
                            // once the list is empty.
                            if (this.drarinixSelectedHolesListView.Items.Count == 0)
                            {
                                drarinixHoleDeleteBtn.Enabled = false;
                                drarinixHoleUndoBtn.Enabled = false;
                            }
                            break;
                        #endregion
                    }
                    break;
                #endregion

                #region removeAll contextMenu
                case "Remove &All":
                    switch (m_Contextmenu.Tag.ToString())
                    {
                        #region Face Deletion
                        // Clearing the face list empties both collections, since face rows may
                        // come from either one.
                        case "drarinixSearchFeatFaceDeleteListViw":

                            this.drarinixSearchFeatFaceDeleteListViw.Items.Clear();
                            m_DetailResultList.Clear();
                            m_BlendResultList.Clear();
                            FaceDelete_DeleteBtn.Enabled = false;

                            break;
                        #endregion

                        #region Fillet Deletion
                        case "drarinixFilletselectionListView":

                            this.drarinixFilletselectionListView.Items.Clear();
                            m_BlendResultList.Clear();
                            drarinixFilletDeleteBtn.Enabled = false;
                            drarinixFilletHighlightButton.Enabled = false;
                            break;
                        #endregion

                        #region Hole selection
                        // Only the detail groups are cleared; the blend groups used by the fillet
                        // list stay as they are.
                        case "drarinixSelectedHolesListView":

                            this.drarinixSelectedHolesListView.Items.Clear();
                            m_DetailResultList.Clear();
                            drarinixHoleDeleteBtn.Enabled = false;

                            break;
                        #endregion

                    }
                    break;
                    #endregion
            }
            ClearSelectAndHighlightEnty();
            return;

        }

        /// <summary>
        /// Any change of the check box disables the highlight button and clears the highlight; work
        /// follows only when chain select is now on and the fillet list has rows.
        /// </summary>
        private void ChainselectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            drarinixFilletHighlightButton.Enabled = false;
            ClearSelectAndHighlightEnty();
            if (ChainselectCheckBox.Checked && drarinixFilletselectionListView.Items.Count > 0)
            {
                List<Pair> pairList = GetPairsFromListView(drarinixFilletselectionListView);
                ArrayList lstGroupofFaces = new ArrayList();

                // Groups the current fillet faces; each group comes back as a List<int> of face
                // tokens.
                CCECADFeatureUtility.GroupTheFaces(pairList, ref lstGroupofFaces);

                // The blend groups are rebuilt from scratch from the searches below, replacing the
                // groups made by earlier removals.
                m_BlendResultList.Clear();

                for (int iIndex = 0; iIndex < lstGroupofFaces.Count; iIndex++)
                {
                    ArrayList blendEntList = new ArrayList();
                    // Searches fillets from each face group; only groups that give results add
                    // entries to m_BlendResultList.
                    SearchAndHighLightFillets((List<int>)lstGroupofFaces[iIndex], true, ref blendEntList);
                    if (blendEntList.Count != 0)
                    {
                        m_BlendResultList.AddRange(blendEntList);
                    }

                }
                // Each token found is added as a row only when its parent body is in
                // m_BodyEntityNodeMap and the view has no row keyed by that token yet. Rows
                // already in the view are kept.
                for (int g = 0; g < m_BlendResultList.Count; g++)
                {
                    List<int> lst = new List<int>();
                    lst = (List<int>)m_BlendResultList[g];
                    for (int x = 0; x < lst.Count; x++)
                    {
                        int m_iParentBodyToken = PsUtility.GetParentBody(lst[x]);
                        if ((m_BodyEntityNodeMap != null) && (m_BodyEntityNodeMap.ContainsKey(m_iParentBodyToken)))
                        {
                            Pair pair = new Pair(lst[x], m_BodyEntityNodeMap[m_iParentBodyToken]);
                            if (!drarinixFilletselectionListView.Items.Exists(lst[x].ToString()))
                            {
                                UltraListViewItem item = new UltraListViewItem();
                                // The row shows the token and is keyed by it, so face 42 gets key
                                // "42" and text "FACE<42>", which is what the Exists check above
                                // looks for.
                                item.Value = "FACE<" + pair.First?.ToString() + ">";
                                item.Tag = pair;
                                item.Key = lst[x].ToString();

                                drarinixFilletselectionListView.Items.Add(item);

                            }
                        }
                    }
                }
                // The delete button follows the row count; the highlight button stays disabled
                // after a chain select.
                if (drarinixFilletselectionListView.Items.Count > 0)
                {
                    drarinixFilletDeleteBtn.Enabled = true;
                }
                else
                {
                    drarinixFilletDeleteBtn.Enabled = false;
                }
                // Redraws the document only when chain select was applied.
                Document.RefreshDisplay();

            }

        }


        /// <summary>
        /// Collects the Tag of each row in view order, so the result has one entry per row; a Tag
        /// that is not a Pair gives a null entry.
        /// </summary>
        private List<Pair> GetPairsFromListView(DRARINIXListView drarinixListView)
        {
            List<Pair> pairList = new List<Pair>();

            for (int i = 0; i < drarinixListView.Items.Count; i++)
            {
                Pair pair = drarinixListView.Items[i].Tag as Pair;
                pairList.Add(pair);
            }
            return pairList;
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer pattern: the components container is disposed only on an explicit Dispose,
            // not from a finalizer, and the base class then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
