// Stand-in for Infragistics' Infragistics.Documents.Excel.WorksheetColumn (commercial library, served by no registry):
// a column's visibility.
namespace Infragistics.Documents.Excel
{
    public class WorksheetColumn
    {
        private readonly Worksheet worksheet;
        private readonly int index;

        internal WorksheetColumn(Worksheet worksheet, int index)
        {
            this.worksheet = worksheet;
            this.index = index;
        }

        public bool Hidden
        {
            get { return worksheet.Sheet.IsColumnHidden(index); }
            set { worksheet.Sheet.SetColumnHidden(index, value); }
        }
    }
}
