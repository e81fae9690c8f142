using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DRARINIX.CADDocuments;
using DRARINIX.Documents;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinToolbars;

namespace DRARINIX.Express3D
{
    /// <summary>
    /// The program's main window, the shell every document calls as its MainApplication: an MDI
    /// parent that opens files into documents, creates the documents the parts ask for by type,
    /// holds the ribbon whose feature tools start in the active document, and runs the licence
    /// check and the geometry kernel's session.
    /// </summary>
    public class Express3DClass : Form, IAppInterface
    {
        private const string ApplicationName = "Express3D";
        private const string ProductCode = "Express3D";

        /// <summary>The document class each document type is created as; its constructor takes CreateDocument's parameters.</summary>
        private static readonly Dictionary<short, Type> DocumentTypes = new Dictionary<short, Type>
        {
            { DOCUMENTTYPE.CAD3D, typeof(Document) },
            { DOCUMENTTYPE.LARGEASSEMBLY, typeof(LargeAssemblyDocument) },
            { DOCUMENTTYPE.BILLOFMATERIALS, typeof(BOMDocument) },
            { DOCUMENTTYPE.MODELCOMPARE, typeof(ModelCompareDocument) },
            { DOCUMENTTYPE.ASSEMBLYCOMPARE, typeof(AssemblyCompare) },
            { DOCUMENTTYPE.WPFASSEMBLYCOMPARE, typeof(WPFAssemblyCompare) },
            { DOCUMENTTYPE.BATCH, typeof(Batch) },
            { DOCUMENTTYPE.FORMAT, typeof(WebFormattedDocument) },
            { DOCUMENTTYPE.BROWSER, typeof(WebPageDocument) },
            { DOCUMENTTYPE.HELP, typeof(HelpDocument) },
            { DOCUMENTTYPE.SUPPORT, typeof(SupportDocument) },
            { DOCUMENTTYPE.SEARCH, typeof(SearchFiles) },
            { DOCUMENTTYPE.ESPUBLISH, typeof(EsPublicationDocument) },
            { DOCUMENTTYPE.IMAGE, typeof(ImageDocument) },
        };

        private readonly UltraToolbarsManager m_applicationMenu = new UltraToolbarsManager();
        private readonly ImageList m_appDocsImageList = new ImageList();
        private readonly ImageList m_infrastructureImageList = new ImageList();
        private readonly ArrayList m_documents = new ArrayList();
        private readonly string[] m_commandLineFiles;
        private Form m_activeDocument;
        private GeneralSettings.LicenseType m_licensing = GeneralSettings.LicenseType.NONE;
        private APPLICATIONINVOCATION m_invocation = APPLICATIONINVOCATION.BYCOMMAND;
        private FormBorderStyle m_windowedBorder;
        private FormWindowState m_windowedState;
        private Rectangle m_windowedBounds;

        public Express3DClass(string[] args)
        {
            m_commandLineFiles = args ?? new string[0];
            if (m_commandLineFiles.Length > 0)
                m_invocation = APPLICATIONINVOCATION.COMMANDLINE;
            Text = ApplicationName;
            IsMdiContainer = true;
            // The document made active sets its properties: a 3D document's kernel partition
            // becomes the session's current one, where the tools create and roll back. Mono raises
            // MdiChildActivate only when a child is shown or activated by code, and the child's
            // Activated not at every activation (a click on its title bar or in its view, the window
            // in front closed); each one brings the child to the front of the MDI area, though,
            // which lays the area out, and the front visible child is the active one. The document
            // left takes its floating feature window into itself; the one made active puts its own
            // back on top.
            EventHandler activated = delegate
            {
                if (ActiveMdiChild == m_activeDocument)
                    return;
                if (m_activeDocument is IFormatDocument)
                    ((IFormatDocument)m_activeDocument).UpdateActiveFeatureWindow(false);
                if ((m_activeDocument = ActiveMdiChild) is IDocument)
                    ((IDocument)m_activeDocument).SetProperty();
                if (m_activeDocument is IFormatDocument)
                    ((IFormatDocument)m_activeDocument).UpdateActiveFeatureWindow(true);
            };
            MdiChildActivate += activated;
            Controls.OfType<MdiClient>().Single().Layout += delegate { activated(this, EventArgs.Empty); };
            Size = new Size(1200, 800);
            WindowState = FormWindowState.Maximized;
            // Docked last to first: the menu and the ribbon span the top, the panes the left below them.
            InitializePanes();
            InitializeMenus();
        }

