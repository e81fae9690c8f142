// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea (commercial WinForms library, served by
// no registry): shows the manager's toolbars of its side as tool strips whose items raise the tools' events.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbarsDockArea : Control
    {
        private UltraToolbarsManager toolbarsManager;
        private DockedPosition dockedPosition;

        public UltraToolbarsDockArea()
        {
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            set
            {
                toolbarsManager = value;
                if (value != null)
                    value.Register(this);
            }
        }

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                switch (value)
                {
                    case DockedPosition.Top: Dock = DockStyle.Top; break;
                    case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
                    case DockedPosition.Left: Dock = DockStyle.Left; break;
                    case DockedPosition.Right: Dock = DockStyle.Right; break;
                }
            }
        }

        /// <summary>Rebuilds the tool strips of the toolbars docked at this side.</summary>
        internal void Build()
        {
            Controls.Clear();
            if (toolbarsManager == null)
                return;
            foreach (UltraToolbar toolbar in toolbarsManager.Toolbars)
            {
                if (toolbar.DockedPosition != dockedPosition || !toolbar.Visible)
                    continue;
                ToolStrip strip = new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = DockStyle.Fill;
                strip.Text = toolbar.Text;
                foreach (ToolBase tool in toolbar.Tools)
                {
                    ToolStripItem item = CreateItem(tool);
                    if (item != null)
                        strip.Items.Add(item);
                }
                Controls.Add(strip);
            }
        }

        private ToolStripItem CreateItem(ToolBase tool)
        {
            TextBoxTool textBoxTool = tool as TextBoxTool;
            if (textBoxTool != null)
            {
                ToolStripTextBox box = new ToolStripTextBox(tool.Key);
                box.Text = textBoxTool.Text;
                if (tool.InstanceProps.Width > 0)
                    box.Width = tool.InstanceProps.Width;
                box.TextChanged += delegate
                {
                    if (textBoxTool.Text != box.Text)
                        textBoxTool.Text = box.Text;
                };
                box.Leave += delegate { toolbarsManager.OnAfterToolExitEditMode(tool); };
                tool.SharedProps.Changed += delegate
                {
                    if (box.Text != textBoxTool.Text)
                        box.Text = textBoxTool.Text;
                    Apply(box, tool);
                };
                Apply(box, tool);
                return box;
            }
            if (tool is ButtonTool)
            {
                ToolStripButton button = new ToolStripButton();
                button.Name = tool.Key;
                button.Click += delegate
                {
                    StateButtonTool stateTool = tool as StateButtonTool;
                    if (stateTool != null)
                        stateTool.Checked = !stateTool.Checked;
                    toolbarsManager.OnToolClick(tool);
                };
                tool.SharedProps.Changed += delegate { Apply(button, tool); };
                Apply(button, tool);
                return button;
            }
            return null;
        }

        private static void Apply(ToolStripItem item, ToolBase tool)
        {
            SharedProps props = tool.SharedProps;
            Image image = props.AppearancesSmall.Appearance.Image as Image;
            if (!(item is ToolStripTextBox))
            {
                item.Text = props.Caption ?? tool.Key;
                item.Image = image;
                item.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            }
            item.ToolTipText = props.ToolTipText ?? props.Caption;
            item.Enabled = props.Enabled;
            item.Visible = props.Visible;
            ToolStripButton button = item as ToolStripButton;
            StateButtonTool stateTool = tool as StateButtonTool;
            if (button != null && stateTool != null)
                button.Checked = stateTool.Checked;
        }
    }
}
