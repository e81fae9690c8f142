using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// The metadata manager's print preview: the document in a document viewer, whose toolbar
    /// prints it.
    /// </summary>
    public class PrintPreview : Window
    {
        private readonly DocumentViewer m_viewer = new DocumentViewer();

        public PrintPreview()
        {
            Title = "Print Preview";
            Width = 800;
            Height = 600;
            Content = m_viewer;
        }

        public IDocumentPaginatorSource Document
        {
            get { return m_viewer.Document; }
            set { m_viewer.Document = value; }
        }
    }
}
