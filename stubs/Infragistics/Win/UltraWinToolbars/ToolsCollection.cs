// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars tools collections (commercial WinForms library, served by no registry).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>The tools of a manager or toolbar, reached by index or key.</summary>
    public class ToolsCollection : List<ToolBase>
    {
        public new ToolEnumerator GetEnumerator()
        {
            return new ToolEnumerator(base.GetEnumerator());
        }

        private readonly UltraToolbarsManager manager;
        private readonly UltraToolbar toolbar;
        private readonly PopupMenuTool menu;
        private readonly RibbonGroup group;

        internal ToolsCollection(UltraToolbarsManager manager, UltraToolbar toolbar)
        {
            this.manager = manager;
            this.toolbar = toolbar;
        }

        internal ToolsCollection(PopupMenuTool menu)
        {
            this.menu = menu;
        }

        internal ToolsCollection(RibbonGroup group)
        {
            this.group = group;
        }

        /// <summary>The manager of the tools: the owner itself, or the manager of the owning toolbar.</summary>
        internal UltraToolbarsManager Manager
        {
            get { return manager ?? (toolbar != null ? toolbar.Manager : menu != null ? menu.ToolbarsManager : group != null && group.Tab != null && group.Tab.Ribbon != null ? group.Tab.Ribbon.Manager : null); }
        }

        /// <summary>The tool with the key; null when there is none.</summary>
        public ToolBase this[string key]
        {
            get { return Find(tool => tool.Key == key); }
        }

        public bool Exists(string key)
        {
            return this[key] != null;
        }

        public new void Add(ToolBase tool)
        {
            base.Add(tool);
            tool.Owner = (object)toolbar ?? (object)menu ?? manager;
            if (Manager != null)
            {
                tool.ToolbarsManager = Manager;
                Manager.RefreshDockAreas();
            }
        }

        /// <summary>Adds an instance of the manager's root tool of the key.</summary>
        public ToolBase AddTool(string key)
        {
            ToolBase tool = Manager.Tools[key];
            base.Add(tool);
            Manager.RefreshDockAreas();
            return tool;
        }

        public new void AddRange(IEnumerable<ToolBase> tools)
        {
            foreach (ToolBase tool in tools)
                Add(tool);
        }
    }
}
