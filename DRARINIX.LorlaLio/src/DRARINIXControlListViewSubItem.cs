using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>A sub item of a DRARINIXControlListView that can show a control in its cell.</summary>
    public class DRARINIXControlListViewSubItem : ListViewItem.ListViewSubItem
    {
        /// <summary>The control shown in the cell, or null.</summary>
        public Control GetControl { get; internal set; }
    }
}
