// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinToolbars
{
    public enum RuntimeCustomizationOptions
    {
        Default, None, All
    }
}
