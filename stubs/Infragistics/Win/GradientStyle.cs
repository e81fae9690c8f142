// Stand-in for Infragistics' Infragistics.Win.GradientStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum GradientStyle
    {
        Default, None, Vertical, Horizontal, GlassTop37, GlassTop50, GlassLeft37, GlassRight37, GlassRight50, VerticalWithGlassLeft50, VerticalWithGlassBottom50, GlassTop50Bright, GlassTop37Bright, WindowsVista, VerticalWithGlassTop50, VerticalBump, Horizontal3DWithReflection,
        // Values the feature tools (002) set.
        DiagonalRight = 100,
        GlassBottom50,
        GlassBottom50Bright,
        GlassTop20Bright,
        HorizontalBump,
        // Values the CAD documents (001) set.
        Elliptical, ForwardDiagonal, VerticalWithSplit,
        // Values the assembly tools (002) set.
        VerticalWithMirroring, BackwardDiagonal,
        // Values the analysis tools (002) set.
        HorizontalWithGlassBottom50, HorizontalWithGlassRight50, PartHorizontalBottom, ReversePercentOnBack, VerticalBumpy,
        Wrapped_20deg_BackwardDiagonalMarble_D,
    }
}
