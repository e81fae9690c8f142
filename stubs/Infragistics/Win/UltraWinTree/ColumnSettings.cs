// Stand-in for Infragistics' Infragistics.Win.UltraWinTree column settings (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    /// <summary>How the columns of a tree in a column view style are sized and drawn.</summary>
    public class ColumnSettings
    {
        public AutoFitColumns AutoFitColumns { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public TabNavigation TabNavigation { get; set; }
        private readonly UltraTreeColumnSet rootColumnSet = new UltraTreeColumnSet();

        /// <summary>The columns of the tree's nodes.</summary>
        public UltraTreeColumnSet RootColumnSet
        {
            get { return rootColumnSet; }
        }

        public UIElementBorderStyle BorderStyleColumnHeader { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance ColumnHeaderAppearance { get; set; }
        public DefaultableBoolean ShowSortIndicators { get; set; }
    }
}
