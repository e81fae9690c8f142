// Stand-in for Infragistics' Infragistics.Documents.Excel.WorksheetRow (commercial library, served by no registry):
// a row's cells by index, made when first used.
using NPOI.SS.UserModel;

namespace Infragistics.Documents.Excel
{
    public class WorksheetRow
    {
        private readonly Worksheet worksheet;
        private readonly IRow row;

        internal WorksheetRow(Worksheet worksheet, IRow row)
        {
            this.worksheet = worksheet;
            this.row = row;
        }

        public WorksheetCellCollection Cells
        {
            get { return new WorksheetCellCollection(worksheet, row); }
        }

        public int Index
        {
            get { return row.RowNum; }
        }
    }
}
