// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ColumnSizingArea (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinGrid
{
    public enum ColumnSizingArea
    {
        Default, HeadersOnly, CellsOnly, EntireColumn
    }
}
