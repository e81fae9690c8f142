// Stand-in for Infragistics' Infragistics.Win.TextRenderingMode (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum TextRenderingMode
    {
        GDI
    }
}
