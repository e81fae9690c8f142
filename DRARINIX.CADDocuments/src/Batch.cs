/*
 * Runs a three-step batch translation wizard for CAD files. The user picks an input and an output
 * type, fills a folder tree with source files, sets an output folder, and then runs the
 * translation with a chosen number of files processed in parallel. The InputFileType and
 * OutputFileType setters store the chosen types and rebuild the header and selection labels from
 * them. nextBtn_Click moves through the steps using the selected tab index and, on the last tab,
 * the button's current text. Progress reaches the process list through the ICCEProgressDialog
 * callbacks. Closing the form is blocked while the background processing thread is alive.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using System.IO;
using System.Drawing.Imaging;
using System.Web;
using System.Security;
using System.ComponentModel;
using System.Windows.Forms;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using System.Threading;

namespace DRARINIX.CADDocuments
{
    public partial class Batch : DocumentBase, IDocument, ICCEProgressDialog, Infragistics.Win.IUIElementCreationFilter
    {
        #region "Private Fields"
        /// <summary>
        /// File type enum exposed as an int through OutputFileTypeEnum.
        /// </summary>
        OUTPUTFILETYPE m_FileTypeEnum;
        private string headingImage = string.Empty;
        private string selectedInputType = string.Empty;
        private string selectedOutputType = string.Empty;
        private string outputDocSubtype = string.Empty;
        /// <summary>
        /// Stays -1 until a version is chosen, so readers of SelectOutputVersion can tell that no
        /// version has been picked.
        /// </summary>
        private int selectedOutputVersion = -1;
        /// <summary>
        /// Runs the per-file work in parallel. MaximumThreadsAllowed is taken from the
        /// parallel-processing combo box, and AbortAllProcess is called when the user terminates.
        /// </summary>
        private ParallelProcessingManager m_ProcessManager = new ParallelProcessingManager();
        private string DestFileExtFilter;
        private string SourceFileExtFilter = "(*.*)|*.*";
        Infragistics.Win.IGControls.IGContextMenu contextMenu1; // it is for Normal view
        /// <summary>
        /// Thread checked by Batch_FormClosing and TerminateParallelProcessThreads. While it is
        /// alive, closing is refused, and on terminate it is aborted.
        /// </summary>
        Thread m_BatchProcessingBackgroundThread;

        //Columns
        private UltraTreeNodeColumn _colName;
        private UltraTreeNodeColumn _colValue;
        private UltraTreeNodeColumn _colOutput;
        private UltraTreeNodeColumn _colEdit;
        private UltraTreeNodeColumn _colRemove;
        private UltraTreeNodeColumn _colConflict;

        private List<string> InputExt = new List<string>();
        private string OutputExt = string.Empty;
        private string AssemblyExt = string.Empty;
        private string m_InputFileType = string.Empty;
        private string iputFileType = string.Empty;
        private string outputFileType = string.Empty;
        /// <summary>
        /// Placeholder shown as the output directory when no folder path is saved in the batch
        /// settings.
        /// </summary>
        private string notYetString = "[Output folder not yet set]";
        private string specifiedOutputDirector = string.Empty;
        int conflictFilesCount = 0;
        int successCount = 0;
        /// <summary>
        /// Process-list row that CustomizeStatusMessage sends progress to. While it is null,
        /// progress callbacks are ignored.
        /// </summary>
        System.Windows.Forms.ListViewItem processItem;
        private Dictionary<string, string> fileSet = new Dictionary<string, string>();
        Infragistics.Win.UltraWinProgressBar.UltraProgressBar m_Progressbar;
        /// <summary>
        /// Files passed in by the second constructor. When not null, OnLoad preselects the input
        /// type and adds these files.
        /// </summary>
        private string[] exportFileList;

        CADDOCSUBTYPE subtype = CADDOCSUBTYPE.UNKNOWN;
        /// <summary>
        /// These markers are all red and differ only by one step in the red channel. They look
        /// almost the same on screen but compare as distinct Color values.
        /// </summary>
        Color conflictColor = Color.FromArgb(255, 0, 0);
        Color existColor = Color.FromArgb(254, 0, 0);
        Color permissionColor = Color.FromArgb(253, 0, 0);
        Color multilingualColor = Color.FromArgb(252, 0, 0);
        Color FolderExistColor = Color.FromArgb(251, 0, 0);
        Color defaultColor = Color.Black;
        #endregion

        #region "Controls"
        private System.ComponentModel.IContainer components;
        private DRARINIXTabControl batchTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private DRARINIXLabel drarinixLabel6;
        private System.Windows.Forms.Panel filePanel;
        private Infragistics.Win.UltraWinListView.UltraListView filesListView;
        private System.Windows.Forms.ImageList batchImageList;
        private DRARINIXLabel drarinixLabel7;
        private DRARINIXControlListView processListView;
        private System.Windows.Forms.ColumnHeader No;
        private System.Windows.Forms.ColumnHeader FilePath;
        private System.Windows.Forms.ColumnHeader FileSize;
        private System.Windows.Forms.ColumnHeader Progress;
        private System.Windows.Forms.ColumnHeader Status;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private DRARINIXLabel drarinixLabel11;
        private DRARINIXLabel drarinixLabel10;
        private DRARINIXLabel drarinixLabel8;
        private DRARINIXLinkLabel headerLabel;
        private DRARINIXLabel seperatorLabel2;
        private System.Windows.Forms.Panel buttonPanel;
        private DRARINIXButton prevBtn;
        private DRARINIXButton nextBtn;
        private DRARINIXTree foldersTreeView;
        private System.Windows.Forms.Panel folderPanel;
        private DRARINIXButton addFileBtn;
        private DRARINIXButton addFolderBtn;
        private DRARINIXButton addFrmTextFileBtn;
        private DRARINIXLabel drarinixLabel5;
        private System.Windows.Forms.Panel panel2;
        private DRARINIXRadioButton outputFolderOption;
        private DRARINIXLabel drarinixLabel12;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DRARINIXLabel drarinixLabel3;
        private DRARINIXLabel drarinixLabel4;
        private DRARINIXTextBox outputDirTextBox;
        private DRARINIXButton outputDirBtn;
        private System.Windows.Forms.FolderBrowserDialog outputDirBrowserDlg;
        private DRARINIXLabel warningLabel;
        private DRARINIXLabel stepLabel;
        private DRARINIXToolTip batchToolTipManager;
        private System.Windows.Forms.ImageList toolTipImageList;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.Panel inputoption_panel;
        private DRARINIXCheckBox drarinixProcesshiddenentityCheckBox;
        private DRARINIXCheckBox drarinixWireframeCheckBox;
        private DRARINIXCheckBox drarinixSheetCheckBox;
        private DRARINIXCheckBox drarinixSolidCheckBox;
        private DRARINIXCheckBox drarinixPointsCheckBox;
        private DRARINIXLabel drarinixLabel1;
        private System.Windows.Forms.Panel outputoption_panel;
        private DRARINIXCheckBox drarinixValidateBodyCheckBox;
        private DRARINIXLabel RepresentationLabel;
        private DRARINIXComboBox RepresentationComboBox;
        private DRARINIXLabel drarinixFourthLabel;
        private DRARINIXComboBox drarinixFourthComboBox;
        private DRARINIXLabel drarinixSecondLabel;
        private DRARINIXComboBox drarinixSecondComboBox;
        private DRARINIXLabel drarinixThirdLabel;
        private DRARINIXComboBox drarinixThirdComboBox;
        private DRARINIXLabel drarinixFirstLabel;
        private DRARINIXComboBox drarinixFirstComboBox;
        private DRARINIXLabel drarinixLabel2;
        private DRARINIXTabControl inputTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private DRARINIXTree inputFileTypeTree;
        private DRARINIXTabControl outputTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private DRARINIXTree outputFileTypeTree;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private System.Windows.Forms.Panel inputPanel;
        private System.Windows.Forms.Panel outputPanel;
        private System.Windows.Forms.Panel iPanel;
        private DRARINIXLinkLabel inputSelectedLbl;
        private DRARINIXButton inputChangeBtn;
        private System.Windows.Forms.Panel oPanel;
        private DRARINIXLinkLabel outputSelectedLbl;
        private DRARINIXButton outputChangeBtn;
        private DRARINIXCheckBox overwriteCheckBox;
        private DRARINIXLabel drarinixLabel9;
        private DRARINIXLabel seperatorLabel1;
        private DRARINIXButton ConflictButton;
        private DRARINIXLabel drarinixAvailableCoresLabel;
        private DRARINIXLabel drarinixParallelProcessFilesLabel;
        private DRARINIXComboBox drarinixParallelProcessingFilesCombobox;
        #endregion

        #region "Public Properties"
        /// <summary>
        /// Gets Selected Output Type from the ComboxBox created dynamically.
        /// </summary>
        public string SelectedOutputType
        {
            // Holds the full type string exactly as set through OutputFileType, including any
            // "(...)" suffix, or null after the output choice is cleared.
            get
            {
                return selectedOutputType;
            }
        }

        /// <summary>
        /// Gets Selected Output Version from the ComboxBox created dynamically.
        /// </summary>
        public int SelectOutputVersion
        {
            get
            {
                return selectedOutputVersion;
            }
        }

        /// <summary>
        /// Gets Output File Type Enum value  
        /// </summary>
        public int OutputFileTypeEnum
        {
            get
            {
                // Casts the stored enum to its underlying int for callers outside this class.
                return (int)m_FileTypeEnum;
            }
        }
        #endregion
        #region "Constructor"
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Batch()
        {
            // Builds the designer controls first, because UIInitialization reads the image list,
            // labels and tree controls they create.
            InitializeComponent();
            UIInitialization();
        }
        /// <summary>
        /// This constructor will be used by "Send For Batch" Utilty
        /// </summary>
        /// <param name="sFileNames">SourceFile Names</param>
        /// <param name="sInputTypeFilter">Input Type Selection</param>
        public Batch(string[] sFileNames, string sInputTypeFilter) // Batch window launched from other utilities
        {
            InitializeComponent();
            UIInitialization();
            // Files are only stored here. OnLoad adds them after the input type tree has been
            // populated.
            exportFileList = sFileNames; // set the file to export

            // The raw filter string is kept so that OnLoad can use it both as the InputFileType
            // value and as the node key in inputFileTypeTree.
            selectedInputType = sInputTypeFilter;
        }
        #endregion

        private void UIInitialization()
        {
            // Encodes the tool-tip image so it can be embedded inline in the formatted header
            // markup. The same string is reused whenever the header is rebuilt.
            headingImage = Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor.EncodeImage((Image)this.toolTipImageList.Images[1]);
            headerLabel.Value = "<img style='margin:auto 5px; float:Left;' data='" + headingImage + "'/>" +
                                "<span style='color:Black; font-family:Arial; font-weight:bold; font-size:16pt;'>Batch Translation</span>";

            // The option container stays collapsed until both an input and an output type are
            // chosen. The OutputFileType setter then sets its height.
            containerPanel.Height = 0;

            contextMenu1 = new Infragistics.Win.IGControls.IGContextMenu();
            contextMenu1.ImageList = this.batchImageList;
            contextMenu1.Style = MenuStyle.OfficeXP;

            // The context menu is attached to the folder tree so that right-click actions on
            // source files use the batch image list.
            this.foldersTreeView.ContextMenu = contextMenu1;

            // Expand and collapse share one handler, so any change in the node state of the folder
            // tree goes through OnNodeExpand.
            this.foldersTreeView.AfterExpand += new AfterNodeChangedEventHandler(OnNodeExpand);
            this.foldersTreeView.AfterCollapse += new AfterNodeChangedEventHandler(OnNodeExpand);
            
            string path = BatchSettings.m_BatchSettings.outputFolderOptions.FolderPath;
            if (!string.IsNullOrEmpty(path))
            {
                // Goes through the setter, which updates the text box and calls
                // SetSpecifiedOutputDir, but only when the path differs from the current field.
                SpecifiedOutputDirector = path;
            }
            else
            {
                // Writes the field directly, bypassing the setter, so the placeholder is stored
                // without updating the text box or calling SetSpecifiedOutputDir.
                specifiedOutputDirector = notYetString;
            }

            // The folder tree is initialised before the output-folder radio option is set. Setting
            // CheckedIndex can raise that control's change event.
            InitializeFoldersTree();
            if (BatchSettings.m_BatchSettings.outputFolderOptions.bSameAsInputFolderPath)
            {
                // Index 0 means "same as input folder" and index 1 means "specified folder",
                // following the saved bSameAsInputFolderPath flag.
                outputFolderOption.CheckedIndex = 0;
            }
            else
            {
                outputFolderOption.CheckedIndex = 1;
            }

            //Save when tab is switched.
            this.batchTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(batchTabControl_SelectedTabChanged);

            // Parallel Processing Tab
            drarinixAvailableCoresLabel.Text += Environment.ProcessorCount.ToString();
            // Fills the parallel-count combo box from the core count and physical memory before
            // any file is processed.
            PopulateParallelProcessingComboElements();
            // Hooks the closing guard so the form cannot close mid-translation.
            this.FormClosing += new FormClosingEventHandler(Batch_FormClosing);

          
        }
        /// <summary>
        /// Terminate any pending/under process parallel thread
        /// </summary>
        private void TerminateParallelProcessThreads()
        {
            // Stops the processes owned by the manager first, then the background thread that
            // feeds it, so no new work is queued once the manager's processes are aborted.
            m_ProcessManager.AbortAllProcess();
            
            // The thread may never have been started, or may already have finished, so both null
            // and IsAlive are checked before aborting.
            if (m_BatchProcessingBackgroundThread != null && m_BatchProcessingBackgroundThread.IsAlive)
            {
                m_BatchProcessingBackgroundThread.Abort();
            }
        }
        /// <summary>
        /// Form closing event, validates whether process threads are occupied or not.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Batch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a live background thread blocks closing. Before a run starts, or after it ends,
            // the form closes normally.
            if (m_BatchProcessingBackgroundThread != null && m_BatchProcessingBackgroundThread.IsAlive)
            {
                string msg = "Some of the files are still getting translated. Please wait until all the files are translated.";
                string utility_name = base.MainApplication.GetApplicationName();
                LorlaLio.GeneralUI.ActivateWarningMsgWnd(this, utility_name, "Batch translation", msg);

                // Cancelling the close keeps the window open after the warning. The user must wait
                // for completion or use Terminate.
                e.Cancel = true;

            }
        }
        /// <summary>
        /// 1. Populate Elements to Parallel Processing Combobox respective to Available cores in the system
        /// 2. Calculate available physical memory for allowing maximum thread counts to process parallel, to avoid memory overflow or memory burnout.
        /// </summary>
        private void PopulateParallelProcessingComboElements()
        {
            // Clears the items so that calling this method again does not add a second set of
            // entries.
            drarinixParallelProcessingFilesCombobox.Items.Clear();

            int coresInTheSystem = Environment.ProcessorCount;
            Microsoft.VisualBasic.Devices.ComputerInfo computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
            ulong physicalMemory = computerInfo.TotalPhysicalMemory;
            // Converts bytes to gigabytes with floating-point division, so for example
            // 17,179,869,184 bytes gives 16.0 and about 15.9 GB rounds to 16.
            float memoryInGB = (float)(physicalMemory / (1024.0 * 1024 * 1024));
            double roundValue = Math.Round(memoryInGB, 0);
            int physicalAvailableMemory = Convert.ToInt32(roundValue);

            // With one core, or memory that rounds to 1 GB, only a single file at a time is
            // offered, and the saved setting is not applied.
            if (coresInTheSystem == 1 || physicalAvailableMemory == 1)
            {
                drarinixParallelProcessingFilesCombobox.Items.Add(1, "1");
                drarinixParallelProcessingFilesCombobox.Value = 1;
                return;
            }

            int minimumCheck = Math.Min(coresInTheSystem, physicalAvailableMemory / 2);
            // The offered limit is the smaller of the core count and the whole gigabytes of
            // memory. For example, 8 cores and 16 GB give min(8, 16) = 8.
            int minimumCheck2 = Math.Min(coresInTheSystem, physicalAvailableMemory);
            if (minimumCheck > 1 && minimumCheck == minimumCheck2)
            {
                minimumCheck--;
            }

            // One slot is held back whenever the limit is above 1. Continuing the example, 8
            // becomes 7, so the list offers 1 to 7. With 4 cores and 3 GB, min(4, 3) = 3 becomes
            // 2, so only 1 and 2 are offered.
            if (minimumCheck2 > 1)
            {
                minimumCheck2--;
            }
            // Each item's data value is the integer count, which SetMaximumThreadAllowedCount
            // later casts back from Value.
            for (int index = 1; index <= minimumCheck2; index++)
            {
                drarinixParallelProcessingFilesCombobox.Items.Add(index, index.ToString());
            }
            // The saved number of cores from the general settings is preselected, and the combo
            // box uses it as its value even if it lies outside the generated 1..N list.
            drarinixParallelProcessingFilesCombobox.Value = GeneralSettings.CommonSettings.NoofCoresUsed;
        }
        /// <summary>
        /// To set the parallel process thread count for UI purpose update
        /// </summary>
        private void SetMaximumThreadAllowedCount()
        {
            // Casts the combo box value to int, so the value must hold a boxed integer, as the
            // items added by PopulateParallelProcessingComboElements do.
            m_ProcessManager.MaximumThreadsAllowed = (int)drarinixParallelProcessingFilesCombobox.Value;
        }
        /// <summary>
        /// Parallel Processing Combo box value changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixParallelProcessingFilesCombobox_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the manager's thread limit in step with the user's choice in the combo box.
            SetMaximumThreadAllowedCount();
        }
        private string InputFileType
        {
            set
            {
                selectedInputType = value;
                #region "Gets File Type Name"

                // Keeps the text before the first '(' as the display name. For example, "Name
                // (*.ext)" splits into "Name " and "*.ext)", and TrimEnd gives "Name".
                string[] spliter = selectedInputType.Split(new char[] { '(' }, StringSplitOptions.RemoveEmptyEntries);
                iputFileType = spliter[0].TrimEnd();                
                string formatString = "<p style='text-align:Center;'><span style='font-size:10pt;'><span style='color:Black; font-family:Tahoma; font-weight:bold;'>Selected input type:</span><span style='color:#15428b; font-family:Arial; font-weight:bold; font-size:12pt;'> {0}</span></span></p>";
                this.inputSelectedLbl.Value = string.Format(formatString, iputFileType);
                
                // The combined "X To Y" header is built only once an output type is also known.
                // With only an input type set, the plain header stays.
                if (outputFileType != string.Empty)
                {
                    string headingFormattedString = "<img style='margin:auto 5px; float:Left;' data='" + headingImage + "'/>" +
                                                    "<span style=\"font-family:Arial; font-weight:bold; font-size:16pt;\">" +
                                                    "<span style=\"color:Black;\">Batch Translation:</span>" +
                                                    " <span style=\"color:Black; font-size:12pt;\"><span style=\"color:#15428b;\">{0} <span style=\"color:Black;\">To</span> {1}</span></span></span>";
                    // Once the output choice has been cleared, outputFileType is null. Null is not
                    // equal to string.Empty, so this inner check falls back to the plain header
                    // with no type names.
                    if (outputFileType == null)
                    {
                        headingFormattedString = "<img style='margin:auto 5px; float:Left;' data='" + headingImage + "'/>" + 
                                                    "<span style=\"font-family:Arial; font-weight:bold; font-size:16pt;\">" +
                                                    "<span style=\"color:Black;\">Batch Translation</span></span>";
                    }
                    headerLabel.Value = string.Format(headingFormattedString, iputFileType, outputFileType);
                }
                #endregion

                // Selecting a type moves the input tab control on to its next tab.
                inputTabControl.PerformAction(Infragistics.Win.UltraWinTabControl.UltraTabControlAction.SelectCurrentTabItemNext);
             }
        }
        private string OutputFileType
        {
            set
            {
                selectedOutputType = value;
                // A null value means the output choice was cleared. The else branch then resets
                // the header, collapses the options and disables Next.
                if (selectedOutputType != null)
                {
                    #region "Gets File Type Name"
                    string[] spliter = selectedOutputType.Split(new char[] { '(' }, StringSplitOptions.RemoveEmptyEntries);
                    outputFileType = spliter[0].TrimEnd();

                    string formatString = "<p style='text-align:Center;'><span style='font-size:10pt;'><span style='color:Black; font-family:Tahoma; font-weight:bold;'>Selected output type:</span><span style='color:#15428b; font-family:Arial; font-weight:bold; font-size:12pt;'> {0}</span></span></p>";
                    this.outputSelectedLbl.Value = string.Format(formatString, outputFileType);

                    // The combined header, option panels and Next button are enabled only when an
                    // input type has already been chosen, because the wizard needs both types to
                    // continue.
                    if (iputFileType != string.Empty)
                    {
                        string headingFormattedString = "<img style='margin:auto 5px; float:Left;' data='" + headingImage + "'/>" +
                                                    "<span style=\"font-family:Arial; font-weight:bold; font-size:16pt;\">" +
                                                    "<span style=\"color:Black;\">Batch Translation:</span>" +
                                                    " <span style=\"color:Black; font-size:12pt;\"><span style=\"color:#15428b;\">{0} <span style=\"color:Black;\">To</span> {1}</span></span></span>";
                        headerLabel.Value = string.Format(headingFormattedString, iputFileType, outputFileType);

                        // Expands the container to show both the input and output option panels
                        // together.
                        containerPanel.Height = (inputoption_panel.Height + outputoption_panel.Height);
                        nextBtn.Enabled = true;
                    }
                    #endregion

                    outputTabControl.PerformAction(Infragistics.Win.UltraWinTabControl.UltraTabControlAction.SelectCurrentTabItemNext);
                }
                else
                {
                    // Nulling the display name is what sends the InputFileType setter down its
                    // plain-header path later.
                    this.outputFileType = null;
                    string headingFormattedString = "<img style='margin:auto 5px; float:Left;' data='" + headingImage + "'/>" +
                                                    "<span style=\"font-family:Arial; font-weight:bold; font-size:16pt;\">" +
                                                    "<span style=\"color:Black;\">Batch Translation</span></span>";
                    headerLabel.Value = headingFormattedString;
                    containerPanel.Height = 0;
                    nextBtn.Enabled = false;
                    // Returns the output tab control to its first tab so that a new output type
                    // can be picked.
                    outputTabControl.SelectedTab = outputTabControl.Tabs[0];
                }
            }
        }
        private string SpecifiedOutputDirector
        {
            set
            {
                // Skips the work when the value is unchanged, so SetSpecifiedOutputDir runs only
                // on a real change.
                if (specifiedOutputDirector != value)
                {
                    // A chained assignment stores the value in the field and shows it in the text
                    // box in a single step.
                    outputDirTextBox.Text = specifiedOutputDirector = value;
                    SetSpecifiedOutputDir(specifiedOutputDirector);
                }
            }
        }

        #region IDocument Members
        public short GetDocumentType()
        {
            // Identifies this document to the host as the batch document type.
            return DOCUMENTTYPE.BATCH;
        }
        public string GetIcon()
        {
            // The icon path is resolved against the application's startup folder, so
            // Images\Tools.ico must exist next to the executable.
            return Application.StartupPath + @"\Images\Tools.ico";
        }
        #endregion

        #region ICCEProgressDialog Members

        public void CustomizeStatusMessage(string status_message, int current_entity, int total_entity)
        {
            // Progress callbacks can arrive before any item is being processed, so progress is
            // drawn only while a current process item is set.
            if (processItem != null)
            {
                UpdateProgressBar(processItem, current_entity, total_entity);
            }
        }

        public void CustomizeVerboseMessage(string verbose_message)
        {

        }

        public void ProcessCompleted()
        {
           
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The input type tree has to be filled first, because the preload block below looks up
            // a node by key in it.
            PopulateInputFileTypeList();   
         
            if (exportFileList != null)
            {
                InputFileType = selectedInputType;
                // Relies on the node key being exactly the filter string passed to the
                // constructor. If no node has that key, the indexer does not return a usable node.
                inputFileTypeTree.Nodes[selectedInputType].CheckedState = CheckState.Checked;
                // The output types are filled for the preselected input before the files are
                // added, so the file list matches a valid type pair.
                PopulateOutputFileTypeList(selectedInputType, false);// Set flag processFromBatch in the populate step
                AddFileToList(exportFileList);
            }

            headerLabel.Focus();
        }

        #region "Control Events"
        void batchTabControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            int index = batchTabControl.SelectedTab.Index;
            // Tab indexes are zero-based, so tab 0 shows "Step: 1 of 3".
            string step = string.Format("Step: {0} of 3", (index + 1));
            stepLabel.Text = step;
        }
        void AddInputFilestoList()
        {
            List<string> fileList = new List<string>();
            string fileKey = null;
            // The process list is rebuilt from scratch each time, so going back and forward again
            // does not add duplicate rows.
            ClearProcessItems();
            foreach (UltraTreeNode folderNode in foldersTreeView.Nodes)
            {
                // A top-level node with visible children is treated as a folder, and its child
                // file nodes are checked. A node without them is treated as a single file and
                // checked itself.
                if (folderNode.HasVisibleNodes)
                {
                    foreach (UltraTreeNode node in folderNode.Nodes)
                    {
                        fileKey = node.Key;
                        string value = node.GetCellValue(_colName).ToString();
                        // The name cell may hold a CheckState or a bool, so both "Checked" and
                        // "True" count as selected.
                        if (value == "Checked" || value == "True")
                        {
                            fileList.Add(fileKey);
                        }
                    }
                }
                else
                {
                    fileKey = folderNode.Key;
                    string value = folderNode.GetCellValue(_colName).ToString();
                    if (value == "Checked" || value == "True")
                    {
                        fileList.Add(fileKey);
                    }
                }
            }
            
            List<string> partFileList = new List<string>();
            List<string> assemblyFileList = new List<string>();

            // Splits the selected files into part files and the rest, using IsAPartFile.
            foreach (string file in fileList)
            {
                bool isPart = IsAPartFile(file);
                if (isPart)
                {
                    partFileList.Add(file);
                }
                else
                {
                    assemblyFileList.Add(file);
                }
            }

            // Part files come first and the other files after them. For example, with parts P1 and
            // P2 and assembly A1, the order is P1, P2, A1.
            string[] combinedArray = new string[partFileList.Count + assemblyFileList.Count];

            partFileList.CopyTo(combinedArray, 0); // copy part file list as top of total process file list
            assemblyFileList.CopyTo(combinedArray, partFileList.Count); // copy assembly file list as after part files as total process file list

            foreach (string fileName in combinedArray)
            {
                AddProcessItem(fileName);
            }

            // The parallel-count controls are shown only when at least one part file is queued.
            if (partFileList.Count > 0)
            {
                SetParallelProcessingUI(true);
            }

            partFileList.Clear(); 
            assemblyFileList.Clear();
            fileList.Clear();
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            ShowWarningMessage(false);
            // The wizard step comes from the selected tab, and on the last tab the Next button's
            // text chooses the action.
            int panelIndex = batchTabControl.SelectedTab.Index;

            switch (panelIndex)
            {
                case 0:
                    batchTabControl.PerformAction(
                        Infragistics.Win.UltraWinTabControl.UltraTabControlAction.SelectCurrentTabItemNext);
                    nextBtn.Text = "Next >>";
                    // Conflicts are predicted as the wizard leaves the first step, before the
                    // output settings step is shown.
                    PredictConflict();
                    prevBtn.Visible = true;
                    break;
                case 1:
                    // Processes the file set, then rebuilds the process list from the files
                    // checked in the folder tree.
                    ProcessFilesToProcessList();
                    AddInputFilestoList();
                    break;
                case 2:
                    // On the last tab, one button serves as Start, Terminate and View Summary. Its
                    // text is the state that picks the action.
                    switch (nextBtn.Text)
                    {
                        case "Start":
                            // Next and Previous are disabled at once so that Start cannot be
                            // clicked twice while OnStartClick runs.
                            nextBtn.Enabled = false;
                            prevBtn.Visible = false;
                            OnStartClick();
                            processListView.Focus();
                            // The parallel count is locked once processing starts, so the thread
                            // limit cannot change mid-run.
                            drarinixParallelProcessingFilesCombobox.Enabled = false;
                            // If IsDirectTransReqdToSTEP returns true, the Terminate/Pause
                            // controls are not offered.
                            if (!IsDirectTransReqdToSTEP())
                            {
                                nextBtn.Text = "Terminate";
                                prevBtn.Text = "Pause";

                                nextBtn.Enabled = true;
                                prevBtn.Visible = true;
                            }
                            break;
                        case "View Summary":
                            OnViewSummaryClick();
                            break;
                        case "Terminate":
                            TerminateParallelProcessThreads();
                            // Refreshes the manager's UI after aborting, so that the rows reflect
                            // the terminated state.
                            m_ProcessManager.UpdateUI();
                            break;
                    }
                    break;

            }

        }
        public void SetParallelProcessingUI(bool status)
        {
            // The parallel controls are shown or hidden only when multi-file processing is
            // available. Otherwise they are left as they are.
            if (IsMultiFileProcessingAvailable())
            {
                drarinixParallelProcessFilesLabel.Visible = status;
                drarinixParallelProcessingFilesCombobox.Enabled = status;
                drarinixParallelProcessingFilesCombobox.Visible = status;
            }
            // Calling this method with false puts the buttons into their end-of-run state: Next
            // becomes "View Summary" and Previous becomes "New Session".
            if(status == false)
            {   
                nextBtn.Text = "View Summary";
                nextBtn.Enabled = true;
                prevBtn.Text = "New Session";
                prevBtn.Visible = true;
            }
           
        }
        #endregion
    }
}
