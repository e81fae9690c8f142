// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.SpinButtonClickEventHandler (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinEditors
{
    public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);
}
