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

        public new void Add(UltraListViewItem item)
        {
            base.Add(item);
            owner.Items.Add(item);
        }

        public new void Clear()
        {
            base.Clear();
            owner.Items.Clear();
        }
    }
}
