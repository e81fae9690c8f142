// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.RibbonTabCollection (commercial WinForms library,
// served by no registry): the ribbon's tabs by key.
using System.Collections.ObjectModel;

namespace Infragistics.Win.UltraWinToolbars
{
    public class RibbonTabCollection : KeyedCollection<string, RibbonTab>
    {
        private readonly Ribbon owner;

        internal RibbonTabCollection(Ribbon owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RibbonTab item)
        {
            item.Ribbon = owner;
            base.InsertItem(index, item);
        }

        protected override string GetKeyForItem(RibbonTab item)
        {
            return item.Key;
        }

        public bool Exists(string key)
        {
            return key != null && Contains(key);
        }

        public RibbonTab Add(string key)
        {
            RibbonTab tab = new RibbonTab(key);
            Add(tab);
            return tab;
        }
    }
}
