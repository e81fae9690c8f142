// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.Sorting (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public enum Sorting
    {
        None,
        Ascending,
        Descending
    }
}
