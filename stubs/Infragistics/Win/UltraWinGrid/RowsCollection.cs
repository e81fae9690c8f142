// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.RowsCollection (commercial WinForms library, served by no registry):
// the grid's rows, each a view of a row of the underlying DataGridView.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid grid;

        internal RowsCollection(UltraGrid grid)
        {
            this.grid = grid;
        }

        private DataGridViewRowCollection GridRows
        {
            get { return ((DataGridView)grid).Rows; }
        }

        public int Count
        {
            get { return GridRows.Count; }
        }

        public UltraGridRow this[int index]
        {
            get { return new UltraGridRow(grid, GridRows[index]); }
        }

        /// <summary>The rows not hidden.</summary>
        public int VisibleRowCount
        {
            get { return GridRows.GetRowCount(DataGridViewElementStates.Visible); }
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
