// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTabControl
{
    public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);
}
