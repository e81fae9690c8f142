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
        private Control control;

        /// <summary>The tool's control; a popup tool's control is hidden until it drops it down.</summary>
        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                if (control != null && this is PopupControlContainerTool)
                    control.Visible = false;
            }
        }
    }
}
