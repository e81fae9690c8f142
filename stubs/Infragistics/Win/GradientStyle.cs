// Stand-in for Infragistics' Infragistics.Win.GradientStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum GradientStyle
    {
        Default, None, Vertical, Horizontal, GlassTop37, GlassTop50
    }
}
