// Stand-in for Infragistics' Infragistics.Documents.Excel merged cells regions (commercial library, served by no
// registry): merged ranges of a sheet, kept as NPOI merged regions.
using NPOI.SS.Util;

namespace Infragistics.Documents.Excel
{
    public class WorksheetMergedCellsRegionCollection
    {
        private readonly Worksheet worksheet;

        internal WorksheetMergedCellsRegionCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>Merges the cells from the first row and column to the last, both included.</summary>
        public void Add(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            worksheet.Sheet.AddMergedRegion(new CellRangeAddress(firstRow, lastRow, firstColumn, lastColumn));
        }
    }
}
