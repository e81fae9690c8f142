/*
 * Runs a compare dialog between two CAD documents: it gathers a source and a target document,
 * sorts the pair into a COMPAREFILETYPE and then either builds a compare document, shows a
 * part-to-part options tab, or shows an error tab. The tab control has three pages: file selection
 * (0), compare preferences (1) and error (2). ProcessNextClick picks what happens from the current
 * page and calls CheckFileTypetoCompare, ProcessCompare or ProcessAssemblyCompare. Those methods
 * share m_SourceDocument, m_SecondDocument, m_CompareType, selectedPtDensity and
 * IsPartGeomCompare. Initialize starts one of three flows (preloaded file, interactive, or command
 * line), and afterwards makes m_CompareDocument the active document when the dialog ends with OK.
 */
using DRARINIX.EnSuiteUIUtility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using System.Reflection;

namespace DRARINIX.TalviNix
{
    /// <summary>
    ///  This class represents the UI for the WPFCompare dialog box. Most of the UI is hosted in the
    ///  WPFModelCompare class which is the main code base and extends the <c>DRARINIXTabbedForm2</c>
    ///  class.This class is the Feature UI implementation for WPFCompare dialog. The standard flow of
    ///  WPFFeatureFramework architecture will be executed starting from Initialize function and then the
    ///  UI will be displayed.
    ///  </summary>
    internal class WPFCompareDialog : WPFModelCompare, IFeatureUI
    {
        #region Private variables

        /// <summary>
        /// Result of a finished comparison, set by ProcessCompare or ProcessAssemblyCompare.
        /// Initialize and DisplayCompareDlg activate it after an OK result. It stays null when no
        /// comparison ran.
        /// </summary>
        private IDocument m_CompareDocument = null;

        /// <summary>
        /// Set by the document constructors and replaced by CheckFileTypetoCompare each time Next
        /// is pressed on the first tab. ProcessCompare passes it as the second document.
        /// </summary>
        private CADDocumentBase m_SecondDocument = null; // Second document containing the tree to compare to

        /// <summary>
        /// GetMainApplication reads the application from this document, so most calls into the
        /// application need it set first. ProcessNextClick may replace it when the source text box
        /// names a different file.
        /// </summary>
        private CADDocumentBase m_SourceDocument = null; // The document containing the tree to compare from
        /// <summary>
        /// Backing field for IsPartGeomCompare. When false, ProcessCompare passes -1 as the point
        /// density instead of selectedPtDensity.
        /// </summary>
        private bool m_isPartGeomCompare = true;
        /// <summary>
        /// Set by PointDensity_Checked to 0 (Coarse), 1 (Medium) or 2 (Fine). The starting 1
        /// matches the Medium button that InitializeComponent checks.
        /// </summary>
        private int selectedPtDensity = 1; //default value
        /// <summary>
        /// Holds the classification from the last first-tab Next press. ProcessCompare casts it to
        /// int when it creates the compare document.
        /// </summary>
        private COMPAREFILETYPE m_CompareType;
        /// <summary>
        /// When true, the target file name comes from m_SecondDocument, the source model number is
        /// not parsed, and the source is never reopened. IsSameModelDocument also keeps the given
        /// model number, and PART_TO_PART goes straight to ProcessCompare without the options tab.
        /// </summary>
        bool bisCmdLineCompInvoked = false; // Flag to represent whether Command line compare is invoked
        /// <summary>
        /// Set only at the end of the file-name constructor. It makes Initialize classify and
        /// compare at once instead of showing the selection page first.
        /// </summary>
        private bool m_bIsInvokedInBase = false;
        /// <summary>
        /// Set by ValidateSelectedTrgtFile when the target is the source's own model. The
        /// INCOMPATIBLE case then skips its second message, because the same-file error is already
        /// on screen.
        /// </summary>
        private bool bIsSameModelOpened = false;

        /// <summary>
        /// Windows.forms designer. Required for UI designer support of win forms.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion Private variables

        #region Public functions