        #region Start

        /// <summary>The licence check comes first; then the kernel starts and the files named on the command line open.</summary>
        protected override void OnShown(EventArgs e)
        {
            CheckLicense();
            ParasolidKernel.CreateKernelObject();
            if (m_commandLineFiles.Length > 0)
                ViewFile(m_commandLineFiles, false, new ArrayList());
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ParasolidKernel.StopSession();
            base.OnFormClosed(e);
        }

        /// <summary>The product's licence key data, as the licence module and the diagnostics wizard take it.</summary>
        private object[] KeyInfo
        {
            get
            {
                return new object[] { ApplicationName, GetApplicationVersion(), Assembly.GetExecutingAssembly().GetName().Version.Build.ToString(), "0",
                    Application.StartupPath, ProductCode, ApplicationName, GetApplicationCategory().ToString() };
            }
        }

        /// <summary>
        /// Runs the licence module (RenlaNor.dll beside the program): a valid local licence gives
        /// the full mode; anything else leaves the program in the mode of an unlicensed user.
        /// </summary>
        private void CheckLicense()
        {
            string dllPath = Path.Combine(Path.GetDirectoryName(typeof(Express3DClass).Assembly.Location), "RenlaNor.dll");
            if (!File.Exists(dllPath))
                return;
            Type licenseType = ApplicationDocument.GetTypeFromDocType("RenlaNor.LicenseEntryClass", Assembly.LoadFrom(dllPath));
            ILicenseEntry license = licenseType == null ? null : Activator.CreateInstance(licenseType) as ILicenseEntry;
            if (license == null)
                return;
            List<string> environment = new List<string>();
            foreach (object key in KeyInfo)
                environment.Add(key.ToString());
            environment.RemoveAt(7);
            environment.AddRange(new[] { "", "", "", "", "", "" });
            // The internet settings: "0" and the proxy's, or "1" for a direct connection.
            DRARINIXSettings.ProxySettings.LoadSettings();
            if (DRARINIXSettings.ProxySettings.IsProxyServer)
                environment.AddRange(new[] { "0", DRARINIXSettings.ProxySettings.ProxyAddress, DRARINIXSettings.ProxySettings.Proxyport,
                    DRARINIXSettings.ProxySettings.ProxyUserName, DRARINIXSettings.ProxySettings.ProxyPassword,
                    DRARINIXSettings.ProxySettings.ProxyDomain, DRARINIXSettings.ProxySettings.UseWindowsAuth ? "1" : "0" });
            else
                environment.AddRange(new[] { "1", null, null, null, null, null, "0" });
            license.Initialize2(environment.ToArray(), ShowLicensePage);
            int regStatus = -1;
            license.DRARINIXValidateSubscriptionLicense(7, ref regStatus);
            m_licensing = regStatus == 0 ? GeneralSettings.LicenseType.FULL : GeneralSettings.LicenseType.NONE;
        }

        /// <summary>Shows a licence page: its title, its text and the one button it offers, which is the answer.</summary>
        private void ShowLicensePage(string[] pSA)
        {
            // The error page's text follows its mode (0 or 2), which is no text.
            int first = pSA[0] == ((int)RenlaNor.ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE).ToString() ? 4 : 3;
            string[] text = new string[Math.Max(0, pSA.Length - first - 1)];
            Array.Copy(pSA, first, text, 0, text.Length);
            MessageBox.Show(this, string.Join(Environment.NewLine, text), pSA[1]);
        }

        #endregion

        #region Menus and panes

