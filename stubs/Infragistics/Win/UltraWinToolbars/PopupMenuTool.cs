// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.PopupMenuTool (commercial WinForms library, served by no registry): a menu of
// tools; every instance of one key shares the root tool's menu. Its dock area shows it as a drop down.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class PopupMenuTool : ToolBase
    {
        private readonly ToolsCollection tools;
        private readonly PopupMenuSettings settings = new PopupMenuSettings();
        private ContextMenuStrip shownMenu;

        public PopupMenuTool(string key)
            : base(key)
        {
            tools = new ToolsCollection(this);
        }

        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        public event ToolDropdownEventHandler AfterToolCloseup;
        /// <summary>Raised when the button part of a segmented menu is clicked.</summary>
        public event ToolClickEventHandler ToolClick;

        public ToolsCollection Tools
        {
            get { return RootTool == this ? tools : ((PopupMenuTool)RootTool).Tools; }
        }

        public PopupMenuSettings Settings
        {
            get { return settings; }
        }

        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        /// <summary>Shows the menu at the mouse position.</summary>
        public void ShowPopup()
        {
            ShowPopup(Cursor.Position, null);
        }

        /// <summary>Shows the menu at the screen point, over owner.</summary>
        public void ShowPopup(System.Drawing.Point location, Control owner)
        {
            ClosePopup();
            if (ToolbarsManager == null || !OnBeforeToolDropdown())
                return;
            shownMenu = new ContextMenuStrip();
            UltraToolbarsDockArea.AddItems(shownMenu.Items, Tools, ToolbarsManager);
            shownMenu.Closed += delegate { OnAfterToolCloseup(); };
            shownMenu.Show(location);
        }

        public void ClosePopup()
        {
            if (shownMenu != null)
            {
                shownMenu.Close();
                shownMenu.Dispose();
                shownMenu = null;
            }
        }

        internal override void OnManagerSet()
        {
            foreach (ToolBase tool in tools)
                tool.ToolbarsManager = ToolbarsManager;
        }

        /// <summary>False when a handler cancelled the drop down.</summary>
        internal bool OnBeforeToolDropdown()
        {
            PopupMenuTool root = (PopupMenuTool)RootTool;
            BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(this);
            if (root.BeforeToolDropdown != null)
                root.BeforeToolDropdown(root, e);
            return !e.Cancel;
        }

        internal void OnAfterToolCloseup()
        {
            PopupMenuTool root = (PopupMenuTool)RootTool;
            if (root.AfterToolCloseup != null)
                root.AfterToolCloseup(root, new ToolDropdownEventArgs(this));
        }

        internal void OnToolClick()
        {
            PopupMenuTool root = (PopupMenuTool)RootTool;
            if (root.ToolClick != null)
                root.ToolClick(root, new ToolClickEventArgs(this));
        }
    }
}
