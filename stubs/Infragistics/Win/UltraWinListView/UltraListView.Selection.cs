// Stand-in for Infragistics' UltraListView (commercial WinForms library, served by no registry): the selection change event.
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinListView
{
    public partial class UltraListView
    {
        /// <summary>Raised when the selected items change, with the items now selected.</summary>
        public event ItemSelectionChangedEventHandler ItemSelectionChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (ItemSelectionChanged == null)
                return;
            List<UltraListViewItem> selected = new List<UltraListViewItem>();
            foreach (int index in SelectedIndices)
                if (index < items.Count)
                    selected.Add(items[index]);
            ItemSelectionChanged(this, new ItemSelectionChangedEventArgs(selected));
        }
    }
}
