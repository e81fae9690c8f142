// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.CellsCollection (commercial WinForms library, served by no registry):
// a row's cells by column index or column key.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class CellsCollection
    {
        private readonly UltraGridRow row;

        internal CellsCollection(UltraGridRow row)
        {
            this.row = row;
        }

        public int Count
        {
            get { return row.Row.Cells.Count; }
        }

        public UltraGridCell this[int index]
        {
            get { return UltraGridCell.Of(row, row.Row.Cells[index]); }
        }

        /// <summary>The cell of the column with the key (its bound column's name).</summary>
        public UltraGridCell this[string key]
        {
            get
            {
                foreach (DataGridViewCell cell in row.Row.Cells)
                {
                    if (cell.OwningColumn.DataPropertyName == key || cell.OwningColumn.Name == key)
                        return UltraGridCell.Of(row, cell);
                }
                return null;
            }
        }
    }
}
