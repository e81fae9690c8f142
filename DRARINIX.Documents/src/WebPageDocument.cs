/*
 * Hosts a web browser in a document tab, with an optional address bar, a status bar showing page
 * title and load progress, and ribbon commands. The three-argument constructor picks address bar
 * visibility and the tab name from the given URL, and setting SourceURL records the page in the
 * shared recent-pages list unless the virtual CheckForSaveInRecentPages refuses it. On Load the
 * browser navigates to SourceURL and the document subscribes to the main application's ribbon
 * ToolClick, which Dispose removes again. Browser events then update the status bar, the back and
 * forward tools, the tab title and new-window handling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;

using DRARINIX.EnSuiteUIUtility;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;



namespace DRARINIX.Documents
{
    public partial class WebPageDocument : DocumentBase, IDocument, IWebDocument, IPrintableDocument
    {
        private System.ComponentModel.IContainer components;
        protected UltraStatusBar m_StatusBar;
        private Panel m_WebBrowserPanel;
        protected ExtendedWebBrowser2.ExtendedWebBrowser m_WebBrowser;
        private Panel panel1;

        private Panel m_AddressPanel;
        private Button m_Go;
        private Label label1;
        private ComboBox m_cmbAddress;
        /// <summary>
        /// Backing field for SourceURL; stays null when no URL is given, which Load and
        /// SetDocumentName treat as "nothing to open yet".
        /// </summary>
        private String m_sUrlPath;

        public WebPageDocument()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both shorter overloads pass a null document name, so the tab name comes from the URL or
        /// falls back to "Loading...".
        /// </summary>
        public WebPageDocument(string sInputUrlPath)
            : this(sInputUrlPath, null, false)
        {
        }

        public WebPageDocument(string sInputUrlPath, bool hideWebItems)
            : this(sInputUrlPath, null, hideWebItems)
        {
        }

        public WebPageDocument(string sInputUrlPath, string newWndDocName, bool hideWebItems)
        {
            InitializeComponent();
            // With no URL the address bar stays visible so the user can type one; with a URL it is
            // hidden and the page opens on Load.
            if (String.IsNullOrEmpty(sInputUrlPath))
            {
                m_AddressPanel.Visible = true;
            }
            else
            {
                m_AddressPanel.Visible = false;
                SourceURL = sInputUrlPath;
            }
            
            // Must run after SourceURL is assigned, because the tab name may be derived from it.
            SetDocumentName(newWndDocName);

            m_WebBrowser.PreviewKeyDown += new PreviewKeyDownEventHandler(m_WebBrowser_PreviewKeyDown);
        }

        
        public string SourceURL
        {
            get { return m_sUrlPath; }
            set 
            {
                if (value != m_sUrlPath)
                {
                    m_sUrlPath = value;
                    // Called during construction too, so a subclass override of
                    // CheckForSaveInRecentPages already decides here; HelpDocument returns false
                    // and its start page is never listed.
                    AddPageToRecentPageList(m_sUrlPath);
                }
            }
        }

        private void AddPageToRecentPageList(string sPageUrl)
        {
            if (String.IsNullOrEmpty(sPageUrl))
            {
                return;
            }
            // Calling through the interface reaches the virtual method, so any override is used.
            IWebDocument wbDoc = this;
            if (wbDoc.CheckForSaveInRecentPages(sPageUrl))
            {
                GeneralSettings.RecentPageList.InsertPage(sPageUrl);
            }
        }

        void m_WebBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+F4 pressed inside the browser moves focus to the form and then back into the
            // browser.
            if (e.Control && e.KeyCode.Equals(Keys.F4))
            {
                this.Focus();
                m_WebBrowser.Focus();
            }
        }

        private void SetDocumentName(string newWndDocName)
        {
            String sDocName = null; 
            // Priority is an explicit name, then a name cut from SourceURL, then the "Loading..."
            // placeholder that AssignWebPageTitle later replaces.
            if (newWndDocName != null)
            {
                sDocName = newWndDocName;
            }
            else if (SourceURL != null)
            {
                sDocName = GetDocumentTabName(SourceURL);
            }

            if (sDocName != null)
            {
                this.DocumentName = sDocName;
            }
            else
            {
                this.DocumentName = "Loading...";
            }
        }

        private String GetDocumentTabName(String inputDocName)
        {
            String sDocName = null;
            String sTemp = inputDocName;
            int si = sTemp.LastIndexOf("\\");

            //remove till last backslash
            if (si > 0)
            {
                sDocName = sTemp.Remove(0, si + 1);
            }

            return sDocName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Removes the ribbon handler added in Load; a freshly created delegate on the same
            // method and target matches the subscribed one.
            if (disposing && this.MainApplication != null)
            {
                this.MainApplication.ApplicationMenu.ToolClick -= new ToolClickEventHandler(ultraToolbarsManager1_ToolClick);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel8 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.m_StatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.m_WebBrowserPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_WebBrowser = new ExtendedWebBrowser2.ExtendedWebBrowser();
            this.m_AddressPanel = new System.Windows.Forms.Panel();
            this.m_cmbAddress = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_Go = new System.Windows.Forms.Button();
            this.m_WebBrowserPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_AddressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.Location = new System.Drawing.Point(2, 441);
            this.m_StatusBar.Name = "m_StatusBar";
            ultraStatusPanel1.AccessibleName = "m_StatusLabel";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel1.Text = "Opening a web page";
            ultraStatusPanel1.Width = 200;
            ultraStatusPanel1.WrapText = Infragistics.Win.DefaultableBoolean.True;
            ultraStatusPanel2.AccessibleName = "m_ProgressBar";
            ultraStatusPanel2.ProgressBarInfo.ShowLabel = false;
            ultraStatusPanel2.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ProgressBar;
            ultraStatusPanel2.Text = "\"\"";
            ultraStatusPanel2.Visible = false;
            ultraStatusPanel3.Width = 20;
            ultraStatusPanel4.Width = 20;
            ultraStatusPanel5.Width = 20;
            ultraStatusPanel6.Width = 20;
            ultraStatusPanel7.Width = 20;
            ultraStatusPanel8.Text = "Internet";
            this.m_StatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6,
            ultraStatusPanel7,
            ultraStatusPanel8});
            this.m_StatusBar.Size = new System.Drawing.Size(488, 23);
            this.m_StatusBar.TabIndex = 0;
            // 
            // m_WebBrowserPanel
            // 
            this.m_WebBrowserPanel.Controls.Add(this.panel1);
            this.m_WebBrowserPanel.Controls.Add(this.m_AddressPanel);
            this.m_WebBrowserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WebBrowserPanel.Location = new System.Drawing.Point(2, 2);
            this.m_WebBrowserPanel.Name = "m_WebBrowserPanel";
            this.m_WebBrowserPanel.Size = new System.Drawing.Size(488, 439);
            this.m_WebBrowserPanel.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_WebBrowser);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 417);
            this.panel1.TabIndex = 4;
            // 
            // m_WebBrowser
            // 
            this.m_WebBrowser.AllowWebBrowserDrop = false;
            this.m_WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.m_WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_WebBrowser.Name = "m_WebBrowser";
            this.m_WebBrowser.Size = new System.Drawing.Size(488, 417);
            this.m_WebBrowser.TabIndex = 0;
            this.m_WebBrowser.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.m_WebBrowser_ProgressChanged);
            this.m_WebBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(this.m_WebBrowser_NewWindow);
            this.m_WebBrowser.StatusTextChanged += new System.EventHandler(this.m_WebBrowser_StatusTextChanged);
            this.m_WebBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.m_WebBrowser_Navigated);
            // 
            // m_AddressPanel
            // 
            this.m_AddressPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_AddressPanel.Controls.Add(this.m_cmbAddress);
            this.m_AddressPanel.Controls.Add(this.label1);
            this.m_AddressPanel.Controls.Add(this.m_Go);
            this.m_AddressPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_AddressPanel.Location = new System.Drawing.Point(0, 0);
            this.m_AddressPanel.Name = "m_AddressPanel";
            this.m_AddressPanel.Size = new System.Drawing.Size(488, 22);
            this.m_AddressPanel.TabIndex = 2;
            // 
            // m_cmbAddress
            // 
            this.m_cmbAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmbAddress.FormattingEnabled = true;
            this.m_cmbAddress.Location = new System.Drawing.Point(57, 0);
            this.m_cmbAddress.Name = "m_cmbAddress";
            this.m_cmbAddress.Size = new System.Drawing.Size(398, 21);
            this.m_cmbAddress.TabIndex = 2;
            this.m_cmbAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_cmbAddress_KeyDown);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Address";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_Go
            // 
            this.m_Go.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_Go.Location = new System.Drawing.Point(455, 0);
            this.m_Go.Name = "m_Go";
            this.m_Go.Size = new System.Drawing.Size(31, 20);
            this.m_Go.TabIndex = 1;
            this.m_Go.Text = "Go";
            this.m_Go.UseVisualStyleBackColor = true;
            this.m_Go.Click += new System.EventHandler(this.m_Go_Click);
            // 
            // WebPageDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(492, 466);
            this.Controls.Add(this.m_WebBrowserPanel);
            this.Controls.Add(this.m_StatusBar);
            this.Name = "WebPageDocument";
            this.Load += new System.EventHandler(this.WebPageDocument_Load);
            this.m_WebBrowserPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.m_AddressPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Not virtual, so a subclass hiding it with new is only reached through IDocument if that
        /// subclass lists IDocument again, as HelpDocument does.
        /// </summary>
        public Int16 GetDocumentType()
        {
            return DOCUMENTTYPE.BROWSER;
        }

        private void WebPageDocument_Load(object sender, EventArgs e)
        {
            if (this.SourceURL != null)
            {
                // UriKind.Absolute makes the Uri constructor throw for a relative string, so
                // SourceURL must be a full address or path.
                m_WebBrowser.Url = new Uri(SourceURL, UriKind.Absolute);
            }

            this.Refresh();

            // The handler is attached once per document and removed in Dispose, so each open
            // tab gets every ribbon tool click; only the active one navigates.
            this.MainApplication.ApplicationMenu.ToolClick -= new ToolClickEventHandler(ultraToolbarsManager1_ToolClick);
            this.MainApplication.ApplicationMenu.ToolClick += new ToolClickEventHandler(ultraToolbarsManager1_ToolClick);
        }

        private void m_WebBrowser_StatusTextChanged(object sender, EventArgs e)
        {
            // Panel 0 is the first panel added in InitializeComponent; it shows the page title
            // each time the browser's status text changes.
            m_StatusBar.Panels[0].Text = m_WebBrowser.DocumentTitle;
        }

        private void m_WebBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            // Zero hides the progress bar (panel 1); positive values show a percentage; a negative
            // value, which WebBrowser reports when loading has finished, fills the bar and sets
            // the title.
            if(e.CurrentProgress == 0)
            {
                m_StatusBar.Panels[1].Visible = false;
            }
            else if(e.CurrentProgress > 0)
            {
                // Conver the long to double for the division...
                double currentProgress = (double) e.CurrentProgress;
                double maxProgress = (double) e.MaximumProgress;
                // For example 512 of 2048 units gives 25.0, truncated to 25 for the bar.
                double progress = (currentProgress / maxProgress) * 100;

                // Convert it back to an int for the progress bar
                int intProgress = (int) progress;

                m_StatusBar.Panels[1].Visible = true;
                m_StatusBar.Panels[1].ProgressBarInfo.ShowLabel = false;
                m_StatusBar.Panels[1].ProgressBarInfo.Value = intProgress;
            }
            else
            {
                m_StatusBar.Panels[1].ProgressBarInfo.Value = 100;

                // assign document name
                AssignWebPageTitle();
            }
        }

        void m_WebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            WebBrowser webBrowser = (WebBrowser)sender;
            String forwardToolButton = "GoForward";
            String backwardToolButton = "GoBackward";

            // Mirrors the browser's history into the ribbon so GoBackward and GoForward are
            // enabled only when there is a page to move to.
            if (webBrowser.CanGoBack)
            {
                ToolbarUtility.SetToolEnableState(this.MainApplication.ApplicationMenu, backwardToolButton,
                   true);
            }
            else
            {
                ToolbarUtility.SetToolEnableState(this.MainApplication.ApplicationMenu, backwardToolButton, 
                    false);
            }

            if (webBrowser.CanGoForward)
            {
                ToolbarUtility.SetToolEnableState(this.MainApplication.ApplicationMenu, forwardToolButton, 
                    true);
            }
            else
            {
                ToolbarUtility.SetToolEnableState(this.MainApplication.ApplicationMenu, forwardToolButton, 
                    false);
            }
        }

        private void AssignWebPageTitle()
        {
            // Only replaces the placeholder, so a name given by the caller, OpenURL or the
            // URL-derived tab name stays.
            if (!this.DocumentName.Equals("Loading..."))
            {
                return;
            }

            String docName = null;
            //Get the coumentTitle from the webBrowser object and assign the document name that
            docName = m_WebBrowser.DocumentTitle;
            // A title that is null, empty or a single space counts as missing.
            if ((docName != null) && (docName!="") && (docName != " "))
            {
                this.DocumentName = docName;                
            }
            else
            {
                //Get the name from Url if the document title is empty
                docName = m_WebBrowser.Url.ToString();
                if (docName != null)
                {
                    int i = docName.LastIndexOf("\\");
                    if (i < 0)
                    {
                        i = docName.LastIndexOf("/");
                    }

                    if (i > 0)
                    {
                        docName = docName.Remove(0, i + 1); //remove till last separator
                        this.DocumentName = docName;
                    }
                }
            }
        }

        private void m_Go_Click(object sender, EventArgs e)
        {
            if (m_cmbAddress.Text != null)
            {
                String sNewAddress = m_cmbAddress.Text;
                try
                {
                    // Navigation from the address bar does not go through SourceURL, so it adds no
                    // recent-pages entry here.
                    m_WebBrowser.Navigate(sNewAddress, false);
                }
                finally
                {
                   // Runs in finally, so the typed address joins the drop-down even if Navigate
                   // throws, and an exact match already there is not added twice.
                   int i = m_cmbAddress.Items.IndexOf(sNewAddress);
                   if (i == -1)
                   {
                       m_cmbAddress.Items.Add(sNewAddress);
                   }
                }
            }
        }

        private void m_cmbAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the address box behaves exactly like pressing Go.
                m_Go_Click(sender, e);
            }
        }

        public string GetIcon()
        {
            // Returns the icon path beside the executable, or null when the file is missing.
            String sPath = Application.StartupPath + "\\Images\\WebDoc.ico";
            if (File.Exists(sPath))
            {
                return sPath;
            }
            return null;
        }

        public void OpenURL(String path, String titleName)
        {
            if (titleName != null)
            {
                // Setting the name before navigating keeps AssignWebPageTitle from overwriting it,
                // since it is no longer "Loading...".
                this.DocumentName = titleName;
            }
            m_WebBrowser.Navigate(path, false);
        }

        /// <summary>
        /// A page that asks for a new window gets a new web document instead, on the link the
        /// status text shows.
        /// </summary>
        private void m_WebBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            // Cancelling stops the browser's own pop-up; if CreateDocument returns null, the new
            // page is not opened at all.
            e.Cancel = true;
            // The arguments follow the three-argument constructor: URL, no custom name, web items
            // not hidden.
            IDocument newDocument = this.MainApplication.CreateDocument(DOCUMENTTYPE.BROWSER, new object[] { m_WebBrowser.StatusText, null, false });
            if (newDocument != null)
            {
                AddDocument(newDocument);
            }
        }

        public virtual Boolean CheckForSaveInRecentPages(String sURL)
        {
            // Subclasses return false to keep their pages out of the shared recent-pages list.
            return true;
        }

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Back, Forward, Stop and Refresh act on the page the user works in only.
            if (e.Tool.Key != "Browser Toolbar" && MdiParent != null && MdiParent.ActiveMdiChild != this)
                return;
            // Every open web document receives the same click; "Browser Toolbar" is handled by
            // each of them, the others only by the active MDI child or a document without an MDI
            // parent.
            switch (e.Tool.Key)
            {
                    #region Show\Hide Browser Toobar
                case "Browser Toolbar":
                    Boolean isVisible = false;

                    StateButtonTool stateTool = (StateButtonTool)e.Tool;
                    if (stateTool != null && stateTool.Checked)
                    {
                        // The toolbar's visibility follows the state button's checked state.
                        isVisible = true;
                    }
                    ToolbarUtility.SetToolBarVisibleState(this.MainApplication.ApplicationMenu, e.Tool.Key, 
                        isVisible);
                    break;
                    #endregion

                    #region Goto Back Page
                case "GoBackward":
                    m_WebBrowser.GoBack();
                    break;
                    #endregion

                    #region Goto Forward Page
                case "GoForward":
                    m_WebBrowser.GoForward();
                    break;
                    #endregion

                    #region Stop \ Refresh
                case "Stop":
                    m_WebBrowser.Stop();
                    break;
                case "Refresh":
                    m_WebBrowser.Refresh();
                    break;
                    #endregion

                default:
                    break;
            }
        }

        void IPrintableDocument.PrintDocument()
        {
            // Printing from this document opens the browser's print preview rather than printing
            // directly.
            m_WebBrowser.ShowPrintPreviewDialog();
        }

        public Boolean ShowNavigateRibbonGroup
        {
            // Web documents always ask for the navigation ribbon group.
            get { return true; }
        }
    }   
}