        /// <summary>
        /// Class constructor
        /// </summary>
        public WPFCompareDialog()
        {
            //
            // Required designer variable.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Custom constructor
        /// </summary>
        /// <param name="sourceDoc"></param>
        public WPFCompareDialog(IDocument sourceDoc, IDocument targtDoc, bool isCmdLineCompare)
        {
            //
            // Required designer variable.
            //
            InitializeComponent();

            // The as casts leave the fields null for documents that are not CADDocumentBase.
            // Initialize's command-line branch then does nothing, because it needs both documents
            // to be non-null.
            m_SourceDocument = sourceDoc as CADDocumentBase;
            m_SecondDocument = targtDoc as CADDocumentBase;
            bisCmdLineCompInvoked = isCmdLineCompare;
            // Starts on the file selection page.
            tabControl.SelectedIndex = 0;

        }

        /// <summary>
        /// Used when the target is given as a file name and model number rather than as an open
        /// document. Only a full run sets m_bIsInvokedInBase, which makes Initialize go straight to
        /// classification.
        /// </summary>
        public WPFCompareDialog(IDocument sourceDoc, string l_sSecondFile, int l_iSecModelNumber)
        {
            // Required designer variable.
            //
           
            InitializeComponent();

            //list populates list with opened docs, if source is opened.
            m_SourceDocument = sourceDoc as CADDocumentBase;
            // On a missing source or an empty file name, this returns after the controls are
            // created, so Initialize falls back to the file selection dialog.
            if (sourceDoc == null || string.IsNullOrEmpty(l_sSecondFile))
            {
                return;
            }
            // Reuses an already open model of the file when one matches, otherwise opens the file
            // for viewing. The result may still be null, and the target Tag handles that case
            // below.
            m_SecondDocument = CollectCompareTgtDoc(l_sSecondFile, l_iSecModelNumber) as CADDocumentBase;
            bisCmdLineCompInvoked = false;
            // Fills the dialog's document list with the supported open documents, the same way
            // DisplayCompareDlg does in the interactive flow.
            List<IDocument> docList = GetSupportedDocList();
            SetDocumentsList(docList, false, DOCSTATE.SELFDOC, CADDOCSUBTYPE.PART);
            tabControl.SelectedIndex = 0;

            srcFileTxtBox.Text = m_SourceDocument.SourceFileName;
            // A non-null Tag whose file name matches the text box lets ProcessNextClick keep this
            // source document instead of reopening it.
            srcFileTxtBox.Tag = new string[] { m_SourceDocument.SourceFileName, m_SourceDocument.ModelNumber.ToString() };

            targFileTxtBox.Text = l_sSecondFile;
            // The model number is stored as "-1" when the target document could not be obtained.
            targFileTxtBox.Tag = new string[] { l_sSecondFile, m_SecondDocument != null ? m_SecondDocument.ModelNumber.ToString() : "-1" };
            // Marks this dialog as fully preloaded, so Initialize runs ProcessNextClick without
            // waiting for the user.
            m_bIsInvokedInBase = true;
        }

        /// <summary>
        /// The application is reached through the source document, so this returns null until
        /// m_SourceDocument is set. Callers use the result directly.
        /// </summary>
        private IAppInterface GetMainApplication()
        {
            if (m_SourceDocument != null)
            {
                return m_SourceDocument.MainApplication;
            }
            return null;
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// The getter returns the source document, or null if none is set. The setter accepts only
        /// CADDocumentBase and throws for any other document, so the compare code can rely on CAD
        /// members.
        /// </summary>
        public IDocument Document
        {
            get
            {
                return m_SourceDocument as IDocument;
            }
            set
            {
                if (value is CADDocumentBase)
                {
                    m_SourceDocument = value as CADDocumentBase;
                }
                else
                {
                    throw new Exception("Current document cannot use the compare feature");
                }
            }
        }
        /// <summary>
        /// To create second Compare document.
        /// </summary>
        /// <param name="l_sSecondFile"></param>
        /// <returns></returns>
        private IDocument CollectCompareTgtDoc(string l_sSecondFile, int l_iSecModelNumber)
        {
            // Starts as null so that the open-document lookup below can fill it through its ref
            // argument.
            IDocument trgtDoc = null;

            ArrayList docArrayList = new ArrayList();

            // IsDocumentOpened collects the open documents for the file into docArrayList.
            // IsModelOpened then looks among them for the requested model number.
            if (GetMainApplication().IsDocumentOpened(l_sSecondFile, docArrayList))
            {
                GeneralUtility.IsModelOpened(l_sSecondFile, l_iSecModelNumber, docArrayList, ref trgtDoc);
            }
            // Falls back to opening the file when it is not open, or when no open document matched
            // the model number.
            if (trgtDoc == null)
            {
                trgtDoc = CreateTgtCompareDoc(l_sSecondFile);
            }

            return trgtDoc;
        }

        /// <summary>
        /// Opens the file for viewing, passing false for the lock-open flag.
        /// </summary>
        private IDocument CreateTgtCompareDoc(string l_sFileName)
        {
            bool bisLockOpenReqrd = false;

            return GeneralUtility.ViewFile(GetMainApplication(), l_sFileName, bisLockOpenReqrd);
        }

        /// <summary>
        /// Opens up the Compare Dialog
        /// </summary>
        private void DisplayCompareDlg()
        {
            //Populate list with opened docs
            List<IDocument> docList = GetSupportedDocList();
            
                // With no supported open documents, the list view is disabled instead of being
                // filled.
                if (docList.Count > 0)
                {
                    SetDocumentsList(docList, false, DOCSTATE.SELFDOC, CADDOCSUBTYPE.PART);
                }
                else
                {
                    DisableListView();
                }
            

            docList.Clear();

            //Fill text in First Document - source document
            string sFirstDocName = m_SourceDocument.DocumentName;
            // The source box and its Tag are filled only when the source has a document name, and
            // only then is target browsing enabled.
            if (sFirstDocName != null)
            {
                srcFileTxtBox.Text = m_SourceDocument.SourceFileName;
                srcFileTxtBox.Tag = new string[] { m_SourceDocument.SourceFileName, m_SourceDocument.ModelNumber.ToString() };
                targBrowseBtn.IsEnabled = true;
            }

            //Fill text in First Document- source document model name
            string sModelName = m_SourceDocument.ModelName;
            if (!string.IsNullOrEmpty(sModelName))
            {
                sFirstDocName = sFirstDocName + " - Model: " + sModelName;
            }

            // Shown modally. ProcessCompare or ProcessAssemblyCompare set DialogResult to OK,
            // which closes the dialog, and the new compare document is then activated.
            if (ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (m_CompareDocument != null)
                {
                    GetMainApplication().SetActiveDocument(m_CompareDocument);
                }
            }
        }

        /// <summary>
        /// Calls ModelCompare factory to create the ModelCompareDocument.
        /// Also calls ModelCompareDocument's DisplayComparison() to show the results of Compare between source and second document.
        /// 
        /// </summary>
        private void ProcessCompare()
        {
            // Example: Fine selected gives 2. If geometry-to-geometry was chosen,
            // IsPartGeomCompare is false and -1 is sent instead.
            int selectedPointsDensity = this.selectedPtDensity;
            if (!IsPartGeomCompare)
            {
                selectedPointsDensity = -1;
            }
            DRARINIXTreeNode myNode = null;
            DRARINIXTreeNode otherNode = null;

            if (!GetCompareDocNodes(ref myNode, ref otherNode))
            {
                DialogResult = DialogResult.No;
            }

            // The creation arguments are, in order: source, second document, compare type as int,
            // and density. The result is cast to ModelCompareDocument.
            m_CompareDocument = this.GetMainApplication().CreateDocument(DOCUMENTTYPE.MODELCOMPARE, new object[] { m_SourceDocument, m_SecondDocument, (int)m_CompareType, selectedPointsDensity }) as ModelCompareDocument;

            // The part compare document is registered under the source document. The assembly
            // compare instead adds its document to the main application.
            m_SourceDocument.AddDocument(m_CompareDocument);
            // Setting DialogResult to OK closes the modal dialog, and the display is then
            // refreshed with the new results.
            DialogResult = DialogResult.OK;
            (m_CompareDocument as ModelCompareDocument).GetDisplayControl().RefreshDisplay();
        }

        /// <summary>
        /// Calls ModelCompare factory to create the ModelCompareDocument.
        /// Also calls ModelCompareDocument's DisplayComparison() to show the results of Compare between source and second document.
        /// 
        /// </summary>
        private void ProcessAssemblyCompare()
        {
            // Holds the source file name in a local variable that the code below does not read.
            string sSourceTreeName = m_SourceDocument.SourceFileName;
            IDocument compareDoc = null;
            // The assembly compare document is created without arguments. Its content is supplied
            // afterwards through SetCompareDocFilePath and ShowAssemblyComparision.
            compareDoc = this.GetMainApplication().CreateDocument(DOCUMENTTYPE.WPFASSEMBLYCOMPARE, null);
            if (compareDoc != null)
            {
                DRARINIXTreeNode myNode = null;
                DRARINIXTreeNode otherNode = null;

                // Fetches the root node of each document's tree. These roots feed the BOM
                // extraction below.
                if (!GetCompareDocNodes(ref myNode, ref otherNode))
                {
                    DialogResult = DialogResult.No;
                }

                GetMainApplication().AddDocument(compareDoc);
                List<BOMStruct> myList = new List<BOMStruct>();
                List<BOMStruct> otherList = new List<BOMStruct>();

                // Each tree is flattened into an indented BOM list starting at level 1. The two
                // lists are then compared side by side.
                CCECADDocumentUtilities.GetIndentedBOMStructure(myNode, 1, myList, false);
                CCECADDocumentUtilities.GetIndentedBOMStructure(otherNode, 1, otherList, false);

                WPFAssemblyCompare asmCompare = compareDoc as WPFAssemblyCompare;
                // These placeholder labels stay in place only when the matching document is null.
                string srcFilePath = "Assembly 1";
                string dstFilePath = "Assembly 2";
                if (m_SourceDocument != null)
                {
                    srcFilePath = m_SourceDocument.SourceFileName;
                }
                if (m_SecondDocument != null)
                {
                    dstFilePath = m_SecondDocument.SourceFileName;
                }
                asmCompare.SetCompareDocFilePath(srcFilePath, dstFilePath);
                asmCompare.ShowAssemblyComparision(myList, otherList);
                m_CompareDocument = asmCompare;

                DialogResult = DialogResult.OK;
            }
            else
            {
                // Creation failed, so the dialog ends with No and m_CompareDocument is left
                // unchanged.
                DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// Returns the first root node (Nodes[0]) of each document's tree through the ref
        /// parameters. It returns false, without touching them, when either document is missing.
        /// </summary>
        private bool GetCompareDocNodes(ref DRARINIXTreeNode SourceDocNode, ref DRARINIXTreeNode SecondDocNode)
        {
            if (m_SecondDocument == null || m_SourceDocument == null)
            {
                return false;
            }

            DRARINIXTree refTree = null;

            // When the source text box names a point cloud file, the roles are swapped.
            // SourceDocNode comes from the second document and SecondDocNode from the source, so
            // the point cloud ends up on the second side.
            if (GetSourceDocSubType() == CADDOCSUBTYPE.POINTCLOUD)
            {
                refTree = m_SecondDocument.GetTree();
                SourceDocNode = refTree.Nodes[0] as DRARINIXTreeNode;

                refTree = m_SourceDocument.GetTree(); ;
                SecondDocNode = refTree.Nodes[0] as DRARINIXTreeNode;
            }
            else
            {
                refTree = m_SourceDocument.GetTree();
                SourceDocNode = refTree.Nodes[0] as DRARINIXTreeNode;

                refTree = m_SecondDocument.GetTree(); ;
                SecondDocNode = refTree.Nodes[0] as DRARINIXTreeNode;

            }
            return true;
        }     


        /// <summary>
        /// Classifies by the file name in srcFileTxtBox, not by the document object, so the result
        /// follows whatever the text box currently shows.
        /// </summary>
        private CADDOCSUBTYPE GetSourceDocSubType()
        {
            FILEINFO fileInfo = new FILEINFO();
            string selectedFile = srcFileTxtBox.Text;

            FileDialogs.GetDoctypeFiletypeAndExtensions(selectedFile, fileInfo);
            return (fileInfo.eCadDocSubType);
        }

        /// <summary>
        /// Checks whether any open document for the target file is the active document's own model,
        /// matching on SourceFileName and model number.
        /// </summary>
        private bool IsSameModelDocument(CADDocumentBase activeDoc, ref int l_iTrgtModelNumber, ref string modelName, bool IsDocumentOpened, ArrayList docArrayList)
        {
            if (docArrayList == null || activeDoc == null)
            {
                return false;
            }

            bool isSameDoc = false;
                for (int n = 0; n < docArrayList.Count; n++)
                    {
                        CADDocumentBase docOpened = docArrayList[n] as CADDocumentBase;
                        bool isModelNumReavaluated = false;
                        // In interactive mode, when the model number is unknown (-1) or the file
                        // was not reported open, each candidate's own model number is read into
                        // the ref parameter. The caller therefore sees the last value that was
                        // evaluated.
                        if (!bisCmdLineCompInvoked)
                        {
                            if (!IsDocumentOpened || l_iTrgtModelNumber == -1)
                            {
                                l_iTrgtModelNumber = docOpened.GetModelNumber(ref modelName);
                                isModelNumReavaluated = true;
                            }
                        }
                        // Example: the source is model 3 of a file, and an open document of the
                        // same file reports model 3. That is a match, and the loop stops.
                        if (activeDoc.SourceFileName == docOpened.SourceFileName && l_iTrgtModelNumber == activeDoc.ModelNumber)
                        {
                            isSameDoc = true;
                            if (isModelNumReavaluated)
                            {
                                // When the model number was re-read, FreeEsToolsLoadedDll is
                                // called on that document both when it matches and when it does
                                // not.
                                docOpened.FreeEsToolsLoadedDll();
                            }
                            break;
                        }
                        if (isModelNumReavaluated)
                        {
                            docOpened.FreeEsToolsLoadedDll();
                        }
                    }
       
            return isSameDoc;
        }

        /// <summary>
        /// Returns true when the target may be used. A file that is not yet open is accepted at
        /// once, and same-model detection happens only for files that are already open.
        /// </summary>
        private bool ValidateSelectedTrgtFile(string l_sTrgtFile, ref int l_iTrgtModelNumber, ref string modelName)
        {
            bool bIsValidDoc = false;

            ArrayList docArrayList = new ArrayList();
            bool IsDocumentOpened = GetMainApplication().IsDocumentOpened(l_sTrgtFile, docArrayList);
            if (IsDocumentOpened)
            {
                // Updated only when the file is open. Otherwise it keeps the value from the
                // previous call.
                bIsSameModelOpened = this.IsSameModelDocument(m_SourceDocument, ref l_iTrgtModelNumber, ref modelName, IsDocumentOpened, docArrayList);
                if (bIsSameModelOpened)
                {
                    string errMsg = "Cannot compare with the same file";
                    // A null title keeps the error page's current heading.
                    ShowErrorPage(errMsg, null);
                }
                else
                {
                    bIsValidDoc = true;
                }

                if (l_iTrgtModelNumber == -2)//In core architecture model number goes to -2
                {
                    bIsValidDoc = false;
                }
            }
            else
            {
                bIsValidDoc = true;//Allow files to be opened if they are to be opened the first time.
            }
            return bIsValidDoc;
        }
        /// <summary>
        /// Returns the open document whose model number matches, or opens the file for viewing when
        /// there is none. ProcessNextClick also uses it to rebuild the source document.
        /// </summary>
        private IDocument CreateSecondDocument(string selectedFile, int modelNumber, string modelName)
        {
            IDocument trgtDoc = null;

            bool bisOpened = false;

            ArrayList docArrayList = new ArrayList();

            if (GetMainApplication().IsDocumentOpened(selectedFile, docArrayList))
            {
                bisOpened = GeneralUtility.IsModelOpened(selectedFile, modelNumber, docArrayList, ref trgtDoc);
            }
            if (bisOpened == false)
            {
                bool bisLockOpenReqrd = false;
                trgtDoc = GeneralUtility.ViewFile(GetMainApplication(), selectedFile, bisLockOpenReqrd);
            }
            return trgtDoc;
        }
        /// <summary>
        /// Decision table over the two documents. It tests for point cloud and assembly before the
        /// document type codes. Examples: a CAD3D part against a CAD3D part gives PART_TO_PART, and
        /// point cloud against point cloud gives POINTCLOUD_TO_GEOMETRY. Any pair not listed, or a
        /// failed validation, gives INCOMPATIBLE.
        /// </summary>
        protected COMPAREFILETYPE CheckFileTypetoCompare(string l_sTrgtFile, int l_iTrgtModelNumber)
        {
            if (l_sTrgtFile != null)
            {
                string modelName = "";

                if (ValidateSelectedTrgtFile(l_sTrgtFile, ref l_iTrgtModelNumber, ref modelName))
                {
                    // Replaces the second document on every validated call, whether or not the
                    // pair turns out to be compatible.
                    m_SecondDocument = CreateSecondDocument(l_sTrgtFile, l_iTrgtModelNumber, modelName) as CADDocumentBase;

                    if (m_SecondDocument != null)
                    {
                        // A point cloud source sends every target type to a value that
                        // ProcessNextClick later rejects, except PART_TO_POINTS for a plain part.
                        if (m_SourceDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.POINTCLOUD)
                        {
                            if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.POINTCLOUD)
                            {
                                return COMPAREFILETYPE.POINTCLOUD_TO_GEOMETRY;
                            }
                            else if (m_SecondDocument.IsAssembly())
                            {
                                return COMPAREFILETYPE.ASSEMBLY_TO_POINTCLOUD;
                            }
                            else if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.PART)
                            {
                                return COMPAREFILETYPE.PART_TO_POINTS;
                            }
                            else if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.TESS)
                            {
                                return COMPAREFILETYPE.POINTCLOUD_TO_TESSELATION;
                            }
                        }
                        else
                        {
                            if (m_SourceDocument.IsAssembly())
                            {
                                if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.POINTCLOUD)
                                {
                                    return COMPAREFILETYPE.ASSEMBLY_TO_POINTCLOUD;
                                }
                                else if (m_SecondDocument.IsAssembly())
                                {
                                    return COMPAREFILETYPE.ASSEMBLY_TO_ASSEMBLY;
                                }
                                else
                                {
                                    return COMPAREFILETYPE.ASSEMBLY_TO_PART;
                                }
                            }
                            else if (m_SourceDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.PART && m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.POINTCLOUD)
                            {
                                return COMPAREFILETYPE.PART_TO_POINTS;
                            }

                            else
                            {
                                // A part source with an assembly target reuses ASSEMBLY_TO_PART.
                                // ProcessNextClick tells the two directions apart with
                                // m_SourceDocument.IsAssembly().
                                if (m_SecondDocument.IsAssembly())
                                {
                                    return COMPAREFILETYPE.ASSEMBLY_TO_PART;
                                }

                                // Only reached when the source is not an assembly and the pair is
                                // not part-to-point-cloud. The remaining cases are decided by the
                                // document type codes.
                                short sourceDocumentType = (m_SourceDocument as IDocument).GetDocumentType();
                                short targetDocumentType = (m_SecondDocument as IDocument).GetDocumentType();

                                if (sourceDocumentType == DOCUMENTTYPE.CAD3D && targetDocumentType == DOCUMENTTYPE.CAD3D)
                                {
                                    return COMPAREFILETYPE.PART_TO_PART;
                                }

                                if (sourceDocumentType == DOCUMENTTYPE.TESSELATION && targetDocumentType == DOCUMENTTYPE.TESSELATION)
                                {
                                    return COMPAREFILETYPE.PART_TO_TESSPOINT;
                                }

                                if (sourceDocumentType == DOCUMENTTYPE.TESSELATION && targetDocumentType == DOCUMENTTYPE.POINTCLOUD)
                                {
                                    return COMPAREFILETYPE.POINTCLOUD_TO_TESSELATION;
                                }

                                // CAD3D against tessellation is accepted in either order, and both
                                // orders map to PART_TO_TESSELATION.
                                if ((sourceDocumentType == DOCUMENTTYPE.CAD3D && targetDocumentType == DOCUMENTTYPE.TESSELATION) ||
                                        (sourceDocumentType == DOCUMENTTYPE.TESSELATION && targetDocumentType == DOCUMENTTYPE.CAD3D))
                                {
                                    return COMPAREFILETYPE.PART_TO_TESSELATION;
                                }
                            }
                        }
                    }
                }
            }

            return COMPAREFILETYPE.INCOMPATIBLE;
        }
        /// <summary>
        /// Switches to page 2, which shows only a Close button. The title is replaced only when one
        /// is given.
        /// </summary>
        private void ShowErrorPage(string errMsg, string msgTitle)
        {
            tabControl.SelectedIndex = 2;
            if (msgTitle != null)
            {
                this.titleLabel3.Content = msgTitle;
            }

            SetErrorMessage(errMsg);
        }

