// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.ColumnSetGeneratedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTree
{
    public delegate void ColumnSetGeneratedEventHandler(object sender, ColumnSetGeneratedEventArgs e);
}
