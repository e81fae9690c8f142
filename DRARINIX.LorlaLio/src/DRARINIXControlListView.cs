using System.Collections.Generic;
using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// A list view whose cells can hold controls (buttons, progress bars): each control is kept
    /// over its sub item's cell, inset by ControlPadding, as the list lays out, scrolls or repaints.
    /// </summary>
    public class DRARINIXControlListView : ListView
    {
        private const int WM_PAINT = 0x000F;

        public int ControlPadding { get; set; }

        public void AddControlToSubItem(Control control, DRARINIXControlListViewSubItem subItem)
        {
            subItem.GetControl = control;
            Controls.Add(control);
            PlaceControls();
        }

        public void RemoveControlFromSubItem(DRARINIXControlListViewSubItem subItem)
        {
            if (subItem.GetControl != null)
                Controls.Remove(subItem.GetControl);
            subItem.GetControl = null;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
                PlaceControls();
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            PlaceControls();
        }

        private void PlaceControls()
        {
            List<Control> placed = new List<Control>();
            foreach (ListViewItem item in Items)
            {
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                {
                    DRARINIXControlListViewSubItem subItem = sub as DRARINIXControlListViewSubItem;
                    if (subItem == null || subItem.GetControl == null)
                        continue;
                    placed.Add(subItem.GetControl);
                    System.Drawing.Rectangle bounds = subItem.Bounds;
                    bounds.Inflate(-ControlPadding, -ControlPadding);
                    if (subItem.GetControl.Bounds != bounds)
                        subItem.GetControl.Bounds = bounds;
                }
            }
            // The controls of items no longer in the list (cleared or removed) leave it.
            for (int i = Controls.Count - 1; i >= 0; i--)
                if (!placed.Contains(Controls[i]))
                    Controls.Remove(Controls[i]);
        }
    }
}
