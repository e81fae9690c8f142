using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTabControl;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Base of the panes a pane container shows as tabs: panel1 is the tab page that holds the
    /// pane's content, and the container hands the pane its current document.
    /// </summary>
    public class DRARINIXBasePane : UserControl
    {
        protected UltraTabPageControl panel1;
        private IDocument m_currentDocument;

        public DRARINIXBasePane()
        {
            panel1 = new UltraTabPageControl();
            panel1.Dock = DockStyle.Fill;
            panel1.Name = "panel1";
            Controls.Add(panel1);
        }

        public void SetCurrentDocument(IDocument document)
        {
            m_currentDocument = document;
        }
    }
}
