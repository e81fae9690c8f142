// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.TreeEventIds (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    public enum TreeEventIds
    {
        AfterSelect,
    }
}
