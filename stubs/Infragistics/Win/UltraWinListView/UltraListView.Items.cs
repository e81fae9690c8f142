// Stand-in for Infragistics' UltraListView (commercial WinForms library, served by no registry): the selected and active items, item
// activation (double click or Enter) and check box changes.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public partial class UltraListView
    {
        public event ItemActivatedEventHandler ItemActivated;
        public event ItemCheckStateChangedEventHandler ItemCheckStateChanged;

        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>The selected items; adding or removing one selects or clears it in the list.</summary>
        public new UltraListViewSelectedItemsCollection SelectedItems
        {
            get { return new UltraListViewSelectedItemsCollection(this); }
        }

        /// <summary>The current item (the list's selected one).</summary>
        public UltraListViewItem ActiveItem
        {
            // Here the active item is simply the selected one, so setting it changes the
            // selection. Infragistics keeps the active item apart from the selected items.
            get { return SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : items.IndexOf(value); }
        }

        internal void OnItemCheckStateChanged(UltraListViewItem item)
        {
            if (ItemCheckStateChanged != null)
                ItemCheckStateChanged(this, new ItemCheckStateChangedEventArgs(item));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            RaiseItemActivated();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
                RaiseItemActivated();
        }

        private void RaiseItemActivated()
        {
            UltraListViewItem item = ActiveItem;
            if (item != null && ItemActivated != null)
                ItemActivated(this, new ItemActivatedEventArgs(item));
        }
    }

    /// <summary>The list view's selected items.</summary>
    public class UltraListViewSelectedItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly UltraListView owner;

        internal UltraListViewSelectedItemsCollection(UltraListView owner)
        {
            this.owner = owner;
        }

        private List<UltraListViewItem> Items()
        {
            List<UltraListViewItem> selected = new List<UltraListViewItem>();
            foreach (int index in owner.SelectedIndices)
                if (index < owner.Items.Count)
                    selected.Add(owner.Items[index]);
            return selected;
        }

        public int Count
        {
            get { return owner.SelectedIndices.Count; }
        }

        public UltraListViewItem this[int index]
        {
            get { return Items()[index]; }
        }

        public bool Contains(UltraListViewItem item)
        {
            return Items().Contains(item);
        }

        public void Add(UltraListViewItem item)
        {
            int index = owner.Items.IndexOf(item);
            if (index >= 0)
                owner.SetSelected(index, true);
        }

        public void Clear()
        {
            owner.ClearSelected();
        }

        public IEnumerator<UltraListViewItem> GetEnumerator()
        {
            return Items().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
