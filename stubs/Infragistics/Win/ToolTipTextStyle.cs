// Stand-in for Infragistics' Infragistics.Win.ToolTipTextStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public enum ToolTipTextStyle
    {
        Default, Raw, Formatted
    }
}
