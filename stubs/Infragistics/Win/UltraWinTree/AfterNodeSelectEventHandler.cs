// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
}
