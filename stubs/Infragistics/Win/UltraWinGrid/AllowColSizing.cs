// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.AllowColSizing (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowColSizing
    {
        Default, None, Free, Synchronized
    }
}
