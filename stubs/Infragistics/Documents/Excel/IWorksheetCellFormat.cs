// Stand-in for Infragistics' Infragistics.Documents.Excel.IWorksheetCellFormat (commercial library, served by no
// registry): the format of a cell.
namespace Infragistics.Documents.Excel
{
    public interface IWorksheetCellFormat
    {
        IWorkbookFont Font { get; }
    }
}
