// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewItem (commercial WinForms library, served by no registry): an
// item's check box, enabled and visible states, and its position.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public partial class UltraListViewItem
    {
        private CheckState checkState;

        public UltraListViewItem(object value)
            : this(value, null)
        {
        }

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems, Appearance appearance)
            : this(value, subItems)
        {
            this.appearance = appearance;
        }

        /// <summary>The item's check box; a change raises the list view's ItemCheckStateChanged.</summary>
        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value)
                    return;
                checkState = value;
                if (Control != null)
                {
                    Control.Invalidate();
                    Control.OnItemCheckStateChanged(this);
                }
            }
        }

        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;

        public bool Selected
        {
            get { return Control != null && Control.SelectedItems.Contains(this); }
        }

        public int Index
        {
            get { return Control == null ? -1 : Control.Items.IndexOf(this); }
        }
    }
}
