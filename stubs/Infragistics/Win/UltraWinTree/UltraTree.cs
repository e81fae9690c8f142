// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTree (commercial WinForms library, served by no
// registry): a WinForms tree view of UltraTreeNodes that raises the Infragistics tree events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTree : TreeView, ISupportInitialize
    {
        private TreeNodesCollection nodes;
        private Override treeOverride;
        private ColumnSettings columnSettings;
        private UltraTreeNode activeNode;
        private bool raisingFromCode;

        public new event BeforeNodeChangedEventHandler BeforeExpand;
        public new event AfterNodeChangedEventHandler AfterExpand;
        public new event BeforeNodeChangedEventHandler BeforeCollapse;
        public new event AfterNodeChangedEventHandler AfterCollapse;
        public new event AfterNodeSelectEventHandler AfterSelect;
        private readonly TreeEventManager eventManager = new TreeEventManager();
        public event EventHandler SelectionDragStart;

        public UltraTree()
        {
            // Infragistics controls take a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public new TreeNodesCollection Nodes
        {
            get { return nodes ?? (nodes = new TreeNodesCollection(base.Nodes, null)); }
        }

        public Override Override
        {
            get { return treeOverride ?? (treeOverride = new Override()); }
            set { treeOverride = value; }
        }

        public ColumnSettings ColumnSettings
        {
            get { return columnSettings ?? (columnSettings = new ColumnSettings()); }
        }

        /// <summary>The node that has focus; setting it does not change the selection.</summary>
        public UltraTreeNode ActiveNode
        {
            get { return activeNode; }
            set { activeNode = value; }
        }

        /// <summary>
        /// Holds at most the one node WinForms calls SelectedNode, unlike the library's UltraTree,
        /// whose SelectedNodes can hold several nodes when its selection type allows it.
        /// </summary>
        public SelectedNodesCollection SelectedNodes
        {
            get
            {
                SelectedNodesCollection selected = new SelectedNodesCollection();
                UltraTreeNode node = SelectedNode as UltraTreeNode;
                if (node != null)
                    selected.Add(node);
                return selected;
            }
        }

        /// <summary>
        /// BorderStyle, DisplayStyle, ViewStyle, NodeConnectorStyle and the other plain properties
        /// from here down are only stored and never read by this stub, while the library's
        /// UltraTree draws itself by them.
        /// </summary>
        public AppearanceBase Appearance { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        public HideExpansionIndicators HideExpansionIndicators { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public Color ImageTransparentColor { get; set; }
        public Color NodeConnectorColor { get; set; }
        public NodeConnectorStyle NodeConnectorStyle { get; set; }
        public Size RightImagesSize { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public TreeEventManager EventManager
        {
            get { return eventManager; }
        }

        /// <summary>
        /// The tree's drawn parts: one element per visible node (its Context the node), with the
        /// node's expansion indicator left of its text when it has children.
        /// </summary>
        public UIElement UIElement
        {
            get
            {
                UIElement main = new UIElement { Rect = ClientRectangle, Context = this };
                for (TreeNode node = TopNode; node != null && node.Bounds.Top < ClientRectangle.Bottom; node = node.NextVisibleNode)
                {
                    UIElement row = new UIElement { Parent = main, Context = node, Rect = new Rectangle(0, node.Bounds.Top, ClientRectangle.Width, node.Bounds.Height) };
                    main.ChildElements.Add(row);
                    if (node.Nodes.Count > 0)
                        row.ChildElements.Add(new ExpansionIndicatorUIElement { Parent = row, Context = node, Rect = new Rectangle(node.Bounds.Left - Indent, node.Bounds.Top, Indent, node.Bounds.Height) });
                }
                return main;
            }
        }

        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            return GetNodeAt(point) as UltraTreeNode;
        }

        public UltraTreeNode GetNodeFromPoint(int x, int y)
        {
            return GetNodeFromPoint(new Point(x, y));
        }

        /// <summary>The node with the key anywhere in the tree; null when there is none.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            return Find(Nodes, key);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private static UltraTreeNode Find(TreeNodesCollection collection, string key)
        {
            foreach (UltraTreeNode node in collection)
            {
                if (node.Key == key)
                    return node;
                UltraTreeNode found = Find(node.Nodes, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Expands or collapses a node from code, raising the Before and After events once.</summary>
        internal void SetExpanded(UltraTreeNode node, bool expand)
        {
            CancelableNodeEventArgs before = new CancelableNodeEventArgs(node);
            if (expand && BeforeExpand != null)
                BeforeExpand(this, before);
            else if (!expand && BeforeCollapse != null)
                BeforeCollapse(this, before);
            if (before.Cancel)
                return;
            raisingFromCode = true;
            try
            {
                if (expand)
                    node.Expand();
                else
                    node.Collapse();
            }
            finally
            {
                raisingFromCode = false;
            }
            if (expand && AfterExpand != null)
                AfterExpand(this, new NodeEventArgs(node));
            else if (!expand && AfterCollapse != null)
                AfterCollapse(this, new NodeEventArgs(node));
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (!raisingFromCode && node != null && BeforeExpand != null)
            {
                CancelableNodeEventArgs args = new CancelableNodeEventArgs(node);
                BeforeExpand(this, args);
                e.Cancel = args.Cancel;
            }
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (!raisingFromCode && node != null && AfterExpand != null)
                AfterExpand(this, new NodeEventArgs(node));
            base.OnAfterExpand(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (!raisingFromCode && node != null && BeforeCollapse != null)
            {
                CancelableNodeEventArgs args = new CancelableNodeEventArgs(node);
                BeforeCollapse(this, args);
                e.Cancel = args.Cancel;
            }
            base.OnBeforeCollapse(e);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (!raisingFromCode && node != null && AfterCollapse != null)
                AfterCollapse(this, new NodeEventArgs(node));
            base.OnAfterCollapse(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (node != null)
                activeNode = node;
            // Only AfterSelect checks the EventManager in this stub; the library's
            // TreeEventManager can also turn off the tree's other events, such as BeforeExpand or
            // AfterCollapse.
            if (AfterSelect != null && eventManager.IsEnabled(TreeEventIds.AfterSelect))
                AfterSelect(this, new SelectEventArgs(SelectedNodes));
            base.OnAfterSelect(e);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            if (SelectionDragStart != null)
                SelectionDragStart(this, EventArgs.Empty);
            base.OnItemDrag(e);
        }

        /// <summary>Raised after a node's check box changes (CheckedState).</summary>
        public new event AfterNodeChangedEventHandler AfterCheck;
        public event ColumnSetGeneratedEventHandler ColumnSetGenerated;
        public event UIElementEventHandler MouseEnterElement;

        /// <summary>Lets the owner add to the drawn elements of the tree's cells.</summary>
        public IUIElementCreationFilter CreationFilter { get; set; }

        internal void RaiseAfterCheck(UltraTreeNode node)
        {
            if (AfterCheck != null)
                AfterCheck(this, new NodeEventArgs(node));
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (node != null)
                node.SyncCheckedState();
            base.OnAfterCheck(e);
        }
    }
}
