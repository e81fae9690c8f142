/*
 * Plain data holder pairing a WPF ListViewItem with a name and an identifier string.
 */
#region using

using System.Windows.Controls;

#endregion using

namespace DRARINIX.TalviNix
{
    public class ViewModel
    {
        public ListViewItem ListViewItm { get; set; }
        public string ItemName { get; set; }
        public string UniqueId { get; set; }
    }
}
