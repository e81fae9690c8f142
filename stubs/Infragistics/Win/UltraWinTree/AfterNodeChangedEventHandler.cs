// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
}
