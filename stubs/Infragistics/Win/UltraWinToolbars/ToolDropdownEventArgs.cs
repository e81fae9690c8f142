// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public class ToolDropdownEventArgs : ToolEventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) : base(tool)
        {
        }
    }
}
