// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewItemsCollection (commercial WinForms library, served by no
// registry): the items, kept in step with the list box that shows them.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewItemsCollection : List<UltraListViewItem>
    {
        private readonly ListBox owner;

        public UltraListViewItemsCollection(ListBox owner)
        {
            this.owner = owner;
        }

        /// <summary>The list view of the items.</summary>
        public UltraListView Control
        {
            get { return owner as UltraListView; }
        }

        public UltraListViewItem Add(string key, object value)
        {
            UltraListViewItem item = new UltraListViewItem(value, null);
            item.Key = key;
            Add(item);
            return item;
        }

        /// <summary>The item with the key, or null.</summary>
        public UltraListViewItem this[string key]
        {
            get { return Find(item => item.Key == key); }
        }

        public new void Remove(UltraListViewItem item)
        {
            base.Remove(item);
            owner.Items.Remove(item);
        }

        public new void RemoveAt(int index)
        {
            Remove(this[index]);
        }

        public bool Exists(string key)
        {
            return Find(item => item.Key == key) != null;
        }

        public new void Add(UltraListViewItem item)
        {
            item.Control = Control;
            base.Add(item);
            owner.Items.Add(item);
        }

        public new void AddRange(IEnumerable<UltraListViewItem> items)
        {
            foreach (UltraListViewItem item in items)
                Add(item);
        }

        public new void Clear()
        {
            base.Clear();
            owner.Items.Clear();
        }
    }
}
