// Stand-in for Infragistics' Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement (commercial WinForms library, served by no registry): a scroll bar of a control.
namespace Infragistics.Win.UltraWinScrollBar
{
    public class ScrollBarUIElement : UIElement
    {
    }
}
