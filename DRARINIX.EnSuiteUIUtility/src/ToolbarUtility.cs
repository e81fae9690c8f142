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

        public static void SetToolCheckState(UltraToolbarsManager manager, ToolBase tool, bool check)
        {
            StateButtonTool stateTool = tool as StateButtonTool;
            if (stateTool != null && stateTool.Checked != check)
            {
                stateTool.Checked = check;
            }
        }

        public static void SetToolEnableState(UltraToolbarsManager manager, string toolKey, bool enable)
        {
            manager.Tools[toolKey].SharedProps.Enabled = enable;
        }

        public static void SetToolVisibleState(UltraToolbarsManager manager, string toolKey, bool visible)
        {
            manager.Tools[toolKey].SharedProps.Visible = visible;
        }
    }
}
