// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.CellClickAction (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum CellClickAction
    {
        Default, Edit, RowSelect, CellSelect, EditCell = Edit
    }
}
