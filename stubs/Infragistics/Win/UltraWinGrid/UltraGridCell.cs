// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridCell (commercial WinForms library, served by no registry): a cell of
// the underlying DataGridView; its settings are kept by the grid for the cell's row and column, so that they outlast a
// rebind (which makes the DataGridView's rows and columns anew).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridCell
    {
        private DataGridViewCell cell;
        private Activation activation;
        private Appearance appearance;
        private Appearance buttonAppearance;
        private Appearance selectedAppearance;

        private UltraGridCell(UltraGridRow row, DataGridViewCell cell)
        {
            Row = row;
            this.cell = cell;
        }

        internal static UltraGridCell Of(UltraGridRow row, DataGridViewCell cell)
        {
            UltraGridCell gridCell;
            if (!row.Grid.CellSettings.TryGetValue(KeyOf(cell), out gridCell))
                row.Grid.CellSettings[KeyOf(cell)] = gridCell = new UltraGridCell(row, cell);
            else if (gridCell.cell != cell)
            {
                gridCell.Row = row;
                gridCell.cell = cell;
                gridCell.Activation = gridCell.activation;
            }
            return gridCell;
        }

        /// <summary>The cell's row (its bound data row; the grid's row when unbound) and its column's key.</summary>
        internal static Tuple<object, string> KeyOf(DataGridViewCell cell)
        {
            DataGridViewRow row = cell.OwningRow;
            DataRowView item = row.DataBoundItem as DataRowView;
            string column = string.IsNullOrEmpty(cell.OwningColumn.DataPropertyName) ? cell.OwningColumn.Name : cell.OwningColumn.DataPropertyName;
            return Tuple.Create(item != null ? item.Row : row.DataBoundItem ?? row, column);
        }

        public UltraGridRow Row { get; private set; }

        public UltraGridColumn Column
        {
            get
            {
                UltraGridLayout layout = Row.Grid.DisplayLayout;
                return layout.Bands.Count == 0 ? null : layout.Bands[0].Columns.Find(c => c.GridColumn == cell.OwningColumn);
            }
        }

        /// <summary>The cell's value; setting it writes through to the bound data row.</summary>
        public object Value
        {
            get { return cell.Value; }
            set { cell.Value = value; }
        }

        public string Text
        {
            get { return Value == null ? string.Empty : Value.ToString(); }
        }

        /// <summary>A disabled cell is greyed and raises no click events.</summary>
        public Activation Activation
        {
            get { return activation; }
            set
            {
                activation = value;
                cell.Style.ForeColor = value == Activation.Disabled ? SystemColors.GrayText : Color.Empty;
            }
        }

        /// <summary>Makes the cell the grid's current cell.</summary>
        public void Activate()
        {
            cell.DataGridView.CurrentCell = cell;
        }

        /// <summary>The editor that shows and edits the cell in place of its text (an UltraControlContainerEditor), or null.</summary>
        public object EditorComponent { get; set; }

        public object EditorComponentResolved
        {
            get { return EditorComponent; }
        }

        public ColumnStyle StyleResolved
        {
            get { return Column == null ? ColumnStyle.Default : Column.Style; }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        public Appearance ButtonAppearance
        {
            get { return buttonAppearance ?? (buttonAppearance = new Appearance()); }
            set { buttonAppearance = value; }
        }

        public Appearance SelectedAppearance
        {
            get { return selectedAppearance ?? (selectedAppearance = new Appearance()); }
            set { selectedAppearance = value; }
        }
    }
}
