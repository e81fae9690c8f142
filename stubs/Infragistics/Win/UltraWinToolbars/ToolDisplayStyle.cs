// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolDisplayStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolDisplayStyle
    {
        Default,
        ImageOnlyOnToolbars,
        ImageAndText,
        TextOnlyAlways,
    }
}
