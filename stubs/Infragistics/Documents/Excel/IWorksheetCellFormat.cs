// Stand-in for Infragistics' Infragistics.Documents.Excel.IWorksheetCellFormat (commercial library, served by no
// registry): the format of a cell.
namespace Infragistics.Documents.Excel
{
    public interface IWorksheetCellFormat
    {
        IWorkbookFont Font { get; }
        HorizontalCellAlignment Alignment { get; set; }
        System.Drawing.Color LeftBorderColor { get; set; }
        System.Drawing.Color RightBorderColor { get; set; }
        System.Drawing.Color TopBorderColor { get; set; }
        System.Drawing.Color BottomBorderColor { get; set; }
        System.Drawing.Color FillPatternForegroundColor { get; set; }
    }
}
