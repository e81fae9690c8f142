// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemActivatedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public delegate void ItemActivatedEventHandler(object sender, ItemActivatedEventArgs e);
}
