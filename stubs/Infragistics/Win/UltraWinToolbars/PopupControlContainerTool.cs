// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.PopupControlContainerTool (commercial WinForms library, served by no registry): a
// tool that drops down a control, named by ControlName; the control shows only while dropped down.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class PopupControlContainerTool : ControlContainerTool
    {
        public PopupControlContainerTool(string key)
            : base(key)
        {
        }

        public event BeforeToolDropdownEventHandler BeforeToolDropdown;

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        /// <summary>
        /// The root tool's control: the one set, else the one of ControlName on the form of the
        /// control near (a dock area of the manager). Setting it hides it (ControlContainerTool.Control)
        /// until the tool drops it down.
        /// </summary>
        internal Control FindControl(Control near)
        {
            PopupControlContainerTool root = (PopupControlContainerTool)RootTool;
            if (root.Control == null && !string.IsNullOrEmpty(root.ControlName))
            {
                Control top = near;
                while (top.Parent != null)
                    top = top.Parent;
                Control[] found = top.Controls.Find(root.ControlName, true);
                if (found.Length > 0)
                    root.Control = found[0];
            }
            return root.Control;
        }

        internal void OnBeforeToolDropdown()
        {
            PopupControlContainerTool root = (PopupControlContainerTool)RootTool;
            if (root.BeforeToolDropdown != null)
                root.BeforeToolDropdown(root, new BeforeToolDropdownEventArgs(this));
        }
    }
}
