// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridBand (commercial WinForms library, served by no registry): the bound table's
// columns.
namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridBand
    {
        private readonly UltraGrid grid;
        private readonly ColumnsCollection columns = new ColumnsCollection();
        private readonly UltraGridOverride bandOverride = new UltraGridOverride();

        public UltraGridBand(UltraGrid grid)
        {
            this.grid = grid;
        }

        public ColumnsCollection Columns
        {
            get { return columns; }
        }

        public UltraGridOverride Override
        {
            get { return bandOverride; }
        }

        public bool ColHeadersVisible
        {
            get { return grid.ColumnHeadersVisible; }
            set { grid.ColumnHeadersVisible = value; }
        }
    }
}