        private void InitializeMenus()
        {
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New Assembly...", null, delegate { NewAssembly(); });
            file.DropDownItems.Add("&Open...", null, delegate { OpenFile(); });
            file.DropDownItems.Add("Save &As...", null, delegate { SaveAs(); });
            file.DropDownItems.Add("&Search Files", null, delegate { OpenDocument(DOCUMENTTYPE.SEARCH, new object[] { "Search Files" }); });
            file.DropDownItems.Add("&Batch Translation", null, delegate { OpenDocument(DOCUMENTTYPE.BATCH, null); });
            // The active document prints itself, if it is one that prints.
            file.DropDownItems.Add("&Print...", null, delegate { if (ActiveMdiChild is IPrintableDocument) ((IPrintableDocument)ActiveMdiChild).PrintDocument(); });
            file.DropDownItems.Add("E&xit", null, delegate { Close(); });
            ToolStripMenuItem documents = new ToolStripMenuItem("&Documents");
            documents.DropDownItems.Add("&Web Page", null, delegate { OpenDocument(DOCUMENTTYPE.BROWSER, null); });
            documents.DropDownItems.Add("&Help", null, delegate { OpenDocument(DOCUMENTTYPE.HELP, new object[] { GetApplicationHelpUrlPath(), "Help", false }); });
            documents.DropDownItems.Add("S&upport", null, delegate { OpenDocument(DOCUMENTTYPE.SUPPORT, null); });
            documents.DropDownItems.Add("&Publication", null, delegate { OpenDocument(DOCUMENTTYPE.ESPUBLISH, new object[] { "", DOCUMENTSTATE.NEW }); });
            ToolStripMenuItem configure = new ToolStripMenuItem("&Configure");
            configure.DropDownItems.Add("&Settings...", null, delegate { ShowCustomSettingsUI("General", "General", false); });
            configure.DropDownItems.Add("&Diagnostics", null, delegate
            {
                new CydaLin.Diagnostics(ProductCode, ApplicationName, KeyInfo, new object[0]).Show(this);
            });
            menu.Items.AddRange(new ToolStripItem[] { file, documents, configure });
            MainMenuStrip = menu;

            // The ribbon: the feature tools of the application profile, on the tab and in the group
            // the profile gives; the documents show and hide the groups.
            m_applicationMenu.Ribbon.Visible = true;
            foreach (XmlNode feature in AppProfiles.GetAppProfileObj().Features)
            {
                string key = feature.Attributes["Name"].Value;
                string tab = feature.Attributes["Tab"].Value;
                string group = feature.Attributes["Group"].Value;
                StateButtonTool tool = new StateButtonTool(key);
                tool.SharedProps.Caption = key;
                m_applicationMenu.Tools.Add(tool);
                RibbonTab ribbonTab = m_applicationMenu.Ribbon.Tabs.Exists(tab) ? m_applicationMenu.Ribbon.Tabs[tab] : m_applicationMenu.Ribbon.Tabs.Add(tab);
                RibbonGroup ribbonGroup = ribbonTab.Groups.Exists(group) ? ribbonTab.Groups[group] : ribbonTab.Groups.Add(group);
                ribbonGroup.Tools.AddTool(key);
            }
            // The web documents' navigation tools: the "Browser Toolbar" that they show and hide with
            // the ribbon button of that name.
            StateButtonTool browserToolbarTool = new StateButtonTool("Browser Toolbar");
            browserToolbarTool.Checked = true;
            m_applicationMenu.Tools.Add(browserToolbarTool);
            UltraToolbar browserToolbar = new UltraToolbar("Browser Toolbar");
            browserToolbar.DockedPosition = DockedPosition.Top;
            m_applicationMenu.Toolbars.Add(browserToolbar);
            RibbonGroup navigate = m_applicationMenu.Ribbon.Tabs.Add("Browser").Groups.Add("Navigate");
            navigate.Tools.AddTool(browserToolbarTool.Key);
            foreach (string key in new[] { "GoBackward", "GoForward", "Stop", "Refresh" })
            {
                m_applicationMenu.Tools.Add(new ButtonTool(key));
                browserToolbar.Tools.AddTool(key);
            }
            // The image document's markup tools (ImageDocument.ProcessTool): the shapes and text,
            // selecting and cropping, the pen's width, arrow heads and colour, delete, undo, redo.
            RibbonTab markup = m_applicationMenu.Ribbon.Tabs.Add("Markup");
            AddMarkupTools(markup.Groups.Add("Draw"), true, "Line", "Rectangle", "Rounded Rectangle", "Ellipse", "Cloud", "Text", "Select", "Crop");
            AddMarkupTools(markup.Groups.Add("Pen"), true, "1", "2", "3", "4", "5", "None", "SingleHead", "DoubleHead");
            m_applicationMenu.Tools.Add(new PopupColorPickerTool("MarkUp PenColor"));
            markup.Groups["Pen"].Tools.AddTool("MarkUp PenColor");
            AddMarkupTools(markup.Groups.Add("Edit"), false, "Delete", "Undo", "Redo");
            m_applicationMenu.ToolClick += InfrastructureItemsToolClick;
            UltraToolbarsDockArea ribbonArea = new UltraToolbarsDockArea();
            ribbonArea.DockedPosition = DockedPosition.Top;
            ribbonArea.ToolbarsManager = m_applicationMenu;
            Controls.Add(ribbonArea);
            Controls.Add(menu);
        }

