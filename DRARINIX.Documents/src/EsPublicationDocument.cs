/*
 * Hosts an EsPublicationCtrl inside a format document window and wires its events to the
 * document's modified state and to the enable state of the InsertTextBox and InsertPictureBox
 * tools. The constructor builds the control, loads a publication file when a path is given, then
 * subscribes to page insert and delete events, and OnShown adds a template to a NEW document.
 * SetFeature and ResetFeature share the base ActiveFeature and FeatureTool and set the cursor on
 * the active tree item's presentation page. Saving picks a writer by file extension, and the
 * explicit interface members forward to FormatDocumentBase.
 */
namespace DRARINIX.Documents
{
    using DRARINIX.EnSuiteUIUtility;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinToolbars;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Each IDocument and IFormatDocument member below is implemented explicitly and calls the
    /// same-named base member, so callers holding only the interface reach the FormatDocumentBase
    /// behaviour.
    /// </summary>
    public class EsPublicationDocument : FormatDocumentBase, IDocument, IFormatDocument
    {
        private IContainer components;
        private EsPublicationCtrl esPublicationCtrl;
        private UltraToolbarsDockArea _DocumentBase_Toolbars_Dock_Area_Bottom;

        /// <summary>
        /// InitializeComponent must run first because it creates esPublicationCtrl and hooks
        /// ModifyDocument. The file is opened before PageInserted and PageDeleted are subscribed,
        /// so any page events raised while loading are not handled by this document.
        /// </summary>
        public EsPublicationDocument(string sourceEsPublishFilePath, DOCUMENTSTATE docState) : base(sourceEsPublishFilePath, docState)
        {
            this.InitializeComponent();
            if (sourceEsPublishFilePath != string.Empty)
            {
                this.esPublicationCtrl.OpenEsPublishFile(sourceEsPublishFilePath);
            }
            this.esPublicationCtrl.PageInserted += new EsPublicationCtrl.PageInsertedEventHandler(this.esPublicationCtrl_PageInserted);
            this.esPublicationCtrl.PageDeleted += new EsPublicationCtrl.PageDeletedEventHandler(this.esPublicationCtrl_PageDeleted);
        }

        public short GetDocumentType()
        {
            return DOCUMENTTYPE.ESPUBLISH;
        }

        /// <summary>
        /// The icon path is built from Application.StartupPath, so the images folder is looked up
        /// beside the executable rather than the current directory.
        /// </summary>
        public string GetIcon()
        {
            return (Application.StartupPath + @"\images\ImageDoc.ico");
        }

