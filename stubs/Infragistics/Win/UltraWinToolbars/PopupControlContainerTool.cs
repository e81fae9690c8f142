// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.PopupControlContainerTool (commercial WinForms library, served by no registry): a
// tool that drops down a control, named by ControlName.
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

        internal void OnBeforeToolDropdown()
        {
            PopupControlContainerTool root = (PopupControlContainerTool)RootTool;
            if (root.BeforeToolDropdown != null)
                root.BeforeToolDropdown(root, new BeforeToolDropdownEventArgs(this));
        }
    }
}
