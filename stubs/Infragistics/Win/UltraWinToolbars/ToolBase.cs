// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolBase (commercial WinForms library, served by no registry).
using System;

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

        /// <summary>The manager this tool belongs to (set when it is added to the manager or one of its toolbars).</summary>
        public UltraToolbarsManager ToolbarsManager { get; internal set; }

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
