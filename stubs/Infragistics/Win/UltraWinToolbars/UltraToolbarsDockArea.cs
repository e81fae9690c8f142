// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea (commercial WinForms library, served by
// no registry): shows the manager's toolbars of its side as tool strips whose items raise the tools' events.
using System;
using System.Collections.Generic;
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
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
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
            // The strips shown before are disposed, not left to the finalizer.
            while (Controls.Count > 0)
                Controls[0].Dispose();
            if (toolbarsManager == null)
                return;
            foreach (ToolBase tool in toolbarsManager.Tools)
            {
                if (tool is PopupControlContainerTool)
                    ((PopupControlContainerTool)tool).FindControl(this);
            }
            bool ribbonShown = dockedPosition == DockedPosition.Top && toolbarsManager.Ribbon.Visible;
            if (ribbonShown)
                BuildRibbon();
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = 0;
            foreach (UltraToolbar toolbar in toolbarsManager.Toolbars)
            {
                if (toolbar.DockedPosition != dockedPosition || !toolbar.Visible)
                    continue;
                ToolStrip strip = new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = ribbonShown ? DockStyle.Bottom : DockStyle.Fill;
                strip.Text = toolbar.Text;
                AddItems(strip.Items, toolbar.Tools, toolbarsManager);
                Controls.Add(strip);
                // Without a ribbon each strip is docked to fill the area and the height follows
                // the last strip, so two toolbars on one side overlap, where the library lays them
                // out in rows.
                if (ribbonShown)
                    Height += strip.PreferredSize.Height;
                else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                    Height = strip.PreferredSize.Height;
                toolbar.Width = strip.PreferredSize.Width;
                toolbar.Height = strip.PreferredSize.Height;
                ShowBounds(strip);
                strip.LayoutCompleted += delegate { ShowBounds(strip); };
            }
        }

        /// <summary>Each tool, and its root tool, takes the bounds its item is shown at.</summary>
        private static void ShowBounds(ToolStrip strip)
        {
            foreach (ToolStripItem item in strip.Items)
            {
                ToolBase tool = item.Tag as ToolBase;
                if (tool != null)
                    tool.Bounds = tool.RootTool.Bounds = item.Bounds;
            }
        }

        private string selectedRibbonTab;

        private void BuildRibbon()
        {
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Top;
            foreach (RibbonTab tab in toolbarsManager.Ribbon.Tabs)
            {
                if (!tab.Visible)
                    continue;
                TabPage page = new TabPage(tab.Caption);
                page.Name = tab.Key;
                ToolStrip strip = new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = DockStyle.Fill;
                foreach (RibbonGroup group in tab.Groups)
                {
                    if (!group.Visible)
                        continue;
                    if (strip.Items.Count > 0)
                        strip.Items.Add(new ToolStripSeparator());
                    AddItems(strip.Items, group.Tools, toolbarsManager);
                }
                page.Controls.Add(strip);
                tabs.TabPages.Add(page);
                if (tab.Key == selectedRibbonTab)
                    tabs.SelectedTab = page;
            }
            // The ribbon is a tab control of fixed height whose pages each hold one strip, with
            // groups as runs of items split by separators, in place of the library's drawn ribbon
            // with captioned groups.
            tabs.Height = 52;
            tabs.SelectedIndexChanged += delegate { selectedRibbonTab = tabs.SelectedTab == null ? null : tabs.SelectedTab.Name; };
            Controls.Add(tabs);
            Height = tabs.Height;
        }

        /// <summary>Adds an item per tool, with a separator before each tool that starts a group.</summary>
        internal static void AddItems(ToolStripItemCollection items, IEnumerable<ToolBase> tools, UltraToolbarsManager toolbarsManager)
        {
            foreach (ToolBase tool in tools)
            {
                ToolStripItem item = CreateItem(tool, toolbarsManager);
                if (item == null)
                    continue;
                if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                item.Tag = tool;
                items.Add(item);
            }
        }

        private static ToolStripItem CreateItem(ToolBase tool, UltraToolbarsManager toolbarsManager)
        {
            PopupMenuTool menuTool = tool as PopupMenuTool;
            if (menuTool != null)
            {
                ToolStripDropDownItem menu = menuTool.DropDownArrowStyle == DropDownArrowStyle.Segmented
                    ? (ToolStripDropDownItem)new ToolStripSplitButton() : new ToolStripDropDownButton();
                menu.DropDownItems.Add(new ToolStripSeparator());
                menu.DropDownOpening += delegate
                {
                    menu.DropDownItems.Clear();
                    if (menuTool.OnBeforeToolDropdown())
                        AddItems(menu.DropDownItems, menuTool.Tools, toolbarsManager);
                };
                menu.DropDownClosed += delegate { menuTool.OnAfterToolCloseup(); };
                ToolStripSplitButton split = menu as ToolStripSplitButton;
                if (split != null)
                    split.ButtonClick += delegate { menuTool.OnToolClick(); toolbarsManager.OnToolClick(tool); };
                tool.SharedProps.Changed += delegate { Apply(menu, tool); };
                Apply(menu, tool);
                return menu;
            }
            PopupControlContainerTool containerTool = tool as PopupControlContainerTool;
            if (containerTool != null)
            {
                // The control is lent to the drop down while it is open and then given back to its
                // form hidden; its host is never finalized, which would dispose the control.
                ToolStripDropDownButton dropDown = new ToolStripDropDownButton();
                Control owner = null;
                dropDown.DropDownItems.Add(new ToolStripSeparator());
                dropDown.DropDownOpening += delegate
                {
                    dropDown.DropDownItems.Clear();
                    if (!tool.SharedProps.Visible)
                        return;
                    containerTool.OnBeforeToolDropdown();
                    Control control = containerTool.FindControl(dropDown.Owner);
                    if (control == null)
                        return;
                    owner = control.Parent;
                    ToolStripControlHost host = new ToolStripControlHost(control);
                    GC.SuppressFinalize(host);
                    control.Visible = true;
                    dropDown.DropDownItems.Add(host);
                };
                dropDown.DropDownClosed += delegate
                {
                    ToolStripControlHost host = dropDown.DropDownItems.Count > 0 ? dropDown.DropDownItems[0] as ToolStripControlHost : null;
                    if (host == null)
                        return;
                    dropDown.DropDownItems.Remove(host);
                    host.Control.Visible = false;
                    host.Control.Parent = owner;
                };
                tool.SharedProps.Changed += delegate { Apply(dropDown, tool); };
                Apply(dropDown, tool);
                return dropDown;
            }
            PopupColorPickerTool colorTool = tool as PopupColorPickerTool;
            if (colorTool != null)
            {
                // A button that opens the standard color dialog stands in for the library's
                // drop-down color palette, and unlike the other items it is not refreshed when the
                // tool's shared settings change.
                ToolStripButton colorButton = new ToolStripButton();
                colorButton.Click += delegate
                {
                    using (ColorDialog dialog = new ColorDialog())
                    {
                        dialog.Color = colorTool.SelectedColor;
                        if (dialog.ShowDialog() == DialogResult.OK)
                            colorTool.SelectedColor = dialog.Color;
                    }
                };
                Apply(colorButton, tool);
                return colorButton;
            }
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
            ComboBoxTool comboTool = tool as ComboBoxTool;
            if (comboTool != null)
            {
                ToolStripComboBox combo = new ToolStripComboBox(tool.Key);
                foreach (ValueListItem listItem in comboTool.ValueList.ValueListItems)
                    combo.Items.Add(listItem.ToString());
                combo.Text = comboTool.Text;
                if (tool.InstanceProps.Width > 0)
                    combo.Width = tool.InstanceProps.Width;
                combo.SelectedIndexChanged += delegate
                {
                    if (combo.SelectedIndex >= 0 && combo.SelectedIndex != comboTool.SelectedIndex)
                        comboTool.SelectedIndex = combo.SelectedIndex;
                };
                combo.Enter += delegate { tool.IsActiveTool = true; };
                combo.Leave += delegate
                {
                    tool.IsActiveTool = false;
                    if (combo.Text != comboTool.Text)
                        comboTool.Text = combo.Text;
                };
                tool.SharedProps.Changed += delegate
                {
                    if (combo.Text != comboTool.Text)
                        combo.Text = comboTool.Text;
                    Apply(combo, tool);
                };
                Apply(combo, tool);
                return combo;
            }
            if (tool is ButtonTool)
            {
                ToolStripButton button = new ToolStripButton();
                button.Name = tool.Key;
                button.Click += delegate
                {
                    StateButtonTool stateTool = tool as StateButtonTool;
                    if (stateTool != null)
                        stateTool.InitializeChecked(!stateTool.Checked);
                    toolbarsManager.OnToolClick(tool);
                };
                tool.SharedProps.Changed += delegate { Apply(button, tool); };
                Apply(button, tool);
                return button;
            }
            // Any other tool type gets no item and is left off the strip, while the library shows
            // those tools too.
            return null;
        }

        private static void Apply(ToolStripItem item, ToolBase tool)
        {
            SharedProps props = tool.SharedProps;
            Image image = props.AppearancesSmall.Appearance.Image as Image;
            if (!(item is ToolStripTextBox) && !(item is ToolStripComboBox))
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
