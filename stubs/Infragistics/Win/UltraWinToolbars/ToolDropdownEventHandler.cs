// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
}
