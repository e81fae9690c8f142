// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridRow (commercial WinForms library, served by no registry): a row of the
// underlying DataGridView.
using System.Data;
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

        internal UltraGrid Grid
        {
            get { return grid; }
        }

        internal DataGridViewRow Row
        {
            get { return row; }
        }

        public CellsCollection Cells
        {
            get { return new CellsCollection(this); }
        }

        public object Tag
        {
            get { return row.Tag; }
            set { row.Tag = value; }
        }

        /// <summary>A hidden row is not shown (the current row gives up the current cell first).</summary>
        public bool Hidden
        {
            get { return !row.Visible; }
            set
            {
                if (value && grid.CurrentCell != null && grid.CurrentCell.RowIndex == row.Index)
                    grid.CurrentCell = null;
                // The bound list's current item may not be hidden: another item becomes current first.
                CurrencyManager manager = grid.DataSource == null || grid.BindingContext == null ? null
                    : grid.BindingContext[((DataGridView)grid).DataSource, grid.DataMember] as CurrencyManager;
                if (value && manager != null && manager.Count > 1 && manager.Position == row.Index)
                    manager.Position = row.Index == 0 ? 1 : 0;
                row.Visible = !value;
            }
        }

        /// <summary>The index of the row's item in its data source (a DataTable row's index in its table).</summary>
        public int ListIndex
        {
            get
            {
                DataRowView item = row.DataBoundItem as DataRowView;
                return item != null ? item.Row.Table.Rows.IndexOf(item.Row) : row.Index;
            }
        }

        public int Index
        {
            get { return row.Index; }
        }

        public int Height
        {
            get { return row.Height; }
        }

        public bool Selected
        {
            get { return row.Selected; }
            set { row.Selected = value; }
        }

        /// <summary>Makes the row's first visible cell the grid's current cell.</summary>
        public void Activate()
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Visible)
                {
                    grid.CurrentCell = cell;
                    return;
                }
            }
        }

        /// <summary>Removes the row and its bound data row; the grid asks nothing first.</summary>
        public void Delete(bool displayPrompt)
        {
            ((DataGridView)grid).Rows.RemoveAt(row.Index);
        }
    }
}
