// Stand-in for Infragistics' Infragistics.Win.EmbeddableElementDisplayStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win
{
    public enum EmbeddableElementDisplayStyle
    {
        Default, Standard, Office2000, Office2003, Office2007, VisualStudio2005, WindowsVista, OfficeXPLunaNoBorders,
        // Values the feature tools (002) set.
        Flat = 100,
        // Values the CAD documents (001) set.
        FlatBorderless,
    }
}