        private void AddMarkupTools(RibbonGroup group, bool stateTools, params string[] keys)
        {
            foreach (string key in keys)
            {
                ButtonTool tool = stateTools ? new StateButtonTool(key) : new ButtonTool(key);
                tool.SharedProps.Caption = key;
                m_applicationMenu.Tools.Add(tool);
                group.Tools.AddTool(key);
            }
        }

        /// <summary>The explorer bar and the file organizer, docked left; both open what they are asked to.</summary>
        private void InitializePanes()
        {
            DRARINIXExplorerBar explorerBar = new DRARINIXExplorerBar(this);
            explorerBar.documentOpen += ViewFiles;
            DRARINIXFileOrganizer fileOrganizer = new DRARINIXFileOrganizer();
            fileOrganizer.documentOpen += ViewFiles;
            TabControl panes = new TabControl();
            panes.Dock = DockStyle.Left;
            panes.Width = 260;
            foreach (Control pane in new Control[] { explorerBar, fileOrganizer })
            {
                TabPage page = new TabPage(pane == explorerBar ? "Explorer" : "File Organizer");
                pane.Dock = DockStyle.Fill;
                page.Controls.Add(pane);
                panes.TabPages.Add(page);
            }
            Controls.Add(panes);
        }

        private void ViewFiles(string[] files, bool isQuickView)
        {
            ViewFile(files, isQuickView, new ArrayList());
        }

        /// <summary>File > Open: View opens the model, Quick View opens it in quick-view mode.</summary>
        private void OpenFile()
        {
            using (OpenFileDialogwithOptionButton dialog = new OpenFileDialogwithOptionButton(this))
            {
                ArrayList docTypes = new ArrayList { DOCUMENTTYPE.CAD3D, DOCUMENTTYPE.TESSELATION, DOCUMENTTYPE.POINTCLOUD, DOCUMENTTYPE.IMAGE, DOCUMENTTYPE.FORMAT, DOCUMENTTYPE.ESPUBLISH };
                ArrayList filters = FileDialogs.GetModifiedDlgFilterList(docTypes, null, FILEDIALOGOPTION.OPEN);
                dialog.Filter = string.Join("|", (string[])filters.ToArray(typeof(string)));
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ViewFile(new[] { dialog.FileName }, dialog.IsQuickView, new ArrayList());
            }
        }

        /// <summary>
        /// File > Save As: a save dialog of the types the active document writes (a 3D document's
        /// view also as a picture; a document that writes none, its own file's type) hands the
        /// name and type chosen to the document's SaveAs.
        /// </summary>
        private void SaveAs()
        {
            IFormatDocument document = ActiveMdiChild as IFormatDocument;
            FormatDocumentBase formatDocument = ActiveMdiChild as FormatDocumentBase;
            if (document == null || formatDocument == null)
                return;
            ArrayList types = FileDialogs.GetSupportedFilterList(((IDocument)document).GetDocumentType(), formatDocument.CADDOCUMENTSUBTYPE, FILEDIALOGOPTION.SAVE);
            if (document is CADDocumentBase)
                types.AddRange(FileDialogs.GetSupportedFilterList(DOCUMENTTYPE.IMAGE, FILEDIALOGOPTION.SAVE));
            if (types.Count == 0 && FileDialogs.GetInputFileFilterName(document.SourceFileName) != null)
                types.Add(FileDialogs.GetInputFileFilterName(document.SourceFileName));
            if (types.Count == 0)
                return;
            ArrayList filters = new ArrayList();
            foreach (string type in types)
                filters.Add(FileDialogs.GetDialogFilter(type));
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "Save As";
                dialog.Filter = string.Join("|", (string[])filters.ToArray(typeof(string)));
                dialog.FileName = FileDialogs.GetDefaultSaveFileName(document.SourceFileName);
                // The document's folder; a document with no file, the user's documents folder.
                dialog.InitialDirectory = Path.IsPathRooted(document.SourceFileName ?? "") ? Path.GetDirectoryName(document.SourceFileName)
                    : Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                string fileName = dialog.FileName;
                string type = (string)types[dialog.FilterIndex - 1];
                if (FileDialogs.GetFileInfoFromFileType(type).eDocType == DOCUMENTTYPE.IMAGE && document is CADDocumentBase)
                    ((CADDocumentBase)document).SaveAsImageFile(fileName);
                else
                    document.SaveAs(ref fileName, DefaultVersion(type), FileDialogs.GetFilterFileType(type));
            }
        }

