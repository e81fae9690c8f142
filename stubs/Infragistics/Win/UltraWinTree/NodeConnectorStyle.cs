// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.NodeConnectorStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum NodeConnectorStyle
    {
        Default, None, Dotted, Solid, Dashed, Inset
    }
}
