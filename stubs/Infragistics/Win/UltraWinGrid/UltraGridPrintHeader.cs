// Stand-in for the page header of Infragistics' UltraGridPrintDocument (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridPrintHeader
    {
        public Appearance Appearance { get; set; }
        public string TextLeft { get; set; }
        public string TextCenter { get; set; }
    }
}
