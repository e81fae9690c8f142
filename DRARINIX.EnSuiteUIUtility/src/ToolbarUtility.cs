using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Reads and sets the state of a toolbars manager's tools by key.</summary>
    public static class ToolbarUtility
    {
        public static bool GetToolCheckedState(UltraToolbarsManager manager, string toolKey)
        {
            StateButtonTool tool = manager.Tools[toolKey] as StateButtonTool;
            return tool != null && tool.Checked;
        }

        public static void SetToolCheckState(UltraToolbarsManager manager, string toolKey, bool check)
        {
            SetToolCheckState(manager, manager.Tools[toolKey], check);
        }

        /// <summary>
        /// Sets the state without raising ToolClick: the callers run what the click would (or call
        /// the handler themselves), and the handlers set states through it.
        /// </summary>
        public static void SetToolCheckState(UltraToolbarsManager manager, ToolBase tool, bool check)
        {
            StateButtonTool stateTool = tool as StateButtonTool;
            if (stateTool != null && stateTool.Checked != check)
            {
                stateTool.InitializeChecked(check);
            }
        }

        public static void SetToolEnableState(UltraToolbarsManager manager, string toolKey, bool enable)
        {
            manager.Tools[toolKey].SharedProps.Enabled = enable;
        }

        public static void SetToolBarVisibleState(UltraToolbarsManager manager, string toolbarKey, bool visible)
        {
            manager.Toolbars[toolbarKey].Visible = visible;
        }

        public static void SetToolVisibleState(UltraToolbarsManager manager, string toolKey, bool visible)
        {
            manager.Tools[toolKey].SharedProps.Visible = visible;
        }

        /// <summary>Shows or hides the group groupKey of the ribbon tab tabKey; nothing when either is missing.</summary>
        public static void ShowHideRibbonGroup(string groupKey, string tabKey, UltraToolbarsManager manager, bool visible)
        {
            if (manager == null || !manager.Ribbon.Tabs.Exists(tabKey) || !manager.Ribbon.Tabs[tabKey].Groups.Exists(groupKey))
                return;
            manager.Ribbon.Tabs[tabKey].Groups[groupKey].Visible = visible;
        }
    }
}
