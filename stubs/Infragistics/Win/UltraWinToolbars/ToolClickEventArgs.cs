// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolClickEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        /// <summary>The clicked tool (the manager's root tool of that key).</summary>
        public ToolBase Tool { get; private set; }
    }
}