        /// <summary>
        /// Chooses the writer by the lower-cased extension: "Book.ESPUB" gives ".espub" and goes to
        /// SaveEsPublishFile, and "out.xps" goes to SaveXpsFile. A null path, a path with no
        /// extension or any other extension falls through and returns false without writing.
        /// SelectedFile is passed by ref but is not reassigned here.
        /// </summary>
        public bool SaveAs(ref string SelectedFile, string SelVersion, string SelectedFileterText)
        {
            bool success = false;
            if (SelectedFile != null)
            {
                string extension = Path.GetExtension(SelectedFile);
                if (extension != null)
                {
                    switch (extension.ToLower())
                    {
                        case ".espub":
                            success = this.esPublicationCtrl.SaveEsPublishFile(SelectedFile);
                            break;
                        case ".xps":
                            success = this.esPublicationCtrl.SaveXpsFile(SelectedFile);
                            break;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// The feature is stored as ActiveFeature before the page is checked, so it stays active
        /// even when no tree item is selected; in that case the cursor is left unchanged. With a
        /// page, the two insert features supply their own cursor through GetCusor, and any other
        /// feature name, or a null name, sets the default cursor.
        /// </summary>
        public override void SetFeature(IFeatureUI mEvents)
        {
            // A null feature ends the active one (a new tool started, the document closed) as the
            // publication's own ResetFeature does.
            if (mEvents == null)
            {
                this.ResetFeature();
                return;
            }
            base.ActiveFeature = mEvents;
            EsPubTreeItem activeTreeItem = this.esPublicationCtrl.GetActiveTreeItem();
            if (activeTreeItem == null)
            {
                return;
            }
            EsPresentationCtrl presentationPage = activeTreeItem.PresentationPage as EsPresentationCtrl;
            string featureName = mEvents.GetFeatureName();
            if (featureName != null)
            {
                switch (featureName)
                {
                    case "InsertTextBox":
                        presentationPage.Cursor = (base.ActiveFeature as EsPublishDocument.InsertTextBox).GetCusor();
                        return;
                    case "InsertPictureBox":
                        presentationPage.Cursor = (base.ActiveFeature as EsPublishDocument.InsertPictureBox).GetCusor();
                        return;
                }
            }
            presentationPage.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Ends the feature before dropping it, then unchecks its toolbar tool by Key and clears
        /// FeatureTool. If no tree item is active, the method returns early, which also skips the
        /// collection below. With no FeatureTool set, the cursor is left as it is.
        /// </summary>
        public void ResetFeature()
        {
            if (base.ActiveFeature != null)
            {
                base.ActiveFeature.End();
                base.ActiveFeature = null;
                if (base.FeatureTool != null)
                {
                    ToolbarUtility.SetToolCheckState(base.MainApplication.ApplicationMenu, base.FeatureTool.Key, false);
                    base.FeatureTool = null;
                    if (this.esPublicationCtrl.GetActiveTreeItem() == null)
                    {
                        return;
                    }
                    EsPresentationCtrl presentationPage = this.esPublicationCtrl.GetActiveTreeItem().PresentationPage as EsPresentationCtrl;
                    presentationPage.Cursor = Cursors.Default;
                }
                // Collection runs only when a feature was active, after it has been ended, dropped
                // and its tool released.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Bound to the control's ModifyDocument event in InitializeComponent. Only SAVED moves to
        /// MODIFIED, so a NEW document keeps its NEW state on the first edit, and a document
        /// already MODIFIED is left alone.
        /// </summary>
        private void esPublicationCtrl_ModifyDocument()
        {
            if (base.DocumentState == DOCUMENTSTATE.SAVED)
            {
                base.DocumentState = DOCUMENTSTATE.MODIFIED;
            }
        }

        /// <summary>
        /// Disables both insert tools once the count drops below one. Deleting the last page leaves
        /// 0 and greys them out, while deleting down to 2 pages changes nothing. Re-enabling is
        /// left to the PageInserted handler.
        /// </summary>
        private void esPublicationCtrl_PageDeleted(int totalPageCount)
        {
            if (totalPageCount < 1)
            {
                ToolbarUtility.SetToolEnableState(base.MainApplication.ApplicationMenu, "InsertTextBox", false);
                ToolbarUtility.SetToolEnableState(base.MainApplication.ApplicationMenu, "InsertPictureBox", false);
            }
        }

        /// <summary>
        /// Enables both insert tools on every insert without checking totalPageCount.
        /// </summary>
        private void esPublicationCtrl_PageInserted(int totalPageCount)
        {
            ToolbarUtility.SetToolEnableState(base.MainApplication.ApplicationMenu, "InsertTextBox", true);
            ToolbarUtility.SetToolEnableState(base.MainApplication.ApplicationMenu, "InsertPictureBox", true);
        }

        /// <summary>
        /// base.OnShown runs first, then a template is added only for a NEW document, so opened
        /// documents keep just their loaded pages. By this point the constructor has attached the
        /// page handlers, so any PageInserted that AddTemplate raises reaches this document.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if ((base.DocumentState == DOCUMENTSTATE.NEW) && (this.esPublicationCtrl != null))
            {
                this.esPublicationCtrl.AddTemplate();
            }
        }

        /// <summary>
        /// Recomputes the insert tools from PageCount rather than from page events. A PageCount of
        /// 3 enables both tools, and 0 disables both. This also covers pages loaded in the
        /// constructor before the page handlers were attached.
        /// </summary>
        public void UpdateDocumentTools()
        {
            bool flag = this.esPublicationCtrl.PageCount > 0;
            ToolbarUtility.SetToolEnableState(base.MainApplication.ApplicationMenu, "InsertTextBox", flag);
            ToolbarUtility.SetToolEnableState(base.MainApplication.ApplicationMenu, "InsertPictureBox", flag);
        }

        /// <summary>
        /// components is disposed only on an explicit dispose, not from a finalizer, and
        /// base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.esPublicationCtrl = new EsPublicationCtrl();
            this._DocumentBase_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            base.SuspendLayout();
            this.esPublicationCtrl.BorderStyle = BorderStyle.FixedSingle;
            this.esPublicationCtrl.Dock = DockStyle.Fill;
            this.esPublicationCtrl.Location = new System.Drawing.Point(2, 2);
            this.esPublicationCtrl.Name = "esPublicationCtrl";
            this.esPublicationCtrl.Size = new System.Drawing.Size(0x35f, 0x2c4);
            this.esPublicationCtrl.TabIndex = 0;
            this.esPublicationCtrl.ModifyDocument += new EsPublicationCtrl.ModifiedEventHandler(this.esPublicationCtrl_ModifyDocument);
            this._DocumentBase_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._DocumentBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._DocumentBase_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._DocumentBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DocumentBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 0);
            this._DocumentBase_Toolbars_Dock_Area_Bottom.Name = "_DocumentBase_Toolbars_Dock_Area_Bottom";
            this._DocumentBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(0, 0);
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(0x363, 0x2c8);
            base.Controls.Add(this.esPublicationCtrl);
            base.Name = "EsPublicationDocument";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// IDocument forwarders: each has no logic of its own and returns or calls the base member
        /// of the same name.
        /// </summary>
        bool IDocument.ShowDocument()
        {
            return base.ShowDocument();
        }

        void IDocument.AttachCallBackFunction()
        {
            base.AttachCallBackFunction();
        }

        void IDocument.DetactCallBackFunction()
        {
            base.DetactCallBackFunction();
        }

        void IDocument.InitializeDocumentProperties()
        {
            base.InitializeDocumentProperties();
        }

        void IDocument.ClearDocumentProperties()
        {
            base.ClearDocumentProperties();
        }

        void IDocument.RefreshDisplay()
        {
            base.RefreshDisplay();
        }

        bool IDocument.PreProcessDocument()
        {
            return base.PreProcessDocument();
        }

        /// <summary>
        /// Interface properties read and write the base properties directly, so the interface and
        /// the base class see the same values.
        /// </summary>
        bool IDocument.ShowInNewTab
        {
            get
            {
                return base.ShowInNewTab;
            }
            set
            {
                base.ShowInNewTab = value;
            }
        }

        string IDocument.DocumentName
        {
            get
            {
                return base.DocumentName;
            }
            set
            {
                base.DocumentName = value;
            }
        }

        bool IDocument.IsActiveTab
        {
            get
            {
                return base.IsActiveTab;
            }
            set
            {
                base.IsActiveTab = value;
            }
        }

        SetDocumentProperties IDocument.SetProperty
        {
            get
            {
                return base.SetProperty;
            }
        }

        StoreDocumentProperties IDocument.StoreProperty
        {
            get
            {
                return base.StoreProperty;
            }
        }

        /// <summary>
        /// IFormatDocument forwarders, also calling the base members unchanged.
        /// </summary>
        bool IFormatDocument.UpdateParentDocument()
        {
            return base.UpdateParentDocument();
        }

        void IFormatDocument.SaveFiles(ArrayList SelectedFilesPath, ArrayList isTemplateFile)
        {
            base.SaveFiles(SelectedFilesPath, isTemplateFile);
        }

        void IFormatDocument.ProcessFeature(string className, string namespaceName, ToolBase selectedTool, object[] parameters)
        {
            base.ProcessFeature(className, namespaceName, selectedTool, parameters);
        }

        IDisplayControlBase IFormatDocument.GetDisplayControl()
        {
            return base.GetDisplayControl();
        }

        void IFormatDocument.FileProperties()
        {
            base.FileProperties();
        }

        void IFormatDocument.UpdateActiveFeatureWindow(bool isLive)
        {
            base.UpdateActiveFeatureWindow(isLive);
        }

        /// <summary>
        /// This is the same base property that esPublicationCtrl_ModifyDocument and OnShown test,
        /// so a value set here changes their SAVED and NEW checks.
        /// </summary>
        DOCUMENTSTATE IFormatDocument.DocumentState
        {
            get
            {
                return base.DocumentState;
            }
            set
            {
                base.DocumentState = value;
            }
        }

        string IFormatDocument.SourceFileName
        {
            get
            {
                return base.SourceFileName;
            }
            set
            {
                base.SourceFileName = value;
            }
        }

        /// <summary>
        /// Setting ActiveFeature through the interface assigns the base property directly and does
        /// not go through SetFeature or ResetFeature.
        /// </summary>
        IFeatureUI IFormatDocument.ActiveFeature
        {
            get
            {
                return base.ActiveFeature;
            }
            set
            {
                base.ActiveFeature = value;
            }
        }

        IDocument IFormatDocument.ParentDocument
        {
            get
            {
                return base.ParentDocument;
            }
            set
            {
                base.ParentDocument = value;
            }
        }
    }
}
