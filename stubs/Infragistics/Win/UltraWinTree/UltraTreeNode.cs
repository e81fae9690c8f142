// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeNode (commercial WinForms library, served by no
// registry): a WinForms tree node with a key, per-node settings and expansion that raises the tree's events.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNode : TreeNode
    {
        /// <summary>Stands in for children not loaded yet, so the node shows an expander.</summary>
        internal sealed class Placeholder : TreeNode
        {
        }

        private TreeNodesCollection nodes;
        private Override nodeOverride;
        private bool enabled = true;
        private bool visible = true;

        public UltraTreeNode()
            : this(string.Empty, string.Empty)
        {
        }

        public UltraTreeNode(string key)
            : this(key, key)
        {
        }

        public UltraTreeNode(string key, string text)
        {
            Name = key ?? string.Empty;
            Text = text;
        }

        /// <summary>The node's unique key within its tree.</summary>
        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>The child nodes (the expander placeholder is not one of them).</summary>
        public new TreeNodesCollection Nodes
        {
            get { return nodes ?? (nodes = new TreeNodesCollection(base.Nodes, this)); }
        }

        public Override Override
        {
            get
            {
                if (nodeOverride == null)
                    nodeOverride = new Override { Owner = this };
                return nodeOverride;
            }
        }

        public new UltraTreeNode Parent
        {
            get { return base.Parent as UltraTreeNode; }
        }

        public UltraTree Control
        {
            get { return TreeView as UltraTree; }
        }

        /// <summary>The top-level node this node hangs under (itself at top level).</summary>
        public UltraTreeNode RootNode
        {
            get
            {
                UltraTreeNode node = this;
                while (node.Parent != null)
                    node = node.Parent;
                return node;
            }
        }

        /// <summary>A disabled node is shown greyed.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                ForeColor = value ? Color.Empty : SystemColors.GrayText;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool HasVisibleNodes
        {
            get
            {
                foreach (UltraTreeNode child in Nodes)
                {
                    if (child.Visible)
                        return true;
                }
                return false;
            }
        }

        /// <summary>Expanding raises the tree's BeforeExpand (which may load the children) and AfterExpand.</summary>
        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value == IsExpanded)
                    return;
                if (Control != null)
                    Control.SetExpanded(this, value);
                else if (value)
                    Expand();
                else
                    Collapse();
            }
        }

        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set
            {
                if (TreeView == null)
                    return;
                if (value)
                    TreeView.SelectedNode = this;
                else if (TreeView.SelectedNode == this)
                    TreeView.SelectedNode = null;
            }
        }

        /// <summary>Expands this node and every descendant that already holds children.</summary>
        public new void ExpandAll()
        {
            Expanded = true;
            foreach (UltraTreeNode child in Nodes)
            {
                if (child.Nodes.Count > 0)
                    child.ExpandAll();
            }
        }

        /// <summary>Images shown left of the node's text; the first is the node's image in the tree.</summary>
        public ImagesCollection LeftImages
        {
            get
            {
                if (leftImages == null)
                    leftImages = new ImagesCollection();
                return leftImages;
            }
        }

        private ImagesCollection leftImages;

        /// <summary>True when node lies somewhere below this node.</summary>
        public bool IsAncestorOf(UltraTreeNode node)
        {
            for (UltraTreeNode parent = node == null ? null : node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == this)
                    return true;
            }
            return false;
        }

        /// <summary>Releases the node; derived nodes free what they hold in OnDispose.</summary>
        public void Dispose()
        {
            OnDispose();
        }

        /// <summary>The stand-in's node holds nothing beyond the WinForms node itself.</summary>
        protected virtual void OnDispose()
        {
        }

        public void BringIntoView()
        {
            EnsureVisible();
        }

        /// <summary>Scrolls the node into view; the flag (keep the node at the top) is not followed.</summary>
        public void BringIntoView(bool scrollToTop)
        {
            EnsureVisible();
        }

        /// <summary>Shows or drops the placeholder child as the expansion setting and children require.</summary>
        internal void UpdateExpansionIndicator()
        {
            bool wanted = Nodes.Count == 0 && nodeOverride != null
                && nodeOverride.ShowExpansionIndicator == ShowExpansionIndicator.Always;
            Placeholder placeholder = null;
            foreach (TreeNode child in base.Nodes)
            {
                if (child is Placeholder)
                    placeholder = (Placeholder)child;
            }
            if (wanted && placeholder == null)
                base.Nodes.Add(new Placeholder());
            else if (!wanted && placeholder != null)
                base.Nodes.Remove(placeholder);
        }

        private readonly System.Collections.Generic.Dictionary<string, UltraTreeNodeCell> cells = new System.Collections.Generic.Dictionary<string, UltraTreeNodeCell>();
        private CheckState checkedState;

        /// <summary>The node's cells by column.</summary>
        public CellsCollection Cells
        {
            get { return new CellsCollection(this); }
        }

        public object GetCellValue(UltraTreeNodeColumn column)
        {
            return Cells[column].Value;
        }

        public void SetCellValue(UltraTreeNodeColumn column, object value)
        {
            Cells[column].Value = value;
        }

        /// <summary>The node's check box (indeterminate included); a change raises the tree's AfterCheck.</summary>
        public CheckState CheckedState
        {
            get { return checkedState; }
            set
            {
                if (checkedState == value)
                    return;
                checkedState = value;
                bool isChecked = value == CheckState.Checked;
                if (Checked != isChecked)
                    Checked = isChecked;
                else if (Control != null)
                    Control.RaiseAfterCheck(this);
            }
        }

        /// <summary>Takes the check box state of the tree view after the user clicked it.</summary>
        internal void SyncCheckedState()
        {
            checkedState = Checked ? CheckState.Checked : CheckState.Unchecked;
            if (Control != null)
                Control.RaiseAfterCheck(this);
        }

        public bool HasNodes
        {
            get { return Nodes.Count > 0; }
        }

        public bool HasExpansionIndicator
        {
            get { return HasNodes; }
        }

        public new void CollapseAll()
        {
            base.Collapse(false);
        }

        /// <summary>A node's cells, made when first used.</summary>
        public class CellsCollection
        {
            private readonly UltraTreeNode node;

            internal CellsCollection(UltraTreeNode node)
            {
                this.node = node;
            }

            public UltraTreeNodeCell this[UltraTreeNodeColumn column]
            {
                get
                {
                    UltraTreeNodeCell cell;
                    if (!node.cells.TryGetValue(column.Key ?? string.Empty, out cell))
                    {
                        cell = new UltraTreeNodeCell(column);
                        node.cells[column.Key ?? string.Empty] = cell;
                    }
                    return cell;
                }
            }

            public UltraTreeNodeCell this[string key]
            {
                get
                {
                    UltraTreeNodeColumn column = node.Control == null ? null : node.Control.ColumnSettings.RootColumnSet.Columns[key];
                    return this[column ?? new UltraTreeNodeColumn(key)];
                }
            }
        }
    }
}
