// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public class BeforeToolDropdownEventArgs : ToolEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool)
        {
        }

        /// <summary>True keeps the tool from dropping down.</summary>
        public bool Cancel { get; set; }
    }
}
