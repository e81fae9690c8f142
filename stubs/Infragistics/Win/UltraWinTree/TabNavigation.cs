// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.TabNavigation (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum TabNavigation
    {
        Default, NextCell, NextControl, NextColumn
    }
}
