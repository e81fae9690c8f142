// Stand-in for Infragistics' Infragistics.Win.BackHatchStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum BackHatchStyle
    {
        Default, None
    }
}
