// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridAction (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraGridAction
    {
        EnterEditMode, ExitEditMode
    }
}
