// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.NavigationStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTabControl
{
    public enum NavigationStyle
    {
        Default,
        None,
        NextPreviousTab,
        NextPreviousPage
    }
}
