// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
}