        /// <summary>The version number a type is written in by default ("" for a type with no versions).</summary>
        private static string DefaultVersion(string type)
        {
            Dictionary<string, string> versions = FileDialogs.GetFilterVersions(type);
            string version = FileDialogs.GetDefaultVersion(type);
            return versions != null && version != null && versions.ContainsKey(version) ? versions[version] : "";
        }

        /// <summary>
        /// The settings dialog: the pages of the common preferences, the CAD settings and the Load
        /// settings, opened on the page whose tab text is pageKey; OK saves them, Cancel restores them.
        /// </summary>
        public void ShowCustomSettingsUI(string tabKey, string pageKey, bool isFromDocument)
        {
            ISettingsUI[] parts = { new CommonPreferences(ApplicationName), new CADSettingsUI(ApplicationName), new LoadSettingsUI(ApplicationName) };
            using (Form dialog = new Form())
            {
                dialog.Text = "Settings";
                dialog.ClientSize = new Size(640, 480);
                dialog.StartPosition = FormStartPosition.CenterParent;
                TabControl tabs = new TabControl { Dock = DockStyle.Fill };
                foreach (ISettingsUI part in parts)
                {
                    foreach (Control page in part.GetSettingsPages())
                    {
                        string text = page is Infragistics.Win.UltraWinTabControl.UltraTabPageControl && ((Infragistics.Win.UltraWinTabControl.UltraTabPageControl)page).Tab != null
                            ? ((Infragistics.Win.UltraWinTabControl.UltraTabPageControl)page).Tab.Text : page.Text;
                        TabPage tabPage = new TabPage(text);
                        page.Dock = DockStyle.Fill;
                        page.Visible = true;
                        tabPage.Controls.Add(page);
                        tabs.TabPages.Add(tabPage);
                        if (text == pageKey || text == tabKey)
                            tabs.SelectedTab = tabPage;
                    }
                }
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                dialog.Controls.Add(tabs);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                DialogResult result = dialog.ShowDialog(this);
                foreach (ISettingsUI part in parts)
                {
                    if (result == DialogResult.OK)
                        part.SaveValues();
                    else
                        part.RestoreUISettings();
                }
            }
        }

        #endregion

        #region IAppInterface

        public string GetApplicationName()
        {
            return ApplicationName;
        }

        public string GetApplicationVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public string GetApplicationBuildDate()
        {
            return File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToShortDateString();
        }

        public string GetApplicationHelpUrlPath()
        {
            return Path.Combine(Application.StartupPath, "Help", "index.html");
        }

        public ApplicationCategory GetApplicationCategory()
        {
            return ApplicationCategory.VIEWER;
        }

        public GeneralSettings.LicenseType GetApplicationLicensing()
        {
            return m_licensing;
        }

        /// <summary>Whether a LAN licence works offline; the program holds no LAN licence.</summary>
        public bool GetWorkOfflineStatus()
        {
            return false;
        }

        /// <summary>The licensed customer names the translator takes; none without a licence.</summary>
        public bool GetKeyStrings(ref string[] keyStrings)
        {
            return false;
        }

        public APPLICATIONINVOCATION AppInvokationMethod
        {
            get { return m_invocation; }
        }

        /// <summary>Full screen: the window without its border over its whole screen (bounds, not Maximized, which an X server without a window manager never takes).</summary>
        public bool IsFullScreenMode
        {
            get { return FormBorderStyle == FormBorderStyle.None && Bounds == Screen.FromControl(this).Bounds; }
        }

