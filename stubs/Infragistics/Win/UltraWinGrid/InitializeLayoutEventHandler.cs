// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
}
