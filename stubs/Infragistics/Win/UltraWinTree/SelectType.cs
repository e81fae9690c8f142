// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.SelectType (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum SelectType
    {
        Default, None, Single, Extended, ExtendedAutoDrag, SingleAutoDrag
    }
}
