// Stand-in for Infragistics' Infragistics.Win.UltraWinStatusBar.PanelStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelStyle
    {
        Default,
        Text,
        ProgressBar
    }
}
