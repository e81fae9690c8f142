/*
 * Lists the parents and children of one node of the CAD document tree, grouped by name, and keeps
 * the matching tree nodes so they can be highlighted. Initialize builds a flat component list from
 * the tree's first root node. ShowParentChildListView then derives the parent and child entries
 * from that list and copies them into two list views in the same order, so a row index maps to a
 * list entry. A node can arrive through the constructor, a tree selection or a pick, and each path
 * sets the header label before rebuilding both lists. Selecting a row clears the document
 * selection and highlights the nodes stored in that row's entry.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.CADDocuments;
using Infragistics.Win.UltraWinTree;
using System.Drawing;
using System.Reflection;
using System.Web.UI;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Shows the hierarchical relations (parents and children) of a component
    /// </summary>
    public class DRARINIXAssemblyRelations : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Node whose relations are shown when the feature is initialized
        /// </summary>
        DRARINIX.MelveTor.DRARINIXTreeNode m_pCurrentNode = null;
        /// <summary>
        /// Built once in Initialize from the whole tree. ShowParentChildListView looks components
        /// up here by name and reads each entry's count and nodes.
        /// </summary>
        private List<BOMStruct> m_ComponentsList = new List<BOMStruct>();
        /// <summary>
        /// Parent rows in display order. The entry at index i is row i of ParentListView, which
        /// HighlightSelectedNode relies on.
        /// </summary>
        private List<BOMStruct> m_ParentList = new List<BOMStruct>();
        /// <summary>
        /// Child rows in display order, with the same index-to-row mapping as ChildListView.
        /// </summary>
        private List<BOMStruct> m_ChildList = new List<BOMStruct>();
        /// <summary>
        /// Parameterless DRARINIXAssemblyRelations constructor
        /// </summary>
        public DRARINIXAssemblyRelations()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Parameterized DRARINIXAssemblyRelations constructor
        /// </summary>
        /// <param name="node"></param>
        public DRARINIXAssemblyRelations(DRARINIX.MelveTor.DRARINIXTreeNode node)
        {
            // Only stored here; Initialize reads it, so the relations appear when the feature
            // starts rather than at construction.
            this.m_pCurrentNode = node;
            this.InitializeComponent();
        }
        public void ReDraw()
        { }

        # region IFeatureUI Members

        /// <summary>
        /// Initializes the UI. 
        /// </summary>
        public void Initialize()
        {
            SetPickFilter((int)PICKFILTER.Entity_Leaf);
            this.Focus();
            this.Dock = DockStyle.Fill;
            // The file-node branch of ShowParentChildListView finds matches only through this
            // list, so it must be filled before any node is shown.
            CCECADDocumentUtilities.GetBOMStructure((this.CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode), m_ComponentsList, false);
            // Without a starting node, both views stay empty until a tree selection or a pick
            // supplies one.
            if (this.m_pCurrentNode != null)
            {
                this.SetAssemblyRelationForText(this.m_pCurrentNode.Text);                                               
                this.ShowParentChildListView(this.m_pCurrentNode);
            }
            if (!this.backgroundPanel.Visible)
            {
                this.backgroundPanel.Visible = true;
            }	
            SetAutoResizeColoumns();
            (this.Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;
        }

        /// <summary>
        /// Resets and clears variables.
        /// </summary>
        public void End()
        {
            // Clearing the component list lets the next Initialize start from an empty list when
            // it rebuilds from the current tree.
            this.m_ComponentsList.Clear();
            this.m_ParentList.Clear();
            this.m_ChildList.Clear();
            if (m_pCurrentNode != null)
            {
                m_pCurrentNode = null;
            }
        }

        public string GetFeatureName()
        {
            return "DRARINIXAssemblyRelations";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public int GetFeatureUIHeight()
        {
            return 321;
        }

        public bool IsTreeFeatureTool()
        {
            return true;
        }

        # endregion
        /// <summary>
        /// Reset Feature
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">event data</param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            CADDocumentBase cadDoc = this.Document as CADDocumentBase;
            if (cadDoc != null)
            {
                // Leaves the document's current feature through ResetFeature; a
                // non-CADDocumentBase document makes the click do nothing.
                cadDoc.ResetFeature();
            }
        }
        /// <summary>
        /// Handles node selection event fired through tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // Clearing first makes the node chosen in the tree the only selected entity.
            CADDocument.ClearSelectedEntities();
            // To highlight the node which is selected from the tree.
            CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, node));
            // The node must be a DRARINIXTreeNode, because the direct cast throws for any other
            // ITreeItem.
            this.SetAssemblyRelationForText(((DRARINIXTreeNode)node).Text);
            this.ShowParentChildListView((DRARINIXTreeNode)node);
            return true;
        }
        /// <summary>
        /// Handles on tree lostfocus
        /// </summary>
        public void OnTreeLostFocus()
        {
        }
        public OnPickSelected pickProperty
        {
            get
            {
                // Each read creates a new delegate bound to PickedEntities.
                return new OnPickSelected(PickedEntities);
            }
        }
        /// <summary>
        /// Handles node selection event fired through Picks
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool PickedEntities(PickEventArgs e)
        {
            // Only the first picked entry is used; any further picks are ignored.
            if (e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode projectNode = (e.PsIDs[0] as Pair).Second as DRARINIXTreeNode;
                // A non-tree-node pick leaves projectNode null and is ignored below.
                if (projectNode != null)
                {
                    this.SetAssemblyRelationForText(projectNode.Text);
                    this.ShowParentChildListView(projectNode);
                }
            }
            return false;
        }
        /// <summary>
        /// Rows map back to entries by item.Index. This holds because AddItemToListView adds rows
        /// in list order into a view that ShowParentChildListView has just emptied.
        /// </summary>
        private void HighlightSelectedNode(object sender, ListViewItem item, List<BOMStruct> listToHighlight)
        {
            if (!(sender is DRARINIXControlListView))
            {
                return;
            }
            if (item == null)
            {
                return;
            }
            if ((m_ComponentsList == null) || (m_ComponentsList.Count == 0))
            {
                return;
            }
            // Clearing first leaves only the nodes of the chosen row highlighted.
            CADDocument.ClearSelectedEntities();
            BOMStruct selectedNode = listToHighlight[item.Index];
            // An entry holds one node per counted instance. A child used three times under the
            // node has three nodes, and all three are highlighted.
            for (int i = 0; i < selectedNode.nodes.Count; i++)
            {
                this.HighlightNode(selectedNode.nodes[i]);
            }
            // The display is refreshed once, after all the highlights are set.
            this.Document.RefreshDisplay();
        }
        /// <summary>
        /// Handles on item selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParentListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.HighlightSelectedNode(sender, e.Item, this.m_ParentList);
        }
        /// <summary>
        /// Handles on item selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.HighlightSelectedNode(sender, e.Item, this.m_ChildList);
        }
        private void ParentListView_Leave(object sender, EventArgs e)
        {
            // Dropping the selection when focus leaves means that choosing the same row again
            // raises a new selection change, so it is highlighted again.
            this.ParentListView.SelectedItems.Clear();
        }
        private void ChildListView_Leave(object sender, EventArgs e)
        {
            this.ChildListView.SelectedItems.Clear();
        }
        /// <summary>
        /// Handles mouse enter of assemblyrelations label. Used to set focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void assemblyRelationForLabel_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// Handles splitter move of split container
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter changes both views' heights, which decides whether each needs
            // room for a vertical scrollbar.
            this.ResizeColumnWidth(this.ParentListView);
            this.ResizeColumnWidth(this.ChildListView);
        }
        /// <summary>
        /// Display the text for the Assembly realtion 
        /// </summary>
        /// <param name="text"></param>
        public void SetAssemblyRelationForText(string text)
        {
            // A null text hides the label. Any other text is shown with the "Component : " prefix.
            if (text != null)
            {
                // Old tips are removed first, so a tip from an earlier long name does not stay on
                // a shorter one.
                this.toolTip.RemoveAll();
                this.assemblyRelationForLabel.Visible = true;
                this.assemblyRelationForLabel.Text = "Component : " + text;
                // A preferred width larger than the label's width means the text is cut off. Only
                // then is the full name given as a tooltip.
                if (this.assemblyRelationForLabel.PreferredSize.Width > this.assemblyRelationForLabel.Width)
                {
                    this.toolTip.SetToolTip(this.assemblyRelationForLabel, text);
                }
            }
            else
            {
                this.assemblyRelationForLabel.Visible = false;
                this.assemblyRelationForLabel.Text = "";
            }

        }

        /// <summary>
        /// Adds the entries of the list, numbered, to the list view.
        /// </summary>
        /// <param name="ListToBeAdded"></param>
        /// <param name="listView"></param>
        private void AddItemToListView(List<BOMStruct> ListToBeAdded, ListView listView)
        {
            // An empty list adds nothing and also skips the column resize.
            if (ListToBeAdded.Count == 0)
            {
                return;
            }
            for (int i = 0; i < ListToBeAdded.Count; i++)
            {
                BOMStruct bom = ListToBeAdded[i];
                // Rows are numbered from 1, so a list of three entries shows 1, 2 and 3. Tag holds
                // the same number, and the name goes in the second column.
                ListViewItem item = new ListViewItem((i + 1).ToString());
                item.Tag = i + 1;
                item.SubItems.Add(bom.name);
                listView.Items.Add(item);
            }
            this.ResizeColumnWidth(listView);
        }

        /// <summary>
        /// Show the assembly relations for the NODE.
        /// </summary>
        /// <param name="node"></param>
        private void ShowParentChildListView(DRARINIX.MelveTor.DRARINIXTreeNode node)
        {
            // Both views and both lists are emptied, so each call rebuilds them from scratch and
            // row indices restart at 0.
            this.ParentListView.Items.Clear();
            this.ChildListView.Items.Clear();
            this.m_ParentList.Clear();
            this.m_ChildList.Clear();
            SetAutoResizeColoumns();
            // An entity node gets a single parent row, its direct tree parent with count 1, and no
            // child rows.
            if (node is DRARINIX.CybeLor.EntityItemNode)
            {
                BOMStruct parent = new BOMStruct();
                parent.count = 1;
                parent.name = (node.Parent as DRARINIXTreeNode).OriginalDataObject.NODENAME;
                parent.nodes = new List<MelveTor.FileItemNode>();
                parent.nodes.Add(node.Parent as DRARINIX.MelveTor.FileItemNode);
                m_ParentList.Add(parent);
            }
            else if (node is FileItemNode)
            {
                // Children pass: for each distinct child file name, take the first component entry
                // with that name and keep those of its nodes whose tree parent has this node's
                // name. For example, node A has children B, B and C, and B's entry holds three
                // nodes under A, A and D. B is handled once and gives a child row B with count 2.
                string nodeName = node.OriginalDataObject.NODENAME;
                HashSet<string> seenChildNames = new HashSet<string>();
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (node.Nodes[i] is DRARINIX.MelveTor.FileItemNode)
                    {
                        string currentFileName = (node.Nodes[i] as FileItemNode).OriginalDataObject.NODENAME;
                        // HashSet.Add returns false for a repeated name. Without this check, a
                        // name occurring twice among the children would have all its matches added
                        // twice.
                        if (!seenChildNames.Add(currentFileName))
                            continue;
                        for (int j = 0; j < this.m_ComponentsList.Count; j++)
                        {
                            BOMStruct single = this.m_ComponentsList[j];
                            // String.Compare with two strings is case-sensitive and
                            // culture-sensitive; a result of 0 means equal.
                            if (String.Compare(single.name, currentFileName) == 0)
                            {
                                // The loop runs to single.count, so it depends on count matching
                                // the number of stored nodes.
                                for (int k = 0; k < single.count; k++)
                                {
                                    string parentName = ((this.m_ComponentsList[j].nodes[k] as DRARINIXTreeNode).Parent as DRARINIXTreeNode).OriginalDataObject.NODENAME;
                                    // Parents are matched by name, not by identity. Instances
                                    // under another parent that has the same name are counted as
                                    // children too.
                                    if (String.Compare(nodeName, parentName) == 0)
                                    {
                                        bool found = false;
                                        for (int m = 0; m < this.m_ChildList.Count; m++)
                                        {
                                            BOMStruct p = this.m_ChildList[m];
                                            if (String.Compare(p.name, this.m_ComponentsList[j].nodes[k].OriginalDataObject.NODENAME) == 0)
                                            {
                                                found = true;
                                                p.count++;
                                                p.nodes.Add(this.m_ComponentsList[j].nodes[k]);
                                                // Writing p back at index m keeps the entry in
                                                // place, so the row numbers stay in order.
                                                this.m_ChildList.RemoveAt(m);
                                                this.m_ChildList.Insert(m, p);
                                                break;
                                            }
                                        }
                                        if (!found)
                                        {
                                            BOMStruct tempList = new BOMStruct();
                                            tempList.name = single.nodes[k].OriginalDataObject.NODENAME;
                                            tempList.count = 1;
                                            tempList.nodes = new List<DRARINIX.MelveTor.FileItemNode>();
                                            tempList.nodes.Add(single.nodes[k]);
                                            this.m_ChildList.Add(tempList);
                                        }
                                    }
                                }
                                // Only the first component entry with a matching name is used.
                                break;
                            }
                        }
                    }
                }
                // Parents pass: for the first component entry named like this node, group the tree
                // parents of its nodes by name, counting each distinct parent key once. For
                // example, instances under P with key 1, P with key 1 again, and P with key 2 give
                // one row P with count 2.
                for (int i = 0; i < this.m_ComponentsList.Count; i++)
                {
                    BOMStruct single = this.m_ComponentsList[i];
                    if (String.Compare(single.name, node.OriginalDataObject.NODENAME) == 0)
                    {
                        for (int j = 0; j < single.nodes.Count; j++)
                        {
                            // The parent is read from the tree node of each instance, not from the
                            // component list.
                            DRARINIX.MelveTor.FileItemNode tempNode = ((DRARINIXTreeNode)(single.nodes[j])).Parent as DRARINIX.MelveTor.FileItemNode;
                            string parentName = tempNode.OriginalDataObject.NODENAME;
                            bool found = false;
                            for (int k = 0; k < m_ParentList.Count; k++)
                            {
                                BOMStruct p = m_ParentList[k];
                                if (String.Compare(p.name, parentName) == 0)
                                {
                                    // Every stored node is checked, so the same parent key is
                                    // counted once.
                                    if (p.nodes.Exists(n => n.Key == tempNode.Key))
                                    {
                                        found = true;
                                        // After found is set, continue still scans later entries.
                                        // If one of them has the same name but not this key, it
                                        // is also incremented and the loop stops.
                                        continue;
                                    }
                                    else
                                    {
                                        found = true;
                                        p.count++;
                                        p.nodes.Add(tempNode);
                                        m_ParentList.RemoveAt(k);
                                        m_ParentList.Insert(k, p);
                                        break;
                                    }
                                }
                            }
                            // A new row is added only when no entry with the same name matched or
                            // was incremented.
                            if (!found)
                            {
                                BOMStruct tempList = new BOMStruct();
                                tempList.count = 1;
                                tempList.name = parentName;
                                tempList.nodes = new List<DRARINIX.MelveTor.FileItemNode>();
                                tempList.nodes.Add(tempNode);
                                m_ParentList.Add(tempList);
                            }
                        }
                        // Later component entries with the same name are not examined.
                        break;
                    }
                }
            }
            // Rows are added in list order, which keeps the row index equal to the list index for
            // highlighting.
            this.AddItemToListView(m_ParentList, ParentListView);
            this.AddItemToListView(m_ChildList, ChildListView);
            backgroundPanel.Visible = true;
        }
        /// <summary>
        /// To set the automatic resizecolumn width with respect to columns header width
        /// </summary>
        private void SetAutoResizeColoumns()
        {
            // Fits the column widths to the header text. ResizeColumnWidth then stretches the name
            // column once items exist.
            this.ParentListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.ChildListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void ResizeColumnWidth(ListView listView)
        {
            // The check below needs at least one item, because it reads the rectangle of item 0
            // and TopItem.
            if (listView.Items.Count == 0)
            {
                return;
            }
            // Compares the total height of the rows with the height left below the top item. For
            // example, 12 rows of 17 px (204) against 170 px of space count as needing a
            // scrollbar.
            if (listView.Items.Count * listView.GetItemRect(0).Height >= listView.Parent.Height - listView.TopItem.Bounds.Top - listView.Location.Y)
            {
                // Column 1 is the name column, and column 0 keeps the width set for the row
                // number.
                this.SetListviewColumnwidth(listView as DRARINIXControlListView, 1, true);
            }
            else
            {
                this.SetListviewColumnwidth(listView as DRARINIXControlListView, 1, false);
            }
        }   

        /// <summary>
        /// This method used to set the width of column in Listview
        /// </summary>
        /// <param name="listView">Instance of Listview in which colum width need to ber set</param>
        /// <param name="ColIndx">Index of Column to be modified</param>
        /// <param name="bHasVerticalScrollBar">Boolean to set wether Listview has vertical scroolbar</param>
        private void SetListviewColumnwidth(DRARINIXControlListView mlistView, int ColIndx, bool bHasVerticalScrollBar)
        {
            if (bHasVerticalScrollBar)
            {
                // The name column fills what remains. For example, 298 − 40 − 17 gives 241 when
                // the scrollbar is 17 px wide.
                mlistView.Columns[ColIndx].Width = mlistView.Width - mlistView.Columns[0].Width - SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                mlistView.Columns[ColIndx].Width = mlistView.Width - mlistView.Columns[0].Width;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// The tooltip is created with this container, so Dispose releases it through components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel backgroundPanel;
        public DRARINIX.LorlaLio.DRARINIXButton CloseButton;
        private System.Windows.Forms.SplitContainer SplitContainer;
        /// <summary>
        /// Header line that shows the current component's name; it stays hidden until
        /// SetAssemblyRelationForText receives non-null text.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXLabel assemblyRelationForLabel;
        private DRARINIX.LorlaLio.DRARINIXControlListView ChildListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel2;
        private DRARINIX.LorlaLio.DRARINIXLabel drarinixLabel3;
        /// <summary>
        /// Parent rows are in the top panel of the split container, and child rows are in the
        /// bottom panel.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXControlListView ParentListView;
        private System.Windows.Forms.ColumnHeader Number;
        private System.Windows.Forms.ColumnHeader Component;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the header label, the parent list and the child list in a horizontal split
        /// inside backgroundPanel. It moves the inherited Ok, Cancel and help buttons off view and
        /// hides them, and wires the selection, leave, splitter and click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXAssemblyRelations));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.SplitContainer = new System.Windows.Forms.SplitContainer();
            this.ParentListView = new DRARINIX.LorlaLio.DRARINIXControlListView();
            this.Number = new System.Windows.Forms.ColumnHeader();
            this.Component = new System.Windows.Forms.ColumnHeader();
            this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.assemblyRelationForLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.ChildListView = new DRARINIX.LorlaLio.DRARINIXControlListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
            this.CloseButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).BeginInit();
            this.SplitContainer.Panel1.SuspendLayout();
            this.SplitContainer.Panel2.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.ClientArea.Controls.Add(this.backgroundPanel);
            this.myDialog.Size = new System.Drawing.Size(304, 466);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(-40, -17);
            this.Ok.Visible = false;
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(-25, -17);
            this.Cancel.Visible = false;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(-51, 1);
            this.helpButton.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.White;
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BackColor = System.Drawing.Color.White;
            this.backgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.backgroundPanel.Controls.Add(this.SplitContainer);
            this.backgroundPanel.Location = new System.Drawing.Point(1, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(300, 402);
            this.backgroundPanel.TabIndex = 3;
            // 
            // SplitContainer
            // 
            this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer.Name = "SplitContainer";
            this.SplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.SplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitContainer_SplitterMoved);
            // 
            // SplitContainer.Panel1
            // 
            this.SplitContainer.Panel1.Controls.Add(this.ParentListView);
            this.SplitContainer.Panel1.Controls.Add(this.drarinixLabel3);
            this.SplitContainer.Panel1.Controls.Add(this.assemblyRelationForLabel);
            // 
            // SplitContainer.Panel2
            // 
            this.SplitContainer.Panel2.Controls.Add(this.ChildListView);
            this.SplitContainer.Panel2.Controls.Add(this.drarinixLabel2);
            this.SplitContainer.Size = new System.Drawing.Size(298, 402);
            this.SplitContainer.SplitterDistance = 208;
            this.SplitContainer.TabIndex = 77;
            // 
            // ParentListView
            // 
            this.ParentListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ParentListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Number,
            this.Component});
            this.ParentListView.ControlPadding = 0;
            this.ParentListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParentListView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ParentListView.FullRowSelect = true;
            this.ParentListView.ShowItemToolTips = true;
            this.ParentListView.GridLines = true;
            this.ParentListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ParentListView.Location = new System.Drawing.Point(0, 38);
            this.ParentListView.MultiSelect = false;
            this.ParentListView.Name = "ParentListView";
            this.ParentListView.Size = new System.Drawing.Size(298, 170);
            this.ParentListView.TabIndex = 80;
            this.ParentListView.UseCompatibleStateImageBehavior = false;
            this.ParentListView.View = System.Windows.Forms.View.Details;
            this.ParentListView.Leave += new System.EventHandler(this.ParentListView_Leave);
            this.ParentListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ParentListView_ItemSelectionChanged);
            // 
            // Number
            // 
            this.Number.Text = "S.No";
            this.Number.Width = 40;
            // 
            // Component
            // 
            this.Component.Text = "Component Name";
            this.Component.Width = 353;
            // 
            // drarinixLabel3
            // 
            appearance1.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance1.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance1.BorderColor = System.Drawing.Color.Gainsboro;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            appearance1.TextHAlignAsString = "Left";
            appearance1.TextVAlignAsString = "Middle";
            this.drarinixLabel3.Appearance = appearance1;
            this.drarinixLabel3.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.drarinixLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel3.Location = new System.Drawing.Point(0, 19);
            this.drarinixLabel3.Name = "drarinixLabel3";
            this.drarinixLabel3.Size = new System.Drawing.Size(298, 19);
            this.drarinixLabel3.TabIndex = 79;
            this.drarinixLabel3.Text = "List of Parents";
            // 
            // assemblyRelationForLabel
            // 
            appearance2.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance2.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance2.BorderColor = System.Drawing.Color.Gainsboro;
            appearance2.TextHAlignAsString = "Left";
            appearance2.TextVAlignAsString = "Middle";
            appearance2.TextTrimming = (Infragistics.Win.TextTrimming)9;
            this.assemblyRelationForLabel.Appearance = appearance2;
            this.assemblyRelationForLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.assemblyRelationForLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.assemblyRelationForLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assemblyRelationForLabel.Location = new System.Drawing.Point(0, 0);
            this.assemblyRelationForLabel.Name = "assemblyRelationForLabel";
            this.assemblyRelationForLabel.Size = new System.Drawing.Size(298, 19);
            this.assemblyRelationForLabel.TabIndex = 77;
            this.assemblyRelationForLabel.Visible = false;
            this.assemblyRelationForLabel.MouseEnter += new System.EventHandler(this.assemblyRelationForLabel_MouseEnter);
            // 
            // ChildListView
            // 
            this.ChildListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ChildListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.ChildListView.ControlPadding = 0;
            this.ChildListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChildListView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChildListView.FullRowSelect = true;
            this.ChildListView.ShowItemToolTips = true;
            this.ChildListView.GridLines = true;
            this.ChildListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ChildListView.Location = new System.Drawing.Point(0, 19);
            this.ChildListView.MultiSelect = false;
            this.ChildListView.Name = "ChildListView";
            this.ChildListView.Size = new System.Drawing.Size(298, 170);
            this.ChildListView.TabIndex = 79;
            this.ChildListView.UseCompatibleStateImageBehavior = false;
            this.ChildListView.View = System.Windows.Forms.View.Details;
            this.ChildListView.Leave += new System.EventHandler(this.ChildListView_Leave);
            this.ChildListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ChildListView_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "S.No";
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Component Name";
            this.columnHeader2.Width = 353;
            // 
            // drarinixLabel2
            // 
            appearance3.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance3.BackColor2 = System.Drawing.Color.WhiteSmoke;
            appearance3.BorderColor = System.Drawing.Color.Gainsboro;
            appearance3.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            appearance3.TextHAlignAsString = "Left";
            appearance3.TextVAlignAsString = "Middle";
            this.drarinixLabel2.Appearance = appearance3;
            this.drarinixLabel2.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.drarinixLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.drarinixLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel2.Location = new System.Drawing.Point(0, 0);
            this.drarinixLabel2.Name = "drarinixLabel2";
            this.drarinixLabel2.Size = new System.Drawing.Size(298, 19);
            this.drarinixLabel2.TabIndex = 78;
            this.drarinixLabel2.Text = "List of Children";
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.CloseButton.Appearance = appearance4;
            this.CloseButton.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)9;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            this.CloseButton.HotTrackAppearance = appearance5;
            this.CloseButton.Location = new System.Drawing.Point(122, 0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.ShowFocusRect = false;
            this.CloseButton.ShowOutline = false;
            this.CloseButton.Size = new System.Drawing.Size(19, 19);
            this.CloseButton.TabIndex = 64;
            this.CloseButton.TabStop = false;
            this.CloseButton.UseAppStyling = false;
            this.CloseButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.CloseButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DRARINIXAssemblyRelations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DRARINIXAssemblyRelations";
            this.Size = new System.Drawing.Size(304, 466);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            this.SplitContainer.Panel1.ResumeLayout(false);
            this.SplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).EndInit();
            this.SplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
