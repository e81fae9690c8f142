// Stand-in for Infragistics' Infragistics.Documents.Excel.HorizontalCellAlignment (commercial library, served by no
// registry): the values its callers use.
namespace Infragistics.Documents.Excel
{
    public enum HorizontalCellAlignment
    {
        Default,
        Center
    }
}
