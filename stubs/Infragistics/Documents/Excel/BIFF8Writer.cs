// Stand-in for Infragistics' Infragistics.Documents.Excel.BIFF8Writer (commercial library, served by no registry):
// writes a workbook as an Excel 97-2003 (.xls, BIFF8) file through NPOI.
using System.IO;

namespace Infragistics.Documents.Excel
{
    public static class BIFF8Writer
    {
        public static void WriteWorkbookToFile(Workbook workbook, string fileName)
        {
            using (FileStream stream = File.Create(fileName))
                workbook.Document.Write(stream);
        }
    }
}
