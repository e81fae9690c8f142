using System;
using System.Windows.Forms;
using System.ComponentModel;

using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents
{
    /// <summary>
    /// HelpDocument class extends the WebPageDocument class for help pages; the pages it loads are
    /// not saved in the recent pages list
    /// </summary>
    public class HelpDocument : WebPageDocument, IDocument
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The private constructor skips the base setup with a URL, so instances from outside the
        /// class always go through the three-argument constructor.
        /// </summary>
        private HelpDocument()
        {
            InitializeComponent();
        }
        ///<summary>
        /// Overloaded constructor
        ///
        /// sInputUrlPath: This is an optional parameter. If it is not defined, then it is the empty address
        /// bar window.
        /// 
        /// If sInputURLPath is defined, then it will open the url automatically, but will hide the address bar
        /// 
        /// If sInputURLPath and newWndDocName is defined, then it will open the url automatically with 
        /// customized document name in the tab, but will hide the address bar
        /// </summary>  
        public HelpDocument(String sInputUrlPath, String newWndDocName, Boolean hideWebItems)
            : base(sInputUrlPath, newWndDocName, hideWebItems)
        {
            // The base constructor has already loaded the URL and set the name; this call only
            // creates the component container used by Dispose.
            InitializeComponent();
        }

        public void FormClosingMethod(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// Returning false keeps every page this document opens, including the constructor URL, out
        /// of the recent-pages list.
        /// </summary>
        public override Boolean CheckForSaveInRecentPages(String sURL)
        {
            //do not save any of the loaded pages in recent pages list
            return false;
        }

        /// <summary>
        /// This hides the base method rather than overriding it, so a call made through a
        /// WebPageDocument reference returns BROWSER.
        /// </summary>
        public new Int16 GetDocumentType()
        {
            return DOCUMENTTYPE.HELP;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
