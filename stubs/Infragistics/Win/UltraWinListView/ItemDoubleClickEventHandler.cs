// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);
}
