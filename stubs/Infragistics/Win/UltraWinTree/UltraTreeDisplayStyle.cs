// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTree
{
    public enum UltraTreeDisplayStyle
    {
        Default, Standard, WindowsVista, ClassicWindows
    }
}
