// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.AllowColSwapping (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowColSwapping
    {
        Default, NotAllowed, WithinBand, WithinGroup
    }
}
