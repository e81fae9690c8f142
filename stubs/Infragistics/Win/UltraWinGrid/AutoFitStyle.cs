// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.AutoFitStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinGrid
{
    public enum AutoFitStyle
    {
        None, ResizeAllColumns, ExtendLastColumn
    }
}
