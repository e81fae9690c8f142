// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.AllowCellEdit (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    public enum AllowCellEdit
    {
        Default,
        Disabled,
        ReadOnly,
        Full
    }
}
