/*
 * Runs the batch translation of the queued list items and reports each item's outcome in its
 * progress-bar cell. CATIA V5 to STEP without body validation takes a direct path: one background
 * thread exports each file through an interop manager. Every other case records each item in an
 * embedded XML summary template and queues part jobs ahead of assembly jobs for the process
 * manager's own thread. Every progress, status and completion call may come from a worker thread,
 * so each one marshals itself onto the UI thread. When the run ends, the button captions change,
 * per-file statuses are merged into the XML, and the HTML summary is built on request.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

using UnifiedInterop;

using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.EnSuiteUIUtility;

using DRARINIX.DraveTia;


#endregion


namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// This provides the batch translation UI
    /// </summary>    
    public partial class Batch : DocumentBase, ICCEProgressDialog, IUIElementCreationFilter
    {
        #region Private Methods

        /// <summary>
        /// Runs on its own background thread and handles items one at a time, in list order. Each
        /// item is either exported through the interop manager or marked Failed, then successCount
        /// and the progress cell are updated. TranslationCompleted is called at the end, and it
        /// marshals itself back to the UI thread.
        /// </summary>
        private void ProcessV5STEPDirectTranslation()
        {
            // The FILEINFO records for the selected input and output types give the file-type
            // strings used to choose the export DLL.
            FILEINFO Input = FileDialogs.GetFileInfoFromFileType(selectedInputType);
            FILEINFO Output = FileDialogs.GetFileInfoFromFileType(selectedOutputType);

            // One interop manager instance is shared by every item in the run, so each item
            // re-initialises its log file on it.
            DraveTia.CInteropMgr pTransObj = CreateInteropMgrObject();

            // A custom view number of -1 is passed with quick view off for every item.
            int nCustomViewNum = -1;

            //Get Export Dll name
            string aDLLName = CADDocumentBase.GetExportDll(Input.eFileType, Output.eFileType);
            //Check for Tesselate check box

            bool bTesselate = LoadSettings.m_LoadSettings.loadCADSettings.Facets;

            // The Facets setting is cleared for the whole run and the previous value held in
            // bTesselate is written back once all items are processed.
            LoadSettings.m_LoadSettings.loadCADSettings.Facets = false;

            // Only items with an entry in fileSet are translated; any other row keeps its empty
            // progress cell.
            foreach (ListViewItem Item in processListView.Items)
            {
                string InputFileName = Item.Name;

                string OutputFileName = String.Empty;
                bool bRet = fileSet.TryGetValue(InputFileName, out OutputFileName);

                // Only try to process the file if it was input to be processed, in case the file has been excluded as it doesn't exist
                if (bRet)
                {
                    // Creating the output directory comes first, because ExportTo writes into it;
                    // if this step fails the item is marked Failed and skipped, and no log file is
                    // opened for it.
                    string OutputPath = Path.GetDirectoryName(OutputFileName);

                    try
                    {
                        if (!Directory.Exists(OutputPath))
                        {
                            Directory.CreateDirectory(OutputPath);
                        }
                    }
                    catch (Exception)
                    {
                        AddProgressBar(Item);
                        UpdateProgressBarInfo(Item, Color.Tomato, "Failed");
                        continue;
                    }

                    DRARINIXTreeNode pTreeNode = null;

                    MelveTor.MelveTor aExchange = null;

                    // ReturnCode is 0 only after a successful ExportTo; any other value makes the
                    // finally block log a failure and show Failed.
                    int ReturnCode = 0;

                    // update these flags if everything passes
                    bool bTranslateSucceeded = true;
                    bool bExportSucceeded = false;

                    bool bIsQuickViewMode = false;

                    pTransObj.SetQuickViewAndModelNumberInfo(bIsQuickViewMode, nCustomViewNum);

                    DraveTia.CLogFile m_LogFile = pTransObj.GetLogFileObject();

                    // The progress bar must exist in the row before ExportTo runs, because
                    // progress callbacks through this dialog look the bar up in subitem 3.
                    AddProgressBar(Item);

                    // processItem records the row currently being exported for use while ExportTo
                    // is running.
                    processItem = Item;

                    try
                    {
                        // The continue inside this try still runs the finally block, so a log-file
                        // failure is counted and shown as Failed.
                        if (!(pTransObj.InitLogFile(OutputFileName)))
                        {
                            bTranslateSucceeded = false;
                            ReturnCode = -1;
                            continue;
                        }
                        else
                        {
                            // The input path is registered in the log as detail kind 1; the output
                            // path is added as kind 2 after a successful export.
                            m_LogFile.SetIODetails(1, InputFileName, null);
                        }

                        // ExportTo takes the output name by ref, so the later log entry records
                        // whatever name the export actually wrote.
                        ReturnCode = pTransObj.ExportTo(InputFileName, aDLLName, this, ref OutputFileName, (int)m_FileTypeEnum);

                        if (ReturnCode == 0)
                        {
                            bExportSucceeded = true;
                        }
                    }

                    catch (Exception Ex)
                    {
                        ReturnCode = -1;
                    }
                    finally
                    {
                        // The outcome is decided again here from ReturnCode, so an exception
                        // raised by ExportTo (ReturnCode -1) ends up in the failed branch.
                        if (ReturnCode == 0)
                        {
                            bExportSucceeded = true;

                            m_LogFile.SetIODetails(2, OutputFileName, null);
                        }
                        else
                        {
                            m_LogFile.SetText( "Failed to save output file", TEXT_ALIGNMENT.ALIGN_LEFT,
                            false);
                        }

                        // Any tree node is released depth-first through DeleteTreeData before its
                        // own node data is deleted.
                        if (pTreeNode != null)
                        {
                            if (pTreeNode.GetNodeType() == NODETYPE.NODETYPE_COMPOSITE)
                            {
                                for (int tj = 0; tj < pTreeNode.Nodes.Count; tj++)
                                {
                                    DeleteTreeData(pTreeNode.Nodes[tj] as DRARINIXTreeNode);
                                }
                            }

                            ITreeNodeInterface iface = pTreeNode as ITreeNodeInterface;
                            if (iface != null)
                                iface.DeleteNodeData();
                            pTreeNode = null;
                        }

                        if (aExchange != null)
                        {
                            aExchange.ClearData();
                            aExchange = null;
                        }

                        // UnintLogFile is called only when InitLogFile succeeded for this item.
                        if (bTranslateSucceeded == true)
                        {
                            pTransObj.UnintLogFile();
                        }

                        if (bExportSucceeded)
                        {
                            UpdateProgressBarInfo(Item, Color.Green, "Success");
                            ++successCount;
                        }
                        else
                        {
                            UpdateProgressBarInfo(Item, Color.Tomato, "Failed");
                        }
                    }
                }
            }

            // The Facets value saved before the loop is restored only after every item has been
            // handled.
            LoadSettings.m_LoadSettings.loadCADSettings.Facets = bTesselate;

            TranslationCompleted();
        }

        /// <summary>
        /// Either hands the whole run to ProcessV5STEPDirectTranslation, or prepares the XML
        /// summary log and the job lists and then starts the process manager on a background
        /// thread. Any exception during preparation is swallowed, and in that case no thread is
        /// started.
        /// </summary>
        private void ProcessBatchTranslation(bool bQuickViewMode)
        {
            // The direct STEP path never calls InitEsBatchLogXML, which is why
            // TranslationCompleted and OnViewSummaryClick check this same condition before they
            // touch the XML log.
            if (IsDirectTransReqdToSTEP() == true)
            {
                m_BatchProcessingBackgroundThread = new Thread(new ThreadStart(ProcessV5STEPDirectTranslation));
                m_BatchProcessingBackgroundThread.Start();
                return;
            }

            try
            {
                // The summary template must be loaded first, because each list item below appends
                // an ItemInfo node under its TranslationItems element.
                InitEsBatchLogXML();

                SetMaximumThreadAllowedCount();

                // These settings on the process manager apply to every job queued below, because
                // they are set once before the loop.
                m_ProcessManager.m_strEsOutputFileFormat = m_FileTypeEnum.ToString();

                m_ProcessManager.m_iEsOutputFileVersion = selectedOutputVersion;	

                m_ProcessManager.m_bIsQuickView = bQuickViewMode;

                string strAppBuildDate = MainApplication.GetApplicationBuildDate();

                string strAppName = MainApplication.GetApplicationName();

                // An ItemInfo node is written for every row, including rows missing from fileSet;
                // only rows found in fileSet get a CADFileProcess job.
                foreach (ListViewItem Item in processListView.Items)
                {
                    string InputFileName = Item.Name;

                    string OutputFileName = string.Empty;
                    bool bRet = fileSet.TryGetValue(InputFileName, out OutputFileName);

                    // Yes, this is wasteful, but just a resulting   s/w restructure will not allow an appropriate option
                    XmlNode oLogRoot = m_ProcessManager.m_LogRootNode.SelectSingleNode("TranslationItems");
                    XmlNode oTranslationItemNode = m_ProcessManager.m_LogFileDoc.CreateElement("ItemInfo");
                    oLogRoot.AppendChild(oTranslationItemNode);

                    XmlNode oInputCADFilePathNode = m_ProcessManager.m_LogFileDoc.CreateElement("InputFile");
                    // Apostrophes and ampersands are removed from the stored input path.
                    // UpdateSummaryXMLTransStatus later looks this node up inside a single-quoted
                    // XPath literal, where an apostrophe would end the string. It strips the same
                    // characters from the path before searching. For example, C:\A&B\x'y.CATPart
                    // is stored as C:\AB\xy.CATPart, and the original text is put back after the
                    // match.
                    string InputFileName_Sub = null;
                    if (InputFileName.Contains("'") || InputFileName.Contains("&"))
                    {
                        InputFileName_Sub = InputFileName.Replace("'", "");
                        InputFileName_Sub = InputFileName_Sub.Replace("&", "");
                        oInputCADFilePathNode.InnerText = InputFileName_Sub;
                    }
                    else
                    {
                        oInputCADFilePathNode.InnerText = InputFileName;
                    }
                    oTranslationItemNode.AppendChild(oInputCADFilePathNode);

                    XmlNode oOutputLineNode = m_ProcessManager.m_LogFileDoc.CreateElement("OutputFile");
                    // For a row missing from fileSet, TryGetValue leaves OutputFileName null, so
                    // no output path is recorded.
                    oOutputLineNode.InnerText = OutputFileName;
                    oTranslationItemNode.AppendChild(oOutputLineNode);


                    // only do this for files which actually have been input and not excluded due to not existing
                    if (bRet)
                    {
                        string OutputPath = Path.GetDirectoryName(OutputFileName);

                        if (!Directory.Exists(OutputPath))
                        {
                            Directory.CreateDirectory(OutputPath);
                        }

                        CADFileProcess m_CADFileProcess = new CADFileProcess(InputFileName, OutputFileName, Item, m_ProcessManager,
                            strAppBuildDate, strAppName);

                        // The part or assembly classification depends on both the file extension
                        // and the chosen output type (see IsAPartFile).
                        if (IsAPartFile(InputFileName))
                        {
                            m_ProcessManager.m_PartCADFileProcessList.Add(m_CADFileProcess);
                        }
                        else
                        {
                            m_ProcessManager.m_AssemblyCADFileProcessList.Add(m_CADFileProcess);
                        }
                    }
                }
                // Every part job is added to m_RemainingProcess before any assembly job, so the
                // remaining queue holds all parts first and then all assemblies.
                foreach (CADFileProcess cadFileProcess in m_ProcessManager.m_PartCADFileProcessList)
                {
                    m_ProcessManager.m_RemainingProcess.Add(cadFileProcess);
                }

                foreach (CADFileProcess cadFileProcess in m_ProcessManager.m_AssemblyCADFileProcessList)
                {
                    m_ProcessManager.m_RemainingProcess.Add(cadFileProcess);
                }


                // StartBatchTranslation runs on its own thread, so the UI stays responsive;
                // progress comes back through the marshalled methods below.
                m_BatchProcessingBackgroundThread = new Thread(new ThreadStart(m_ProcessManager.StartBatchTranslation));
                m_BatchProcessingBackgroundThread.Start();
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Returns true only when the file counts as a part and the output type is Parasolid
        /// binary, STL text, STL binary or None; every other output type gives false. For
        /// ProENGINEER the extension is taken from the first dot of the file name, so bracket.prt.3
        /// yields .prt.3, which contains .prt. Other types use Path.GetExtension, lowercased, so
        /// Body.CATPart yields .catpart.
        /// </summary>
        private bool IsAPartFile(string filename)
        {
            FILEINFO pFileInfo = new FILEINFO();

            FileDialogs.GetDoctypeFiletypeAndExtensions(filename, pFileInfo);

            string docname = Path.GetFileName(filename);

            string filetype = null;

            if (pFileInfo.eFileType == "ProENGINEER")
            {
                int n = docname.IndexOf(".");
                filetype = docname.Substring(n).ToLower();

                // A ProENGINEER part with a non-listed output type falls through to the switch,
                // where a value such as .prt.3 matches no case and the result is false.
                if (filetype.Contains(".prt"))
                {
                    if (m_FileTypeEnum == OUTPUTFILETYPE.PARASOLIDBINARY || m_FileTypeEnum == OUTPUTFILETYPE.None || 
                        m_FileTypeEnum == OUTPUTFILETYPE.STLT || m_FileTypeEnum == OUTPUTFILETYPE.STLB)
                        return true;
                }
            }
            else
            {
                filetype = Path.GetExtension(filename).ToLower();
            }

            // Only .catpart, .par and .ipt extensions can count as parts here; any other extension
            // returns false.
            switch (filetype)
            {
                case ".catpart":
                case ".par":
                case ".ipt":
                    {
                        if (m_FileTypeEnum == OUTPUTFILETYPE.PARASOLIDBINARY || m_FileTypeEnum == OUTPUTFILETYPE.None || m_FileTypeEnum == OUTPUTFILETYPE.STLT || m_FileTypeEnum == OUTPUTFILETYPE.STLB)
                            return true;
                        else return false;
                    }
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Each selection is cleared as soon as it is made, so rows in the progress list never stay
        /// selected.
        /// </summary>
        private void processListView_ItemSelectionChanged( object sender, ListViewItemSelectionChangedEventArgs e )
        {
                e.Item.Selected = false;
        }
        #endregion

        #region Threading
        /// <summary>
        /// Places a new progress bar from GetIndividualProgressBar into column 3 of the row. The
        /// call is marshalled with a blocking Invoke when it comes from a worker thread. IsDisposed
        /// is checked again after the bar is created, because the form can close while the call
        /// waits for the UI thread.
        /// </summary>
        public void AddProgressBar(ListViewItem Item)
        {
            if (IsDisposed) return;

            if (processListView.InvokeRequired)
            {
                AddProgressBarDelegate addProgressBar = AddProgressBar;
                processListView.Invoke(addProgressBar, new object[] { Item });
            }
            else
            {
                try
                {
                    DRARINIXControlListViewSubItem lvsi = (DRARINIXControlListViewSubItem)Item.SubItems[3];

                    UltraProgressBar pp = GetIndividualProgressBar();

                    if (IsDisposed) return;

                    processListView.AddControlToSubItem(pp, lvsi);
                    processListView.RedrawItems(Item.Index, Item.Index, false);
                    // Scrolling to the row two places below keeps upcoming items in view as
                    // processing moves down the list; near the end of the list no scroll happens.
                    if (Item.Index + 2 < processListView.Items.Count)
                        processListView.EnsureVisible(Item.Index + 2);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Moves the row's bar to currentValue out of totalValue and sets Maximum to totalValue
        /// when it differs. Values above the total and a total of zero are ignored. The bar's Value
        /// is changed only when the whole-number percentage changes: with a total of 200 and a bar
        /// at 50 (25%), 51 also gives 25% and leaves Value alone, while 52 gives 26% and is
        /// applied. Refresh still runs in both cases.
        /// </summary>
        public void UpdateProgressBar(ListViewItem Item, int currentValue, int totalValue)
        {
            if (IsDisposed) return;

            if (processListView.InvokeRequired)
            {
                UpdateProgressBarDelegate updateProgressBar = UpdateProgressBar;
                processListView.Invoke(updateProgressBar, new object[] { Item, currentValue, totalValue });
            }
            else
            {
                try
                {
                    UltraProgressBar part = null;

                    if (IsDisposed) return;

                    DRARINIXControlListViewSubItem lvsi = (DRARINIXControlListViewSubItem)Item.SubItems[3];

                    if (lvsi != null)
                        part = lvsi.GetControl as UltraProgressBar;
                    if (part != null)
                    {
                        if (totalValue == 0)
                        {
                            // To prevent division by zero
                            return;
                        }
                        if (part.Maximum != totalValue)
                            part.Maximum = totalValue;
                        if (currentValue <= totalValue)
                        {
                            int oldPercent = (part.Value * 100)/totalValue;
                            int percent = (currentValue * 100)/totalValue;
                            if (oldPercent != percent)
                                part.Value = currentValue;
                            part.Refresh();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes the final status text into the row's progress bar and colours the text and fill
        /// foreground, on a white fill background. The direct path uses green with "Success" and
        /// tomato with "Failed".
        /// </summary>
        public void UpdateProgressBarInfo(ListViewItem Item, Color color, string StatusText)
        {
            if (IsDisposed) return;

            if (processListView.InvokeRequired)
            {
                UpdateProgressBarInfoDelegate updateProgressBarInfo = UpdateProgressBarInfo;
                processListView.Invoke(updateProgressBarInfo, new object[] { Item, color, StatusText });
            }
            else
            {
                try
                {
                    if (IsDisposed) return;

                    UltraProgressBar part = null;

                    DRARINIXControlListViewSubItem lvsi = (DRARINIXControlListViewSubItem)Item.SubItems[3];

                    if (lvsi != null)
                        part = lvsi.GetControl as UltraProgressBar;
                    if (part != null)
                    {
                        part.FillAppearance.BackColor = Color.White;
                        part.FillAppearance.ForeColor = color;
                        part.Appearance.ForeColor = color;
                        part.Text = StatusText;
                        part.Refresh();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reads back the status text shown on the row's progress bar, through a blocking Invoke
        /// when it is called off the UI thread. It returns an empty string if the form is disposed,
        /// the row has no bar, or reading the bar throws.
        /// </summary>
        public string GetTranslationResult(ListViewItem Item)
        {
            if (IsDisposed) return string.Empty;

            if (processListView.InvokeRequired)
            {
                GetTranslationResultDelegate getTranslationResult = GetTranslationResult;
                return processListView.Invoke(getTranslationResult, new object[] { Item }) as string;
            }
            else
            {
                try
                {
                    if (IsDisposed) return string.Empty;

                    UltraProgressBar part = null;

                    DRARINIXControlListViewSubItem lvsi = (DRARINIXControlListViewSubItem)Item.SubItems[3];

                    if (lvsi != null)
                        part = lvsi.GetControl as UltraProgressBar;
                    if (part != null)
                        return part.Text;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Switches the wizard buttons to their after-run state and turns off the
        /// parallel-processing UI. For the process-manager path it also stamps the finish time into
        /// the summary XML and merges each job's status. When called off the UI thread it
        /// re-invokes itself, but only if nextBtn has not been disposed; otherwise the call does
        /// nothing.
        /// </summary>
        public void TranslationCompleted()
        {
            if (nextBtn.InvokeRequired)
            {
                TransCompletedDelegate transCompleted = TranslationCompleted;

                if (!nextBtn.IsDisposed)
                    nextBtn.Invoke(transCompleted);
            }
            else
            {
                nextBtn.Text = "View Summary";
                nextBtn.Enabled = true;

                prevBtn.Text = "New Session";
                prevBtn.Visible = true;

                SetParallelProcessingUI(false);

                if (processListView != null)
                {
                    processListView.SelectedItems.Clear();
                    processListView.Refresh();
                }

                // Only the process-manager path has a summary XML document loaded, so the time
                // stamp and status merge are skipped for the direct STEP path.
                if (!IsDirectTransReqdToSTEP())
                {
                    // The finish time is written with DateTime's default ToString, so its format
                    // follows the current culture.
                    DateTime TranslationComplete = DateTime.Now;
                    //Time when all translations stopped
                    string timePoint1 = TranslationComplete.ToString();

                    XmlNode oTimeNode2 = m_ProcessManager.m_LogFileDoc.SelectSingleNode(
                        "BatchTranslationSummary/Time");
                    oTimeNode2.InnerText = timePoint1;

                    UpdateSummaryXMLTransStatus();
                }
            }
        }

        /// <summary>
        /// True only for CATIAV5 input (exact, case-sensitive match), STEP output, and the
        /// validate-body check box cleared; this test selects the direct interop path in
        /// ProcessBatchTranslation, TranslationCompleted and OnViewSummaryClick.
        /// </summary>
        private bool IsDirectTransReqdToSTEP() 
        {
            if (m_InputFileType.CompareTo("CATIAV5") == 0 
                && m_FileTypeEnum == OUTPUTFILETYPE.STEP && 
                drarinixValidateBodyCheckBox.Checked == false)
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// The input type is compared case-insensitively here. Multi-file processing is reported
        /// only for CATIA V5, Inventor, Solid Edge and Pro/ENGINEER input going to Parasolid
        /// binary, STL binary, STL text or None.
        /// </summary>
        private bool IsMultiFileProcessingAvailable()
        {
            switch (m_InputFileType.ToLower())
            {
                case "catiav5":
                case "inventor":
                case "solidedge":
                case "proengineer":
                    {
                        if (m_FileTypeEnum == OUTPUTFILETYPE.PARASOLIDBINARY || m_FileTypeEnum == OUTPUTFILETYPE.None
                             || m_FileTypeEnum == OUTPUTFILETYPE.STLB || m_FileTypeEnum == OUTPUTFILETYPE.STLT)
                            return true;
                        return false;
                    }
                default:
                    {
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Releases a node's data depth-first: for a composite node every child subtree is cleared
        /// before the node's own DeleteNodeData runs. Null children are skipped.
        /// </summary>
        private void DeleteTreeData(DRARINIXTreeNode node)
        {
            if (node == null)
                return;

            if (node.GetNodeType() == NODETYPE.NODETYPE_COMPOSITE)
            {
                for (int tj = 0; tj < node.Nodes.Count; tj++)
                {
                    DeleteTreeData(node.Nodes[tj] as DRARINIXTreeNode);
                }
            }

            DRARINIX.MelveTor.ITreeNodeInterface anInterface = node as ITreeNodeInterface;
            if (anInterface != null)
                anInterface.DeleteNodeData();

            // Assigning null here only clears the local parameter; the caller's reference is left
            // unchanged.
            node = null;
        }

        /// <summary>
        /// Builds the batch summary report as HTML, writes it to a temporary file
        /// and opens that file as a document.
        /// </summary>
        private void OnViewSummaryClick()
        {
            string htmlReport = null;

            // The direct STEP path takes its report from GetBatchReportInHTML, because it never
            // builds the XML summary log that the XSLT report uses.
            if (IsDirectTransReqdToSTEP())
            {
                htmlReport = GetBatchReportInHTML();
            }
            else
            {
                htmlReport = GenerateHTMLReport(m_ProcessManager.m_LogFileDoc);
            }

            // The timestamp in the file name gives each report its own file in the temp folder.
            string reportLocation = Path.GetTempPath() + @"Batch Summary_" +
                GetTimestamp() + ".html";
            try
            {
                // A write failure is ignored, and the document is still opened at reportLocation.
                File.WriteAllText(reportLocation, htmlReport);
            }
            catch { }

            IDocument doc = MainApplication.CreateDocument(DOCUMENTTYPE.FORMAT, reportLocation, DOCUMENTSTATE.READONLY);
            if (doc != null)
                AddDocument(doc);
        }

        /// <summary>
        /// Loads the BatchSummary.xml template embedded in this assembly into a new XmlDocument on
        /// the process manager. This replaces any earlier run's log, and its root becomes the node
        /// that ProcessBatchTranslation appends items to. The NoOfParallelProcess element is then
        /// given the text 4.
        /// </summary>
        private void InitEsBatchLogXML()
        {
            Assembly assembly = Assembly.GetAssembly(GetType());
            string xmlName = GeneralUtility.GetManifestResourceName(assembly, "BatchSummary.xml");
            Stream xmlstream = assembly.GetManifestResourceStream(xmlName);

            m_ProcessManager.m_LogFileDoc = new XmlDocument();
            m_ProcessManager.m_LogFileDoc.Load(xmlstream);

            // Read the LogFile into an XmlDocument object
            m_ProcessManager.m_LogRootNode = m_ProcessManager.m_LogFileDoc.DocumentElement;

            XmlNode oNoOfParallelProcess = m_ProcessManager.m_LogRootNode.SelectSingleNode("NoOfParallelProcess");
            oNoOfParallelProcess.InnerText = "4";
        }

        /// <summary>
        /// Runs the summary XML through the embedded BatchSummary.xslt and returns the HTML as a
        /// string. XsltSettings(false, true) turns the document() function off and script blocks
        /// on. The output goes through a temporary file, which is read back and then deleted.
        /// </summary>
        private string GenerateHTMLReport(XmlDocument translationXMLDoc)
        {
            Assembly assembly = Assembly.GetAssembly(GetType());
            string xslName = GeneralUtility.GetManifestResourceName(assembly, "BatchSummary.xslt");
            Stream xslstream = assembly.GetManifestResourceStream(xslName);

            XmlDocument xslt = new XmlDocument();
            xslt.Load(xslstream);

            XsltSettings settings = new XsltSettings(false, true);
            XslCompiledTransform xslTransform = new XslCompiledTransform();

            // XmlUrlResolver is given to Load so that the stylesheet can resolve external
            // references such as imports or includes.
            xslTransform.Load(xslt, settings, new XmlUrlResolver());

            string tempFile = Path.GetTempFileName();
            StreamWriter streamWriter = new StreamWriter(tempFile);

            XsltArgumentList argList = new XsltArgumentList();

            xslTransform.Transform(translationXMLDoc, argList, streamWriter);

            streamWriter.Close();

            StreamReader sr = new StreamReader(tempFile);

            string htmlReport = sr.ReadToEnd();

            sr.Close();

            File.Delete(tempFile);

            return htmlReport;
        }

        /// <summary>
        /// Adds a TranslationStatus and an OutputLogFile element to each job's ItemInfo node,
        /// handling part jobs first and then assembly jobs. Each job is matched on its input path
        /// with apostrophes and ampersands removed, the same way ProcessBatchTranslation stored it.
        /// The original path is then written back into the matched node. A job with no match is
        /// skipped, and with duplicate paths only the first matching node is updated.
        /// </summary>
        private void UpdateSummaryXMLTransStatus()
        {
            foreach (CADFileProcess cadFileProcess in m_ProcessManager.m_PartCADFileProcessList)
            {
                string filename = cadFileProcess.InputCADFilePath;
                
                if (filename.Contains("'") || filename.Contains("&"))
                {
                    filename = filename.Replace("'", "");
                    filename = filename.Replace("&", "");
                }

                string searchString = "//BatchTranslationSummary/TranslationItems/ItemInfo/InputFile[. = '" + filename + "']";

                XmlNode iFile = m_ProcessManager.m_LogFileDoc.SelectSingleNode(searchString);
                if (iFile != null)
                {
                    XmlNode ItemInfo = iFile.ParentNode;

                    iFile.InnerText = cadFileProcess.InputCADFilePath;

                    XmlNode oStatusNode = m_ProcessManager.m_LogFileDoc.CreateElement("TranslationStatus");
                    oStatusNode.InnerText = cadFileProcess.TranslationStatus;
                    ItemInfo.AppendChild(oStatusNode);

                    XmlNode oLogFileLine = m_ProcessManager.m_LogFileDoc.CreateElement("OutputLogFile");
                    oLogFileLine.InnerText = cadFileProcess.OutputLogFilePath;
                    ItemInfo.AppendChild(oLogFileLine);
                }
            }

            // Assembly jobs are matched and updated the same way as the part jobs above.
            foreach (CADFileProcess cadFileProcess in m_ProcessManager.m_AssemblyCADFileProcessList)
            {
                string filename = cadFileProcess.InputCADFilePath;
                
                if (filename.Contains("'") || filename.Contains("&"))
                {
                    filename = filename.Replace("'", "");
                    filename = filename.Replace("&", "");
                }

                string searchString = "//BatchTranslationSummary/TranslationItems/ItemInfo/InputFile[. = '" + filename + "']";

                XmlNode iFile = m_ProcessManager.m_LogFileDoc.SelectSingleNode(searchString);

                if (iFile != null)
                {
                    XmlNode ItemInfo = iFile.ParentNode;

                    iFile.InnerText = cadFileProcess.InputCADFilePath;

                    XmlNode oStatusNode = m_ProcessManager.m_LogFileDoc.CreateElement("TranslationStatus");
                    oStatusNode.InnerText = cadFileProcess.TranslationStatus;
                    ItemInfo.AppendChild(oStatusNode);

                    XmlNode oLogFileLine = m_ProcessManager.m_LogFileDoc.CreateElement("OutputLogFile");
                    oLogFileLine.InnerText = cadFileProcess.OutputLogFilePath;
                    ItemInfo.AppendChild(oLogFileLine);
                }
            }
        }

        /// <summary>
        /// Returns the wizard to its start: it clears the type selections and trees, reloads the
        /// input type list, restores the input options from the load settings, resets the buttons
        /// and the overwrite box, moves to the next tab, and resets the process manager.
        /// </summary>
        private void ResetBatch()
        {
            // The header is markup: the heading image followed by the bold title "Batch
            // Translation".
            headerLabel.Value =
                "<img style='margin:auto 5px; float:Left;' data='" + headingImage + "'/>"
                + "<span style=\"font-family:Arial; font-weight:bold; font-size:16pt;\">" +
                    "<span style=\"color:Black;\">Batch Translation</span></span>";

            iputFileType = string.Empty;
            outputFileType = string.Empty;
            selectedInputType = null;
            selectedOutputType = null;
            m_FileTypeEnum = OUTPUTFILETYPE.None;

            inputFileTypeTree.Nodes.Clear();
            outputFileTypeTree.Nodes.Clear();

            outputTabControl.SelectedTab = outputTabControl.Tabs[0];
            inputTabControl.SelectedTab = inputTabControl.Tabs[0];

            containerPanel.Height = 0;

            PopulateInputFileTypeList();

            SetInputOption( LoadSettings.m_LoadSettings.loadCADSettings.Solids, 
                                LoadSettings.m_LoadSettings.loadCADSettings.Sheets, 
                                LoadSettings.m_LoadSettings.loadCADSettings.Wireframe, 
                                LoadSettings.m_LoadSettings.loadCADSettings.Points,
                                LoadSettings.m_LoadSettings.loadCADSettings.ProcessHiddenEntities );

            SetParallelProcessingUI(false);

            prevBtn.Text = "<< Prev";
            prevBtn.Visible = false;
            nextBtn.Text = "Next >>";
            nextBtn.Enabled = false;

            overwriteCheckBox.Checked = false;

            batchTabControl.PerformAction(UltraTabControlAction.SelectNextTab);
            m_ProcessManager.Reset();
        }

        /// <summary>
        /// Enables the process-hidden-entities check box for the first group of input types and
        /// disables it for Parasolid, Inventor, CGR and STL. Any other type, or null, leaves the
        /// box as it is.
        /// </summary>
        private void SetInputOptions(string m_fileType)
        {
            if (m_fileType == null) return;

            switch (m_fileType)
            {
                case "UNIGRAPHICS":
                case "CATIAV4":
                case "ProENGINEER":
                case "CATIAV5":
                case "IGES":
                case "SOLIDWORKS":
                case "STEP":
                case "JT":
                    drarinixProcesshiddenentityCheckBox.Enabled = true;
                    break;
                case "PARASOLID":
                case "INVENTOR":
                case "CGR":
                case "STL":
                    drarinixProcesshiddenentityCheckBox.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the representation choices only for CATIAV5 input, matched case-sensitively. The
        /// five entries use values 1 to 5 with display names, and index 0 (value 1, "Default") is
        /// selected. For any other input type the list is left empty and both the combo box and its
        /// label are hidden.
        /// </summary>
        private void ShowHideRepresentations()
        {
            RepresentationComboBox.Items.Clear();

            if (string.Compare(m_InputFileType, "CATIAV5") == 0)
            {
                RepresentationComboBox.Visible = true;
                RepresentationLabel.Visible = true;

                RepresentationComboBox.Items.Add( 1, "Default" );

                RepresentationComboBox.Items.Add( 2, "Double" );
                RepresentationComboBox.Items.Add( 3, "Single" );
                RepresentationComboBox.Items.Add( 4, "Envelope" );
                RepresentationComboBox.Items.Add( 5, "Exact Solid" );

                RepresentationComboBox.SelectedIndex = 0;   // 'Default' is always at index 0

                return;
            }

            RepresentationComboBox.Visible = false;
            RepresentationLabel.Visible = false;
        }
    }
}
