// Stand-in for Infragistics' Infragistics.Documents.Excel.WorksheetCellCollection (commercial library, served by no
// registry): a row's cells by column index.
using NPOI.SS.UserModel;

namespace Infragistics.Documents.Excel
{
    public class WorksheetCellCollection
    {
        private readonly Worksheet worksheet;
        private readonly IRow row;

        internal WorksheetCellCollection(Worksheet worksheet, IRow row)
        {
            this.worksheet = worksheet;
            this.row = row;
        }

        public WorksheetCell this[int index]
        {
            get { return new WorksheetCell(worksheet, row.GetCell(index) ?? row.CreateCell(index)); }
        }
    }
}
