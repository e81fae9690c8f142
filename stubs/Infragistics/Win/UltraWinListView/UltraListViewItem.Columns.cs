// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewItem (commercial WinForms library, served by no registry): an item's sub items and its list view.
namespace Infragistics.Win.UltraWinListView
{
    public partial class UltraListViewItem
    {
        public UltraListViewItem()
        {
        }

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems)
        {
            Value = value;
            SubItems = subItems ?? new UltraListViewSubItem[0];
        }

        public UltraListViewSubItem[] SubItems { get; private set; }

        /// <summary>The list view that shows the item.</summary>
        public UltraListView Control { get; internal set; }

        /// <summary>Makes the item the list view's current item.</summary>
        public void Activate()
        {
            if (Control != null)
                Control.SelectedIndex = Control.Items.IndexOf(this);
        }
    }
}
