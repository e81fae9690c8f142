// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.AllowColMoving (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowColMoving
    {
        Default, NotAllowed, WithinBand, WithinGroup
    }
}
