// Stand-in for Infragistics' Infragistics.Win.UltraWinDock.UnpinnedTabHoverAction (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinDock
{
    public enum UnpinnedTabHoverAction
    {
        Default, None, Flyout
    }
}
