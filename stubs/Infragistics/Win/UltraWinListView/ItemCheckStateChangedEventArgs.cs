// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventArgs (commercial WinForms library, served by no registry): the list item whose check box changed.
using System;

namespace Infragistics.Win.UltraWinListView
{
    public class ItemCheckStateChangedEventArgs : EventArgs
    {
        public ItemCheckStateChangedEventArgs(UltraListViewItem item)
        {
            Item = item;
        }

        public UltraListViewItem Item { get; private set; }
    }
}
