// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ItemSelectionChangedEventArgs (commercial WinForms library, served by no registry).
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinListView
{
    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(List<UltraListViewItem> selectedItems)
        {
            SelectedItems = selectedItems;
        }

        /// <summary>The items selected after the change.</summary>
        public List<UltraListViewItem> SelectedItems { get; private set; }
    }
}
