// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.DockedPosition (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition
    {
        Top, Bottom, Left, Right, Floating
    }
}
