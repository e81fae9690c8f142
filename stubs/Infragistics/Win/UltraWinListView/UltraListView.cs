// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListView (commercial WinForms library, served by no registry): a WinForms
// list box showing UltraListViewItems.
using System;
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
            viewSettingsList.Owner = this;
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
        /// <summary>
        /// Hides ListBox.BorderStyle and is only stored, so the drawn border never follows it,
        /// unlike the Infragistics control.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// View and the view settings are only stored here, and the control always shows a
        /// single-column list box, where Infragistics draws details, icons, tiles and other views.
        /// </summary>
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

        /// <summary>Draws an item of a list with check boxes: its check box, then its text.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= items.Count)
                return;
            UltraListViewItem item = items[e.Index];
            e.DrawBackground();
            int box = Math.Min(13, e.Bounds.Height);
            Rectangle check = new Rectangle(e.Bounds.Left + 1, e.Bounds.Top + (e.Bounds.Height - box) / 2, box, box);
            ButtonState state = item.CheckState == CheckState.Checked ? ButtonState.Checked : item.CheckState == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
            ControlPaint.DrawCheckBox(e.Graphics, check, item.Enabled ? state | ButtonState.Flat : state | ButtonState.Inactive | ButtonState.Flat);
            Rectangle text = new Rectangle(check.Right + 3, e.Bounds.Top, e.Bounds.Right - check.Right - 3, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, item.Text, e.Font, text, item.Enabled ? e.ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }

        /// <summary>A click on an item's check box turns it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            UltraListViewItem item = viewSettingsList.CheckBoxStyle == CheckBoxStyle.CheckBox && e.Button == MouseButtons.Left && e.X <= 14 ? ItemFromPoint(e.Location) : null;
            if (item != null && item.Enabled)
                item.CheckState = item.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            base.OnMouseDown(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
