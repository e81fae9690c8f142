using System.Drawing.Printing;
using System.Windows.Forms;

namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Print dialog that owns the document to print: when the user confirms, the document is
    /// printed and each page is drawn by the PrintPage handlers.
    /// </summary>
    public class DRARINIXPrintDialog
    {
        private readonly PrintDocument m_document = new PrintDocument();

        public string DocumentName
        {
            get { return m_document.DocumentName; }
            set { m_document.DocumentName = value; }
        }

        public event PrintPageEventHandler PrintPage
        {
            add { m_document.PrintPage += value; }
            remove { m_document.PrintPage -= value; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = m_document;
                dialog.UseEXDialog = true;
                DialogResult result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    try
                    {
                        m_document.Print();
                    }
                    catch (InvalidPrinterException e)
                    {
                        GeneralUI.ActivateErrorMsgWnd(owner, "Print", "Print Error", e.Message);
                    }
                }
                return result;
            }
        }
    }
}
