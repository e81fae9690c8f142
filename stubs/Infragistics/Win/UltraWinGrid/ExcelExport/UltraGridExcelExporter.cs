// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter (commercial library,
// served by no registry): writes a grid's visible columns (header row) and visible rows into a worksheet.
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Documents.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter()
        {
        }

        public UltraGridExcelExporter(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>Writes the grid to a new workbook's first worksheet and saves it as the .xls file fileName.</summary>
        public void Export(UltraGrid grid, string fileName)
        {
            Workbook workbook = new Workbook();
            Export(grid, workbook.Worksheets.Add("Sheet1"), 0, 0);
            BIFF8Writer.WriteWorkbookToFile(workbook, fileName);
        }

        /// <summary>Writes the grid from row startRow, column startColumn of the worksheet; returns the worksheet.</summary>
        public Worksheet Export(UltraGrid grid, Worksheet worksheet, int startRow, int startColumn)
        {
            DataGridView view = grid;
            int column = startColumn;
            foreach (DataGridViewColumn gridColumn in view.Columns)
            {
                if (!gridColumn.Visible)
                    continue;
                worksheet.Rows[startRow].Cells[column].Value = gridColumn.HeaderText;
                worksheet.Rows[startRow].Cells[column].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                column++;
            }
            int row = startRow + 1;
            foreach (DataGridViewRow gridRow in view.Rows)
            {
                if (!gridRow.Visible || gridRow.IsNewRow)
                    continue;
                column = startColumn;
                foreach (DataGridViewColumn gridColumn in view.Columns)
                {
                    if (!gridColumn.Visible)
                        continue;
                    worksheet.Rows[row].Cells[column].Value = gridRow.Cells[gridColumn.Index].Value;
                    column++;
                }
                row++;
            }
            return worksheet;
        }
    }
}
