// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.HeaderClickAction (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum HeaderClickAction
    {
        Default, Select, SortSingle, SortMulti
    }
}
