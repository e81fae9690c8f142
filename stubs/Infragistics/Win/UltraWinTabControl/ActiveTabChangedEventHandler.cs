// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTabControl
{
    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);
}
