// Stand-in for Infragistics' Infragistics.Documents.Excel.IWorkbookFont (commercial library, served by no registry):
// the font of a cell.
namespace Infragistics.Documents.Excel
{
    public interface IWorkbookFont
    {
        string Name { get; set; }
        ExcelDefaultableBoolean Bold { get; set; }
        ExcelDefaultableBoolean Italic { get; set; }
    }
}
