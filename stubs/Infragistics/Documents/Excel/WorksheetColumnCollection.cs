// Stand-in for Infragistics' Infragistics.Documents.Excel.WorksheetColumnCollection (commercial library, served by no
// registry): columns by index.
namespace Infragistics.Documents.Excel
{
    public class WorksheetColumnCollection
    {
        private readonly Worksheet worksheet;

        internal WorksheetColumnCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public WorksheetColumn this[int index]
        {
            get { return new WorksheetColumn(worksheet, index); }
        }
    }
}
