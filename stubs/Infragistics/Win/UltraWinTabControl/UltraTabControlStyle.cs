// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTabControlStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle
    {
        Default, Flat, Wizard, Office2007Ribbon, VisualStudio2005, PropertyPage, Office2003, Office2010Ribbon,
        // Values the feature tools (002) set.
        ButtonAreaIndentJoined = 100,
        IE,
        WindowsXPCommandArea,
        // Values the analysis tools (002) set.
        PropertyPageFlat, VisualStudio,
    }
}
