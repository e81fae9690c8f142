// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.AfterToolExitEditModeEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    public class AfterToolExitEditModeEventArgs : EventArgs
    {
        public AfterToolExitEditModeEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        /// <summary>The tool whose editing ended.</summary>
        public ToolBase Tool { get; private set; }
    }
}
