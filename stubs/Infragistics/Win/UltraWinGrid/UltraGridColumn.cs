// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridColumn (commercial WinForms library, served by no registry): a column of
// the grid's bound table; its width is the underlying DataGridView column's, and a rebind hands its settings on to the
// column made anew.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridColumn
    {
        private DataGridViewColumn column;
        private Appearance cellAppearance;
        private Appearance cellButtonAppearance;

        public UltraGridColumn(DataGridViewColumn column)
        {
            this.column = column;
            Header = new ColumnHeader(column);
        }

        internal DataGridViewColumn GridColumn
        {
            get { return column; }
        }

        /// <summary>Shows the column in the DataGridView's column made anew, with its width, visibility and caption.</summary>
        internal void Rebind(DataGridViewColumn newColumn)
        {
            newColumn.Width = column.Width;
            newColumn.Visible = column.Visible;
            newColumn.HeaderText = column.HeaderText;
            column = newColumn;
            Header = new ColumnHeader(newColumn);
        }

        public ColumnHeader Header { get; private set; }

        public bool Hidden
        {
            get { return !column.Visible; }
            set { column.Visible = !value; }
        }

        /// <summary>The items a click on one of the column's cells drops down.</summary>
        public ValueList ValueList { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

        public string Key
        {
            get { return column.DataPropertyName; }
        }

        public int Width
        {
            get { return column.Width; }
            set { column.Width = value; }
        }

        public Appearance CellAppearance
        {
            get { return cellAppearance ?? (cellAppearance = new Appearance()); }
            set { cellAppearance = value; }
        }

        public Appearance CellButtonAppearance
        {
            get { return cellButtonAppearance ?? (cellButtonAppearance = new Appearance()); }
            set { cellButtonAppearance = value; }
        }

        public Activation CellActivation { get; set; }
        public SortIndicator SortIndicator { get; set; }
        /// <summary>Button columns raise the grid's ClickCellButton instead of ClickCell.</summary>
        public ColumnStyle Style { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public bool LockedWidth { get; set; }
    }
}
