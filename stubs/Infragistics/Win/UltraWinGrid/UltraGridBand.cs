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

        /// <summary>A band of the designer's layout; the grid's band is made when its data source is set.</summary>
        public UltraGridBand(string key, int parentIndex)
        {
        }

        public UltraGridLayout Layout
        {
            get { return grid.DisplayLayout; }
        }

        public ColumnsCollection Columns
        {
            get { return columns; }
        }

        public UltraGridOverride Override
        {
            get { return bandOverride; }
        }

        private bool colHeadersVisible = true;

        /// <summary>Whether the column headers show; a designer band without a grid keeps the setting.</summary>
        public bool ColHeadersVisible
        {
            get { return grid == null ? colHeadersVisible : grid.ColumnHeadersVisible; }
            set
            {
                colHeadersVisible = value;
                if (grid != null)
                    grid.ColumnHeadersVisible = value;
            }
        }
    }
}
