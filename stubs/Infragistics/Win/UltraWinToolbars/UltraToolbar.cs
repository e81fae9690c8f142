// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbar (commercial WinForms library, served by no registry).
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>A toolbar: the tool instances shown in one row of a dock area.</summary>
    public class UltraToolbar : UltraToolbarBase
    {
        private readonly ToolsCollection tools;
        private readonly ToolbarSettings settings = new ToolbarSettings();

        public UltraToolbar(string key)
        {
            Key = key;
            tools = new ToolsCollection(null, this);
        }

        public string Key { get; private set; }

        /// <summary>The manager the toolbar was added to.</summary>
        internal UltraToolbarsManager Manager { get; set; }
        public string Text { get; set; }
        private bool visible = true;

        /// <summary>Whether the toolbar is shown; its manager's dock areas show it again when changed.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Manager != null)
                    Manager.RefreshDockAreas();
            }
        }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool IsStockToolbar { get; set; }

        public ToolsCollection Tools
        {
            get { return tools; }
        }

        public ToolsCollection NonInheritedTools
        {
            get { return tools; }
        }

        /// <summary>The size the toolbar was last shown at.</summary>
        public int Width { get; internal set; }
        public int Height { get; internal set; }

        public ToolbarSettings Settings
        {
            get { return settings; }
        }

        public bool ShowInToolbarList { get; set; } = true;
    }
}
