// Stand-in for Infragistics' Infragistics.Documents.Excel.Worksheet (commercial library, served by no registry):
// a sheet's rows and columns, over an NPOI sheet.
using NPOI.SS.UserModel;

namespace Infragistics.Documents.Excel
{
    public class Worksheet
    {
        internal Worksheet(Workbook workbook, ISheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            Rows = new WorksheetRowCollection(this);
            Columns = new WorksheetColumnCollection(this);
            MergedCellsRegions = new WorksheetMergedCellsRegionCollection(this);
        }

        internal Workbook Workbook { get; private set; }
        internal ISheet Sheet { get; private set; }

        public string Name
        {
            get { return Sheet.SheetName; }
        }

        public WorksheetRowCollection Rows { get; private set; }
        public WorksheetColumnCollection Columns { get; private set; }
        public WorksheetMergedCellsRegionCollection MergedCellsRegions { get; private set; }
    }
}
