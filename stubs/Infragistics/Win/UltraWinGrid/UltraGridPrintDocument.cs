// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridPrintDocument (commercial WinForms library, served by no
// registry): a print document that prints its header's texts and then the grid's visible columns and rows, one line each.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Prints plain text in the default system font: the header's left and centre texts, a line of
    /// column titles, then one line per row with each visible column at its on-screen width. The
    /// Infragistics print document renders the grid with its appearances and borders.
    /// </summary>
    public class UltraGridPrintDocument : PrintDocument
    {
        private readonly UltraGridPrintHeader header = new UltraGridPrintHeader();
        private int nextRow;

        public UltraGridPrintDocument()
        {
        }

        public UltraGridPrintDocument(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public UltraGrid Grid { get; set; }

        public UltraGridPrintHeader Header
        {
            get { return header; }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            nextRow = -1;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Font font = SystemFonts.DefaultFont;
            float lineHeight = font.GetHeight(e.Graphics) + 2;
            float y = e.MarginBounds.Top;
            RectangleF headerLine = new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, lineHeight);
            e.Graphics.DrawString(header.TextLeft ?? string.Empty, font, Brushes.Black, headerLine);
            e.Graphics.DrawString(header.TextCenter ?? string.Empty, font, Brushes.Black, headerLine, new StringFormat { Alignment = StringAlignment.Center });
            y += 2 * lineHeight;
            if (Grid == null)
                return;
            for (; nextRow < Grid.Rows.Count; nextRow++)
            {
                if (y + lineHeight > e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
                float x = e.MarginBounds.Left;
                foreach (DataGridViewColumn column in Grid.Columns)
                {
                    if (!column.Visible)
                        continue;
                    object value = nextRow < 0 ? column.HeaderText : Grid.Rows[nextRow].Cells[column.Index].Value;
                    float width = column.Width;
                    e.Graphics.DrawString(value == null ? string.Empty : value.ToString(), font, Brushes.Black, new RectangleF(x, y, width, lineHeight));
                    x += width;
                }
                y += lineHeight;
            }
        }
    }
}
