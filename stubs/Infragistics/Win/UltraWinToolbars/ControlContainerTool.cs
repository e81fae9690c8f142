// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ControlContainerTool (commercial WinForms library, served by no registry): a tool
// that hosts a control of the form, named by ControlName.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key)
            : base(key)
        {
        }

        public string ControlName { get; set; }
        public Control Control { get; set; }
    }
}
