// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.GrabHandleStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinToolbars
{
    public enum GrabHandleStyle
    {
        Default, None, Office2000, OfficeXP, Hidden
    }
}
