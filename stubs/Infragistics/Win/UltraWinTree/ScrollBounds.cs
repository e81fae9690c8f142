// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.ScrollBounds (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum ScrollBounds
    {
        ScrollToFill, ScrollToLastItem
    }
}
