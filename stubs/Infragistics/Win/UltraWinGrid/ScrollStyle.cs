// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ScrollStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum ScrollStyle
    {
        Deferred, Immediate
    }
}
