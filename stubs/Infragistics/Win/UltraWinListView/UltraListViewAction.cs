// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewAction (commercial WinForms library, served by no registry): the actions its callers perform.
namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewAction
    {
        FirstPage,
        LastPage,
        ExtendedPageDown
    }
}
