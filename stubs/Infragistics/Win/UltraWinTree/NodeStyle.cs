// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.NodeStyle (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    public enum NodeStyle
    {
        Default,
        Standard,
        CheckBox,
        CheckBoxTriState,
        OptionButton
    }
}
