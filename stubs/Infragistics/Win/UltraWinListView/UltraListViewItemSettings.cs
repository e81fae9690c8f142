// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewItemSettings (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewItemSettings
    {
        public SelectionType SelectionType { get; set; }
        public bool SubItemsVisibleInToolTipByDefault { get; set; }
        public bool HideSelection { get; set; }
        public Appearance SelectedAppearance { get; set; }
        public Appearance Appearance { get; set; }
    }
}
