// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.SelectionType (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public enum SelectionType
    {
        Default,
        None,
        Single,
        Extended,
    }
}
