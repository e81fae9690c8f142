// Stand-in for Infragistics' Infragistics.Win.ToolTipImage (commercial WinForms library, served by no registry).
namespace Infragistics.Win
{
    public enum ToolTipImage
    {
        Default,
        None,
        Info,
        Warning,
        Error,
    }
}
