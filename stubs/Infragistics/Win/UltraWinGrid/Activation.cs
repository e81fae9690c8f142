// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.Activation (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation
    {
        AllowEdit, ActivateOnly, NoEdit, Disabled
    }
}