        /// <summary>
        /// When the dialog is not yet visible, this sets the message and opens the dialog modally,
        /// so the error is seen even in flows that never show the selection page.
        /// </summary>
        private void SetErrorMessage(string errMsg)
        {
            if (this.Visible)
            {
                this.problemLbl.Content = errMsg;
            }
            else
            {
                this.problemLbl.Content = errMsg;
                ShowDialog();
            }
        }

        private void WPFCompareDialog_Load(object sender, EventArgs e)
        {
            // In the preloaded flow on the preferences page, Next is enabled directly. Otherwise
            // the base class decides.
            if (m_bIsInvokedInBase && (this.tabControl.SelectedIndex == 1))
            {
                this.drarinixButtonNext.Enabled = true;
            }
            else
            {
                base.SetNextButtonEnableStatus();//enable only for first tab page
            }

            DisableListView();

        }

        /// <summary>
        /// Adjusts the buttons for each page. Page 0 enables OK only when both file boxes are
        /// filled. Page 1 gives OK a DialogResult of OK, so its click runs ProcessCompare and then
        /// closes the dialog. Page 2 leaves only Close.
        /// </summary>
        protected override void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tab = sender as System.Windows.Controls.TabControl;

            switch (tab.SelectedIndex)
            {
                case 0: // First page
                    drarinixButtonNext.Visible = true;

                    if (!string.IsNullOrEmpty(srcFileTxtBox.Text) && !string.IsNullOrEmpty(targFileTxtBox.Text))
                    {
                        drarinixButtonNext.Enabled = true;
                        drarinixButtonNext.Focus();
                    }
                    else
                    {
                        drarinixButtonFinish.Focus();
                    }
                    drarinixButtonNext.Text = "OK";
                    drarinixButtonFinish.Text = "Cancel";

                    break;

                case 1://Compare preference Page
                    drarinixButtonPrev.Visible = false;
                    drarinixButtonNext.Text = "OK";
                    // A button with a DialogResult closes the modal form with that result after
                    // its Click handler has run.
                    drarinixButtonNext.DialogResult = DialogResult.OK;
                    drarinixButtonFinish.Text = "Cancel";
                    drarinixButtonFinish.DialogResult = DialogResult.Cancel;
                    AcceptButton = drarinixButtonNext;
                    drarinixButtonNext.Focus();
                    break;

                case 2: // Error page
                    drarinixButtonPrev.Visible = false;
                    drarinixButtonNext.Visible = false;

                    drarinixButtonFinish.Visible = true;
                    drarinixButtonFinish.Text = "Close";

                    drarinixLabel1.Refresh();
                    AcceptButton = drarinixButtonFinish;
                    drarinixButtonFinish.Focus();
                    break;
            }

        }

