/*
 * Runs a tabbed dialog that pairs a source CAD document with a second document, sorts the pair
 * into a COMPAREFILETYPE, and then either builds a compare document or shows an error page. There
 * are three entry paths. The parameterless constructor leads Initialize to the file-selection
 * page. The two-document constructor serves command-line runs, where Initialize presses Next
 * itself. The file-name constructor resolves the target up front and sets m_bIsInvokedInBase, so
 * Initialize calls ProcessNextClick without showing file selection. ProcessNextClick resolves both
 * files and calls CheckFileTypetoCompare, which validates the target and sets m_SecondDocument. It
 * then sends the pair to ProcessCompare, ProcessAssemblyCompare, the part-part options tab or
 * ShowErrorPage. The code uses tab 1 as the error page and tab 2 as the part-part options page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinTree;


namespace DRARINIX.TalviNix
{
    /// <summary>
    /// The edit boxes, list view, Next/Prev/Finish buttons and tab control used below are inherited
    /// from DRARINIXCompareFiles. Most IFeatureUI members at the end return fixed values.
    /// </summary>
    internal class DRARINIXCompareDialog : DRARINIX.EnSuiteUIUtility.DRARINIXCompareFiles, DRARINIX.EnSuiteUIUtility.IFeatureUI
    {
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private LorlaLio.DRARINIXLabel drarinixLabel2;
		/// <summary>
		/// Holds the error text that SetErrorMessage writes for the error tab.
		/// </summary>
		private LorlaLio.DRARINIXLabel drarinixProblemLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private LorlaLio.DRARINIXLabel drarinixLabel7;
		private LorlaLio.DRARINIXLabel drarinixLabel6;
		private LorlaLio.DRARINIXRadioButton compareGeomRadioButton;
		private LorlaLio.DRARINIXLabel drarinixLabel5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		/// <summary>
		/// Starts disabled and is enabled only when "compare geometry with points" is chosen and
		/// the target is not a tesselation document.
		/// </summary>
		private LorlaLio.DRARINIXGroupBox ClouddensityOptionsGroupBox;
		private LorlaLio.DRARINIXRadioButton drarinixCloudPointDisplayDensityRadioButton;
		private LorlaLio.DRARINIXLinkLabel drarinixLinkLabel4;
        /// <summary>
        /// Set by ProcessCompare or ProcessAssemblyCompare. Initialize and DisplayCompareDlg make
        /// it the active document when the dialog ends with OK.
        /// </summary>
        private DRARINIX.EnSuiteUIUtility.IDocument m_CompareDocument;
        /// <summary>
        /// Set by the constructors, or by CheckFileTypetoCompare when a target passes validation. A
        /// failed validation leaves the previous value.
        /// </summary>
        private CADDocumentBase m_SecondDocument;
        private CADDocumentBase m_SourceDocument;
        /// <summary>
        /// Stores the last classification from ProcessNextClick. ProcessCompare passes it as an int
        /// inside the MODELCOMPARE creation arguments.
        /// </summary>
        private COMPAREFILETYPE m_CompareType;
        /// <summary>
        /// Mirrors the density radio button and is exposed through CompareDlgCloudDensity.
        /// ProcessCompare reads the radio index directly instead of this field.
        /// </summary>
        private DRARINIXCloudPntDensity m_CloudDensity = DRARINIX.EnSuiteUIUtility.DRARINIXCloudPntDensity.DRARINIXCloudPntDensity_Medium;
        /// <summary>
        /// When true, ProcessNextClick takes the target from m_SecondDocument and never re-opens
        /// the source. A part-part pair is then compared without showing the options tab.
        /// </summary>
        private bool bisCmdLineCompInvoked ;
        /// <summary>
        /// Set only at the end of the file-name constructor, after the target is resolved. It makes
        /// Initialize skip file selection and makes Load enable Next on the options tab.
        /// </summary>
        private bool m_bIsInvokedInBase=false;
        /// <summary>
        /// Flag telling whether the part geometry is compared with points. It is set to true by default.
        /// </summary>        
        private bool m_isPartGeomCompare = true;
		private PictureBox pictureBox2;
		private LorlaLio.DRARINIXLabel drarinixLabel3;
		private LorlaLio.DRARINIXLabel drarinixLabel4;
		private PictureBox pictureBox3;
		#region Private members

        /// <summary>
        /// Written by ValidateSelectedTrgtFile. ProcessNextClick reads it to avoid a second error
        /// message when the same-file error was already shown.
        /// </summary>
        private bool bIsSameModelOpened = false;

        #endregion Private members

        #region Public member functions
        
        /// <summary>
        /// Builds the controls only, and m_SourceDocument stays null. GetMainApplication needs that
        /// document, so the Document setter must supply it before Initialize runs.
        /// </summary>
        public DRARINIXCompareDialog()
        {
            InitializeComponent();
            InitializeUI();
        }

	    /// <summary>
	    /// Used for command-line comparison. InitializeUI is not called here. Either document
	    /// becomes null if it is not a CADDocumentBase, and Initialize then does nothing on this
	    /// path.
	    /// </summary>
	    public DRARINIXCompareDialog(DRARINIX.EnSuiteUIUtility.IDocument sourceDoc,DRARINIX.EnSuiteUIUtility.IDocument targtDoc,bool isCmdLineCompare)
        {
	        InitializeComponent();
            
            m_SourceDocument = sourceDoc as CADDocumentBase;


            m_SecondDocument = targtDoc as CADDocumentBase;
	        bisCmdLineCompInvoked = isCmdLineCompare;
            drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[0];

        }

        public DRARINIXCompareDialog(DRARINIX.EnSuiteUIUtility.IDocument sourceDoc, string l_sSecondFile, int l_iSecModelNumber)
        {
            InitializeComponent();
            InitializeUI();
            
            m_SourceDocument = sourceDoc as CADDocumentBase;
            // On a missing source or an empty file name, this returns after the controls are
            // created, so Initialize falls back to the file selection dialog.
            if (sourceDoc == null || string.IsNullOrEmpty(l_sSecondFile))
            {
                return;
            }

            // Reuses an already open document with the requested model number, or opens the file
            // through CollectCompareTgtDoc.
            m_SecondDocument = CollectCompareTgtDoc(l_sSecondFile, l_iSecModelNumber) as CADDocumentBase;
            
            bisCmdLineCompInvoked = false;
            List<DRARINIX.EnSuiteUIUtility.IDocument> docList = GetSupportedDocList();
            SetDocumentsList(docList);
            drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[0];
            this.drarinixCompareSourceFileEditBox.Text = m_SourceDocument.SourceFileName;
            // The Tag holds {file name, model number as text}. ProcessNextClick reads index 1 back
            // with Convert.ToInt32.
            string[] sourceModel = new string[2];
            sourceModel[0] = m_SourceDocument.SourceFileName;
            sourceModel[1] = m_SourceDocument.ModelNumber.ToString();
            this.drarinixCompareSourceFileEditBox.Tag = sourceModel;
           
            string[] trgtModel = new string[2];
            this.drarinixCompareTargetFileEditBox.Text = l_sSecondFile;
            trgtModel[0] = l_sSecondFile;
            // "-1" is stored when the target could not be resolved, matching the "no model chosen"
            // value used elsewhere.
            trgtModel[1] = m_SecondDocument != null?m_SecondDocument.ModelNumber.ToString() : "-1";
            this.drarinixCompareTargetFileEditBox.Tag = trgtModel;

            // Set last, so the early return above leaves the dialog on the normal file-selection
            // path.
            m_bIsInvokedInBase = true;
           
        }
        #endregion Public member functions

        #region Private member functions

        private void InitializeUI()
        {
            this.drarinixCompareListView.ViewSettingsList.ImageSize = new System.Drawing.Size(-1, -1);
        }

        /// <summary>
        /// Every application-level call goes through the source document. This returns null while
        /// m_SourceDocument is unset, and callers use the result directly.
        /// </summary>
        private IAppInterface GetMainApplication()
        {
            if (null != m_SourceDocument)
                return m_SourceDocument.MainApplication;
            else
                return null;
        }

        /// <summary>
        /// Collect the target compare document
        /// </summary>
        private DRARINIX.EnSuiteUIUtility.IDocument CollectCompareTgtDoc(string l_sSecondFile, int l_iSecModelNumber)
        {
            // Starts null so that CreateTgtCompareDoc runs whenever the open-document search finds
            // no matching model.
            DRARINIX.EnSuiteUIUtility.IDocument ipCapCompareDoc = null;
            

            ArrayList docArrayList = new ArrayList();
            // IsDocumentOpened fills docArrayList with the documents open for this file.
            // IsModelOpened then picks the one whose model number matches, through the ref
            // argument.
            if (GetMainApplication().IsDocumentOpened(l_sSecondFile, docArrayList))
            {
                GeneralUtility.IsModelOpened(l_sSecondFile, l_iSecModelNumber, docArrayList, ref ipCapCompareDoc);

            }

            if (ipCapCompareDoc == null)
            {
                ipCapCompareDoc = CreateTgtCompareDoc(l_sSecondFile);
            }
            return ipCapCompareDoc;
        }

        private DRARINIX.EnSuiteUIUtility.IDocument CreateTgtCompareDoc(string l_sFileName)
        {
            // Opens the file as a new document with the application's ViewFile helper.
            return GeneralUtility.ViewFile(GetMainApplication(), l_sFileName, false);
        }

        private void DisplayCompareDlg()
        {
            // An empty list disables the list view instead of filling it.
            List<DRARINIX.EnSuiteUIUtility.IDocument> docList = GetSupportedDocList();
            if (docList.Count > 0)
            {
                SetDocumentsList(docList);
                
            }
            else
            {
                DisableListView();
            }
            docList.Clear();
            string sourceFileName = m_SourceDocument.DocumentName;

            // The source file name and model number are shown and tagged only when the document
            // has a name. Only then is the target browse button enabled.
            if (sourceFileName != null)
            {
                this.drarinixCompareSourceFileEditBox.Text = m_SourceDocument.SourceFileName;
                this.drarinixCompareSourceFileEditBox.Tag = new string[] { m_SourceDocument.SourceFileName, m_SourceDocument.ModelNumber.ToString() };
                this.drarinixCompareTargetFileBrowseBtn.Enabled = true;
            }
            

            // ShowDialog blocks until a handler sets DialogResult or the form is closed. A compare
            // document is activated only on OK.
            if (DialogResult.OK == ShowDialog() && null != m_CompareDocument)
            {
                GetMainApplication().SetActiveDocument(m_CompareDocument);
            }
        }

        private void ProcessCompare()
        {
            
            // The density radio gives 0, 1 or 2 (Coarse, Medium, Fine). The index is -1 for
            // "geometry with geometry". For example, Fine with the points option sends 2, while
            // the geometry option sends -1 whatever density is checked.
            int iDensityIndx = this.drarinixCloudPointDisplayDensityRadioButton.CheckedIndex;
            if (IsPartGeomCompare == false)
                iDensityIndx=-1;

            DRARINIXTreeNode SourceDocNode = null;
            DRARINIXTreeNode SecondDocNode = null;

            if (!GetCompareDocNodes(ref SourceDocNode, ref SecondDocNode))
            {
                DialogResult = DialogResult.No;
            }

            // The argument order is source document, second document, compare type as int, density
            // index.
            m_CompareDocument = GetMainApplication().CreateDocument(DOCUMENTTYPE.MODELCOMPARE,
                new object[] { m_SourceDocument, m_SecondDocument, (int)m_CompareType, iDensityIndx }) as ModelCompareDocument;

            // Attaches the new compare document to the source document. Setting DialogResult then
            // closes the dialog if it is shown modally.
            m_SourceDocument.AddDocument((m_CompareDocument as ModelCompareDocument));
            DialogResult = DialogResult.OK;

            (m_CompareDocument as ModelCompareDocument).GetDisplayControl().RefreshDisplay();
        }

        /// <summary>
        /// Builds an assembly comparison from the document trees. It creates an ASSEMBLYCOMPARE
        /// document with no arguments, flattens each root node into a BOMStruct list, and passes
        /// both lists with the two file paths to that document.
        /// </summary>
        private void ProcessAssemblyCompare()
        {          
            
            string sourceFileName = m_SourceDocument.SourceFileName;

            DRARINIX.EnSuiteUIUtility.IDocument doc = null;

            doc = GetMainApplication().CreateDocument(DOCUMENTTYPE.ASSEMBLYCOMPARE, null);

            if (doc != null)
            {

                DRARINIXTreeNode SourceDocNode = null;
                DRARINIXTreeNode SecondDocNode = null;

                // Gives the root node of each document's tree, swapped when the source is a PCF
                // file.
                if (!GetCompareDocNodes(ref SourceDocNode, ref SecondDocNode))
                {
                    DialogResult = DialogResult.No;
                }

                GetMainApplication().AddDocument(doc);
                List<BOMStruct> compareListSourcefile = new List<BOMStruct>();
                List<BOMStruct> compareListSecondfile = new List<BOMStruct>();

                // Both trees are read with the same arguments, so the two lists are built the same
                // way and can be compared side by side.
                CCECADDocumentUtilities.GetIndentedBOMStructure(SourceDocNode, 1, compareListSourcefile,false);
                CCECADDocumentUtilities.GetIndentedBOMStructure(SecondDocNode, 1, compareListSecondfile,false);

                AssemblyCompare compareDoc = doc as AssemblyCompare;
                // These labels are used only when the matching document is null.
                string sFirstCompFile = "Assembly 1"; //dummy
                string sSecondCompFile = "Assembly 2";//dummy
                if (m_SourceDocument != null)
                {
                    sFirstCompFile = m_SourceDocument.SourceFileName;
                }
                if (m_SecondDocument != null)
                {
                    sSecondCompFile = m_SecondDocument.SourceFileName;
                }
                
                compareDoc.SetCompareDocFilePath(sFirstCompFile, sSecondCompFile);
                compareDoc.ShowAssemblyComparision(compareListSourcefile, compareListSecondfile);

                m_CompareDocument = compareDoc;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // CreateDocument returned nothing, so the dialog result reports failure and no
                // compare document is stored.
                DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// Get file nodes for Compare doc
        /// </summary>
        /// <returns> bool whether to continue to next step </returns>
        private bool GetCompareDocNodes(ref DRARINIXTreeNode SourceDocNode, ref DRARINIXTreeNode SecondDocNode)
        {

            // Both documents are required. Without them, the caller's node references stay null.
            if (m_SecondDocument == null || m_SourceDocument == null)
                return false;
            
            DRARINIX.LorlaLio.DRARINIXTree Tree = null;
            
               // The subtype comes from the text in the source edit box, not from
               // m_SourceDocument. For a PCF source the roles are swapped: SourceDocNode is taken
               // from the second document and SecondDocNode from the source.
               if (GetSourceDocSubType() == CADDOCSUBTYPE.CADDOCSUBTYPE_PCF)
               {
                   Tree = m_SecondDocument.GetTree();

                   SourceDocNode = Tree.Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;

                   Tree = m_SourceDocument.GetTree();

                   SecondDocNode = Tree.Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
               }
               else
               {
                   Tree = m_SourceDocument.GetTree();

                   SourceDocNode = Tree.Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;

                   Tree = m_SecondDocument.GetTree();

                   SecondDocNode = Tree.Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
               }
            return true;
        }

        /// <summary>
        /// Get the Document Subtype of the sourcefile.
        /// </summary> 
        private CADDOCSUBTYPE GetSourceDocSubType()
        {
            // FileDialogs fills the FILEINFO from the file name's type and extension. Only the
            // subtype is returned.
            String sCompareSourceFile = this.drarinixCompareSourceFileEditBox.Text;

            FILEINFO stFileInfo = new FILEINFO();
           
            FileDialogs.GetDoctypeFiletypeAndExtensions(sCompareSourceFile, stFileInfo);
            
            return stFileInfo.eCadDocSubType;
        }
       
	    /*
	     * This used only when the active document is open in the application. 
	     * Otherwise below code is no longer needed since every objects like model Number and   modelname is already available.
	     * 
	    */
        private Boolean IsSameModelDocument(CADDocumentBase activeDoc, ref int  l_iTrgtModelNumber , ref string modelName, Boolean IsDocumentOpened, ArrayList docArrayList)
        {
            if (docArrayList == null || activeDoc == null)
			{
                return false;
			}
		
			bool retVal = false;
			for (int ic = 0; ic < docArrayList.Count; ic++)
			{
                CADDocumentBase icDoc = docArrayList[ic] as CADDocumentBase;
                bool shouldCleanupLoadedDll = false;

				if(!bisCmdLineCompInvoked)
				{	
                    // This method is only called with IsDocumentOpened true, so in practice only
                    // the -1 case queries. Example: target -1, open models [0, 1], active model 1.
                    // The first entry sets the number to 0, which does not match and is freed. The
                    // second entry is not queried, and 0 does not equal 1, so the result is false
                    // and the number stays 0.
                    if (!IsDocumentOpened || l_iTrgtModelNumber == -1)
					{
                        l_iTrgtModelNumber = icDoc.GetModelNumber(ref modelName);
                        shouldCleanupLoadedDll = true;
					}
				}
					
			
                // A match needs the same source file name and the same model number as the active
                // document.
                if (activeDoc.SourceFileName == icDoc.SourceFileName && l_iTrgtModelNumber == activeDoc.ModelNumber)
                {
                    retVal = true;
					if(shouldCleanupLoadedDll)
					{
                        icDoc.FreeEsToolsLoadedDll();
                        shouldCleanupLoadedDll = false;
					}
                    break;
                }
				else
				{
					if(shouldCleanupLoadedDll)
					{
                        icDoc.FreeEsToolsLoadedDll();
					}

				}
			}

            return retVal;
        }

        /// <summary>
        /// Validate that the selected target file can be compared with the source file
        /// </summary>
        private bool ValidateSelectedTrgtFile(string l_sTrgtFile, ref int  l_iTrgtModelNumber,ref string modelName)
        {

            bool bRetStatus = false;

			ArrayList docArrayList = new ArrayList();
            bool bIsDocumentOpened = GetMainApplication().IsDocumentOpened(l_sTrgtFile, docArrayList);
            
            // bIsSameModelOpened is only updated on this branch and otherwise keeps its earlier
            // value.
            if (bIsDocumentOpened)
            {
				bIsSameModelOpened = IsSameModelDocument(m_SourceDocument, ref l_iTrgtModelNumber, ref modelName, bIsDocumentOpened, docArrayList);
                if (bIsSameModelOpened)
                {
                    string pszErrMsg = "Cannot compare with the same file";
                    ShowErrorPage(pszErrMsg, null);
                }
                else
                {
                    bRetStatus = true;
                }

                // This checks the number after IsSameModelDocument may have replaced it through
                // the ref argument.
                if ( l_iTrgtModelNumber == -2 )
                {
                    bRetStatus = false;
                }
            }
            else
            {
                bRetStatus = true;	//allowing open a file if it's not opened.
            }
            return bRetStatus;
        }

        /// <summary>
        /// Opens or reuses the document for a file and model. An open document is reused only when
        /// IsModelOpened reports a match; otherwise the file is opened anew.
        /// </summary>
        private IDocument CreateSecondDocument(string selectedFile, int modelNumber, string modelName)
        {

            DRARINIX.EnSuiteUIUtility.IDocument retSecondDoc = null;

            bool bIsModelOpened = false;

            ArrayList docArrayList = new ArrayList();
            if (GetMainApplication().IsDocumentOpened(selectedFile, docArrayList))
            {
                bIsModelOpened = GeneralUtility.IsModelOpened(selectedFile, modelNumber, docArrayList, ref retSecondDoc);
            }

            if (!bIsModelOpened)
            {
                retSecondDoc  = GeneralUtility.ViewFile(GetMainApplication(), selectedFile, false);
            }
            return retSecondDoc;
        }

        /// <summary>
        /// Populate the compare type based on the selection
        /// </summary>
        protected COMPAREFILETYPE CheckFileTypetoCompare(string l_sTrgtFile, int l_iTrgtModelNumber)
        {
            if (l_sTrgtFile != null)
            {
                string modelName = "";
                if (ValidateSelectedTrgtFile(l_sTrgtFile, ref l_iTrgtModelNumber, ref modelName))
                {
                    m_SecondDocument = CreateSecondDocument(l_sTrgtFile, l_iTrgtModelNumber, modelName) as CADDocumentBase;
                    if (m_SecondDocument != null)
                    {  
                        // A PCF source is tested before any assembly test. Its targets map as: PCF
                        // to PCF_PCF, assembly to PCF_ASSM, plant to PCF_PLT, tesselation to
                        // TESS_PNTCLD. Anything else falls through to INVALID_COMPARE.
                        if (m_SourceDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PCF)
                        {
                            if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PCF)
                            {
                                return COMPAREFILETYPE.PCF_PCF;
                            }
                            else if (m_SecondDocument.IsAssembly())
                            {
                                return COMPAREFILETYPE.PCF_ASSM;
                            }
                            else if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PLANT)
                            {
                                return COMPAREFILETYPE.PCF_PLT;
                            }
                            else if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_TESSELATION)
                            {
                                return COMPAREFILETYPE.TESS_PNTCLD;
                            }
                        }
                        else
                        {
                            // An assembly source with any target that is neither PCF nor assembly
                            // becomes ASSM_PART.
                            if (m_SourceDocument.IsAssembly())
                            {
                                if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PCF)
                                {
                                    return COMPAREFILETYPE.PCF_ASSM;
                                }
                                else if (m_SecondDocument.IsAssembly())
                                {
                                    return COMPAREFILETYPE.ASSM_ASSM;
                                }
                                else
                                {
                                    return COMPAREFILETYPE.ASSM_PART;
                                }
                            }
                            else //Not Assembly
                            {
                                // A plant source against a PCF target reuses PCF_PLT, the same
                                // value as PCF source against plant target.
                                if (m_SourceDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PLANT
                                    && m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PCF)
                                {
                                    return COMPAREFILETYPE.PCF_PLT;
                                }
                                else if (m_SecondDocument.IsAssembly())
                                {
                                    return COMPAREFILETYPE.ASSM_PART;
                                }
                                else //Not Assembly
                                {
                                    // Neither side is an assembly here, so the pair is decided by
                                    // document type. For example, TESSELATION against CAD3D gives
                                    // TESS_PART, and TESSELATION against POINTCLOUD gives
                                    // TESS_PNTCLD. Any other pair gives INVALID_COMPARE.
                                    short iSourceDocType = (m_SourceDocument as DRARINIX.EnSuiteUIUtility.IDocument).GetDocumentType();
                                    short iSecondDocType = (m_SecondDocument as DRARINIX.EnSuiteUIUtility.IDocument).GetDocumentType();
                                    if (iSourceDocType == DOCUMENTTYPE.CAD3D && iSecondDocType == DOCUMENTTYPE.CAD3D)
                                    {
                                        return COMPAREFILETYPE.PART_PART;
                                    }
                                    else if (iSourceDocType == DOCUMENTTYPE.TESSELATION && iSecondDocType == DOCUMENTTYPE.TESSELATION)
                                    {
                                        return COMPAREFILETYPE.TESS_TESS;
                                    }
                                    else if (iSourceDocType == DOCUMENTTYPE.TESSELATION && iSecondDocType == DOCUMENTTYPE.POINTCLOUD)
                                    {
                                        return COMPAREFILETYPE.TESS_PNTCLD;
                                    }
                                    else if (iSourceDocType == DOCUMENTTYPE.CAD3D && iSecondDocType == DOCUMENTTYPE.TESSELATION
                                            || (iSourceDocType == DOCUMENTTYPE.TESSELATION && iSecondDocType == DOCUMENTTYPE.CAD3D))
                                    {
                                        return COMPAREFILETYPE.TESS_PART;
                                    }

                                }

                            }
                        }
                    }
                }

            }

            return COMPAREFILETYPE.INVALID_COMPARE;
        }

        /// <summary>
        /// Shows errMsg on the error tab. The ErrorMsg.gif icon is loaded from the Images folder
        /// under the startup path only if that file exists. A null title keeps the current heading.
        /// </summary>
        private void ShowErrorPage(string errMsg, string msgTitle)
        {
            
            string sImagePath = Application.StartupPath + "\\Images\\" + "ErrorMsg.gif";
            if (File.Exists(sImagePath))
            {
                this.pictureBox2.Load(sImagePath);
            }
            
            // Switches to the error tab, which makes the tab-changed handler hide Next and Prev
            // and label Finish "Close".
            drarinixTabControl1.SelectedTab = drarinixTabControl1.Tabs[(1)];
            if (msgTitle != null)
            {
                this.drarinixLabel3.Text = msgTitle;
            }
            
            SetErrorMessage(errMsg);
        }

        /// <summary>
        /// When the dialog is not yet on screen, as on the Initialize paths that never displayed
        /// it, this opens it modally with the error showing. ShowDialog blocks until the user
        /// closes it, and then the label is set again.
        /// </summary>
        private void SetErrorMessage(string errMsg)
        {
            if (!this.Visible)
            {
                this.drarinixProblemLabel.Text = errMsg;
                this.ShowDialog();
            }
            this.drarinixProblemLabel.Text = errMsg;
        }


        #region Controls Event Handling

        private void DRARINIXCompareDialog_Load(object sender, EventArgs e)
        {
            // When ProcessNextClick has already moved to the options tab before ShowDialog, Next
            // is enabled directly instead of through the base rule.
            if (m_bIsInvokedInBase && drarinixTabControl1.SelectedTab == drarinixTabControl1.Tabs[(2)])
            {
                this.drarinixButtonNext.Enabled = true; ;
            }
            else
            {
                SetNextButtonEnableStatus();
            }
            DisableListView();
        }
        
        /// <summary>
        /// Next is re-evaluated on every selection change. A single selected item also closes the
        /// popup container.
        /// </summary>
        private void drarinixCompareListView_ItemSelectionChanged(object sender, Infragistics.Win.UltraWinListView.ItemSelectionChangedEventArgs e)
        {
            SetNextButtonEnableStatus();

            if (e.SelectedItems.Count == 1)
            {             
                this.popupControlContainer.Close();
            }
        }

        /// <summary>
        /// Being called after selected tab has been changed.
        /// </summary>
        protected override void drarinixTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Sets the buttons for each tab. Only tab 2 gives Next and Finish a DialogResult, so
            // on that tab they end a modal ShowDialog with OK or Cancel.
            switch (e.Tab.Index)
            {
                case 0:
                    this.drarinixButtonNext.Visible = true;
                    this.drarinixButtonNext.Enabled = true;
                    this.drarinixButtonNext.Text = "OK";
                    this.drarinixButtonFinish.Text = "Cancel";
                    break;
                case 1:
                    this.drarinixButtonPrev.Visible = false;
                    this.drarinixButtonNext.Visible = false;
                    this.drarinixButtonFinish.Visible = true;
                    this.drarinixButtonFinish.Text = "Close";
                    this.drarinixLabel1.Refresh();
                    break;
                case 2:
                    this.drarinixButtonPrev.Visible = false;
                    this.drarinixButtonNext.Text = "OK";
                    this.drarinixButtonNext.DialogResult = DialogResult.OK;
                    this.drarinixButtonFinish.Text = "Cancel";
                    this.drarinixButtonFinish.DialogResult = DialogResult.Cancel;
                    break;
            }
		
        }

        private void drarinixCloudPointDisplayDensityRadioButton_ValueChanged(object sender, EventArgs e)
        {
	        // The indexes follow the designer item order Coarse, Medium, Fine. Any other index
	        // leaves m_CloudDensity unchanged. The designer's CheckedIndex of 1 matches the Medium
	        // initializer.
	        switch(this.drarinixCloudPointDisplayDensityRadioButton.CheckedIndex)
	        {
	        case 0: //Course
		        m_CloudDensity = DRARINIX.EnSuiteUIUtility.DRARINIXCloudPntDensity.DRARINIXCloudPntDensity_Course;
		        break;
	        case 1: //Medium
		        m_CloudDensity = DRARINIX.EnSuiteUIUtility.DRARINIXCloudPntDensity.DRARINIXCloudPntDensity_Medium;
		        break;
	        case 2: //Fine
		        m_CloudDensity = DRARINIX.EnSuiteUIUtility.DRARINIXCloudPntDensity.DRARINIXCloudPntDensity_Fine;
		        break;
	        default:
		        break;
	        }
        }

        protected override void drarinixButtonNext_Click(object sender, EventArgs e)
        {
            // The compare type is discarded here; Initialize uses the value returned by
            // ProcessNextClick.
            ProcessNextClick();
        }

        
        /// <summary>
        /// Does the Next action for the current tab. Tab 0 resolves the files, classifies them and
        /// dispatches; tab 2 runs ProcessCompare with the options chosen there. It returns the
        /// compare type, which stays INVALID_COMPARE for any tab other than 0.
        /// </summary>
        COMPAREFILETYPE ProcessNextClick()
        {
            COMPAREFILETYPE compareType = COMPAREFILETYPE.INVALID_COMPARE;
            int iSelectedTabIndex = drarinixTabControl1.SelectedTab.Index;
            switch (iSelectedTabIndex)
            {
                case 0:
                    // -1 means "no model chosen". GetSelectedTargetFile may fill it through the
                    // ref argument.
                    int trgtModelNumber = -1;
                                   
                    string trgtcompareFileName;
                    if(bisCmdLineCompInvoked)
		            {
                        trgtcompareFileName = m_SecondDocument.SourceFileName;
		            }
		            else
		            {
                        trgtcompareFileName = GetSelectedTargetFile(ref trgtModelNumber);
		            }

                    int m_sourceModelNumber = -1;
                    if(!bisCmdLineCompInvoked)
		            {
                        // Convert.ToInt32 throws if the tag's second entry is not numeric. A
                        // missing tag leaves the model number at -1.
                        if (drarinixCompareSourceFileEditBox.Tag != null)
                            m_sourceModelNumber = Convert.ToInt32(((System.String[])drarinixCompareSourceFileEditBox.Tag)[1]);
		            }
                    
                    // The source is re-opened when there is no tag, or when the edit box text no
                    // longer matches the current source file. Command-line runs keep the given
                    // source.
                    if (drarinixCompareSourceFileEditBox.Tag == null 
                        || (m_SourceDocument != null && m_SourceDocument.SourceFileName != drarinixCompareSourceFileEditBox.Text))
                    {
			            if(!bisCmdLineCompInvoked)
                        	m_SourceDocument = CreateSecondDocument(drarinixCompareSourceFileEditBox.Text, m_sourceModelNumber, string.Empty) as CADDocumentBase;
                    }
                    
                    //match the input docs with its previously supported doc types
                    //to ensure the doc support on compare and proceed on.

                    compareType = CheckFileTypetoCompare(trgtcompareFileName, trgtModelNumber);
                    // Error messages use the document's Text when a second document exists, and
                    // the raw file name otherwise.
                    string trgtFileName;
                    if (m_SecondDocument == null)
                        trgtFileName = trgtcompareFileName;
                    else
                        trgtFileName = m_SecondDocument.Text;

                    m_CompareType = compareType;

                    switch (compareType)
                    {
                        case COMPAREFILETYPE.INVALID_COMPARE :
                            // When the same-file error was already shown by validation, no second
                            // message is raised.
                            if (!bIsSameModelOpened)
                            {
                                string pszErrMsg = "Cannot compare the selected files.";
                                ShowErrorPage(pszErrMsg, "Incompatible File Types");
                            }
                            else
                            { }
                            break;

                        // These types are compared at once, without the options tab.
                        // IsPartGeomCompare keeps its current value, so the density index is sent
                        // unless the geometry option was chosen earlier.
                        case COMPAREFILETYPE.PCF_PLT       :
                        case COMPAREFILETYPE.TESS_PART     :
                        case COMPAREFILETYPE.TESS_TESS     :
                            ProcessCompare();
                            break;

                        case COMPAREFILETYPE.PART_PART     :
                            ShowPartPartCompareOption();
                            break;

                        case COMPAREFILETYPE.ASSM_ASSM     :
                            ProcessAssemblyCompare();
                            break;

                        case COMPAREFILETYPE.ASSM_PART        :
                            // ASSM_PART covers both orders, so the source decides which message is
                            // worded.
                            if (m_SourceDocument.IsAssembly())
                            {
                                string sErrMsg = "\"" + m_SourceDocument.Text + "\"" + " is an Assembly File." + "\n \""
                                    + trgtFileName + "\"" + " is a Part File. " + "\n\n" + "An assembly file cannot be compared with a part file.";
                                ShowErrorPage(sErrMsg, "Incompatible File Type");
                            }
                            else
                            {
                                string sErrMsg = "\"" + m_SourceDocument.Text + "\"" + " is a Part File." + "\n\""
                                    + trgtFileName + "\"" + " is an Assembly File." + "\n\n" + "A part file cannot be compared with an assembly file.";
                                ShowErrorPage(sErrMsg, "Incompatible File Type");
                            }
                            break;

                        case COMPAREFILETYPE.PCF_PCF:
                            string sPointCldErr = "\"" + m_SourceDocument.Text + "\"" + " is a Point Cloud file." + "\n\""
                                    + trgtFileName + "\"" + " is also a Point Cloud file." + "\n\n" + "A Point Cloud file cannot be compared with another Point Cloud file.";
                            ShowErrorPage(sPointCldErr, "Incompatible File Type");
                            break;

                        case COMPAREFILETYPE.PCF_ASSM:
                            if (m_SourceDocument.IsAssembly())
                            {
                                string sErrMsg3 = "\"" + m_SourceDocument.Text + "\"" + " is an assembly file." + "\n\""
                                    + trgtFileName + "\"" + " is a Point Cloud file." + "\n\n" + "An assembly file cannot be compared with a Point Cloud file.";
                                ShowErrorPage(sErrMsg3, "Incompatible File Type");
                            }
                            else
                            {
                                string sErrMsg3 = "\"" + m_SourceDocument.Text + "\"" + " is a Point Cloud file." + "\n\""
                                    + trgtFileName + "\"" + " is an assembly file." + "\n\n" + "A Point Cloud file cannot be compared with an assembly file.";
                                ShowErrorPage(sErrMsg3, "Incompatible File Type");
                            }
                            break;

                        case COMPAREFILETYPE.TESS_PNTCLD :
                            string errMsgPtcldErr;
                            if (m_SourceDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_PCF)
                            {
                                errMsgPtcldErr = "\"" + m_SourceDocument.Text + "\"" + " is a Point Cloud file." + "\n\""
                                        + trgtFileName + "\"" + " is a Tesselation data file." + "\n\n" + "A Point Cloud file cannot be compared with Tesselation file.";
                            
                            }
                            else
                            {
                               errMsgPtcldErr = "\"" + m_SourceDocument.Text + "\"" + " is a Tesselation file." + "\n\""
                                        + trgtFileName + "\"" + " is a Point Cloud file." + "\n\n" + "A Tesselation file cannot be compared with Point Cloud file.";
                            }
                            ShowErrorPage(errMsgPtcldErr, "Incompatible File Type");
                            break;

                        default:
                            break;
                    }
                    break;
                case 1:
                    break;
                // The OK on the part-part options tab runs the compare with the chosen geometry
                // and density options.
                case 2:
                    ProcessCompare();
                    break;

            }

            return compareType;
        }

        protected override void drarinixButtonFinish_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves ShowDialog returning Cancel, so callers
            // do not activate any compare document.
            this.Close();
        }

        private void compareGeomRadioButton_ValueChanged(object sender, EventArgs e)
        {
	        // Index 0 is "geometry with geometry": points are off, and the density group is
	        // disabled with a grey border. Index 1 turns points on, and the density group is
	        // enabled only when the target is not a tesselation document. m_SecondDocument must be
	        // set before this handler runs.
	        if(0 == this.compareGeomRadioButton.CheckedIndex )
	        {
				IsPartGeomCompare = false;
				ClouddensityOptionsGroupBox.Enabled = false;
				ClouddensityOptionsGroupBox.ContentAreaAppearance.BorderColor = Color.FromArgb(172,168,163);
	        }
	        else
	        {
				IsPartGeomCompare = true;

                if (m_SecondDocument.CADDOCUMENTSUBTYPE == CADDOCSUBTYPE.CADDOCSUBTYPE_TESSELATION )
		        {   
			        ClouddensityOptionsGroupBox.Enabled = false;
			        ClouddensityOptionsGroupBox.ContentAreaAppearance.BorderColor = Color.FromArgb(172,168,163);
		        }
                else
                {
					ClouddensityOptionsGroupBox.ContentAreaAppearance.BorderColor = Color.Black; 
			        ClouddensityOptionsGroupBox.Enabled = true;
                }
	        }
        }
        #endregion Controls Event Handling

        /// <summary>
        /// ProcessCompare reads this to decide whether to send the density index or -1.
        /// </summary>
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
        /// Get the compare dialog point cloud density.
        /// </summary>
        public DRARINIXCloudPntDensity CompareDlgCloudDensity
        {
            get
            {
                return m_CloudDensity;
            }
        }

        /// <summary>
        /// Outside command-line mode, this preselects "geometry with geometry" and moves to the
        /// options tab so the user can choose. On the command line it compares at once.
        /// </summary>
        private void ShowPartPartCompareOption()
        { 
            if(!bisCmdLineCompInvoked)
            {
                this.compareGeomRadioButton.CheckedIndex = 0;
                this.drarinixTabControl1.SelectedTab = this.drarinixTabControl1.Tabs[2];
            }
            else
            {
                this.ProcessCompare();
            }
            
        }

        #endregion Private member functions
        /// <summary>
        /// Starts the feature. The file-name constructor path runs ProcessNextClick straight away
        /// and shows the dialog only for PART_PART options; error paths open it through
        /// SetErrorMessage. The interactive path builds the open-document list and shows file
        /// selection. The command-line path presses Next itself.
        /// </summary>
        public void Initialize()
        {
            if (m_bIsInvokedInBase == true)
            {
                // Starts as OK, so a compare document created without showing the dialog is still
                // activated.
                DialogResult result = DialogResult.OK;
                COMPAREFILETYPE nextClickResult = ProcessNextClick();
                if ( COMPAREFILETYPE.PART_PART == nextClickResult)
                {
                    result = ShowDialog();
                }
                if (result == DialogResult.OK && null != m_CompareDocument)
                {
                    GetMainApplication().SetActiveDocument(m_CompareDocument);
                }
            }
            else
            {
		        if (!bisCmdLineCompInvoked)
		        {
			        ArrayList docArrayList = GetMainApplication().GetDocumentsList();
                    List<DRARINIX.EnSuiteUIUtility.IDocument> docList = new List<IDocument>(docArrayList.Count);
                    // Only entries that implement IDocument go into OPENEDDOCS. This list must be
                    // set before base.InitializeControls.
                    foreach (Object obj in docArrayList)
                    {
                        if (obj is EnSuiteUIUtility.IDocument)
                            docList.Add(obj as EnSuiteUIUtility.IDocument);
                    }
			        OPENEDDOCS=docList;
			        base.InitializeControls();
			        this.drarinixButtonPrev.Visible = false;
			        this.drarinixCompareTargetFileGroupBox.Visible = true;
			        DisplayCompareDlg();
		        }
		        else
		        {
                    // Tab 0 was selected by the command-line constructor, so this simulated click
                    // runs the classification branch of ProcessNextClick.
                    if (m_SourceDocument != null && m_SecondDocument != null)
                        this.drarinixButtonNext_Click(null, null);
		        }
            }
        }
        public void End()
        {
        }
        /// <summary>
        /// The feature name and type are both "CompareDialog".
        /// </summary>
        public string GetFeatureName()
        {
            return "CompareDialog";
        }
        public string GetFeatureType()
        {
            return "CompareDialog";
        }

        public void OkButtonClicked()
        {
        }
        public void CancelButtonClicked()
        {
        }
        public void HelpButtonClicked()
        {
        }
        /// <summary>
        /// The IFeatureUI hooks below report no docked UI, toolbar or core-profile support. Their
        /// callbacks do nothing.
        /// </summary>
        public bool HasUI()
        {
            return false;
        }
      
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public void ReDraw()
        {
        }

        public void Redraw_CoreProfile()
        {
        }

        public bool IsSupportedInCoreProfileMode()
        {
            return false;
        }

        /// <summary>
        /// Always returns 0; no input is checked.
        /// </summary>
        public int ValidateInput()
        {
            return 0;
        }

        /// <summary>
        /// The getter returns the source document. The setter throws for any value that is not a
        /// CADDocumentBase, including null.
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
                    throw new Exception("Current document cannot use the compare feature");
            }
        }

        public void SetSubOption(string subOption, bool checkedState)
        {
        }

        public string GetSubToolbar()
        {
            return null;
        }

        public bool ShowSubToolbar()
        {
            return false;
        }

        public string GetDisplayTitle()
        {
            return null;
        }

        public int GetFeatureUIHeight()
        {
            return 0;
        }

        public bool IsTreeFeatureTool()
        {
            return false;
        }

        public bool IsSubToolbarMultiSelect()
        {
            return false;
        }


        #region Infragistics Auto-generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
                
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXCompareDialog));
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.drarinixProblemLabel = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.drarinixLabel2 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ClouddensityOptionsGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
			this.drarinixLinkLabel4 = new DRARINIX.LorlaLio.DRARINIXLinkLabel();
			this.drarinixCloudPointDisplayDensityRadioButton = new DRARINIX.LorlaLio.DRARINIXRadioButton();
			this.drarinixLabel7 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.drarinixLabel6 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.compareGeomRadioButton = new DRARINIX.LorlaLio.DRARINIXRadioButton();
			this.drarinixLabel5 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.drarinixLabel3 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.drarinixLabel4 = new DRARINIX.LorlaLio.DRARINIXLabel();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareTargetFileGroupBox)).BeginInit();
			this.drarinixCompareTargetFileGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareTargetFileEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareSourceFileGroupBox)).BeginInit();
			this.drarinixCompareSourceFileGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareSourceFileEditBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).BeginInit();
			this.drarinixTabControl1.SuspendLayout();
			this.ultraTabSharedControlsPage1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ClouddensityOptionsGroupBox)).BeginInit();
			this.ClouddensityOptionsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCloudPointDisplayDensityRadioButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compareGeomRadioButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.drarinixTabHeaderLabel1);
			// 
			// drarinixCompareListView
			// 
			this.drarinixCompareListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
			this.drarinixCompareListView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			this.drarinixCompareListView.ViewSettingsDetails.AllowColumnMoving = false;
			this.drarinixCompareListView.ViewSettingsDetails.AllowColumnSizing = false;
			this.drarinixCompareListView.ViewSettingsDetails.AllowColumnSorting = false;
			this.drarinixCompareListView.ViewSettingsDetails.ColumnHeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.drarinixCompareListView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
			this.drarinixCompareListView.ViewSettingsDetails.SubItemColumnsVisibleByDefault = false;
			this.drarinixCompareListView.ViewSettingsList.MultiColumn = false;
			// 
			// drarinixLabel1
			// 
			this.drarinixLabel1.Margin = new System.Windows.Forms.Padding(2);
			// 
			// drarinixTabControl1
			// 
			this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl3);
			this.drarinixTabControl1.Controls.Add(this.ultraTabPageControl4);
			this.drarinixTabControl1.TabPageMargins.ForceSerialization = true;
			ultraTab1.TabPage = this.ultraTabPageControl2;
			ultraTab1.Text = "tab2";
			ultraTab2.TabPage = this.ultraTabPageControl3;
			ultraTab2.Text = "tab3";
			ultraTab3.TabPage = this.ultraTabPageControl4;
			ultraTab3.Text = "tab4";
			this.drarinixTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
			this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl1, 0);
			this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl4, 0);
			this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl3, 0);
			this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabPageControl2, 0);
			this.drarinixTabControl1.Controls.SetChildIndex(this.ultraTabSharedControlsPage1, 0);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(4);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.pictureBox2);
			this.ultraTabPageControl2.Controls.Add(this.drarinixLabel3);
			this.ultraTabPageControl2.Controls.Add(this.drarinixProblemLabel);
			this.ultraTabPageControl2.Controls.Add(this.drarinixLabel2);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(458, 320);
			// 
			// drarinixProblemLabel
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			appearance4.TextHAlignAsString = "Left";
			appearance4.TextVAlignAsString = "Middle";
			this.drarinixProblemLabel.Appearance = appearance4;
			this.drarinixProblemLabel.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drarinixProblemLabel.Location = new System.Drawing.Point(15, 120);
			this.drarinixProblemLabel.Name = "drarinixProblemLabel";
			this.drarinixProblemLabel.Size = new System.Drawing.Size(428, 81);
			this.drarinixProblemLabel.TabIndex = 15;
			// 
			// drarinixLabel2
			// 
			this.drarinixLabel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.drarinixLabel2.Location = new System.Drawing.Point(0, 0);
			this.drarinixLabel2.Name = "drarinixLabel2";
			this.drarinixLabel2.Size = new System.Drawing.Size(458, 75);
			this.drarinixLabel2.TabIndex = 14;
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.drarinixLabel4);
			this.ultraTabPageControl3.Controls.Add(this.pictureBox3);
			this.ultraTabPageControl3.Controls.Add(this.ClouddensityOptionsGroupBox);
			this.ultraTabPageControl3.Controls.Add(this.drarinixLabel7);
			this.ultraTabPageControl3.Controls.Add(this.drarinixLabel6);
			this.ultraTabPageControl3.Controls.Add(this.compareGeomRadioButton);
			this.ultraTabPageControl3.Controls.Add(this.drarinixLabel5);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(458, 320);
			// 
			// ClouddensityOptionsGroupBox
			// 
			appearance5.BorderColor = System.Drawing.SystemColors.ControlText;
			this.ClouddensityOptionsGroupBox.ContentAreaAppearance = appearance5;
			this.ClouddensityOptionsGroupBox.Controls.Add(this.drarinixLinkLabel4);
			this.ClouddensityOptionsGroupBox.Controls.Add(this.drarinixCloudPointDisplayDensityRadioButton);
			this.ClouddensityOptionsGroupBox.Enabled = false;
			appearance6.FontData.BoldAsString = "True";
			appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ClouddensityOptionsGroupBox.HeaderAppearance = appearance6;
			this.ClouddensityOptionsGroupBox.Location = new System.Drawing.Point(36, 220);
			this.ClouddensityOptionsGroupBox.Name = "ClouddensityOptionsGroupBox";
			this.ClouddensityOptionsGroupBox.Size = new System.Drawing.Size(370, 88);
			this.ClouddensityOptionsGroupBox.TabIndex = 20;
			this.ClouddensityOptionsGroupBox.Text = "Point Density";
			this.ClouddensityOptionsGroupBox.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
			// 
			// drarinixLinkLabel4
			// 
			appearance7.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance7.TextVAlignAsString = "Middle";
			this.drarinixLinkLabel4.Appearance = appearance7;
			this.drarinixLinkLabel4.Location = new System.Drawing.Point(12, 46);
			this.drarinixLinkLabel4.Name = "drarinixLinkLabel4";
			this.drarinixLinkLabel4.Size = new System.Drawing.Size(346, 38);
			this.drarinixLinkLabel4.TabIndex = 2;
			this.drarinixLinkLabel4.TabStop = true;
			this.drarinixLinkLabel4.Value = "Note: Using fine option would generate more number of points inturn improves the " +
    "compare results quality.";
			// 
			// drarinixCloudPointDisplayDensityRadioButton
			// 
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance8.FontData.Name = "Arial";
			this.drarinixCloudPointDisplayDensityRadioButton.Appearance = appearance8;
			this.drarinixCloudPointDisplayDensityRadioButton.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.drarinixCloudPointDisplayDensityRadioButton.CheckedIndex = 1;
			appearance9.FontData.Name = "Arial";
			this.drarinixCloudPointDisplayDensityRadioButton.ItemAppearance = appearance9;
			valueListItem1.DataValue = "Default Item";
			valueListItem1.DisplayText = "Coarse";
			valueListItem2.DataValue = "ValueListItem1";
			valueListItem2.DisplayText = "Medium";
			valueListItem3.DataValue = "ValueListItem2";
			valueListItem3.DisplayText = "Fine";
			this.drarinixCloudPointDisplayDensityRadioButton.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
			this.drarinixCloudPointDisplayDensityRadioButton.ItemSpacingHorizontal = 30;
			this.drarinixCloudPointDisplayDensityRadioButton.Location = new System.Drawing.Point(18, 24);
			this.drarinixCloudPointDisplayDensityRadioButton.Name = "drarinixCloudPointDisplayDensityRadioButton";
			this.drarinixCloudPointDisplayDensityRadioButton.Size = new System.Drawing.Size(288, 25);
			this.drarinixCloudPointDisplayDensityRadioButton.TabIndex = 0;
			this.drarinixCloudPointDisplayDensityRadioButton.Text = "Medium";
			this.drarinixCloudPointDisplayDensityRadioButton.TextIndentation = 5;
			this.drarinixCloudPointDisplayDensityRadioButton.UseAppStyling = false;
			this.drarinixCloudPointDisplayDensityRadioButton.ValueChanged += new System.EventHandler(this.drarinixCloudPointDisplayDensityRadioButton_ValueChanged);
			// 
			// drarinixLabel7
			// 
			appearance10.BackColor = System.Drawing.Color.Transparent;
			appearance10.TextHAlignAsString = "Left";
			appearance10.TextVAlignAsString = "Middle";
			this.drarinixLabel7.Appearance = appearance10;
			this.drarinixLabel7.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drarinixLabel7.Location = new System.Drawing.Point(30, 190);
			this.drarinixLabel7.Name = "drarinixLabel7";
			this.drarinixLabel7.Size = new System.Drawing.Size(396, 24);
			this.drarinixLabel7.TabIndex = 17;
			this.drarinixLabel7.Text = "Compare geometry of the first part by overlapping points on the second part. You " +
    "can use color codes to view the differences.";
			// 
			// drarinixLabel6
			// 
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.TextHAlignAsString = "Left";
			appearance11.TextVAlignAsString = "Middle";
			this.drarinixLabel6.Appearance = appearance11;
			this.drarinixLabel6.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drarinixLabel6.Location = new System.Drawing.Point(30, 126);
			this.drarinixLabel6.Name = "drarinixLabel6";
			this.drarinixLabel6.Size = new System.Drawing.Size(396, 25);
			this.drarinixLabel6.TabIndex = 16;
			this.drarinixLabel6.Text = "Compare by overlapping the geometry of the two parts. You can see the difference " +
    "by changing the color and transparency of each part.";
			// 
			// compareGeomRadioButton
			// 
			appearance12.BackColorDisabled = System.Drawing.Color.Transparent;
			appearance12.FontData.BoldAsString = "True";
			this.compareGeomRadioButton.Appearance = appearance12;
			this.compareGeomRadioButton.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem4.DataValue = "Default Item";
			valueListItem4.DisplayText = "Compare geometry with geometry";
			valueListItem5.DataValue = "ValueListItem1";
			valueListItem5.DisplayText = "Compare geometry with points";
			this.compareGeomRadioButton.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
			this.compareGeomRadioButton.ItemSpacingVertical = 50;
			this.compareGeomRadioButton.Location = new System.Drawing.Point(15, 84);
			this.compareGeomRadioButton.Name = "compareGeomRadioButton";
			this.compareGeomRadioButton.Size = new System.Drawing.Size(431, 136);
			this.compareGeomRadioButton.TabIndex = 15;
			this.compareGeomRadioButton.ValueChanged += new System.EventHandler(this.compareGeomRadioButton_ValueChanged);
			// 
			// drarinixLabel5
			// 
			this.drarinixLabel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.drarinixLabel5.Location = new System.Drawing.Point(0, 0);
			this.drarinixLabel5.Name = "drarinixLabel5";
			this.drarinixLabel5.Size = new System.Drawing.Size(458, 75);
			this.drarinixLabel5.TabIndex = 14;
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Margin = new System.Windows.Forms.Padding(2);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(458, 320);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(2, 7);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(60, 60);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 16;
			this.pictureBox2.TabStop = false;
			// 
			// drarinixLabel3
			// 
			appearance13.BackColor = System.Drawing.Color.Transparent;
			appearance13.ForeColor = System.Drawing.Color.DimGray;
			appearance13.TextHAlignAsString = "Left";
			appearance13.TextVAlignAsString = "Middle";
			this.drarinixLabel3.Appearance = appearance13;
			this.drarinixLabel3.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drarinixLabel3.Location = new System.Drawing.Point(64, 15);
			this.drarinixLabel3.Name = "drarinixLabel3";
			this.drarinixLabel3.Size = new System.Drawing.Size(391, 45);
			this.drarinixLabel3.TabIndex = 17;
			this.drarinixLabel3.Text = "Model Compare";
			this.drarinixLabel3.UseAppStyling = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(2, 7);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(60, 60);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox3.TabIndex = 21;
			this.pictureBox3.TabStop = false;
			// 
			// drarinixLabel4
			// 
			appearance25.BackColor = System.Drawing.Color.Transparent;
			appearance25.ForeColor = System.Drawing.Color.DimGray;
			appearance25.TextHAlignAsString = "Left";
			appearance25.TextVAlignAsString = "Middle";
			this.drarinixLabel4.Appearance = appearance25;
			this.drarinixLabel4.Font = new System.Drawing.Font("Arial", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.drarinixLabel4.Location = new System.Drawing.Point(63, 14);
			this.drarinixLabel4.Name = "drarinixLabel4";
			this.drarinixLabel4.Size = new System.Drawing.Size(391, 45);
			this.drarinixLabel4.TabIndex = 22;
			this.drarinixLabel4.Text = "Model Compare";
			this.drarinixLabel4.UseAppStyling = false;
			// 
			// DRARINIXCompareDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(534, 373);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "DRARINIXCompareDialog";
			this.Load += new System.EventHandler(this.DRARINIXCompareDialog_Load);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareTargetFileGroupBox)).EndInit();
			this.drarinixCompareTargetFileGroupBox.ResumeLayout(false);
			this.drarinixCompareTargetFileGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareTargetFileEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareSourceFileGroupBox)).EndInit();
			this.drarinixCompareSourceFileGroupBox.ResumeLayout(false);
			this.drarinixCompareSourceFileGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.drarinixCompareSourceFileEditBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.drarinixTabControl1)).EndInit();
			this.drarinixTabControl1.ResumeLayout(false);
			this.ultraTabSharedControlsPage1.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ClouddensityOptionsGroupBox)).EndInit();
			this.ClouddensityOptionsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.drarinixCloudPointDisplayDensityRadioButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compareGeomRadioButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
