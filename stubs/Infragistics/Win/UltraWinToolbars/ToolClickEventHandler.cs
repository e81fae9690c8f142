// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolClickEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
}
