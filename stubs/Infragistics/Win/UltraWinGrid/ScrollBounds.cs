// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ScrollBounds (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum ScrollBounds
    {
        ScrollToLastItem, ScrollToFill
    }
}
