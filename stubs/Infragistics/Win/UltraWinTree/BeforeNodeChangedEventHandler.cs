// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
}
