// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.CellEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public delegate void CellEventHandler(object sender, CellEventArgs e);
}
