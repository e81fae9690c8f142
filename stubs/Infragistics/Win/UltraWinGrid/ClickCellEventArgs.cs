// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ClickCellEventArgs (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public class ClickCellEventArgs : CellEventArgs
    {
        public ClickCellEventArgs(UltraGridCell cell) : base(cell)
        {
        }
    }
}
