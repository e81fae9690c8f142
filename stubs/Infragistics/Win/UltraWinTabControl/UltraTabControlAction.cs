// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTabControlAction (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlAction
    {
        SelectNextTab, SelectPrevTab, SelectFirstTab, SelectLastTab, SelectNextTabPage = SelectNextTab, SelectCurrentTabItemNext = SelectNextTab
    }
}
