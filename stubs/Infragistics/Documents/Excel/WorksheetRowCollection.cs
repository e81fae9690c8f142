// Stand-in for Infragistics' Infragistics.Documents.Excel.WorksheetRowCollection (commercial library, served by no
// registry): rows by index, made when first used.
namespace Infragistics.Documents.Excel
{
    public class WorksheetRowCollection
    {
        private readonly Worksheet worksheet;

        internal WorksheetRowCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public WorksheetRow this[int index]
        {
            get { return new WorksheetRow(worksheet, worksheet.Sheet.GetRow(index) ?? worksheet.Sheet.CreateRow(index)); }
        }
    }
}
