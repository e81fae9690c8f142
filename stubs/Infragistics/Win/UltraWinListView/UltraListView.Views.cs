// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListView (commercial WinForms library, served by no registry): columns, shared appearances,
// view settings, item events and paging of the list view stand-in.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public partial class UltraListView
    {
        private readonly UltraListViewMainColumn mainColumn = new UltraListViewMainColumn();
        private readonly UltraListViewSubItemColumnsCollection subItemColumns = new UltraListViewSubItemColumnsCollection();
        private readonly AppearancesCollection appearances = new AppearancesCollection();
        private readonly UltraListViewDetailsSettings viewSettingsDetails = new UltraListViewDetailsSettings();
        private readonly UltraListViewIconsSettings viewSettingsIcons = new UltraListViewIconsSettings();
        private readonly UltraListViewThumbnailsSettings viewSettingsThumbnails = new UltraListViewThumbnailsSettings();
        private readonly UltraListViewTilesSettings viewSettingsTiles = new UltraListViewTilesSettings();
        private readonly UIElement uiElement = new UIElement();

        public event ItemDoubleClickEventHandler ItemDoubleClick;
        public event ToolTipDisplayingEventHandler ToolTipDisplaying;
        public event EventHandler ViewChanged;

        public UltraListViewMainColumn MainColumn { get { return mainColumn; } }
        public UltraListViewSubItemColumnsCollection SubItemColumns { get { return subItemColumns; } }
        public AppearancesCollection Appearances { get { return appearances; } }
        public UltraListViewDetailsSettings ViewSettingsDetails { get { return viewSettingsDetails; } }
        public UltraListViewIconsSettings ViewSettingsIcons { get { return viewSettingsIcons; } }
        public UltraListViewThumbnailsSettings ViewSettingsThumbnails { get { return viewSettingsThumbnails; } }
        public UltraListViewTilesSettings ViewSettingsTiles { get { return viewSettingsTiles; } }

        /// <summary>The control's drawn area (a list box shows no column headers).</summary>
        public UIElement UIElement
        {
            // Returns one shared element whose Rect is the client area and which has no child
            // elements for items or headers, unlike the Infragistics element tree.
            get
            {
                uiElement.Rect = ClientRectangle;
                return uiElement;
            }
        }

        public UltraListViewItem ItemFromPoint(Point point, bool ignoreItemsOutsideClientArea)
        {
            // The second argument is ignored here, while the Infragistics overload uses it to
            // decide whether items outside the client area count.
            return ItemFromPoint(point);
        }

        public void PerformAction(UltraListViewAction action, bool shift, bool control)
        {
            if (Items.Count == 0)
                return;
            int visible = Math.Max(1, ClientSize.Height / Math.Max(1, ItemHeight));
            // Only FirstPage, LastPage and ExtendedPageDown do anything, and they only scroll;
            // shift and control are ignored and other actions do nothing, while the Infragistics
            // control carries out every action.
            switch (action)
            {
                case UltraListViewAction.FirstPage:
                    TopIndex = 0;
                    break;
                case UltraListViewAction.LastPage:
                    TopIndex = Items.Count - 1;
                    break;
                case UltraListViewAction.ExtendedPageDown:
                    TopIndex = Math.Min(Items.Count - 1, TopIndex + visible);
                    break;
            }
        }

        protected virtual void OnViewChanged(EventArgs e)
        {
            if (ViewChanged != null)
                ViewChanged(this, e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            UltraListViewItem item = ItemFromPoint(e.Location);
            if (item != null && ItemDoubleClick != null)
                ItemDoubleClick(this, new ItemDoubleClickEventArgs(item));
        }

        internal bool OnToolTipDisplaying(UltraListViewItem item)
        {
            ToolTipDisplayingEventArgs e = new ToolTipDisplayingEventArgs(item);
            if (ToolTipDisplaying != null)
                ToolTipDisplaying(this, e);
            return !e.Cancel;
        }
    }
}
