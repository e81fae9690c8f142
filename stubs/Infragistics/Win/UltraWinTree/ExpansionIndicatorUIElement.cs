// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.ExpansionIndicatorUIElement (commercial WinForms library, served by no registry): the plus/minus box of a node.
namespace Infragistics.Win.UltraWinTree
{
    public class ExpansionIndicatorUIElement : UIElement
    {
    }
}
