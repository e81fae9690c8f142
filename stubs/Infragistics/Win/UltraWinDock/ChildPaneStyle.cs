// Stand-in for Infragistics' Infragistics.Win.UltraWinDock.ChildPaneStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinDock
{
    public enum ChildPaneStyle
    {
        Default, HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup
    }
}
