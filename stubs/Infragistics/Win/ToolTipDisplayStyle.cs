// Stand-in for Infragistics' Infragistics.Win.ToolTipDisplayStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public enum ToolTipDisplayStyle
    {
        Default,
        Standard,
        BalloonTip,
        Office2007,
    }
}
