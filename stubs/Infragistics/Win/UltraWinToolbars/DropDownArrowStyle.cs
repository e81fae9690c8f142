// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.DropDownArrowStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public enum DropDownArrowStyle
    {
        Default,
        None,
        Standard,
        Segmented,
        SplitButton,
    }
}
