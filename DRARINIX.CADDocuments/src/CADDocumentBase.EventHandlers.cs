/*
 * Connects a CAD document's controls to its behaviour: the tree-feature event accessors, teardown
 * when the document closes, resize handling, the feature-panel buttons, model-tree search into a
 * list view, and per-subtype visibility toggles. Search walks the tree recursively. It fills
 * drarinixEntityListView and m_dSearchEntityCollection in step, so each list item's Key is the
 * index of its stored tree key. The entity toolbar and the references list view both map a key to
 * a data subtype and call ChangeVisibilityStatus, which walks the tree from the first root node.
 * Both then regenerate the curve display lists and refresh the display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.DraveTia;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        #region Member variables
        /// <summary>
        /// Parameterless callback raised when the feature panel's close button is clicked and at
        /// least one handler is attached.
        /// </summary>
        public delegate void FeatureClose();

        /// <summary>
        /// Backing delegate for m_eventpicktarget; the add and remove accessors below combine
        /// handlers into it and take them out of it.
        /// </summary>
        private OnPickSelected c;
        private OnPickMouseMove d;
        private OnPickValidate f;
        /// <summary>
        /// Backing delegate for FeatureCloseEvent, invoked directly by closeFeatureButton_Click.
        /// </summary>
        private FeatureClose g;

        #region Tree Model Feature's events
        /// <summary>
        /// These are User defined event which cannot be invoked from outside the class and hence keep as protected
        /// </summary>
        protected event OnPickSelected m_eventpicktarget
        {
            // Explicit accessors keep the delegate in a private field, so this class can invoke it
            // while subscribers can only add or remove handlers.
            add { c += value; }
            remove { c -= value; }
        }
        protected event OnPickMouseMove m_eventmousemovetarget
        {
            add { d += value; }
            remove { d -= value; }
        }
        protected event OnPickValidate m_eventvalidatetarget
        {
            add { f += value; }
            remove { f -= value; }
        }

        /// <summary>
        /// Any handler attached here replaces the default close behaviour: closeFeatureButton_Click
        /// calls ResetFeature only when no handler is attached.
        /// </summary>
        public event FeatureClose FeatureCloseEvent
        {
            add { g += value; }
            remove { g -= value; }
        }
        #endregion
        #endregion

        #region Event Handlers
        /// <summary>
        /// Dispose the document objects
        /// </summary>
        private void Document_Closed(object sender, EventArgs e)
        {
            // The active feature is reset first, while the tree and the helper objects cleared
            // below still exist.
            ResetFeature();

            if (m_pTree != null)
            {
                // Only the first root node is passed to DeleteTreeData, and an empty tree skips
                // the call; the handlers are detached either way.
                if (m_pTree.Nodes.Count > 0)
                {
                    DeleteTreeData(m_pTree.Nodes[0] as DRARINIXTreeNode);
                }
                // Removing a newly created delegate works because delegate equality compares the
                // target and the method, so this matches the instance that was added.
                m_pTree.MouseDown -= new MouseEventHandler(m_Tree_MouseDown);
                m_pTree.AfterSelect -= new AfterNodeSelectEventHandler(m_Tree_AfterSelect);
            }

            if (formatProcessor != null)
            {
                formatProcessor.Clear();
            }
            // The field is nulled even when it was already null, so later code must test it before
            // use.
            formatProcessor = null;

            //clean the form pointers
            if (m_MelveTorObj != null)
            {
                m_MelveTorObj.ClearData();
            }
            m_MelveTorObj = null;

            if (objInteropMgr != null)
            {
                objInteropMgr.ClearData();
            }
            objInteropMgr = null;

            if (base.MainApplication != null)
            {
                // Skipped when the document has no main application; otherwise this document is
                // passed together with the full documents list.
                CCECADDocumentUtilities.ClearGLListBase(base.MainApplication.GetDocumentsList(), this as IDocument);
            }
        }

        /// <summary>
        /// Override the OnResize routine for setting the value to back buffer
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The floating window is limited to the document's client area converted to screen
            // coordinates, and it is repositioned after each resize.
            if (FloatingFeatureWindow != null)
            {
                FloatingFeatureWindow.RectangleLimit = this.RectangleToScreen(this.ClientRectangle);
                FloatingFeatureWindow.Tag = "1";
                SetFeatureFormPosition();
            }

            // Re-applies the application's full-screen state to the display control's tool on
            // every resize.
            if (DisplayControl != null && MainApplication != null)
            {
                DisplayControl.SetFullScreenModeToolOn(MainApplication.IsFullScreenMode);
                // A dropped-down units list is closed on resize, but only while a floating feature
                // window exists.
                if (FloatingFeatureWindow != null && UnitsDropDownBtn.IsDroppedDown)
                {
                    UnitsDropDownBtn.CloseUp();
                }

            }
        }

        private void closeFeatureButton_Click(object sender, EventArgs e)
        {
            // A subscriber to FeatureCloseEvent takes over closing completely; ResetFeature runs
            // only when the delegate is null.
            if (g != null)
            {
                g();
            }
            else
            {
                ResetFeature();
            }
        }

        /// <summary>
        /// Called on clicking features Help button
        /// </summary>
        private void helpFeatureButton_Click(object sender, EventArgs e)
        {
            // Does nothing when no feature is active.
            if (ActiveFeature != null)
            {
                ActiveFeature.HelpButtonClicked();
            }
        }
        private void drarinixCloseTreeButton_Click(object sender, EventArgs e)
        {
            // Hides the tree and resets the display control's toggle tooltip and check state, so
            // the tool offers to show the tree again.
            TreeOff();
            DisplayControl.ModelTreeToolTip = "Show Model Tree";
            DisplayControl.ModelTreeCheckState = false;
        }

        /// <summary>
        /// To add the node to List view which is satisfy the search string
        /// </summary>
        /// <param name="l_sEntityToSearch">String to search.Match case</param>
        /// <returns>true if any entity was found</returns>
        private bool SearchEntityAddToList(string l_sEntityToSearch)
        {
            // The list and the key collection are both reset on every call, so item keys restart
            // at "0" and stay aligned with collection indexes.
            drarinixEntityListView.Items.Clear();
            m_dSearchEntityCollection = new ArrayList();
            m_dSearchEntityCollection.Clear();
            // Restores the default image size in case the previous search left it at 0x0 for the
            // "No entities found" row.
            drarinixEntityListView.ViewSettingsList.ImageSize = new Size(-1, -1);//-1 indicates default size

            // An empty string returns false with an empty list and no placeholder row; the list
            // keeps whatever Enabled state the previous search left.
            if (l_sEntityToSearch == "")
            {
                return false;
            }
            DRARINIXTree pTree = GetTree();
            // The tree must have at least one node; only the first root and what lies under it are
            // searched.
            DRARINIXTreeNode l_CRootNode = (pTree.Nodes[0] as DRARINIXTreeNode);
            SearchEntity(l_sEntityToSearch, l_CRootNode);
            // The first match is selected and the list focused, so the arrow keys start from the
            // top result.
            if (drarinixEntityListView.Items.Count > 0)
            {
                drarinixEntityListView.Enabled = true;   // Coverity: FORWARD_NULL
                drarinixEntityListView.SelectedItems.Add(drarinixEntityListView.Items[0]);
                drarinixEntityListView.Focus();
                return true;
            }
            else
            {
                // The placeholder row has key "0", no image and a disabled list, so it cannot be
                // selected as if it were a match.
                drarinixEntityListView.ViewSettingsList.ImageSize = new Size(0, 0);
                drarinixEntityListView.Items.Add("0", "No entities found");
                drarinixEntityListView.Enabled = false;
                return false;
            }
        }

        /// <summary>
        /// To find entity exist in model tree or not
        /// </summary>
        /// <param name="l_sEntityToSearch">String to search for</param>
        /// <param name="l_CRootNode">Main Root Node</param>
        private void SearchEntity(string l_sEntityToSearch, DRARINIXTreeNode l_CRootNode)
        {
            // A hidden node is skipped together with its whole subtree, whether it is hidden by
            // its ISVISIBILE flag being 0 or by the tree's Visible property.
            if (l_CRootNode.ISVISIBILE == 0 || l_CRootNode.Visible == false)
            {
                return;
            }

            // Matching ignores case because both strings are lower-cased before Contains; for
            // example, searching "Bolt" matches a node named "M6 bolt".
            string l_sEntName = (l_CRootNode.Text.ToString()).ToLower();
            l_sEntityToSearch = l_sEntityToSearch.ToLower();

            // Assumes every node reached here implements ITreeNode; GetNodeType is called without
            // a null check.
            UnifiedInterop.ITreeNode l_ITNRootNode = l_CRootNode as UnifiedInterop.ITreeNode;
            UnifiedInterop.NODETYPE l_eNodeType = l_ITNRootNode.GetNodeType();

            // If current node matches with search characters, then add's this entity to list view. 

            if (l_sEntName.Contains(l_sEntityToSearch))
            {
                UltraListViewItem l_UListViewItem = new UltraListViewItem();
                if (l_eNodeType == UnifiedInterop.NODETYPE.FOLDERNODE)
                {
                    // Folder node does not have image, so fetching from context menu display image
                    l_UListViewItem.Appearance.Image = l_CRootNode.Override.NodeAppearance.Image;
                }
                else
                {
                    // Non-folder nodes show their first left image, so such a node must have at
                    // least one.
                    l_UListViewItem.Appearance.Image = l_CRootNode.LeftImages[0];
                }
                // The list item's Key is the current count of stored tree keys, so it is meant to
                // index the key or empty entry added just below.
                l_UListViewItem.Key = m_dSearchEntityCollection.Count.ToString();
                l_UListViewItem.Value = l_CRootNode.Text;
                drarinixEntityListView.Items.Add(l_UListViewItem);

                // Only these node types record their tree key for highlighting in the main tree;
                // other matching types are still listed and store an empty entry in its place.
                switch (l_eNodeType)
                {
                    case UnifiedInterop.NODETYPE.FILENODE:
                    case UnifiedInterop.NODETYPE.ASMBLY_NODE:
                    case UnifiedInterop.NODETYPE.REPINST_NODE:
                    case UnifiedInterop.NODETYPE.NONREPINST_NODE:
                    case UnifiedInterop.NODETYPE.REPIDPATH_NODE:
                    case UnifiedInterop.NODETYPE.REPPID_NODE:
                    case UnifiedInterop.NODETYPE.PIDPATH_NODE:
                    case UnifiedInterop.NODETYPE.FOLDERNODE:
                    case UnifiedInterop.NODETYPE.ATTACHED_DOC_DEF:
                    case UnifiedInterop.NODETYPE.DERIVED_CRV_DEF:
                    case UnifiedInterop.NODETYPE.DERIVED_SHEET_DEF:
                    case UnifiedInterop.NODETYPE.PARASOLID_REP:
                    case UnifiedInterop.NODETYPE.CSVFILEDEF:

                        // Note down the key to enable highlight in the main tree.
                        // This requires when user makes use of arrow(up and down) keys
                        m_dSearchEntityCollection.Add(l_CRootNode.Key);// Coverity: CHECKED_RETURN
                        break;
                    default:
                        // A null entry keeps the collection index equal to the next list item's
                        // key even though this node type has no tree key to highlight.
                        m_dSearchEntityCollection.Add(null);
                        break;
                }
            }

            // if current node is Folder node, then loop through inner Nodes to execute the above functionality.
            if (l_eNodeType == UnifiedInterop.NODETYPE.FOLDERNODE)
            {
                FolderItemNode l_CFolNode = l_CRootNode as FolderItemNode;
                for (int i = 0; i < l_CFolNode.Nodes.Count; i++)
                {
                    SearchEntity(l_sEntityToSearch, l_CFolNode.Nodes[i] as DRARINIXTreeNode);
                }
            }

            // File nodes recurse fully when they are assemblies; otherwise their direct children
            // are matched inline below.
            if (l_eNodeType == UnifiedInterop.NODETYPE.FILENODE)
            {
                // Assumes a FILENODE is always a FileItemNode; IsAssembly is read without a null
                // check.
                FileItemNode l_CFileNode = l_CRootNode as FileItemNode;

                // If node is Assembly(no compont instances)
                if (l_CFileNode.IsAssembly)
                {
                    for (int i = 0; i < l_CRootNode.Nodes.Count; i++)
                    {
                        SearchEntity(l_sEntityToSearch, l_CRootNode.Nodes[i] as DRARINIXTreeNode);
                    }
                }
                else
                {
                    // if node has no assembly, then loop through the node which has component instances
                    for (int i = 0; i < l_CRootNode.Nodes.Count; i++)
                    {
                        // These visibility checks repeat the start of SearchEntity because these
                        // children are matched here rather than passed to it.
                        if ((l_CRootNode.Nodes[i] as DRARINIXTreeNode).ISVISIBILE != 0)
                        {
                            if (l_CRootNode.Nodes[i].Visible == false)
                                continue;

                            // Non-folder children are matched only at this level: their own
                            // children are never visited from this branch.
                            l_sEntName = (l_CRootNode.Nodes[i].Text.ToString()).ToLower();

                            // Check current node label is available in the search character list
                            if (l_sEntName.Contains(l_sEntityToSearch))
                            {
                                UltraListViewItem l_UListViewItem = new UltraListViewItem();
                                UnifiedInterop.NODETYPE l_newenodename = (l_CRootNode.Nodes[i] as DRARINIXTreeNode).GetNodeType();
                                if (l_newenodename == UnifiedInterop.NODETYPE.FOLDERNODE)
                                {
                                    l_UListViewItem.Appearance.Image = (l_CRootNode.Nodes[i] as DRARINIXTreeNode).Override.NodeAppearance.Image;
                                }
                                else
                                {
                                    l_UListViewItem.Appearance.Image = (l_CRootNode.Nodes[i] as DRARINIXTreeNode).LeftImages[0];
                                }
                                // Uses the same rule as the root branch: the item key is the index
                                // that the entry added by the switch below will take.
                                l_UListViewItem.Key = m_dSearchEntityCollection.Count.ToString();
                                l_UListViewItem.Value = l_CRootNode.Nodes[i].Text.ToString();
                                drarinixEntityListView.Items.Add(l_UListViewItem);

                                // Add the node key to the arraylist
                                switch ((l_CRootNode.Nodes[i] as DRARINIXTreeNode).GetNodeType())
                                {
                                    // This list differs from the root-level switch: UNDEFINEDNODE
                                    // records its key here, while FILENODE falls to the default
                                    // and stores null.
                                    case UnifiedInterop.NODETYPE.ASMBLY_NODE:
                                    case UnifiedInterop.NODETYPE.REPINST_NODE:
                                    case UnifiedInterop.NODETYPE.NONREPINST_NODE:
                                    case UnifiedInterop.NODETYPE.REPIDPATH_NODE:
                                    case UnifiedInterop.NODETYPE.REPPID_NODE:
                                    case UnifiedInterop.NODETYPE.PIDPATH_NODE:
                                    case UnifiedInterop.NODETYPE.UNDEFINEDNODE:
                                    case UnifiedInterop.NODETYPE.ATTACHED_DOC_DEF:
                                    case UnifiedInterop.NODETYPE.DERIVED_CRV_DEF:
                                    case UnifiedInterop.NODETYPE.DERIVED_SHEET_DEF:
                                    case UnifiedInterop.NODETYPE.PARASOLID_REP:
                                    case UnifiedInterop.NODETYPE.CSVFILEDEF:
                                        //Key need to be of string type so adding count of items added
                                        m_dSearchEntityCollection.Add(l_CRootNode.Nodes[i].Key);
                                        // The continue skips the folder check further down, so
                                        // processing of a matched non-folder child ends here.
                                        continue;
                                    // A matched folder records its key and searches its children
                                    // itself; the continue then stops the later folder check from
                                    // searching them a second time.
                                    case UnifiedInterop.NODETYPE.FOLDERNODE:
                                        //Key need to be of string type so adding count of items added
                                        m_dSearchEntityCollection.Add(l_CRootNode.Nodes[i].Key);
                                        FolderItemNode l_CNode = l_CRootNode.Nodes[i] as FolderItemNode;
                                        if (l_CNode != null)
                                        {
                                            for (int j = 0; j < l_CNode.Nodes.Count; j++)
                                            {
                                                SearchEntity(l_sEntityToSearch, l_CNode.Nodes[j] as DRARINIXTreeNode);
                                            }
                                        }
                                        continue;
                                    // Unlisted types still get a list row, so a null entry keeps
                                    // the indexes aligned.
                                    default:
                                        m_dSearchEntityCollection.Add(null);
                                        continue;
                                }

                            }
                            // Reached only by children whose names did not match, so an unmatched
                            // folder is still searched; for example, searching "bolt" finds "Bolt"
                            // inside folder "Fasteners".
                            if ((l_CRootNode.Nodes[i] as DRARINIXTreeNode).GetNodeType() == UnifiedInterop.NODETYPE.FOLDERNODE)
                            {
                                FolderItemNode l_CFolderNode = l_CRootNode.Nodes[i] as FolderItemNode;
                                if (l_CFolderNode != null)
                                {
                                    for (int j = 0; j < l_CFolderNode.Nodes.Count; j++)
                                    {
                                        SearchEntity(l_sEntityToSearch, l_CFolderNode.Nodes[j] as DRARINIXTreeNode);
                                    }
                                }
                            }
                        }
                    }// for node count
                }
            }
        }

        /// <summary>
        /// Shows or hides, under node, every entity of the data subtype (the reference points,
        /// axes, planes and coordinate systems, the annotations, the wire and sheet bodies), as
        /// the tree's Show and Hide do for a node.
        /// </summary>
        protected void ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE subtype, DRARINIXTreeNode node, bool show)
        {
            // The recursion ends at a null node, which includes a child that is not a
            // DRARINIXTreeNode; that child's subtree is skipped.
            if (node == null)
                return;
            // Acts only when the subtype matches and the current state differs; a nonzero
            // ISVISIBILE counts as visible. For example, with show true and ISVISIBILE 0, false !=
            // true, so the node is shown.
            if (GetNodeDataSubtype(node) == subtype && (node.ISVISIBILE != 0) != show)
            {
                node.OnInvokeShowOrHideMenuItem(show, false);
                // The tree's show and hide leave the node types they do not list (a coordinate system) as they were.
                node.ISVISIBILE = show ? (short)-1 : (short)0;
            }
            // Children are visited whether or not this node matched, so entities nested under any
            // node are reached.
            foreach (UltraTreeNode child in node.Nodes)
                ChangeVisibilityStatus(subtype, child as DRARINIXTreeNode, show);
        }

        /// <summary>The data subtype of the entity a tree node stands for; Not_Defined for the others.</summary>
        private static UnifiedInterop.ESDATASUBTYPE GetNodeDataSubtype(DRARINIXTreeNode node)
        {
            // Checks run in a fixed order (entity interface, PMI node, then the four reference
            // data object types), and the first one that applies gives the result.
            IEntityItem entity = node as IEntityItem;
            if (entity != null)
                return entity.GetEsDataSubtype();
            PMIItemNode pmi = node as PMIItemNode;
            if (pmi != null)
                return pmi.GetEsDataSubType();
            object data = node.OriginalDataObject;
            if (data is ReferencePointObject)
                return (data as ReferencePointObject).GetEsDataSubtype();
            if (data is RefAxisObject)
                return (data as RefAxisObject).GetEsDataSubtype();
            if (data is RefPlaneObject)
                return (data as RefPlaneObject).GetEsDataSubtype();
            if (data is RefCoordSysObject)
                return (data as RefCoordSysObject).GetEsDataSubtype();
            return UnifiedInterop.ESDATASUBTYPE.Not_Defined;
        }

        /// <summary>
        /// Called when any of the tool clicks in the entityToolbarsManager.
        /// </summary>
        protected virtual void EntityToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Tools that are not state buttons leave useFlag true; a state button uses its Checked
            // value.
            StateButtonTool stateButtonTool = e.Tool as StateButtonTool;
            bool useFlag = true;
            if (stateButtonTool != null)
            {
                useFlag = stateButtonTool.Checked;
            }
            // Assumes the tree has a root node; every subtype toggle starts from the first root.
            DRARINIXTreeNode l_CRootNode = GetTree().Nodes[0] as DRARINIXTreeNode;

            switch (e.Tool.Key)
            {
                case "Point":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Points, l_CRootNode, useFlag);
                    // After applying the state, the tooltip names the opposite action, so a
                    // checked tool reads "Hide".
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["Point"].SharedProps.ToolTipText = "Hide Point";
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["Point"].SharedProps.ToolTipText = "Show Point";
                    }
                    break;
                case "Axis":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Axis, l_CRootNode, useFlag);
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["Axis"].SharedProps.ToolTipText = "Hide Axis";
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["Axis"].SharedProps.ToolTipText = "Show Axis";
                    }
                    break;
                case "Plane":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Planes, l_CRootNode, useFlag);
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["Plane"].SharedProps.ToolTipText = "Hide Plane";
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["Plane"].SharedProps.ToolTipText = "Show Plane";
                    }
                    break;
                case "C-Sys":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.CSys, l_CRootNode, useFlag);
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["C-Sys"].SharedProps.ToolTipText = "Hide C-Sys";
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["C-Sys"].SharedProps.ToolTipText = "Show C-Sys";
                    }
                    break;
                case "Annotation Note":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.AnnotationNote, l_CRootNode, useFlag);
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["Annotation Note"].SharedProps.ToolTipText = "Hide Annotation Notes";
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["Annotation Note"].SharedProps.ToolTipText = "Show Annotation Notes";
                    }
                    break;
                // Attachments ignores useFlag: it fills the attachment list and then runs the
                // attach-file action.
                case "Attachments":
                    AddAttachedFilesToListView();
                    AttachFileClick();
                    break;
                case "Curve":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Curves, l_CRootNode, useFlag);
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["Curve"].SharedProps.ToolTipText = "Hide Curves";
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["Curve"].SharedProps.ToolTipText = "Show Curves";
                    }
                    break;
                case "Sheet":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Sheets, l_CRootNode, useFlag);
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["Sheet"].SharedProps.ToolTipText = "Hide Sheets";
                        // Showing sheets stores a fresh unique tag and hiding stores 0; both the
                        // sheet and tree display lists are then regenerated.
                        DisplayControl.COMBINEDGRAYORHIDDENOPTID = (uint)UniqueIDGenerator.GetUniqueTag();
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["Sheet"].SharedProps.ToolTipText = "Show Sheets";
                        DisplayControl.COMBINEDGRAYORHIDDENOPTID = 0;
                    }
                    RegenerateGL(ENTITYTYPE.SHEETENTITY);
                    RegenerateGL(ENTITYTYPE.TREENODE);
                    break;
                case "ExcludedItem":
                    // The property is set before ExcludeNodeStatus walks the tree from the root
                    // with the same flag.
                    ShowExcludedNodesInTree = useFlag;
                    ExcludeNodeStatus(l_CRootNode, useFlag);
                    if (useFlag)
                    {
                        EntityToolbarsManager.Tools["ExcludedItem"].SharedProps.ToolTipText = "Hide Excluded";
                        // The small image is swapped along with the tooltip, so the icon matches
                        // the action the tool now offers.
                        EntityToolbarsManager.Tools["ExcludedItem"].SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.HideExcluded;
                    }
                    else
                    {
                        EntityToolbarsManager.Tools["ExcludedItem"].SharedProps.ToolTipText = "Show Excluded";
                        EntityToolbarsManager.Tools["ExcludedItem"].SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.ShowExcluded;
                    }
                    break;
            }
            // Runs after every key, including unrecognised ones and Attachments, followed by a
            // display refresh.
            RegenerateGL(ENTITYTYPE.CURVEENTITY);
            (displayControl as IDisplayControlBase).RefreshDisplay();
        }

        /// <summary>
        /// On clicking check box items in Entity Tool bar
        /// </summary>
        private void ReferencesListView_ItemCheckStateChanged(object sender, ItemCheckStateChangedEventArgs e)
        {
            // Only Checked counts as show; an unchecked or indeterminate item hides the subtype.
            bool useFlag = (e.Item.CheckState == CheckState.Checked);
            DRARINIXTreeNode l_CRootNode = GetTree().Nodes[0] as DRARINIXTreeNode;

            // Keys here differ from the toolbar's ("Annotation", "Curves", "Sheets", "Empty
            // groups"), and no tooltips are updated.
            switch (e.Item.Key)
            {
                case "Point":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Points, l_CRootNode, useFlag);
                    break;
                case "Axis":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Axis, l_CRootNode, useFlag);
                    break;
                case "Plane":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Planes, l_CRootNode, useFlag);
                    break;
                case "C-Sys":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.CSys, l_CRootNode, useFlag);
                    break;
                case "Annotation":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.AnnotationNote, l_CRootNode, useFlag);
                    break;
                case "Curves":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Curves, l_CRootNode, useFlag);
                    break;
                case "Sheets":
                    ChangeVisibilityStatus(UnifiedInterop.ESDATASUBTYPE.Sheets, l_CRootNode, useFlag);
                    if (!useFlag)
                    {
                        // Uses the same tag rule as the toolbar's "Sheet" tool: 0 when hidden, a
                        // new unique tag when shown.
                        DisplayControl.COMBINEDGRAYORHIDDENOPTID = 0;
                    }
                    else
                    {
                        DisplayControl.COMBINEDGRAYORHIDDENOPTID = (uint)UniqueIDGenerator.GetUniqueTag();
                    }
                    RegenerateGL(ENTITYTYPE.SHEETENTITY);
                    RegenerateGL(ENTITYTYPE.TREENODE);
                    break;
                case "Empty groups":
                    // Empty groups are handled by ShowHideEmptyFolderNodes rather than by a data
                    // subtype.
                    ShowHideEmptyFolderNodes(l_CRootNode, useFlag);
                    break;
            }
            // Every check change ends with a curve display-list rebuild and a display refresh.
            RegenerateGL(ENTITYTYPE.CURVEENTITY);
            (displayControl as IDisplayControlBase).RefreshDisplay();
        }

        /// <summary>
        /// Called on clicking Reference menu item check box
        /// </summary>
        private void ReferencesListView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left click toggles; other buttons are ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                UltraListViewItem l_UltraListViewItem = ReferencesListView.ItemFromPoint(e.Location);
                // Clicks on disabled items and clicks within the first 14 pixels from the left
                // edge are not toggled here.
                if (l_UltraListViewItem != null && l_UltraListViewItem.Enabled && e.X > 14)
                {
                    // Flips between checked and unchecked; any state other than Checked,
                    // indeterminate included, becomes Checked.
                    if (l_UltraListViewItem.CheckState == CheckState.Checked)
                    {
                        l_UltraListViewItem.CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        l_UltraListViewItem.CheckState = CheckState.Checked;
                    }
                }
            }
        }


        #endregion
    }
}
