// Stand-in for Infragistics' Infragistics.Win.GlyphStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public enum GlyphStyle
    {
        Default, Classic, ClassicWithThemedCheck, Office2003, Office2007, Standard
    }
}
