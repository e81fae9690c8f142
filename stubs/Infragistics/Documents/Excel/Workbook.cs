// Stand-in for Infragistics' Infragistics.Documents.Excel.Workbook (commercial library, served by no registry): an Excel
// workbook, kept as an NPOI (served package) HSSF workbook that BIFF8Writer writes as .xls.
using NPOI.HSSF.UserModel;

namespace Infragistics.Documents.Excel
{
    public class Workbook
    {
        private readonly WorksheetCollection worksheets;

        public Workbook()
        {
            Document = new HSSFWorkbook();
            worksheets = new WorksheetCollection(this);
        }

        internal HSSFWorkbook Document { get; private set; }

        public WorksheetCollection Worksheets
        {
            get { return worksheets; }
        }
    }
}
