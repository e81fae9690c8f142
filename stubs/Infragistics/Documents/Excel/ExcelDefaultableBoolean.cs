// Stand-in for Infragistics' Infragistics.Documents.Excel.ExcelDefaultableBoolean (commercial library, served by no
// registry).
namespace Infragistics.Documents.Excel
{
    public enum ExcelDefaultableBoolean
    {
        Default,
        True,
        False
    }
}
