// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ListTool (commercial WinForms library, served by no registry): a tool that lists items.
namespace Infragistics.Win.UltraWinToolbars
{
    public class ListTool : ToolBase
    {
        public ListTool(string key)
            : base(key)
        {
        }
    }
}
