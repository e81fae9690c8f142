// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ClickCellEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
}
