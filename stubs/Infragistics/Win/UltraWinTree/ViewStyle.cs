// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.ViewStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum ViewStyle
    {
        Default, Standard, OutlookExpress, FreeForm, Grid
    }
}
