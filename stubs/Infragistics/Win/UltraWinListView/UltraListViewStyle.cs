// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle
    {
        List,
        Details,
        Icons,
        SingleColumn,
        Thumbnails,
        Tiles,
    }
}
