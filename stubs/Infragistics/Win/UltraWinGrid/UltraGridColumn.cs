// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridColumn (commercial WinForms library, served by no registry): a column of
// the grid's bound table; its width is the underlying DataGridView column's.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridColumn
    {
        private readonly DataGridViewColumn column;
        private Appearance cellAppearance;
        private Appearance cellButtonAppearance;

        public UltraGridColumn(DataGridViewColumn column)
        {
            this.column = column;
        }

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
        public bool LockedWidth { get; set; }
    }
}
