// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public delegate void ItemCheckStateChangedEventHandler(object sender, ItemCheckStateChangedEventArgs e);
}
