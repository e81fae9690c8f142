// Stand-in for Infragistics' Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle (commercial WinForms library,
// served by no registry): when a control shows its scroll bars.
namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarDisplayStyle
    {
        Automatic,
        Always,
        Never
    }
}
