// Stand-in for Infragistics' Infragistics.Win.UltraWinDock.DockedLocation (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation
    {
        DockedLeft, DockedRight, DockedTop, DockedBottom, Floating
    }
}
