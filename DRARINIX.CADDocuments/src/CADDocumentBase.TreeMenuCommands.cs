/*
 * Carries out the model tree's context-menu commands for a CAD document, along with the search
 * list, unit combo boxes, attachments list, loading and closing. ProcessTreeContextMenuItems
 * switches on the clicked tool's key. Most commands act on every selected tree node when there is
 * a selection, and otherwise on the active node alone. Exclude and Include both end in
 * RefreshAfterIncludeExclude, which recomputes the bounding box, regenerates entities, marks the
 * document modified and refits the view. Search results are kept as node keys in
 * m_dSearchEntityCollection, and each position matches the same position in
 * drarinixEntityListView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;

using Infragistics.Win.UltraWinListView;
using Excel = Infragistics.Documents.Excel;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// Anything regarding differences in CAD format;
    /// is implemented in the CAD format processor;
    /// </summary>
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        #region Methods.
        /// <summary>
        /// Processes all context menu button actions.
        /// </summary>
        /// <param name="tool">Toolbar item that was clicked.</param>
        protected void ProcessTreeContextMenuItems(ToolBase tool)
        {
            // The selection count is read once, before any command runs, and each case uses it to
            // choose between the selected nodes and the active node; later changes to the
            // selection during a command do not change this value.
            int nCount = m_pTree.SelectedNodes.Count;

            switch (((ToolBase)(tool)).Key)
            {
                //the expand operation;
                case "Expand":
                    if (nCount != 0)
                    {
                        // Each selected node expands its whole subtree; with nothing selected,
                        // only the active node's subtree is expanded, and a null active node does
                        // nothing.
                        SelectedNodesCollection m_pSelectedActiveNodes = m_pTree.SelectedNodes;
                        UltraTreeNode rFirstNode;
                        foreach (UltraTreeNode rTreeNode in m_pSelectedActiveNodes)
                        {
                            rFirstNode = rTreeNode as UltraTreeNode;
                            rFirstNode.ExpandAll();
                        }
                    }
                    else
                    {
                        UltraTreeNode rFirstNode = m_pTree.ActiveNode as UltraTreeNode;
                        if (rFirstNode != null)
                        {
                            rFirstNode.ExpandAll();
                        }
                    }
                    break;
                //the expand all operation;
                case "ExpandAll":
                    // Only the first root node, Nodes[0], is expanded, so any further root nodes
                    // are left as they are; this assumes the tree has at least one node.
                    UltraTreeNode rFirstExpNode = m_pTree.Nodes[0] as UltraTreeNode;
                    if (rFirstExpNode != null)
                    {
                        rFirstExpNode.ExpandAll();
                    }
                    break;
                //the collapse operation;
                case "Collapse":
                    if (nCount != 0)
                    {
                        SelectedNodesCollection m_pSelectedActiveNodes = m_pTree.SelectedNodes;
                        UltraTreeNode rFirstNode;
                        foreach (UltraTreeNode rTreeNode in m_pSelectedActiveNodes)
                        {
                            rFirstNode = rTreeNode as UltraTreeNode;
                            rFirstNode.CollapseAll();
                        }
                    }
                    else
                    {
                        UltraTreeNode rFirstNode = m_pTree.ActiveNode as UltraTreeNode;
                        if (rFirstNode != null)
                        {
                            rFirstNode.CollapseAll();
                        }
                    }
                    break;
                //the collapse all operation;
                case "CollapseAll":
                    // As with ExpandAll, only the subtree under the first root node is collapsed.
                    UltraTreeNode rColapseNode = m_pTree.Nodes[0] as UltraTreeNode;
                    if (rColapseNode != null)
                    {
                        rColapseNode.CollapseAll();
                    }
                    break;
                case "Properties":
                    ShowPropertyInfoDlg(GetTree().ActiveNode as DRARINIXTreeNode);
                    // The active-node appearance is reset after the property dialog returns, so
                    // the node is drawn normally again.
                    m_pTree.Override.ResetActiveNodeAppearance();
                    break;
                case "TreeOpen":
                    // Opening the first root node itself is skipped; any other active node is
                    // opened as a component, and a resulting document is added only when
                    // OpenComponentFromTree returns one.
                    if (m_pTree.ActiveNode != m_pTree.Nodes[0])
                    {
                        UltraTreeNode rFirstNode = m_pTree.ActiveNode as UltraTreeNode;
                        IDocument rDocument = OpenComponentFromTree(rFirstNode as DRARINIXTreeNode);
                        if (rDocument != null)
                            AddDocument(rDocument);
                    }
                    break;
                //the browse operation;

                case "Browse":
                    ProcessMissingComponents();
                    break;
                //the "unblank" operation;

                case "UnBlank":
                    // Only selected FileItemNodes whose ISBLANK equals -1 are passed to
                    // ProcessBlankedEntity; any other node is stepped over.
                    if (nCount != 0)
                    {
                        bool bUnblankStatus = false;
                        int nBNodeCount = 0;
                        // The loop re-reads SelectedNodes.Count on every pass instead of using
                        // nCount, because the processing inside can change the selection while it
                        // runs.
                        while (nBNodeCount < m_pTree.SelectedNodes.Count)
                        {
                            FileItemNode rTempNode = m_pTree.SelectedNodes[nBNodeCount] as FileItemNode;
                            if ((rTempNode != null) && (rTempNode.ISBLANK == -1))
                            {
                                // A true result cancels the increment below, so the same position
                                // in SelectedNodes is read again on the next pass. A false result
                                // clears the node's children instead.
                                bUnblankStatus = ProcessBlankedEntity(rTempNode);
                                if (bUnblankStatus)
                                    nBNodeCount -= 1;
                                else
                                    if (rTempNode.Nodes!=null)
                                        rTempNode.Nodes.Clear();
                            }
                            nBNodeCount += 1;
                        }
                    }
                    else
                    {
                        FileItemNode rTempNode = m_pTree.ActiveNode as FileItemNode;
                        if ((rTempNode != null) && (rTempNode.ISBLANK == -1))
                        {

                            ProcessBlankedEntity(rTempNode);
                        }
                    }
                    break;
                //the exclude operation;

                case "Exclude":
                    // The active feature is reset before the confirmation dialog, so the reset
                    // happens whether or not the user goes on with the exclusion.
                    ResetFeature();
                    if (ShowExcludeMessage())
                    {
                        // The rendering context is made current on both branches, after the
                        // dialog, before any GL work or refresh.
                        DisplayControl.MakeRenderingContextCurrent();
                        if (nCount != 0)
                        {
                            List<DRARINIXTreeNode> rSelectedNodes = GetExcludeNodes();

                            // The AfterSelect handler is detached while nodes are excluded and the
                            // selection is cleared, so that neither step calls m_Tree_AfterSelect;
                            // it is attached again straight after.
                            m_pTree.AfterSelect -= new AfterNodeSelectEventHandler(m_Tree_AfterSelect);
                            for (int nCountList = 0; nCountList < rSelectedNodes.Count; nCountList++)
                            {
                                // Each node is excluded against the first root node, which is
                                // passed as a FileItemNode.
                                ProcessExcludeOperation(rSelectedNodes[nCountList], m_pTree.Nodes[0] as FileItemNode);
                            }
                            m_pTree.SelectedNodes.Clear();
                            m_pTree.AfterSelect += new AfterNodeSelectEventHandler(m_Tree_AfterSelect);
                            rSelectedNodes.Clear(); ;
                            rSelectedNodes = null;
                        }
                        else
                        {
                            DRARINIXTreeNode psActiveNode = m_pTree.ActiveNode as DRARINIXTreeNode;
                            if (psActiveNode != null)
                            {
                                ProcessExcludeOperation(psActiveNode, m_pTree.Nodes[0] as FileItemNode);
                            }
                        }
                        // Child entries of excluded nodes are removed from the map before the
                        // shared refresh, so the bounding box and regeneration do not count them.
                        RemoveExcldChildNodesFromMap();
                        RefreshAfterIncludeExclude();

                        // A non-empty search box means the result list may hold nodes that were
                        // just excluded, so the search is run again to rebuild it.
                        if (drarinixSearchEditBox.Text != string.Empty)
                        {
                            SearchEntityAddToList(drarinixSearchEditBox.Text);
                        }
                    }
                    else
                    {
                        DisplayControl.MakeRenderingContextCurrent();
                    }
                    break;
                //the include operation;

                case "Include":
                    // Include uses only the selection. With no selected node, no node is included,
                    // but the PMI map update and the full refresh below still run.
                    if (nCount != 0)
                    {
                        ResetFeature();
                        List<DRARINIXTreeNode> rSelectedNodes = GetIncludeNodes();
                        foreach (DRARINIXTreeNode rNode in rSelectedNodes)
                        {
                            ProcessIncludeOperation(rNode);
                            FileItemNode fileItemNode = rNode as FileItemNode;
                            if (fileItemNode != null)
                            {
                                // Only FileItemNodes are tessellated again here; TessellatePMINode
                                // is then called once for every node in the list, not once after
                                // the loop.
                                TesselateGivenNode(null,fileItemNode);
                            }
                            TessellatePMINode(DisplayControl);
                        }
                    }
                    AddIncludedPMINodesToMap();
                    RefreshAfterIncludeExclude();
                    break;
                case "Show":
                case "Hide":
                    // nVisible is 1 for Show and 0 for Hide, so Convert.ToBoolean gives true for
                    // Show and false for Hide when it is passed to each node.
                    int nVisible = 1;
                    if (tool.Key == "Hide")
                        nVisible = 0;
                    // The active node must be non-null here, because its root node is cast to
                    // FileItemNode to find out whether the model is an assembly.
                    bool bIsAssembly = ((FileItemNode)m_pTree.ActiveNode.RootNode).IsAssembly;
                    
                    if (nCount != 0)
                    {
                        // bIsDocumentFile is true only for an assembly with no parent document,
                        // which means a top-level assembly.
                        bool bIsDocumentFile = false;;
                        if (ParentDocument == null)
                        {
                            if (bIsAssembly)
                                bIsDocumentFile = true;
                        }
                        foreach (DRARINIXTreeNode rNode in m_pTree.SelectedNodes)
                        {
                            // In an assembly, only FileItemNodes are toggled. A node whose
                            // ISVISIBILE already equals the target value is skipped, so it is not
                            // toggled twice.
                            if (bIsAssembly && !(rNode is FileItemNode))
                                continue;
                            if (rNode.ISVISIBILE != nVisible)
                                rNode.OnInvokeShowOrHideMenuItem(Convert.ToBoolean(nVisible), bIsDocumentFile);
                        }
                        AfterShow_or_Hide(nVisible);

                        // A top-level assembly is marked modified once, on the first show or hide;
                        // in DRAW mode its subtype also changes to TEMPLATE.
                        if (bIsAssembly && ParentDocument == null&&DocumentState!=DOCUMENTSTATE.ISMODIFIED)
                        {
                            DocumentState = DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.ISMODIFIED;
                            if((formatProcessor as CAD3dFormat).DocumentMode == DRARINIX.EnSuiteUIUtility.DOCUMENTMODE.DRAW)
                                CADDOCUMENTSUBTYPE = CADDOCSUBTYPE.TEMPLATE;
                        }
                    }
                    
                    // The display is refreshed even when nothing was selected and no node changed.
                    displayControl.RefreshDisplay();
                    break;
            }
        }

        private void RefreshAfterIncludeExclude()
        {
            // The bounding box is computed from the first root node and then stored on that node's
            // RootNode.
            Box3D boundingBox = ((FileItemNode)m_pTree.Nodes[0]).ComputeBoundingBox();
            ((FileItemNode)((FileItemNode)m_pTree.Nodes[0]).RootNode).SetNodeBoundingBox(boundingBox);
            ReGenerateAllEntities();

            // An ISOPEN document stays ISOPEN; any other state that is not already ISMODIFIED
            // becomes ISMODIFIED.
            if (DocumentState != DOCUMENTSTATE.ISMODIFIED && DocumentState != DOCUMENTSTATE.ISOPEN)
                DocumentState = DOCUMENTSTATE.ISMODIFIED;

            UpdateExcludedNodesInTree();

            // The flag is set after the tree is updated, so the display nodes are drawn again from
            // the new exclusion state on the next draw.
            DisplayControl.NEED_DRAW_DISPLAY_NODES = true;

            ClearHighLightedEntities();
            ClearSelectedEntities();

            // Highlights and selections are cleared before Fit, so nothing removed by the
            // exclusion stays highlighted while the view is refitted to the new bounding box.
            DisplayControl.Fit();

            RefreshDisplay();

        }

        /// <summary>
        /// Provide an error message box prior to the excludition of the nodes;
        /// </summary>
        private bool ShowExcludeMessage()
        {
            int nCount = m_pTree.SelectedNodes.Count;

            // With more than one selected node, the dialog lists items by number. The first root,
            // blanked items, file items that are already excluded and nodes whose ISBLANK is not 0
            // are all left out. For example, a selection of the root, A, a blanked B and C gives
            // "1. A" and "2. C".
            if (nCount > 1)
            {
                int nCollectionCount = 1;
                StringBuilder strMessage = new StringBuilder();
                
                strMessage.Append("The following items will be removed:<br/><br/>");

                foreach (DRARINIXTreeNode rNode in m_pTree.SelectedNodes)
                {
                    if (rNode != m_pTree.Nodes[0])
                    {
                        UnifiedInterop.NODETYPE nNODETYPE = rNode.GetNodeType();

                        if (nNODETYPE != NODETYPE.BLANKEDITEM)
                        {
                            if (!(rNode is FileItemNode) || !(rNode as FileItemNode).ExcludedState)
                            {
                                if (rNode.ISBLANK == 0)
                                {
                                    strMessage.Append(nCollectionCount.ToString() + ". " + rNode.Text + "<br/>");
                                    nCollectionCount++;
                                }
                            }
                        }
                    }
                }
                strMessage.Append("<br/><br/>Do you want to proceed?");
                // Any answer other than Yes cancels the exclusion; with Yes, control falls through
                // to return true.
                if (GeneralUI.ActivateErrorMsgWndWithYesNo(this, MainApplication.GetApplicationName(), "Exclude", strMessage.ToString()) != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
            }
            else
            {
                // With one node or none selected, the message is built from the active node. The
                // first root node returns false straight away, with no dialog shown.
                DRARINIXTreeNode rTempNode = m_pTree.ActiveNode as DRARINIXTreeNode;

                if (rTempNode == m_pTree.Nodes[0])
                {
                    return false;
                }
                StringBuilder pMessage = new StringBuilder("\" ");
                UnifiedInterop.NODETYPE nNODETYPE = rTempNode.GetNodeType();
                switch (nNODETYPE)
                {
                    case NODETYPE.FILEITEM:
                        {
                            pMessage.Append(rTempNode.Text.ToString());
                            pMessage.Append(" \" will be removed.<br><br>Do you want to proceed?</br></br>");
                            break;
                        }
                    case NODETYPE.BLANKEDITEM:
                        break;
                    default:
                        {
                            DRARINIXTreeNode psParentNode = rTempNode.Parent as DRARINIXTreeNode;
                            DRARINIXTreeNode rCurrentTreeNode = rTempNode as DRARINIXTreeNode;
                            // A non-folder node whose data object is shown by two or more tree
                            // nodes gets the wording for removal from all instances; for example,
                            // a data object shown by 3 tree nodes. Folders and single-use nodes
                            // get the wording for removal from this parent only.
                            if ((nNODETYPE != NODETYPE.FOLDER) && rCurrentTreeNode.OriginalDataObject.TreeNodes.Count >= 2)
                            {
                                pMessage.Append(rTempNode.Text.ToString() + " \" will be removed permanently (from all instances of ");
                                pMessage.Append("\" " + psParentNode.OriginalDataObject.NODENAME + " \" )");

                                pMessage.Append("<br><br>Do you want to proceed?</br></br>");
                            }
                            else
                            {
                                pMessage.Append(rTempNode.Text.ToString());
                                pMessage.Append("\"" + " of \"" + psParentNode.OriginalDataObject.NODENAME + " \" will be removed permanently.<br><br>Do you want to proceed?</br></br>");
                            }
                            break;
                        }
                }
                if (GeneralUI.ActivateErrorMsgWndWithYesNo(this, MainApplication.GetApplicationName(), "Exclude", pMessage.ToString()) != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Processes the nodes which are to be included;
        /// </summary>
        private List<DRARINIXTreeNode> GetIncludeNodes()
        {
            SelectedNodesCollection m_pSelectedActiveNodes = m_pTree.SelectedNodes;
            // Only selected FileItemNodes with ExcludedState set are returned, which means nodes
            // that are already excluded; any other node type is ignored.
            List<DRARINIXTreeNode> m_pIncludeNodeList = new List<DRARINIXTreeNode>(m_pSelectedActiveNodes.Count);
            FileItemNode rFileItemNode;
            for (int nCount = 0; nCount < m_pSelectedActiveNodes.Count; nCount++)
            {
                rFileItemNode = m_pSelectedActiveNodes.GetItem(nCount) as FileItemNode;
                if (rFileItemNode != null)
                {
                    if (rFileItemNode.ExcludedState)
                        m_pIncludeNodeList.Add(rFileItemNode);
                }
            }
            return m_pIncludeNodeList;
        }

        /// <summary>
        /// Processes the nodes which are to be excluded;
        /// </summary>
        private List<DRARINIXTreeNode> GetExcludeNodes()
        {
            // Every selected node is kept except blanked items and FileItemNodes that are already
            // excluded, so nodes that are not file items are always kept.
            List<DRARINIXTreeNode> m_pExcludedList = new List<DRARINIXTreeNode>();
            for (int nCount = 0; nCount < m_pTree.SelectedNodes.Count; nCount++)
            {
                DRARINIXTreeNode rCurrentNode = m_pTree.SelectedNodes[nCount] as DRARINIXTreeNode;
                
                if (rCurrentNode != null)
                {
                    UnifiedInterop.NODETYPE nNODETYPE = rCurrentNode.GetNodeType();

                    if(nNODETYPE!=NODETYPE.BLANKEDITEM)
                    {
                        if (!(rCurrentNode is FileItemNode) || !((FileItemNode)rCurrentNode).ExcludedState)
                        {

                            m_pExcludedList.Add(rCurrentNode);
                        }
                    }
                }
            }
            return m_pExcludedList;
        }

        //after the visible state is changed, the gl list need to be regenerated
        //as the grayed ents are treated as hidden.
        private void AfterShow_or_Hide(int visibleState)
        {
            // Hide resets the combined gray-or-hidden id to 0, and Show gives it a fresh unique
            // tag. The three GL lists are then regenerated for instances, faces and facets before
            // the display selection is cleared.
            if (visibleState == 0)
            {
                DisplayControl.COMBINEDGRAYORHIDDENOPTID = 0;
            }
            else
            {
                DisplayControl.COMBINEDGRAYORHIDDENOPTID = (uint)UniqueIDGenerator.GetUniqueTag();
            }

            RegenerateGL(ENTITYTYPE.INSTANCE);
            RegenerateGL(ENTITYTYPE.FACE);
            RegenerateGL(ENTITYTYPE.FACET);

            displayControl.ClearSelectedEntities();
        }

        /// <summary>
        /// Finds the node's key in the search collection and removes the same index from the
        /// collection and from the list view, which keeps the two aligned by position.
        /// </summary>
        private void RemoveEntityFromSearchColl(DRARINIXTreeNode  node)
            {
            int index;

            foreach (string rTemp in m_dSearchEntityCollection)
            {
                if (rTemp == node.Key)
                {
                    // IndexOf returns the first matching string, which is the entry that was just
                    // matched, so the index is never negative here.
                    index = (m_dSearchEntityCollection.IndexOf(rTemp));
                    m_dSearchEntityCollection.RemoveAt(index);
                    if (index >= 0)
                    {
                        drarinixEntityListView.Items.RemoveAt(index);
                        drarinixEntityListView.Refresh();
                        // Breaking right after the removal ends the foreach over a collection that
                        // has just changed, and it means at most one entry is removed for each
                        // key.
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Removes the node and all its descendants from the search results, depth first. A child
        /// that has children of its own is removed by the recursive call and then looked up once
        /// more, and this second lookup finds nothing.
        /// </summary>
        private void UpDateSearchEnityList(DRARINIXTreeNode  ExclNode)
        {
            if (m_dSearchEntityCollection == null)
                return;

            RemoveEntityFromSearchColl(ExclNode);

            foreach (DRARINIXTreeNode  rChildNode in ExclNode.Nodes)
            {
                if (rChildNode.Nodes.Count > 0)
                {
                    UpDateSearchEnityList(rChildNode);
                }
                RemoveEntityFromSearchColl(rChildNode);

            }
        }

        #region Event Handlers.

        private void drarinixSearchEditBox_AfterExitEditMode(object sender, System.EventArgs e)
        {
            // The result list is hidden only when the search box is left empty; text that is kept
            // leaves the list as it is.
            if (string.IsNullOrEmpty(drarinixSearchEditBox.Text))
            {
                drarinixEntityListView.Visible = false;
            }

        }

        /// <summary>
        /// which shows the item in the tree, corresponds to item clicked in the list view. and make the node selected in tree view;
        /// </summary>
        private void drarinixEntityListView_ItemActivated(object sender, ItemActivatedEventArgs e)
        {
            if (e.Item != null)
            {
                // Any current tree selection is cleared first, so the activated search result
                // becomes the only node selected.
                if (m_pTree.SelectedNodes.Count >= 1)
                {
                    CCECADDocumentUtilities.ClearSelectedTreeNodes(GetTree());
                }

                ShowSelectedSearchEntity(e.Item.Index);
            }
        }

        /// <summary>
        /// Highlights the ListViewItem and the corresponding Treeviews nodes.
        /// </summary>
        /// <param name="sender">The object that send this event.</param>
        /// <param name="e">The MouseEventArgs.</param>
        private void drarinixEntityListView_MouseDown(object sender, MouseEventArgs e)
        {
            UltraListViewItem rItem = drarinixEntityListView.ItemFromPoint(e.Location);

            if (rItem == null)
                return;

            // The list item's index picks the key at the same position in
            // m_dSearchEntityCollection, and that key is used to look up the tree node; a key with
            // no node ends the handler.
            DRARINIXTreeNode rNode = (DRARINIXTreeNode)m_pTree.GetNodeByKey((string)m_dSearchEntityCollection[rItem.Index]);

            if (rNode == null)
                return;

            if (e.Button == MouseButtons.Left)
            {
                // A left click on a node that is already active and selected does nothing, which
                // avoids selecting it again.
                if (rNode == m_pTree.ActiveNode && rNode.Selected == true)
                    return;
                else if (m_pTree.SelectedNodes.Count >= 1)
                    CCECADDocumentUtilities.ClearSelectedTreeNodes(m_pTree);

                ShowSelectedSearchEntity(rItem.Index);
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (m_pTree.SelectedNodes.Count >= 1)
                    CCECADDocumentUtilities.ClearSelectedTreeNodes(m_pTree);

                // A right click makes the clicked item the only selected and active item before
                // the context menu is built for its tree node.
                drarinixEntityListView.SelectedItems.Clear();
                drarinixEntityListView.SelectedItems.Add(rItem);
                drarinixEntityListView.ActiveItem = rItem;

                PopulateContextMenu(rNode, drarinixEntityListView);
            }
        }

        /// <summary>
        /// Callback function attached to the angular unit combo box;
        /// </summary>
        private void drarinixAngularUnitComboBox_ValueChanged(object sender, EventArgs e)
        {
            //updates the dsiplay directly from the settings;
            m_eAngularDisplayUnits = (CCEANGULARUNITS)drarinixAngularUnitComboBox.SelectedIndex;
            // The combo box index is cast straight to CCEANGULARUNITS, so the order of the combo
            // items must match the enum order. The unit label and any floating feature window are
            // then redrawn.
            DRARINIXUnitLabel.SetUnit(m_eAngularDisplayUnits);

            Refresh();

            if (FloatingFeatureWindow != null)
                FloatingFeatureWindow.Refresh();
        }

        private void CADDocumentBase_Load(object sender, EventArgs e)
        {

            // Curves and Sheets in the references list are disabled for assemblies and for child
            // documents that have a parent document.
            if (IsAssembly() || ParentDocument != null)
            {
                ReferencesListView.Items["Curves"].Enabled = false;
                ReferencesListView.Items["Sheets"].Enabled = false;
            }

            //used to load the linear unit as per the settings;
            LoadUnitCombobox();

            // The Shown handler is subscribed during Load, so it runs when the form is first
            // displayed.
            Shown += new EventHandler(CADDocumentBase_Shown);

            if (ParentDocument == null)
            {
                ShowAttachmentsOption();
            }

            SetNamedViews();

            // The display's full-screen tool follows the application's full-screen mode. The
            // preview pane is created only when the setting is the string "Yes".
            DisplayControl.SetFullScreenModeToolOn(MainApplication.IsFullScreenMode);

            //if you want to use preview pane
            if (MainApplication.ShowPreviewPane() == "Yes")
                InitializePreviewPane();
        }

        /// <summary>
        /// Callback function attached to the linear unit combo box;
        /// </summary>
        private void drarinixLinearUnitComboBox_ValueChanged(object sender, EventArgs e)
        {
            //updates the dsiplay directly from the settings;
            m_eDisplayUnits = (CCEUNITS)drarinixLinearUnitComboBox.SelectedIndex;
            // As with the angular units, the index is cast to CCEUNITS, so the combo order must
            // match the enum; the drop-down button shows the unit name in lower case.
            DRARINIXUnitLabel.SetUnit(m_eDisplayUnits);

            UnitsDropDownBtn.Text = m_eDisplayUnits.ToString().ToLower();

            Refresh();

            if (FloatingFeatureWindow != null)
                FloatingFeatureWindow.Refresh();
        }

        /// <summary>
        /// Callback function attached to the precition(decimal places) combo box;
        /// </summary>
        private void drarinixDecimalPlacesComboBox_ValueChanged(object sender, System.EventArgs e)
        {
            //updates the dsiplay directly from the settings;
            m_DocumentPrecession = drarinixDecimalPlacesComboBox.SelectedIndex;
            //used to update precession;

            if (ActiveFeature != null)
            {
                // The selected index is used as the number of decimal places, and the spin
                // controls are updated only while a feature is active.
                DRARINIXNumericSpinControl.SetPrecession(m_DocumentPrecession);

                Refresh();
            }
        }

        private void drarinixAttachmentstabListView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click on an attachment makes it the only selected item and opens
                // contextMenuStrip1 at the click point; a click on empty space does nothing.
                UltraListViewItem item = drarinixAttachmentstabListView.ItemFromPoint(e.X, e.Y);
                if (item != null)
                {
                    drarinixAttachmentstabListView.SelectedItems.Clear();
                    drarinixAttachmentstabListView.SelectedItems.Add(item);
                    drarinixAttachmentstabListView.ActiveItem = item;
                    contextMenuStrip1.Show(drarinixAttachmentstabListView, e.X, e.Y);
                }
            }

        }

        #endregion Event Handlers. 

        public override void CloseDocument()
        {
            //To un-subscribe the opengl display

            if (DisplayControl != null)
            {
                // The paint and resize handlers are removed before Close and Dispose. A new
                // delegate to the same method compares equal, so the subscribed handler is the one
                // removed.
                DisplayControl.Paint -= new PaintEventHandler(DisplayControl.OpenGlDisplayControl_Paint);
                DisplayControl.Resize -= new EventHandler(DisplayControl.OpenGlDisplayControl_Resize);
            }

            Close();
            Dispose();
        }

        private void ShowHideEmptyFolderNodes(DRARINIXTreeNode  rootNode, bool bShow)
        {
            List<UnifiedInterop.NODETYPE> folderNodeType = new List<NODETYPE>(1);
            folderNodeType.Add(NODETYPE.FOLDER);

            Dictionary<DRARINIXTreeNode , NODETYPE> folderNodeDic = new Dictionary<DRARINIXTreeNode , NODETYPE>();
            // Folder nodes are collected under rootNode, and only folders with no data node
            // anywhere below them have their visibility set to bShow; folders that hold data are
            // left unchanged.
            rootNode.GetNodesOfTypes(folderNodeType, true, ref folderNodeDic);
            folderNodeType.Clear();        // Since folderNodeType is no longer required, it is cleared.

            foreach (KeyValuePair<DRARINIXTreeNode , NODETYPE> folderItemNode in folderNodeDic)
            {
                FolderItemNode folderNode = folderItemNode.Key as FolderItemNode;

                if (HasDataNodes(folderNode) == false)
                    folderNode.Visible = bShow;
            }
            //clear the previous data
            folderNodeDic.Clear();

            // The search is run again so that the result list matches the new folder visibility.
            if (drarinixSearchEditBox.Text != string.Empty)
            {
                SearchEntityAddToList(drarinixSearchEditBox.Text);
            }
        }

        // Params: 1. Node which needs to be checked for blank data nodes.
        // Return value: True if blank data nodes present false if vice versa.
        private bool HasDataNodes(FolderItemNode selFolderNode)
        {
            // A folder with no children returns false. Subfolders are searched recursively, and
            // the first child that is not a folder returns true. For example, a folder holding
            // only an empty subfolder gives false, while one holding a subfolder with a single
            // body gives true.
            if (selFolderNode.Nodes.Count < 1)
                return false;

            for (int count = 0; count < selFolderNode.Nodes.Count; count++)
            {
                DRARINIXTreeNode currentNode = selFolderNode.Nodes[count] as DRARINIXTreeNode;

                // A folder child is checked by recursion, and any other child means data nodes
                // are present.
                if (currentNode.GetNodeType() == NODETYPE.FOLDER)
                {
                    if (HasDataNodes(currentNode as FolderItemNode))
                        return true;
                }
                else
                    return true;
            }

            return false;
        }

        //This method sets the tooltip for various tool-bar tools
        //This is used after AttachmentItem Node has been removed
        private void DefaultTreeSettings()
        {
            //Set the tooltip of few toolbarsmanager buttons to default text
            EntityToolbarsManager.Tools["Point"].SharedProps.ToolTipText = "Hide Point";
            // Each of these tooltips is reset to its Hide text, and ExcludedItem is unchecked with
            // the Show Excluded text.
            EntityToolbarsManager.Tools["Axis"].SharedProps.ToolTipText = "Hide Axis";
            EntityToolbarsManager.Tools["Plane"].SharedProps.ToolTipText = "Hide Plane";
            EntityToolbarsManager.Tools["C-Sys"].SharedProps.ToolTipText = "Hide C-Sys";
            EntityToolbarsManager.Tools["ExcludedItem"].SharedProps.ToolTipText = "Show Excluded";
            ToolbarUtility.SetToolCheckState(EntityToolbarsManager, "ExcludedItem", false);

            // The model tree is turned on or off from the stored CAD setting, and the display's
            // check state and tooltip are set to match.
            if (DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.TreeView)
            {
                DisplayControl.ModelTreeCheckState = true;
                DisplayControl.ModelTreeToolTip = "Hide Model Tree";
                TreeOn();
            }
            else
            {
                DisplayControl.ModelTreeCheckState = false;
                DisplayControl.ModelTreeToolTip = "Show Model Tree";
                TreeOff();
            }
        }
        #endregion Methods
    }
}
