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

        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem)
            : this(tool)
        {
            ListToolItem = listToolItem;
        }

        /// <summary>The item of a list tool that was clicked, or null.</summary>
        public ListToolItem ListToolItem { get; private set; }

        /// <summary>The clicked tool: the toolbar's or menu's tool, whose Owner tells where it was clicked.</summary>
        public ToolBase Tool { get; private set; }
    }
}
