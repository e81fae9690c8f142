// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ColumnHeader (commercial WinForms library, served by no registry): a
// column's header; its caption is the DataGridView column's header text.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class ColumnHeader
    {
        private readonly DataGridViewColumn column;

        internal ColumnHeader(DataGridViewColumn column)
        {
            this.column = column;
        }

        public string Caption
        {
            get { return column.HeaderText; }
            set { column.HeaderText = value; }
        }
    }
}
