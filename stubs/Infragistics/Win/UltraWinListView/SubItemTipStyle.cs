// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.SubItemTipStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public enum SubItemTipStyle
    {
        Default,
        Show,
        Hide
    }
}
