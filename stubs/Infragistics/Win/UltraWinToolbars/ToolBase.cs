// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolBase (commercial WinForms library, served by no registry).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A tool of a toolbars manager. The manager holds the root tool of each key; a toolbar holds
    /// instances that share the root tool's SharedProps once both are in the manager.
    /// </summary>
    public abstract class ToolBase
    {
        private SharedProps sharedProps = new SharedProps();
        private InstanceProps instanceProps;

        protected ToolBase(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public object Tag { get; set; }

        /// <summary>Whether the tool is being edited (its drop down or text has the focus).</summary>
        public bool IsActiveTool { get; internal set; }

        /// <summary>The manager this tool belongs to (set when it is added to the manager or one of its toolbars).</summary>
        private UltraToolbarsManager toolbarsManager;

        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            internal set
            {
                toolbarsManager = value;
                OnManagerSet();
            }
        }

        /// <summary>The toolbar, menu or manager whose tools collection holds this tool.</summary>
        public object Owner { get; internal set; }

        /// <summary>Where the tool was last shown, in its toolbar's coordinates.</summary>
        public Rectangle Bounds { get; internal set; }

        public int Height
        {
            get { return Bounds.Height; }
        }

        public int WidthResolved
        {
            get { return Bounds.Width; }
        }

        public AccessibleRole AccessibleRoleResolved
        {
            get { return this is PopupMenuTool ? AccessibleRole.MenuItem : AccessibleRole.PushButton; }
        }

        internal virtual void OnManagerSet()
        {
        }

        /// <summary>The root tool of this key in the manager (this tool when it is the root or not in a manager).</summary>
        public ToolBase RootTool
        {
            get
            {
                ToolBase root = ToolbarsManager == null ? null : ToolbarsManager.Tools[Key];
                return root ?? this;
            }
        }

        public SharedProps SharedProps
        {
            get { return RootTool == this ? sharedProps : RootTool.SharedProps; }
        }

        public SharedProps SharedPropsInternal
        {
            get { return SharedProps; }
        }

        public InstanceProps InstanceProps
        {
            get { return instanceProps ?? (instanceProps = new InstanceProps()); }
        }

        public InstanceProps InstancePropsInternal
        {
            get { return InstanceProps; }
        }
    }
}
