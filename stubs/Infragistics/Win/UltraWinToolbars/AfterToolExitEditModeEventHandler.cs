// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.AfterToolExitEditModeEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void AfterToolExitEditModeEventHandler(object sender, AfterToolExitEditModeEventArgs e);
}
