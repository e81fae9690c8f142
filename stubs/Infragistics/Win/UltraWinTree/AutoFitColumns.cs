// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.AutoFitColumns (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum AutoFitColumns
    {
        Default, None, ResizeAllColumns
    }
}
