// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemActivatedEventArgs (commercial WinForms library, served by no registry): the list item that became active.
using System;

namespace Infragistics.Win.UltraWinListView
{
    public class ItemActivatedEventArgs : EventArgs
    {
        public ItemActivatedEventArgs(UltraListViewItem item)
        {
            Item = item;
        }

        public UltraListViewItem Item { get; private set; }
    }
}
