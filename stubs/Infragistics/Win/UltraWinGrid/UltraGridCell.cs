// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridCell (commercial WinForms library, served by no registry): a cell of
// the underlying DataGridView; its settings stay with the cell (kept in the cell's Tag).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridCell
    {
        private readonly DataGridViewCell cell;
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
            UltraGridCell gridCell = cell.Tag as UltraGridCell;
            if (gridCell == null)
                cell.Tag = gridCell = new UltraGridCell(row, cell);
            return gridCell;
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
