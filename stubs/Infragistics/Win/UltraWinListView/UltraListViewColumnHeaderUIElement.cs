// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewColumnHeaderUIElement (commercial WinForms library, served by no registry): a column's header.
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewColumnHeaderUIElement : UIElement
    {
        public UltraListViewColumnBase Column { get; set; }
    }
}
