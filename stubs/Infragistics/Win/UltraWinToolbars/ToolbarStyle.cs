// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.ToolbarStyle (commercial WinForms library, served by no registry): the values its callers use.
namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolbarStyle
    {
        Default, Office2000, OfficeXP, Office2003, Office2007, VisualStudio2005, Office2010, Plain
    }
}
