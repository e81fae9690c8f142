// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTabsCollection (commercial WinForms library, served by no registry).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>The tabs of a tab control, reached by index or key.</summary>
    public class UltraTabsCollection : List<UltraTab>
    {
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            this.owner = owner;
        }

        /// <summary>The tab with the key; null when there is none.</summary>
        public UltraTab this[string key]
        {
            get { return Find(tab => tab.Key == key); }
        }

        public bool Exists(string key)
        {
            return this[key] != null;
        }

        public new void Add(UltraTab tab)
        {
            base.Add(tab);
            tab.TabControl = owner;
            owner.OnTabsChanged();
        }

        public UltraTab Add(string key, string text)
        {
            UltraTab tab = new UltraTab(key, text);
            Add(tab);
            return tab;
        }

        public new void AddRange(IEnumerable<UltraTab> tabs)
        {
            foreach (UltraTab tab in tabs)
                Add(tab);
        }

        public new bool Remove(UltraTab tab)
        {
            bool removed = base.Remove(tab);
            if (removed)
            {
                tab.TabControl = null;
                owner.OnTabRemoved(tab);
            }
            return removed;
        }
    }
}
