// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListView (commercial WinForms library, served by no registry): a WinForms
// list box showing UltraListViewItems.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public partial class UltraListView : ListBox, ISupportInitialize
    {
        private readonly UltraListViewItemsCollection items;
        private readonly UltraListViewItemSettings itemSettings = new UltraListViewItemSettings();
        private readonly UltraListViewListSettings viewSettingsList = new UltraListViewListSettings();
        private readonly Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();

        public UltraListView()
        {
            items = new UltraListViewItemsCollection(this);
            // Like the list view it stands in for, several items can be selected (extended selection).
            SelectionMode = SelectionMode.MultiExtended;
        }

        public new UltraListViewItemsCollection Items
        {
            get { return items; }
        }

        public UltraListViewItemSettings ItemSettings
        {
            get { return itemSettings; }
        }

        public UltraListViewListSettings ViewSettingsList
        {
            get { return viewSettingsList; }
        }

        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
        {
            get { return scrollBarLook; }
        }

        public Appearance Appearance { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public UltraListViewStyle View { get; set; }

        public UltraListViewItem ItemFromPoint(Point point)
        {
            int index = IndexFromPoint(point);
            return index >= 0 && index < items.Count ? items[index] : null;
        }

        public UltraListViewItem ItemFromPoint(int x, int y)
        {
            return ItemFromPoint(new Point(x, y));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
