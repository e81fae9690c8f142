// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewMainColumn (commercial WinForms library, served by no registry): the column of the items' own text.
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewMainColumn : UltraListViewColumnBase
    {
    }
}
