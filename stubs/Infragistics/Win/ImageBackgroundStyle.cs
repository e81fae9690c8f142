// Stand-in for Infragistics' Infragistics.Win.ImageBackgroundStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum ImageBackgroundStyle
    {
        Default, Centered, Stretched, Tiled
    }
}
