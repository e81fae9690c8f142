// Stand-in for Infragistics' Infragistics.Win.UltraWinStatusBar.PanelSizingMode (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelSizingMode
    {
        Default,
        Fixed,
        Automatic,
        Spring
    }
}