        protected override void drarinixButtonNext_Click(object sender, EventArgs e)
        {

            // The classification returned by ProcessNextClick is ignored here. Only Initialize
            // uses it.
            ProcessNextClick();

        }

        /// <summary>
        /// Acts on the current page. On page 0 it resolves both files, classifies them and
        /// dispatches. On page 1 it runs the part compare with the chosen options. On page 2 it
        /// does nothing. It returns INCOMPATIBLE unless page 0 classified the files.
        /// </summary>
        private COMPAREFILETYPE ProcessNextClick()
        {
            COMPAREFILETYPE clickResult = COMPAREFILETYPE.INCOMPATIBLE;
            int currentTab = this.tabControl.SelectedIndex;
            switch (currentTab)
            {
                case 0: // First tab
                    {
                        // -1 means the model number is unknown, which makes IsSameModelDocument
                        // read the model number from each open document.
                        int l_iTrgtModelNumber = -1;
                        string l_sTrgtFile;
                        if (bisCmdLineCompInvoked)
                        {
                            l_sTrgtFile = m_SecondDocument.SourceFileName;
                        }
                        else
                        {
                            // In interactive mode, the target file comes from the base class
                            // selection, which may also supply the target model number.
                            l_sTrgtFile = base.GetSelectedTargetFile(ref l_iTrgtModelNumber);
                        }

                        int l_iSrcModelNumber = -1;
                        if (!bisCmdLineCompInvoked)
                        {
                            // Tag holds { file name, model number as text }. Index 1 is parsed
                            // here; a missing Tag leaves the model number at -1.
                            if (srcFileTxtBox.Tag != null)
                                l_iSrcModelNumber = Convert.ToInt32(((string[])srcFileTxtBox.Tag)[1]);
                        }

                        // Example: the Tag holds a.prt while the box now reads b.prt, so b.prt is
                        // opened as the new source. With no Tag at all, the source is also rebuilt
                        // from the box text.
                        if ((srcFileTxtBox.Tag == null) || ((m_SourceDocument != null) && (m_SourceDocument.SourceFileName != srcFileTxtBox.Text)))
                        {
                            if (!bisCmdLineCompInvoked)
                            {

                                m_SourceDocument = CreateSecondDocument(srcFileTxtBox.Text, l_iSrcModelNumber, string.Empty) as CADDocumentBase;

                            }
                        }

                        clickResult = CheckFileTypetoCompare(l_sTrgtFile, l_iTrgtModelNumber);
                        // Falls back to the full path when no second document could be obtained.
                        string l_sSecondFileShortName = m_SecondDocument != null ? m_SecondDocument.Text : l_sTrgtFile;
                        m_CompareType = clickResult;
                        switch (clickResult)
                        {
                            case COMPAREFILETYPE.ASSEMBLY_TO_ASSEMBLY:
                                ProcessAssemblyCompare();
                                break;
                            case COMPAREFILETYPE.PART_TO_PART:
                                {
                                    // A part-to-part compare first asks for compare options,
                                    // except in command-line mode.
                                    ShowPartPartCompareOption();
                                    break;
                                }
                            case COMPAREFILETYPE.PART_TO_POINTS:
                            case COMPAREFILETYPE.PART_TO_TESSELATION:
                            case COMPAREFILETYPE.PART_TO_TESSPOINT:
                                {
                                    ProcessCompare();
                                    break;
                                }
                            case COMPAREFILETYPE.POINTCLOUD_TO_GEOMETRY://Source File POINT CLOUD, Second File POINT CLOUD
                                {
                                    string errMsg = "\"" + m_SourceDocument.Text + "\" is a Point Cloud file.\n" +
                                                        "\"" + l_sSecondFileShortName + "\" is also a Point Cloud file.\n\nA Point Cloud file cannot be compared with another Point Cloud file.";

                                    ShowErrorPage(errMsg, "Incompatible File Type");
                                    break;
                                }
                            case COMPAREFILETYPE.ASSEMBLY_TO_POINTCLOUD: //Source File ASSEMBLY/POINT CLOUD, Second File ASSEMBLY/POINT CLOUD
                                {
                                    // ASSEMBLY_TO_POINTCLOUD covers both directions, so the source
                                    // type picks the wording of the message.
                                    if (m_SourceDocument.IsAssembly())
                                    {
                                        string errMsg = "\"" + m_SourceDocument.Text + "\" is an assembly file.\n" +
                                                    "\"" + l_sSecondFileShortName + "\" is a Point Cloud file.\n\nAn assembly file cannot be compared with a Point Cloud file.";

                                        ShowErrorPage(errMsg, "Incompatible File Type");
                                    }
                                    else
                                    {
                                        string errMsg = "\"" + m_SourceDocument.Text + "\" is a Point Cloud file.\n" +
                                                    "\"" + l_sSecondFileShortName + "\" is an assembly file.\n\nA Point Cloud file cannot be compared with an assembly file.";

                                        ShowErrorPage(errMsg, "Incompatible File Type");
                                    }
                                    break;
                                }
                            case COMPAREFILETYPE.ASSEMBLY_TO_PART:
                                {
                                    if (m_SourceDocument.IsAssembly())
                                    {
                                        string errMsg = "\"" + m_SourceDocument.Text + "\" is an Assembly File.\n " +
                                                    "\"" + l_sSecondFileShortName + "\" is a Part File. \n\nAn assembly file cannot be compared with a part file.";
                                        ShowErrorPage(errMsg, "Incompatible File Type");
                                    }
                                    else
                                    {
                                        string errMsg = "\"" + m_SourceDocument.Text + "\" is a Part File.\n" +
                                                    "\"" + l_sSecondFileShortName + "\" is an Assembly File.\n\nA part file cannot be compared with an assembly file.";
                                        ShowErrorPage(errMsg, "Incompatible File Type");
                                    }
                                    break;
                                }

                            case COMPAREFILETYPE.POINTCLOUD_TO_TESSELATION://Source File Point Cloud/Tesselation, Second File Tesselation/Point Cloud
                                {
                                    string errMsg = string.Empty;
                                    if (m_SourceDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.POINTCLOUD)
                                    {
                                        errMsg = "\"" + m_SourceDocument.Text + "\" is a Point Cloud file.\n" +
                                                    "\"" + l_sSecondFileShortName + "\" is a Tesselation data file.\n\n" +
                                                        "A Point Cloud file cannot be compared with Tesselation file.";
                                    }
                                    else
                                    {
                                        errMsg = "\"" + m_SourceDocument.Text + "\" is a Tesselation file.\n" +
                                                "\"" + l_sSecondFileShortName + "\" is a Point Cloud file.\n\n" +
                                                    "A Tesselation file cannot be compared with Point Cloud file.";
                                    }

                                    ShowErrorPage(errMsg, "Incompatible File Type");
                                    break;
                                }

                            // Stays silent when the same-file error has already been shown.
                            case COMPAREFILETYPE.INCOMPATIBLE:
                                {
                                    if (bIsSameModelOpened == false)
                                    {
                                        string errMsg = "Cannot compare the selected files.";
                                        ShowErrorPage(errMsg, "Incompatible File Types");
                                    }
                                }
                                break;
                        }
                        break;
                    }
                case 1: // Compare Preference page
                    {
                       // Runs with the geometry and density options chosen on the preferences
                       // page.
                       ProcessCompare();
                        break;
                    }
                case 2: // Error page
                    {
                        break;
                    }
            }
            return clickResult;

        }

