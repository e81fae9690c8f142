using System.ComponentModel;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents
{
    /// <summary>
    /// Support page viewer built on the web page document. Recent-page recording is switched off
    /// and the document reports itself as the support type.
    /// </summary>
    public class SupportDocument : WebPageDocument, IDocument
    {
        IContainer components;
        ///<summary>
        ///A constructor that intializes the control
        ///</summary>
        public SupportDocument() :
            base()
        {
            InitializeComponent();
        }

        ///<summary>
        ///A constructor that intializes the control with the input url, new window name and the flag to determine whether
        ///the web page is to be shown with the web document specific items like favourites, home page and navigation keys.
        ///</summary>
        ///<param name="sInputUrlPath">The path where the document is located</param>
        ///<param name="newWndDocName">The name to be given to the new document - this is to support the 
        ///scenario where the user can open multiple url in separate windows by having the Url and 
        ///name value key pairs as the input parameters else the name can be blank</param>
        ///<param name="hideWebItems">The flag to determine whether the web document specific items are to 
        ///be shown or hidden</param>
        public SupportDocument(string sInputUrlPath, string newWndDocName, bool hideWebItems)
            : base(sInputUrlPath, newWndDocName, hideWebItems)
        {
            InitializeComponent();
        }

        ///<summary>
        /// This function performs the form closing tasks when the application is closed.
        ///</summary>
        ///<param name="sender">Sender of the event</param>
        ///<param name="e">Arguemnts containing the event details</param>
        public void FormClosingMethod(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }


        ///<summary>
        ///  When this function is called , it performs the actions required before
        ///  when the provided URL is being checked if its needed to be present in Recent Pages.
        ///</summary>
        ///<param name="sURL">The URL string against which checking needs to be done</param>
        public override bool CheckForSaveInRecentPages(string sURL)
        {
            // Support pages are never offered for the recent pages list, whatever the URL.
            return false;
        }


        ///<summary>
        /// When this function is called, returns the type of the document.
        ///</summary>
        public short GetDocumentType()
        {
            return DOCUMENTTYPE.SUPPORT;
        }

        /// <summary>
        /// The container is created in InitializeComponent and owned here. It is released before
        /// the base class disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
