// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.UltraToolbarsManager (commercial WinForms library, served by
// no registry): holds the tools and toolbars, which its dock areas show, and raises the tools' events. Docked within
// a container that the form gives no dock areas of the manager, it docks its own there.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly RootToolsCollection tools;
        private readonly PopupMenuSettings menuSettings = new PopupMenuSettings();
        private readonly ToolbarsCollection toolbars;
        private readonly ToolbarSettings toolbarSettings = new ToolbarSettings();
        private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        private readonly List<UltraToolbarsDockArea> ownDockAreas = new List<UltraToolbarsDockArea>();
        private Control dockWithinContainer;
        private bool initializing;

        public event ToolClickEventHandler ToolClick;
        public event AfterToolExitEditModeEventHandler AfterToolExitEditMode;
        public event ToolEventHandler ToolValueChanged;

        public UltraToolbarsManager()
        {
            tools = new RootToolsCollection(this);
            toolbars = new ToolbarsCollection(this);
            ribbon = new Ribbon(this);
        }

        public UltraToolbarsManager(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>The root tools, one per key.</summary>
        public RootToolsCollection Tools
        {
            get { return tools; }
        }

        public PopupMenuSettings MenuSettings
        {
            get { return menuSettings; }
        }

        public Appearance Appearance { get; set; }
        public Appearance DockAreaAppearance { get; set; }
        public System.Drawing.Size ImageSizeSmall { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }

        private readonly Ribbon ribbon;

        /// <summary>The ribbon's tabs and groups.</summary>
        public Ribbon Ribbon
        {
            get { return ribbon; }
        }

        public ToolbarsCollection Toolbars
        {
            get { return toolbars; }
        }

        public ToolbarSettings ToolbarSettings
        {
            get { return toolbarSettings; }
        }

        /// <summary>
        /// The container whose dock areas show the toolbars. Where the form gives the manager none,
        /// the manager docks its own four there; they leave it when the manager is docked elsewhere
        /// or nowhere (null), and when the form's own dock areas join the manager.
        /// </summary>
        public Control DockWithinContainer
        {
            get { return dockWithinContainer; }
            set
            {
                if (dockWithinContainer == value)
                    return;
                RemoveOwnDockAreas();
                dockWithinContainer = value;
                if (!initializing)
                    AddOwnDockAreas();
            }
        }

        private void AddOwnDockAreas()
        {
            if (dockWithinContainer == null || dockAreas.Count > 0)
                return;
            foreach (DockedPosition position in new[] { DockedPosition.Left, DockedPosition.Right, DockedPosition.Top, DockedPosition.Bottom })
            {
                UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea();
                dockArea.DockedPosition = position;
                ownDockAreas.Add(dockArea);
                dockArea.ToolbarsManager = this;
                dockWithinContainer.Controls.Add(dockArea);
            }
        }

        private void RemoveOwnDockAreas()
        {
            foreach (UltraToolbarsDockArea dockArea in ownDockAreas)
            {
                dockAreas.Remove(dockArea);
                dockArea.Dispose();
            }
            ownDockAreas.Clear();
        }

        public object ImageListSmall { get; set; }
        public System.Drawing.Color ImageTransparentColor { get; set; }
        public int DesignerFlags { get; set; }
        public bool LockToolbars { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public int ShowFullMenusDelay { get; set; }
        /// <summary>
        /// Style, UseOsThemes, LockToolbars and the other plain properties here are only stored and
        /// never read by this stub, while the library's manager shows its toolbars and tools by
        /// them.
        /// </summary>
        public ToolbarStyle Style { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool UseAppStyling { get; set; }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            AddOwnDockAreas();
            RefreshDockAreas();
        }

        internal void Register(UltraToolbarsDockArea dockArea)
        {
            if (!ownDockAreas.Contains(dockArea))
                RemoveOwnDockAreas();
            if (!dockAreas.Contains(dockArea))
                dockAreas.Add(dockArea);
            if (!initializing)
                dockArea.Build();
        }

        internal void RefreshDockAreas()
        {
            if (initializing)
                return;
            foreach (UltraToolbarsDockArea dockArea in dockAreas)
                dockArea.Build();
        }

        /// <summary>Raises ToolClick for the root tool of the clicked instance.</summary>
        internal void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null)
                ToolClick(this, new ToolClickEventArgs(tool));
        }

        internal void OnToolValueChanged(ToolBase tool)
        {
            if (ToolValueChanged != null)
                ToolValueChanged(this, new ToolEventArgs(tool));
        }

        internal void OnAfterToolExitEditMode(ToolBase tool)
        {
            if (AfterToolExitEditMode != null)
                AfterToolExitEditMode(this, new AfterToolExitEditModeEventArgs(tool.RootTool));
        }

        public System.Drawing.Size ImageSizeLarge { get; set; }

        public void ResetAppearance()
        {
            Appearance = null;
        }

        public void ResetDockAreaAppearance()
        {
            DockAreaAppearance = null;
        }

        public void ResetDockWithinContainer()
        {
            DockWithinContainer = null;
        }
    }
}
