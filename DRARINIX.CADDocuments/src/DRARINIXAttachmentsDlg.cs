using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// The Attachments dialog of a 3D document: shows the document's attachments list and adds
    /// files to it (the document stores them in its ES3D project). The list stays the
    /// document's; the document takes it back when the dialog closes.
    /// </summary>
    public class DRARINIXAttachmentsDlg : Form
    {
        private readonly CADDocumentBase m_document;
        private readonly Button m_addButton = new Button();
        private readonly Button m_okButton = new Button();
        private readonly Button m_cancelButton = new Button();
        private readonly Panel m_buttonPanel = new Panel();

        public DRARINIXAttachmentsDlg(IDocument document, DRARINIXListView attachmentsList)
        {
            m_document = document as CADDocumentBase;
            Text = "Attachments";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 280);

            m_addButton.Text = "Add...";
            m_addButton.SetBounds(8, 6, 75, 25);
            m_addButton.Click += (s, e) => AddFiles();
            m_okButton.Text = "OK";
            m_okButton.SetBounds(196, 6, 75, 25);
            m_okButton.DialogResult = DialogResult.OK;
            m_cancelButton.Text = "Cancel";
            m_cancelButton.SetBounds(277, 6, 75, 25);
            m_cancelButton.DialogResult = DialogResult.Cancel;
            m_buttonPanel.Dock = DockStyle.Bottom;
            m_buttonPanel.Height = 38;
            m_buttonPanel.Controls.AddRange(new Control[] { m_addButton, m_okButton, m_cancelButton });
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;

            attachmentsList.Dock = DockStyle.Fill;
            attachmentsList.Visible = true;
            Controls.Add(attachmentsList);
            Controls.Add(m_buttonPanel);
        }

        /// <summary>Asks for files and attaches each to the document.</summary>
        private void AddFiles()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = "All Files (*.*)|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK || m_document == null)
                    return;
                foreach (string file in dialog.FileNames)
                {
                    if (!m_document.IsAnAttachment(file))
                        m_document.AddToAttachListView(file);
                }
            }
        }
    }
}
