// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolbarsCollection (commercial WinForms library, served by no registry).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>The toolbars of a manager, reached by index or key.</summary>
    public class ToolbarsCollection : List<UltraToolbar>
    {
        private readonly UltraToolbarsManager manager;

        internal ToolbarsCollection(UltraToolbarsManager manager)
        {
            this.manager = manager;
        }

        public UltraToolbar this[string key]
        {
            get { return Find(toolbar => toolbar.Key == key); }
        }

        public bool Exists(string key)
        {
            return this[key] != null;
        }

        public new void Add(UltraToolbar toolbar)
        {
            base.Add(toolbar);
            toolbar.Manager = manager;
            foreach (ToolBase tool in toolbar.Tools)
                tool.ToolbarsManager = manager;
            manager.RefreshDockAreas();
        }

        public new void AddRange(IEnumerable<UltraToolbar> toolbars)
        {
            foreach (UltraToolbar toolbar in toolbars)
                Add(toolbar);
        }
    }
}
