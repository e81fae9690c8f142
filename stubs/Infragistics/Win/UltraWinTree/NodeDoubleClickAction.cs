// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.NodeDoubleClickAction (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum NodeDoubleClickAction
    {
        Default, None, ToggleExpansion
    }
}
