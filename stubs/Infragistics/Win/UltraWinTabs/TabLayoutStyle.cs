// Stand-in for Infragistics' Infragistics.Win.UltraWinTabs.TabLayoutStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTabs
{
    public enum TabLayoutStyle
    {
        Default, SingleRowAutoSize, SingleRowFixed, SingleRowSizeToFit, MultiRowAutoSize, MultiRowSizeToFit
    }
}
