// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ColumnStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum ColumnStyle
    {
        Default, Edit, Button, CheckBox, DropDownList
    }
}
