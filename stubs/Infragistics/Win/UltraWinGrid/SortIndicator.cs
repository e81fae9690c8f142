// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.SortIndicator (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum SortIndicator
    {
        Default, None, Ascending, Descending, Disabled
    }
}
