// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTabPageControl (commercial WinForms library, served by no registry).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>The page a tab shows; only the selected tab's page is visible.</summary>
    public class UltraTabPageControl : Panel
    {
        public UltraTabPageControl()
        {
        }

        /// <summary>The tab whose page this is.</summary>
        public UltraTab Tab { get; internal set; }
    }
}
