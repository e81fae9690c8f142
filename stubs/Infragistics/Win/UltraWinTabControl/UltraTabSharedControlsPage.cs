// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage (commercial WinForms library, served by no registry).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>Holds controls shown on every page of a tab control.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
        public UltraTabSharedControlsPage()
        {
        }
    }
}
