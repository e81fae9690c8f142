// Stand-in for Infragistics' Infragistics.Win.GradientStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum GradientStyle
    {
        Default, None, Vertical, Horizontal, GlassTop37, GlassTop50, GlassLeft37, GlassRight37, GlassRight50, VerticalWithGlassLeft50, VerticalWithGlassBottom50, GlassTop50Bright, GlassTop37Bright, WindowsVista, VerticalWithGlassTop50, VerticalBump, Horizontal3DWithReflection
    }
}
