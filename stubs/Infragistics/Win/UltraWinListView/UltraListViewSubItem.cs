// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewSubItem (commercial WinForms library, served by no registry): a value of an item in a sub item column.
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewSubItem
    {
        public object Value { get; set; }
    }
}
