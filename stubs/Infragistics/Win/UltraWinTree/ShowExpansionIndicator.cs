// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.ShowExpansionIndicator (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum ShowExpansionIndicator
    {
        Default, Always, Never, CheckOnExpand, CheckOnDisplay
    }
}
