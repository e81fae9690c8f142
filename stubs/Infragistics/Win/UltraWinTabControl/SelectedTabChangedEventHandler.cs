// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTabControl
{
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
}
