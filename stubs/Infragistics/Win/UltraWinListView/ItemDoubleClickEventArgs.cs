// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemDoubleClickEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinListView
{
    public class ItemDoubleClickEventArgs : EventArgs
    {
        public ItemDoubleClickEventArgs(UltraListViewItem item)
        {
            Item = item;
        }

        public UltraListViewItem Item { get; private set; }
    }
}
