// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);
}
