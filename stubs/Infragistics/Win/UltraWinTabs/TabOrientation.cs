// Stand-in for Infragistics' Infragistics.Win.UltraWinTabs.TabOrientation (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation
    {
        Default, TopLeft, BottomLeft
    }
}
