// Stand-in for Infragistics' Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle
    {
        Default,
        Standard,
        Office2007,
        Office2010,
    }
}
