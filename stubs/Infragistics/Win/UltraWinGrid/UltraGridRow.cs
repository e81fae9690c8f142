// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridRow (commercial WinForms library, served by no registry): a row of the
// underlying DataGridView.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridRow
    {
        private readonly UltraGrid grid;
        private readonly DataGridViewRow row;

        public UltraGridRow(UltraGrid grid, DataGridViewRow row)
        {
            this.grid = grid;
            this.row = row;
        }

        public List<UltraGridCell> Cells
        {
            get
            {
                List<UltraGridCell> cells = new List<UltraGridCell>();
                ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
                for (int i = 0; i < columns.Count; i++)
                {
                    cells.Add(new UltraGridCell(this, columns[i], row.Cells[i].Value));
                }
                return cells;
            }
        }

        /// <summary>Removes the row and its bound data row; the grid asks nothing first.</summary>
        public void Delete(bool displayPrompt)
        {
            grid.Rows.RemoveAt(row.Index);
        }
    }
}
