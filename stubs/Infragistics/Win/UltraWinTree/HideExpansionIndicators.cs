// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.HideExpansionIndicators (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum HideExpansionIndicators
    {
        None, HideWhenEmpty, WhenEmptyExpanded
    }
}
