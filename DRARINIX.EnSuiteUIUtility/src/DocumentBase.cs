using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Base of every document window: an MDI child of the application shell that holds the
    /// document's name, state and tab settings, and the feature tool active in it.
    /// </summary>
    public class DocumentBase : Form
    {
        private DOCUMENTSTATE m_documentState = DOCUMENTSTATE.NEW;
        private string m_documentName;

        public DocumentBase()
        {
            ShowInNewTab = true;
        }

        public DocumentBase(string documentName, DOCUMENTSTATE documentState)
            : this()
        {
            m_documentState = documentState;
            if (!string.IsNullOrEmpty(documentName))
                DocumentName = documentName.Substring(documentName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        /// <summary>The application shell; set by the shell when it creates the document.</summary>
        public IAppInterface MainApplication { get; set; }

        public DOCUMENTSTATE DocumentState
        {
            get { return m_documentState; }
            set { m_documentState = value; }
        }

        /// <summary>The name shown on the document's tab and caption.</summary>
        public string DocumentName
        {
            get { return m_documentName; }
            set
            {
                m_documentName = value;
                this.Text = value;
            }
        }

        public bool ShowInNewTab { get; set; }

        /// <summary>The document this one was opened from, or null for a top-level document.</summary>
        public IDocument ParentDocument { get; set; }

        /// <summary>Documents opened from this one (attachments and components).</summary>
        public System.Collections.ArrayList CurrentChildDocuments { get; set; }

        /// <summary>Hands a document opened from this one to the application shell.</summary>
        public void AddDocument(IDocument document)
        {
            if (document != null && MainApplication != null)
                MainApplication.AddDocument(document);
        }

        public bool IsActiveTab { get; set; }

        /// <summary>The feature tool running in this document, or null.</summary>
        public IFeatureUI ActiveFeature { get; set; }

        /// <summary>The ribbon tool that started the active feature.</summary>
        public ToolBase FeatureTool { get; set; }

        public SetDocumentProperties SetProperty
        {
            get { return new SetDocumentProperties(SetDocumentProperties); }
        }

        public StoreDocumentProperties StoreProperty
        {
            get { return new StoreDocumentProperties(StoreDocumentProperties); }
        }

        protected virtual void SetDocumentProperties()
        {
        }

        protected virtual void StoreDocumentProperties()
        {
        }

        public virtual bool PreProcessDocument()
        {
            return true;
        }

        /// <summary>Shows the document window; false when it could not be shown.</summary>
        public virtual bool ShowDocument()
        {
            this.Show();
            return true;
        }

        public virtual void RefreshDisplay()
        {
            this.Refresh();
        }

        public virtual void InitializeDocumentProperties()
        {
        }

        public virtual void ClearDocumentProperties()
        {
        }

        public virtual void AttachCallBackFunction()
        {
        }

        public virtual void DetactCallBackFunction()
        {
        }

        /// <summary>Makes selectedFeature the active feature (null ends the current one).</summary>
        public virtual void SetFeature(IFeatureUI selectedFeature)
        {
            ActiveFeature = selectedFeature;
        }

        /// <summary>Shows the active feature's panel.</summary>
        public virtual void ShowFeature()
        {
            Control c = ActiveFeature as Control;
            if (c != null && ActiveFeature.HasUI())
                c.Show();
        }

        /// <summary>Ends the active feature and closes the document window.</summary>
        public virtual void CloseDocument()
        {
            if (ActiveFeature != null)
            {
                ActiveFeature.End();
                SetFeature(null);
            }
            this.Close();
        }

        /// <summary>Whether the page at sURL goes into the shell's recent pages.</summary>
        public virtual bool CheckForSaveInRecentPages(string sURL)
        {
            return false;
        }
    }
}
