// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.Override (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Settings of a tree or of one node. A node's ShowExpansionIndicator decides whether it shows an
    /// expander before its children are loaded.
    /// </summary>
    public class Override
    {
        private ShowExpansionIndicator showExpansionIndicator;
        private Appearance nodeAppearance;
        private Appearance expandedNodeAppearance;
        private Appearance activeNodeAppearance;

        public Override()
        {
        }

        internal UltraTreeNode Owner { get; set; }

        /// <summary>
        /// Only Always takes effect here, giving a childless owning node a placeholder expander;
        /// the library also follows CheckOnExpand and CheckOnDisplay.
        /// </summary>
        public ShowExpansionIndicator ShowExpansionIndicator
        {
            get { return showExpansionIndicator; }
            set
            {
                showExpansionIndicator = value;
                if (Owner != null)
                    Owner.UpdateExpansionIndicator();
            }
        }

        public Appearance NodeAppearance
        {
            get { return nodeAppearance ?? (nodeAppearance = new Appearance()); }
            set { nodeAppearance = value; }
        }

        public Appearance ExpandedNodeAppearance
        {
            get { return expandedNodeAppearance ?? (expandedNodeAppearance = new Appearance()); }
            set { expandedNodeAppearance = value; }
        }

        public Appearance ActiveNodeAppearance
        {
            get { return activeNodeAppearance ?? (activeNodeAppearance = new Appearance()); }
            set { activeNodeAppearance = value; }
        }

        public void ResetActiveNodeAppearance()
        {
            ActiveNodeAppearance = null;
        }

        /// <summary>
        /// These two stay null until set; the library creates an appearance when its property is
        /// first read.
        /// </summary>
        public Appearance HotTrackingNodeAppearance { get; set; }
        public Appearance SelectedNodeAppearance { get; set; }
        public SelectType SelectionType { get; set; }
        public int NodeSpacingAfter { get; set; }
        public int NodeSpacingBefore { get; set; }
        public int ItemHeight { get; set; }
        public NodeDoubleClickAction NodeDoubleClickAction { get; set; }
        public DefaultableBoolean HotTracking { get; set; }
        public UIElementBorderStyle BorderStyleNode { get; set; }
        public NodeStyle NodeStyle { get; set; }
        public Infragistics.Win.UltraWinGrid.CellClickAction CellClickAction { get; set; }
    }
}