        /// <summary>
        /// F11, pressed in any window of the program (a 3D view's FullScreen button sends it), puts the
        /// window in full screen and back as it was; the 3D documents' FullScreen buttons follow.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.F11)
                return base.ProcessCmdKey(ref msg, keyData);
            if (IsFullScreenMode)
            {
                FormBorderStyle = m_windowedBorder;
                Bounds = m_windowedBounds;
                WindowState = m_windowedState;
            }
            else
            {
                // The bounds kept are the normal window's, which a maximized one returns to.
                m_windowedBorder = FormBorderStyle;
                m_windowedState = WindowState;
                WindowState = FormWindowState.Normal;
                m_windowedBounds = Bounds;
                FormBorderStyle = FormBorderStyle.None;
                Bounds = Screen.FromControl(this).Bounds;
            }
            // Mono raises Move while the bounds are set, before the X window has moved, and a
            // feature's floating panel placed then read the window's old place on the screen: it
            // is placed again now that the window is there, as a move of the window places it.
            OnMove(EventArgs.Empty);
            // A document reads the state when it resizes; one that keeps its size is told here.
            foreach (object document in m_documents)
            {
                CADDocumentBase cadDocument = document as CADDocumentBase;
                if (cadDocument != null && cadDocument.DisplayControl != null)
                    cadDocument.DisplayControl.SetFullScreenModeToolOn(IsFullScreenMode);
            }
            return true;
        }

        public UltraToolbarsManager ApplicationMenu
        {
            get { return m_applicationMenu; }
        }

        /// <summary>
        /// Creates the document that shows the file the processor has read, a child of this window
        /// and prepared; the caller shows it with AddDocument (after giving it what it still needs).
        /// </summary>
        public IDocument CreateDocument(IFileFormatProcessor fileFormat)
        {
            FileFormatBase format = fileFormat as FileFormatBase;
            bool largeAssembly = format != null && format.FileInformation != null && format.FileInformation.eDocType == DOCUMENTTYPE.LARGEASSEMBLY;
            return Prepare(largeAssembly ? (IDocument)new LargeAssemblyDocument(fileFormat) : new Document(fileFormat));
        }

        /// <summary>Creates a document of the type, with the parameters as its constructor's arguments; null for a type it has no document for.</summary>
        public IDocument CreateDocument(short docType, object parameters)
        {
            Type type;
            if (!DocumentTypes.TryGetValue(docType, out type))
                return null;
            object[] arguments = parameters as object[] ?? (parameters == null ? new object[0] : new[] { parameters });
            return Prepare((IDocument)Activator.CreateInstance(type, arguments));
        }

        public IDocument CreateDocument(short docType, string fileName, DOCUMENTSTATE docState)
        {
            return CreateDocument(docType, new object[] { fileName, docState });
        }

        /// <summary>Makes the document a child of this window and prepares it; null (and the document closed) when it cannot be.</summary>
        private IDocument Prepare(IDocument document)
        {
            DocumentBase documentBase = (DocumentBase)document;
            documentBase.MainApplication = this;
            documentBase.MdiParent = this;
            if (document.PreProcessDocument())
                return document;
            documentBase.Close();
            return null;
        }

        /// <summary>Shows a created document and lists it until it closes; one that cannot show itself is closed.</summary>
        public void AddDocument(IDocument document)
        {
            DocumentBase documentBase = document as DocumentBase;
            if (documentBase == null || m_documents.Contains(document))
                return;
            documentBase.FormClosed += delegate { m_documents.Remove(document); };
            m_documents.Add(document);
            if (!document.ShowDocument())
                documentBase.Close();
        }

        /// <summary>Creates a document of the type and shows it.</summary>
        private void OpenDocument(short docType, object parameters)
        {
            IDocument document = CreateDocument(docType, parameters);
            if (document != null)
                AddDocument(document);
        }

        public void SetActiveDocument(IDocument document)
        {
            Form form = document as Form;
            if (form != null)
                form.Activate();
        }

        public ArrayList GetDocumentsList()
        {
            return new ArrayList(m_documents);
        }

        /// <summary>Adds the open documents whose source file is fileName to openedDocuments.</summary>
        public bool IsDocumentOpened(string fileName, ArrayList openedDocuments)
        {
            bool opened = false;
            foreach (object document in m_documents)
            {
                IFormatDocument formatDocument = document as IFormatDocument;
                if (formatDocument != null && string.Compare(formatDocument.SourceFileName, fileName, true) == 0)
                {
                    openedDocuments.Add(document);
                    opened = true;
                }
            }
            return opened;
        }

        /// <summary>
        /// Opens each file in the document its type needs: CAD files are read by the CAD format
        /// processor first (quick view or full model); the other types open from the file.
        /// </summary>
        public void ViewFile(string[] fileNames, bool quickView, ArrayList accessList)
        {
            foreach (string fileName in fileNames)
            {
                FILEINFO fileInfo = new FILEINFO();
                FileDialogs.GetDoctypeFiletypeAndExtensions(fileName, fileInfo);
                switch (fileInfo.eDocType)
                {
                    case DOCUMENTTYPE.CAD3D:
                    case DOCUMENTTYPE.POINTCLOUD:
                    case DOCUMENTTYPE.LARGEASSEMBLY:
                    case DOCUMENTTYPE.TESSELATION:
                        CAD3dFormat format = new CAD3dFormat(fileName);
                        format.Owner = this;
                        format.Application = this;
                        format.DocumentState = DOCUMENTSTATE.OPEN;
                        format.DocumentMode = quickView ? DOCUMENTMODE.QUICKVIEWMODE : DOCUMENTMODE.MODELMODE;
                        IDocument document = format.ProcessFile() ? CreateDocument(format) : null;
                        if (document != null)
                            AddDocument(document);
                        break;
                    case DOCUMENTTYPE.UNKNOWN:
                        GeneralUI.ActivateInfoMsgWnd(this, ApplicationName, "Open", Path.GetFileName(fileName) + " is not a supported file type.");
                        break;
                    default:
                        OpenDocument(fileInfo.eDocType, new object[] { fileName, DOCUMENTSTATE.OPEN });
                        break;
                }
            }
        }

        /// <summary>The files of a search batch that the program can open.</summary>
        public ArrayList FilterSearchFileList(ArrayList files)
        {
            ArrayList supported = new ArrayList();
            foreach (string file in files)
            {
                FILEINFO fileInfo = new FILEINFO();
                FileDialogs.GetDoctypeFiletypeAndExtensions(file, fileInfo, true);
                if (fileInfo.eDocType != DOCUMENTTYPE.UNKNOWN)
                    supported.Add(file);
            }
            return supported;
        }

        public string ShowPreviewPane()
        {
            return "No";
        }

        /// <summary>
        /// File > New: an empty ES3D assembly (its root and world coordinate system) written as a
        /// project file under the name chosen, then opened as a 3D document.
        /// </summary>
        private void NewAssembly()
        {
            string fileName = FileDialogs.GetFileName(FILEDIALOGOPTION.SAVE, "New.ES3D", "New Assembly");
            if (!string.IsNullOrEmpty(fileName))
                CreateAssembly(fileName);
        }

        internal void CreateAssembly(string fileName)
        {
            CAD3dFormat format = new CAD3dFormat(fileName);
            format.Owner = this;
            format.Application = this;
            IDocument document = new Document(fileName, DOCUMENTSTATE.NEW);
            format.ProcessNewEs3DFile(ref document);
            DocFileManager.SaveAsProjectFile(fileName, format.GetExchangeObject().xmlmanager.GetDocumentFolderPath());
            ((Form)document).Dispose();
            ViewFile(new[] { fileName }, false, new ArrayList());
        }

        /// <summary>
        /// A ribbon feature tool starts the feature the application profile gives for it in the
        /// active document; the feature tools (TalviNix's) work on a model, so only in a 3D document.
        /// </summary>
        public void InfrastructureItemsToolClick(object sender, ToolClickEventArgs e)
        {
            IFormatDocument document = ActiveMdiChild as IFormatDocument;
            string featureID = AppProfiles.GetAppProfileObj().GetFeatureID(e.Tool.Key);
            if (document == null || featureID == null)
                return;
            int id = Convert.ToInt32(featureID);
            string dll = AppProfiles.GetAppProfileObj().GetAssemblyDll(id);
            if (dll == "TalviNix.dll" && !(document is ICADDocument))
                return;
            document.ProcessFeature(dll, AppProfiles.GetAppProfileObj().GetAssemblyName(id), e.Tool, null);
        }

        public ImageList GetInfrastructureImageList()
        {
            return m_infrastructureImageList;
        }

        public ImageList GetAppDocsImageList()
        {
            return m_appDocsImageList;
        }

        /// <summary>The images of the program's Images folder, by name; null for a missing one.</summary>
        public Image GetAppImageFromResource(string imageName)
        {
            string path = Path.Combine(Application.StartupPath, "Images", imageName + ".png");
            return File.Exists(path) ? Image.FromFile(path) : null;
        }

        #endregion
    }
}
