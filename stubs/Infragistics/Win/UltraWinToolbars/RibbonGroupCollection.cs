// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.RibbonGroupCollection (commercial WinForms library,
// served by no registry): a tab's groups by key.
using System.Collections.ObjectModel;

namespace Infragistics.Win.UltraWinToolbars
{
    public class RibbonGroupCollection : KeyedCollection<string, RibbonGroup>
    {
        private readonly RibbonTab owner;

        internal RibbonGroupCollection(RibbonTab owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RibbonGroup item)
        {
            item.Tab = owner;
            base.InsertItem(index, item);
        }

        protected override string GetKeyForItem(RibbonGroup item)
        {
            return item.Key;
        }

        public bool Exists(string key)
        {
            return key != null && Contains(key);
        }

        public RibbonGroup Add(string key)
        {
            RibbonGroup group = new RibbonGroup(key);
            Add(group);
            return group;
        }
    }
}
