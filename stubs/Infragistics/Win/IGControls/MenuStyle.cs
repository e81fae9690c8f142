// Stand-in for Infragistics' Infragistics.Win.IGControls.MenuStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.IGControls
{
    public enum MenuStyle
    {
        Default, Standard, OfficeXp, Office2003, VisualStudio2005, ExplorerBar,
        // Values the CAD documents (001) set.
        OfficeXP,
        // Values the feature tools (002) set.
        Office2007 = 100,
    }
}