        /// <summary>
        /// Keeps the three density buttons mutually exclusive by hand. The Name values come from
        /// InitializeComponent.
        /// </summary>
        private void PointDensity_Checked(object sender, RoutedEventArgs e)
        {
            string rbName = (sender as System.Windows.Controls.RadioButton).Name;


            switch (rbName)
            {
                case "Coarse":
                    selectedPtDensity = 0;
                    mediumRadBtn.IsChecked = false;
                    fineRadBtn.IsChecked = false;
                    break;
                case "Medium":
                    selectedPtDensity = 1;
                    coarseRadBtn.IsChecked = false;
                    fineRadBtn.IsChecked = false;
                    break;
                case "Fine":
                    selectedPtDensity = 2;
                    coarseRadBtn.IsChecked = false;
                    mediumRadBtn.IsChecked = false;
                    break;
                default:
                    break;
            }
        }

        protected override void drarinixButtonFinish_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Comparing geometry with geometry disables the density controls. Comparing with points
        /// enables them, unless the target is a tessellation file.
        /// </summary>
        private void CompareGeometry_Checked(object sender, RoutedEventArgs e)
        {
            string rbName = (sender as System.Windows.Controls.RadioButton).Name;
            switch (rbName)
            {
                case "CompareWithGeometry":
                    geomWithPointsRadBtn.IsChecked = false;
                    IsPartGeomCompare = false;
                    pointDensityGrpBox.IsEnabled = false;
                    coarseRadBtn.IsEnabled = false;
                    mediumRadBtn.IsEnabled = false;
                    fineRadBtn.IsEnabled = false;
                    break;

                case "CompareWithPoints":
                    geomWithGeomRadBtn.IsChecked = false;
                    IsPartGeomCompare = true;

                    if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.TESS)
                    {
                        pointDensityGrpBox.IsEnabled = false;
                        coarseRadBtn.IsEnabled = false;
                        mediumRadBtn.IsEnabled = false;
                        fineRadBtn.IsEnabled = false;
                    }
                    else
                    {
                        pointDensityGrpBox.IsEnabled = true;
                        coarseRadBtn.IsEnabled = true;
                        mediumRadBtn.IsEnabled = true;
                        fineRadBtn.IsEnabled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Public functions

        public bool IsPartGeomCompare
        {
            get
            {
                return m_isPartGeomCompare;
            }
            set
            {
                m_isPartGeomCompare = value;
            }
        }

        /// <summary>
        /// Interactive mode resets the options to geometry-to-geometry and opens page 1.
        /// Command-line mode compares at once with the current settings. Example: the initial
        /// defaults, true and 1, send density 1.
        /// </summary>
        private void ShowPartPartCompareOption()
        {
            if (!bisCmdLineCompInvoked)
            {
                geomWithGeomRadBtn.IsChecked = true;
                // The chained assignment clears both the radio button and IsPartGeomCompare.
                geomWithPointsRadBtn.IsChecked = IsPartGeomCompare = false;
                tabControl.SelectedIndex = 1;
            }
            else
            {
                ProcessCompare();
            }
        }

        #endregion

        #region IFeatureUI Members

        /// <summary>
        /// Entry point of the feature. It dispatches to one of three flows: the preloaded file
        /// flow, the interactive dialog, or the command-line flow that simulates a Next click.
        /// </summary>
        public void Initialize()
        {
            if (m_bIsInvokedInBase)
            {

                DialogResult dlgResult = System.Windows.Forms.DialogResult.OK;
                // Only PART_TO_PART needs the options page, so only that case shows the dialog.
                // For other results dlgResult stays OK, and any compare document that was created
                // is activated.
                if (this.ProcessNextClick() == COMPAREFILETYPE.PART_TO_PART)
                {
                    dlgResult = ShowDialog();
                }

                if (dlgResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (m_CompareDocument != null)
                    {
                        GetMainApplication().SetActiveDocument(m_CompareDocument);
                    }
                }
            }
            else
            {
                if (!bisCmdLineCompInvoked)
                {
                    // Keeps only the entries that implement IDocument, and hands them to the base
                    // class as OPENEDDOCS before the controls are initialized.
                    ArrayList docList = GetMainApplication().GetDocumentsList();
                    List<IDocument> newDocList = new List<IDocument>(docList.Count);
                foreach (object docObj in docList)
                {
                    if (docObj is IDocument)
                        newDocList.Add(docObj as IDocument);
                }
                this.OPENEDDOCS = newDocList;

                newDocList = null;

                InitializeControls();

                drarinixButtonPrev.Visible = false;
                targFileGroupBox.Visibility = System.Windows.Visibility.Visible;
                DisplayCompareDlg();
            }
            else
            {
                // Command-line mode runs the first-tab Next logic directly, and only when both
                // documents resolved.
                if ((m_SourceDocument != null) && (m_SecondDocument != null))
                {
                    drarinixButtonNext_Click(null, null);
                }
            }
            }

        }

        public void CancelButtonClicked()
        {

        }

        public void End()
        {

        }

        public string GetDisplayTitle()
        {
            return null;
        }

        /// <summary>
        /// The feature name and the feature type return the same string.
        /// </summary>
        public string GetFeatureName()
        {
            return "CompareDialog";
        }

        public string GetFeatureType()
        {
            return "CompareDialog";
        }

        public int GetFeatureUIHeight()
        {
            return 0;
        }

        public string GetSubToolbar()
        {
            return null;
        }

        /// <summary>
        /// Reports no docked feature UI. The dialog shows itself from Initialize instead.
        /// </summary>
        public bool HasUI()
        {
            return false;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public bool IsSubToolbarMultiSelect()
        {
            return false;
        }

        public bool IsSupportedInCoreProfileMode()
        {
            return false;
        }

        public bool IsTreeFeatureTool()
        {
            return false;
        }

        public void OkButtonClicked()
        {
        }

        public void ReDraw()
        {
        }

        public void Redraw_CoreProfile()
        {
        }

        public void SetSubOption(string subOption, bool checkedState)
        {
        }

        public bool ShowSubToolbar()
        {
            return false;
        }

        public int ValidateInput()
        {
            return 0;
        }

        public void HelpButtonClicked()
        {

        }

        #endregion IFeatureUI Members

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit Dispose, then lets the base
            // class release its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.coarseRadBtn.Name = "Coarse";
            this.coarseRadBtn.IsChecked = false;
            this.coarseRadBtn.Checked += new System.Windows.RoutedEventHandler(PointDensity_Checked);

            this.mediumRadBtn.Name = "Medium";
            this.mediumRadBtn.IsChecked = true;
            this.mediumRadBtn.Checked += new System.Windows.RoutedEventHandler(PointDensity_Checked);

            this.fineRadBtn.Name = "Fine";
            this.fineRadBtn.IsChecked = false;
            this.fineRadBtn.Checked += new System.Windows.RoutedEventHandler(PointDensity_Checked);

            this.geomWithGeomRadBtn.IsChecked = true;
            this.geomWithGeomRadBtn.Checked += new System.Windows.RoutedEventHandler(CompareGeometry_Checked);

            this.geomWithPointsRadBtn.IsChecked = false;
            this.geomWithPointsRadBtn.Checked += new System.Windows.RoutedEventHandler(CompareGeometry_Checked);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(600, 373);
            this.Location = new System.Drawing.Point(0, 0);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.WPFCompareDialog_Load);
            this.Text = "Compare";
        }

        #endregion Windows Form Designer generated code
    }
}
