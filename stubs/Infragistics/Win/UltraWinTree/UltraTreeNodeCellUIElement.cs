// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeNodeCellUIElement (commercial WinForms library, served by no registry): the drawn cell of a tree node in a column.
namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNodeCellUIElement : UIElement
    {
    }
}
