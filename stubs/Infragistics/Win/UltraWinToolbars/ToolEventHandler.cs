// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
}
