// Stand-in for Infragistics' Infragistics.Documents.Excel.WorksheetCollection (commercial library, served by no
// registry): the workbook's sheets.
using System.Collections.Generic;

namespace Infragistics.Documents.Excel
{
    public class WorksheetCollection : List<Worksheet>
    {
        private readonly Workbook workbook;

        internal WorksheetCollection(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(workbook, workbook.Document.CreateSheet(name));
            Add(sheet);
            return sheet;
        }
    }
}
