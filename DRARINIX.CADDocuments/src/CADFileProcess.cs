/*
 * Runs one external CAD translation per instance on its own worker thread and turns the
 * translator's console output into a per-file HTML report. The constructor fills an in-memory XML
 * summary from an embedded template, and ProcessCADFile starts StartIndividualCADFileProcess,
 * which records command-line options, launches the translator through RunTranslationProcess and
 * blocks until it ends. Each stdout line reaches cmdProcess_OutputDataReceived, which drives the
 * Batch form's progress bar from "Reading" lines and routes MessageLog and summary lines into
 * ComponentInfo, time and entity-count nodes of that summary. RunTranslationProcess also removes
 * the file from the manager's active set, and the worker then posts status and colour to the form
 * and renders the summary through an embedded XSLT into an .html file beside the output. Pause,
 * Resume and Abort come from other threads and act on the live process while holding a monitor on
 * that Process object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;

using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    partial class CADFileProcess
    {
        #region Members
        /// <summary>
        /// Holds the input and output paths and options and supplies the translator's ExePath,
        /// CmdLineArgs and InputCADFilePath; it is rebuilt once when a quick-view run returns
        /// -1000.
        /// </summary>
        private UIOpAccess.AccessUIOpIntegrationTranslation m_ObjAcc;
        /// <summary>
        /// Worker thread created by ProcessCADFile; it runs StartIndividualCADFileProcess so the
        /// caller is not blocked by the translation.
        /// </summary>
        private Thread m_Thread;
        /// <summary>
        /// The translator process of the current run, null before the first start and after a
        /// normal finish; Pause, Resume and Abort read it from other threads and lock on it.
        /// </summary>
        private Process cmdProcess;
        /// <summary>
        /// Identifies this file's row for the Batch form's progress calls and also serves as the
        /// lock that keeps output lines handled one at a time.
        /// </summary>
        public ListViewItem m_ListItem;
        private ParallelProcessingManager m_ProcessManager;

        /// <summary>
        /// In-memory report built from the TranslationSummary.xml template; the constructor, option
        /// parsing and the output handler all write into it before GenerateCADProcessHTMLLog
        /// renders it.
        /// </summary>
        private XmlDocument m_TransSummaryXML;
        /// <summary>
        /// Stays null until the worker finishes, then holds "Success", "Failed" or "Terminated".
        /// </summary>
        private String m_strExitStatus;
        private String m_strOutputLogFilePath;
        /// <summary>
        /// Kept so the integration object can be rebuilt with the same output path for the
        /// quick-view rerun.
        /// </summary>
        private String m_sOutputfilePath;

        /// <summary>
        /// ComponentInfo node that receives subsequent output lines; null until a line needs one,
        /// replaced on each ID -1 line and cleared by CleanCompInfoInLogXML.
        /// </summary>
        private XmlNode m_CurrentComponentXmlNode;
        /// <summary>
        /// Name last parsed from a component or CATIA Model line.
        /// </summary>
        private String m_CurrentComponent = String.Empty;

        /// <summary>
        /// Written by Abort on a caller's thread and read by RunTranslationProcess on the worker
        /// after WaitForExit returns.
        /// </summary>
        private Boolean IsFileTerminated = false;

        private String m_sInputFilePath;


        #endregion

        /// <summary>
        /// Win32 thread calls used by Pause and Resume to suspend or resume each thread of the
        /// translator process.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr OpenThread(Int32 dwDesiredAccess, bool bInheritHandle, uint dwThreadId);
        [DllImport("kernel32.dll")]
        static extern uint SuspendThread(IntPtr hThread);
        [DllImport("kernel32.dll")]
        static extern uint ResumeThread(IntPtr hThread);


        #region Constructors
        /// <summary>
        /// constructor ... 
        /// </summary>
        public CADFileProcess(String InputfilePath_in, String OutputfilePath_in, ListViewItem ListItem,
                              ParallelProcessingManager l_ProcessManager, string AppBuildDate, string AppName)
        {
            m_ListItem = ListItem;

            // store so that we can update form values... reduces stack space
            // and interdependency
            m_ProcessManager = l_ProcessManager;

            m_sOutputfilePath = OutputfilePath_in;

            // Puts the report next to the output file with an .html extension, e.g. "out\part.igs"
            // gives "out\part.html".
            m_strOutputLogFilePath = Path.GetDirectoryName(OutputfilePath_in) + "\\" +
                    Path.GetFileNameWithoutExtension(OutputfilePath_in) + ".html";

            // Loading XML structure to track translation details
            Assembly assembly = Assembly.GetAssembly(GetType());
            // Loads the embedded summary template; later SelectSingleNode calls assume the
            // OutputFile, BuildDate, ApplicationName, ProcessedTime and InputFile nodes exist,
            // otherwise the returned null node throws on InnerText.
            String strResourceName = GeneralUtility.GetManifestResourceName(assembly, "TranslationSummary.xml");
            Stream myStream = assembly.GetManifestResourceStream(strResourceName);

            m_TransSummaryXML = new XmlDocument();
            m_TransSummaryXML.Load(myStream);

            XmlNode node = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/OutputFile");
            node.InnerText = OutputfilePath_in;

            node = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/BuildDate");
            node.InnerText = AppBuildDate;

            node = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/ApplicationName");
            node.InnerText = AppName;

            // ProcessedTime records when this object was built, not when the translator actually
            // runs.
            DateTime dt = DateTime.Now;
            String sProcessedTime = dt.ToLongDateString() + " " + dt.ToLongTimeString();
            node = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/ProcessedTime");
            node.InnerText = sProcessedTime;

            node = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/InputFile");
            node.InnerText = InputfilePath_in;

            // Quick-view mode, output format and version are copied from the manager now, so later
            // changes on the manager do not reach this file except through the rebuild in
            // StartIndividualCADFileProcess.
            m_ObjAcc = new UIOpAccess.AccessUIOpIntegrationTranslation(InputfilePath_in,
                                                                   OutputfilePath_in,
                                                                   m_ProcessManager.m_bIsQuickView,
                                                                   m_ProcessManager.m_strEsOutputFileFormat,
                                                                   m_ProcessManager.m_iEsOutputFileVersion);

        }
        #endregion

        #region Properties
        public String TranslationStatus
        {
            get { return m_strExitStatus; }
        }

        public String OutputLogFilePath
        {
            get { return m_strOutputLogFilePath; }
        }

        /// <summary>
        /// Forwards to the current integration object; after a rebuild the new object is given the
        /// same input path, so the value does not change.
        /// </summary>
        public string InputCADFilePath
        {
            get
            {
                return m_ObjAcc.InputCADFilePath;
            }
        }
        #endregion

        #region Public/Private Methods
        /// <summary>
        /// Worker body: adds the progress bar, records options, runs the translator (with at most
        /// one quick-view rerun), then posts the result to the form and writes the HTML report.
        /// </summary>
        private void StartIndividualCADFileProcess()
        {
            (m_ProcessManager.m_Form as Batch).AddProgressBar(m_ListItem);

            // Options are copied into TranslationOption before the run so the report shows them
            // whatever the outcome.
            ExtractProcessOptions(m_ObjAcc.CmdLineArgs);

            // Blocks this worker thread until the translator exits or is killed by Abort.
            int status = RunTranslationProcess();

            // check whether form is closed.
            if (true == m_ProcessManager.m_Form.IsDisposed)
            {
                // When the form is already gone the worker stops here, so no progress update and
                // no HTML report are produced and TranslationStatus stays null.
                return;
            }

            // Defaults to success; only a non-zero status below overrides it.
            m_strExitStatus = "Success";
            Color color = Color.Green;

            // On Unix a program's exit code reaches the caller as its low byte (the translator's -1
            // comes back as 255), so any status other than 0 is the translator's failure.
            if (status != 0)
            {
                // A quick-view run that ends with -1000 is retried once in full mode;
                // RunTranslationProcess skipped the manager bookkeeping for that first run so it
                // is done only after the retry.
                if (status == -1000 && true == m_ProcessManager.m_bIsQuickView)
                {
                    //reinitialize
                    String inpPath = InputCADFilePath;
                    m_ObjAcc = null;
                    // Quick view is passed as false here, so the second run builds its command
                    // line without quick-view mode.
                    m_ObjAcc = new UIOpAccess.AccessUIOpIntegrationTranslation(inpPath,
                                                                       m_sOutputfilePath,
                                                                       false,
                                                                       m_ProcessManager.m_strEsOutputFileFormat,
                                                                       m_ProcessManager.m_iEsOutputFileVersion);

                    // Drops the ComponentInfo entries gathered during the first run so the retry's
                    // output does not add to them.
                    CleanCompInfoInLogXML();
                    status = RunTranslationProcess();
                }

                // Re-tested after the possible rerun, so -1234 and other non-zero codes here
                // reflect the second run when one took place.
                if (status == -1234)
                {
                    // -1234 is produced only by RunTranslationProcess when Abort set
                    // IsFileTerminated.
                    m_strExitStatus = "Terminated";
                    color = Color.Tomato;

                    // clearout output file path
                    XmlNode node = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/OutputFile");
                    // The blank OutputFile tells the report reader that no output file was
                    // produced.
                    node.InnerText = "";
                }
                else if (status != 0)
                {
                    m_strExitStatus = "Failed";
                    color = Color.Tomato;

                    // clearout output file path
                    XmlNode node = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/OutputFile");
                    node.InnerText = "";
                }
            }

            (m_ProcessManager.m_Form as Batch).UpdateProgressBarInfo(m_ListItem, color, m_strExitStatus);
            // Written after the form update and only once per file, using whatever the output
            // handler has already put into the summary.
            GenerateCADProcessHTMLLog();
        }

        /// <summary>
        /// Starts the translator and waits for it; returns its exit code, -1234 after an Abort, or
        /// -1 when there is no integration object or starting or waiting throws.
        /// </summary>
        private int RunTranslationProcess()
        {
            if (null == m_ObjAcc)
            {
                return -1;
            }

            ProcessStartInfo psi = new ProcessStartInfo(m_ObjAcc.ExePath);
            psi.ErrorDialog = false;
            // UseShellExecute must be false for RedirectStandardOutput to be allowed;
            // CreateNoWindow keeps the console hidden.
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;
            psi.Arguments = m_ObjAcc.CmdLineArgs;

            if (null != cmdProcess)
            {
                cmdProcess = null;
            }
            // A fresh Process is made for every run, including the quick-view retry, so Pause,
            // Resume and Abort always see the latest one.
            cmdProcess = new Process();
            cmdProcess.StartInfo = psi;
            cmdProcess.EnableRaisingEvents = true;
            // Each stdout line is raised to cmdProcess_OutputDataReceived on a thread other than
            // this worker.
            cmdProcess.OutputDataReceived += new DataReceivedEventHandler(cmdProcess_OutputDataReceived);

            int status = 0;

            try
            {
                cmdProcess.Start();
                // Asynchronous reading can only begin after Start, and it keeps the redirected
                // pipe drained so the translator cannot block on a full buffer.
                cmdProcess.BeginOutputReadLine();

                if (!cmdProcess.HasExited)
                {
                    // The parameterless WaitForExit also waits for the asynchronous output events
                    // to finish, so the summary is complete before the exit code is read.
                    cmdProcess.WaitForExit();
                }

                status = cmdProcess.ExitCode;

                // Abort sets IsFileTerminated before the kill, so this check after WaitForExit
                // returns sees it; the -1234 result wins over whatever exit code the killed
                // process reported, and the manager bookkeeping below is skipped for it.
                if (true == IsFileTerminated)
                {
                    return -1234;
                }

                // Bookkeeping runs unless this is a quick-view run that ended with -1000; e.g.
                // status 5 in quick view, or -1000 outside quick view, both release the slot, but
                // -1000 in quick view leaves it for the retry.
                if (status != -1000 || false == m_ProcessManager.m_bIsQuickView)
                {
                    m_ProcessManager.RemoveActiveProcess(this);
                    m_ProcessManager.UpdateRemainingfilesList(this);
                    // The manager object doubles as the lock for ActiveThreadCount, since several
                    // workers finish concurrently.
                    lock (m_ProcessManager)
                    {
                        m_ProcessManager.ActiveThreadCount--;
                    }
                }

                // Clearing the field makes later Pause, Resume and Abort calls return at once for
                // this file.
                cmdProcess = null;
                psi = null;
            }
            catch (Exception)
            {
                // A start or wait failure is reported as -1 and the manager slot is released so
                // the batch can continue.
                status = -1;
                m_ProcessManager.RemoveActiveProcess(this);
                m_ProcessManager.UpdateRemainingfilesList(this);
                lock (m_ProcessManager)
                {
                    m_ProcessManager.ActiveThreadCount--;
                }
            }
          
            return status;
        }

        /// <summary>
        /// some component information in xml needs to be cleaned
        /// This is used for translation success for QV license
        /// </summary>
        void CleanCompInfoInLogXML()
        {
            if (null == m_TransSummaryXML)
            {
                return;
            }

            // Removes every ComponentInfo child of the root, the nodes appended by
            // GetComponentInfoXmlNode, and resets the current component so the next output line
            // starts a new one.
            XmlElement rootElement = m_TransSummaryXML.DocumentElement;
            XmlNodeList componentInfoNodes = rootElement.SelectNodes("ComponentInfo");
            foreach (XmlNode compInfo in componentInfoNodes)
            {
                rootElement.RemoveChild(compInfo);
            }

            m_CurrentComponent = null;
            m_CurrentComponentXmlNode = null;
        }

        private void ExtractProcessOptions(string cmdLineArg)
        {
            if (null == m_TransSummaryXML)
            {
                return;
            }

            // Marks options "On" in TranslationOption from the command line; nothing is ever set
            // back, so options not found keep the template's values.
            XmlNode transOptNode = m_TransSummaryXML.SelectSingleNode(@"TranslationSummary/TranslationOption");
            char[] charSeparator = new char[1];
            charSeparator[0] = ' ';
            // Arguments are split on single spaces, so each token is checked for the "g:" or "z:3"
            // prefix.
            string[] cmdLines = cmdLineArg.Split(charSeparator);

            foreach (string line in cmdLines)
            {
                if (line.StartsWith("g:"))
                {
                    char[] charsToTrim = { 'g', ':' };
                    string sOption = line.Trim(charsToTrim);
                    // The digits after "g:" are read as a bit mask; e.g. "g:19" is 0x13, which
                    // turns on Solids (0x01), Sheets (0x02) and Datums (0x10).
                    Int32 iOption = System.Convert.ToInt32(sOption);

                    if ((iOption & 0x01) == 0x01)
                    {
                        String value = "On";
                        XmlNode node = transOptNode.SelectSingleNode(@"Solids");
                        node.InnerText = value;
                    }

                    if ((iOption & 0x02) == 0x02)
                    {
                        String value = "On";
                        XmlNode node = transOptNode.SelectSingleNode(@"Sheets");
                        node.InnerText = value;
                    }

                    if ((iOption & 0x04) == 0x04)
                    {
                        String value = "On";
                        XmlNode node = transOptNode.SelectSingleNode(@"Wireframes");
                        node.InnerText = value;
                    }

                    if ((iOption & 0x10) == 0x10)
                    {
                        String value = "On";
                        XmlNode node = transOptNode.SelectSingleNode(@"Datums");
                        node.InnerText = value;
                    }

                    if ((iOption & 0x08) == 0x08)
                    {
                        String value = "On";
                        XmlNode node = transOptNode.SelectSingleNode(@"Points");
                        node.InnerText = value;
                    }

                    if ((iOption & 0x40) == 0x40)
                    {
                        String value = "On";
                        XmlNode node = transOptNode.SelectSingleNode(@"Facets");
                        node.InnerText = value;
                    }

                    if ((iOption & 0x80) == 0x80)
                    {
                        String value = "On";
                        XmlNode node = transOptNode.SelectSingleNode(@"PMI");
                        node.InnerText = value;
                    }
                }
                else if (line.StartsWith(@"z:3"))
                {
                    // A "z:3" token turns on HiddenGeometry.
                    String value = "On";
                    XmlNode node = transOptNode.SelectSingleNode(@"HiddenGeometry");
                    node.InnerText = value;
                }

            }
        }

        /// <summary>
        /// Returns at once; the translation and every later callback run on the new worker thread.
        /// </summary>
        public void ProcessCADFile()
        {
            try
            {
                // Any failure to create or start the thread is swallowed, leaving the row without
                // progress or status.
                m_Thread = new Thread(new ThreadStart(StartIndividualCADFileProcess));
                m_Thread.Start();
            }
            catch (Exception)
            {
            }//end of catch
        }//End of ProcessCADFile()

        private void cmdProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Locks on the list item so this file's output lines are parsed one at a time while
            // they change the shared component state.
            lock (m_ListItem)
            {
                int iEntityCount = 0;
                int iTotalEntities = 0;

                //if output received is null return ...
                if (String.IsNullOrEmpty(e.Data))
                {
                    // An empty line carries nothing to parse, and a null Data is what the process
                    // raises when its output ends.
                    return;
                }

                try
                {
                    // search for 'Reading'
                    if (e.Data.Contains(@"Reading "))
                    {
                        // Progress lines are expected as "... ( n ) ... [ total ]" with one space
                        // inside each bracket; e.g. "( 12 )" gives count 12 - 3... that is close
                        // index 5 minus open index 0 minus 3 = 2 characters starting at index 2,
                        // the text "12".
                        int iOpenIndex = e.Data.LastIndexOf("(");
                        int iCloseIndex = e.Data.LastIndexOf(")");

                        if (-1 != iOpenIndex && -1 != iCloseIndex)
                        {
                            int iCharCount = iCloseIndex - iOpenIndex - 3;
                            String str = e.Data.Substring(iOpenIndex + 2, iCharCount);

                            iEntityCount = System.Convert.ToInt32(str);

                            iOpenIndex = -1;
                            iCloseIndex = -1;
                            iCharCount = 0;

                            // The same trimming is applied to the last square brackets to read the
                            // total; any line whose text does not parse throws into the empty
                            // catch and is ignored.
                            iOpenIndex = e.Data.LastIndexOf("[");
                            iCloseIndex = e.Data.LastIndexOf("]");
                            iCharCount = iCloseIndex - iOpenIndex - 3;

                            str = e.Data.Substring(iOpenIndex + 2, iCharCount);

                            iTotalEntities = System.Convert.ToInt32(str);

                            // The form may have been closed while the translator was still
                            // writing, so it is checked before each update.
                            if (false == m_ProcessManager.m_Form.IsDisposed)
                            {
                                (m_ProcessManager.m_Form as Batch)
                                    .UpdateProgressBar(m_ListItem, iEntityCount, iTotalEntities);
                            }

                        }
                    }
                    else
                    {
                        String tmpString = e.Data;
                        if (tmpString.Contains("MessageLog ["))
                        {
                            //MessageLog [ ID: 0 ]: Reading Datum Axis List
                            // Split the string and pick only the ID number
                            String[] stArray = tmpString.Split(' ');
                            // E.g. "MessageLog [ ID: 0 ]: Reading Datum Axis List" splits into
                            // "MessageLog", "[", "ID:", "0", ... so index 3 holds the ID.
                            String strID = stArray[3];

                            Int32 iID = System.Convert.ToInt32(strID);

                            // ID 0 is an information line, ID -1 starts a new component, and any
                            // other value is logged as an error.
                            switch (iID)
                            {
                                // Information Message
                                case 0:
                                    {
                                        // Lines arriving before any component line go to a default
                                        // component named after the input file.
                                        if (null == m_CurrentComponentXmlNode)
                                        {
                                            SetDefaultComponentInfoXML();
                                        }

                                        // it is possible this string contains the component name in case of V4 mdl

                                        // get the substring after the information message
                                        String strId = "MessageLog [ ID: 0 ]:";
                                        // Takes everything after the ID 0 prefix, leading space
                                        // included.
                                        Int32 iIndex = tmpString.IndexOf(strId, 0);
                                        String subString = tmpString.Substring(iIndex + strId.Length);
                                        // A line naming a CATIA Model supplies the component name
                                        // instead of an information message.
                                        if (subString.Contains("CATIA Model:"))
                                        {
                                            FillV4ComponentNameToLogXML(tmpString, m_CurrentComponentXmlNode);
                                        }
                                        else
                                        {
                                            // Each new information line overwrites the previous
                                            // one, so only the last is kept per component.
                                            XmlNode informationMessageNode = m_CurrentComponentXmlNode.SelectSingleNode(@"InformationMessage");
                                            informationMessageNode.InnerText = subString;
                                        }
                                    }
                                    break;

                                // Component Information
                                case -1:
                                    {
                                        // Every ID -1 line appends a new ComponentInfo node, and
                                        // later lines fill that node until the next ID -1.
                                        m_CurrentComponentXmlNode = GetComponentInfoXmlNode();
                                        FillComponentNameToLogXML(tmpString, m_CurrentComponentXmlNode);
                                    }
                                    break;

                                // Error Message
                                default:  // for Error code > 0
                                    {
                                        if (null == m_CurrentComponentXmlNode)
                                        {
                                            SetDefaultComponentInfoXML();
                                        }

                                        FillErrorLogInfoToLogXML(tmpString, m_CurrentComponentXmlNode);
                                    }
                                    break;
                            }//End of switch(strID)

                        }
                        else
                        {
                            // Non-MessageLog lines are entity summaries or timing lines;
                            // FillTranslationLogXML ignores any others.
                            if (null == m_CurrentComponentXmlNode)
                            {
                                SetDefaultComponentInfoXML();
                            }

                            FillTranslationLogXML(tmpString, m_CurrentComponentXmlNode);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
          
        }//End of cmdProcess_OutputDataReceived(...)

        void SetDefaultComponentInfoXML()
        {
            // Appends a new ComponentInfo node and makes it current, then names it from the input
            // file.
            m_CurrentComponentXmlNode = GetComponentInfoXmlNode();

            XmlNode componentNode = m_CurrentComponentXmlNode.SelectSingleNode(@"ComponentName");
            if (null != componentNode)
            {
                // Generate default name
                String strDefaultCompName = System.IO.Path.GetFileName(InputCADFilePath);
                // E.g. an input "C:\cad\part1.dat" gives the name "part1.dat".
                componentNode.InnerText = strDefaultCompName;
            }
        }

        /// <summary>
        /// Reloads the embedded ComponentInfo.xml template on every call, so each component gets
        /// its own blank copy appended to the summary root.
        /// </summary>
        private XmlNode GetComponentInfoXmlNode()
        {
            XmlNode componentInfoNode = null;

            Assembly assembly = Assembly.GetAssembly(GetType());
            String strResourceName = GeneralUtility.GetManifestResourceName(assembly, "ComponentInfo.xml");
            Stream myStream = assembly.GetManifestResourceStream(strResourceName);

            XmlDocument compInfoXML = new XmlDocument();
            compInfoXML = new XmlDocument();
            compInfoXML.Load(myStream);

            componentInfoNode = compInfoXML.DocumentElement.CloneNode(true);
            // ImportNode is needed because a node from the template document cannot be appended to
            // the summary document directly; the imported node is returned so later writes land in
            // the summary.
            XmlNode appendNode = m_TransSummaryXML.ImportNode(componentInfoNode, true);
            m_TransSummaryXML.DocumentElement.AppendChild(appendNode);

            return appendNode;
        }

        /// <summary>
        /// Copies the first ComponentInfo under the summary root, appends the copy after it and
        /// returns it, or returns null when no ComponentInfo exists.
        /// </summary>
        private XmlNode CloneComponentXMLStructure()
        {
            string strCompInfo = "ComponentInfo";
            XmlNode componetsNode = m_TransSummaryXML.DocumentElement.SelectSingleNode(strCompInfo);
            XmlNode cloneNode = null;
            if (null != componetsNode)
            {
                cloneNode = componetsNode.CloneNode(true);
                XmlNode appendNode = componetsNode.ParentNode.AppendChild(cloneNode);
            }

            
            return cloneNode;
        }

        private void FillTranslationLogXML(String rawOutputString, XmlNode componentXML)
        {
            // The checks run in this order, so a line containing "Output " is treated as an entity
            // summary even if it also mentions a time.
            if (rawOutputString.Contains("Output "))
            {
                FillTranslationSummaryXMLNodes(rawOutputString, componentXML);
            }
            else if (rawOutputString.Contains("Import time"))
            {
                FillImportExportTimeToLogXML(rawOutputString, true);
            }
            else if (rawOutputString.Contains("Export time"))
            {
                FillImportExportTimeToLogXML(rawOutputString, false);
            }
        }

        private void FillTranslationSummaryXMLNodes(String rawOutputString, XmlNode componentXML)
        {
            if (false == rawOutputString.Contains("Output "))
            {
                return;
            }

            // Entity types the translator was not asked to produce leave their table rows
            // untouched.
            if (rawOutputString.Contains("Translation not requested"))
            {
                return;
            }

            string strAvailable = "0";
            string strSucessful = "0";
            string strXmlPath = string.Empty;

            char[] charSeparator = new char[1];
            charSeparator[0] = ' ';
            // For a line such as "Output BREP Solids: 5 ..." the tokens are "Output", "BREP",
            // "Solids:", "5", so the available count is the token after the label and the
            // successful count three tokens later.
            string[] stArray = rawOutputString.Split(charSeparator);

            // The first label found in this chain wins, so the order matters if a line could match
            // two labels; when no label matches, strXmlPath stays empty and FillSubNodes does
            // nothing.
            if (rawOutputString.Contains("BREP Solids:"))
            {
                if (stArray.Length < 4)
                {
                    return;
                }

                strAvailable = stArray[3];
                // The successful count stays "0" when the line is too short to carry it.
                if (stArray.Length > 7)
                {
                    strSucessful = stArray[6];
                }

                strXmlPath = @"EntityTable/BREP/Solid";
            }
            else if (rawOutputString.Contains("BREP Surfaces:"))
            {
                if (stArray.Length < 4)
                {
                    return;
                }

                strAvailable = stArray[3];
                if (stArray.Length > 6)
                {
                    strSucessful = stArray[6];
                }

                strXmlPath = @"EntityTable/BREP/Surface";
            }
            else if (rawOutputString.Contains("Tessellated Bodies:"))
            {
                if (stArray.Length < 4)
                {
                    return;
                }

                strAvailable = stArray[3];
                if (stArray.Length > 6)
                {
                    strSucessful = stArray[6];
                }

                strXmlPath = @"EntityTable/TessellatedBodies";
            }
            else if (rawOutputString.Contains("Faceted Bodies:"))
            {
                if (stArray.Length < 4)
                {
                    return;
                }

                strAvailable = stArray[3];
                if (stArray.Length > 6)
                {
                    strSucessful = stArray[6];
                }

                strXmlPath = @"EntityTable/FacetedBodies";
            }
            else if (rawOutputString.Contains("Wireframes:"))
            {
                // One-word labels shift every token left by one, so the counts are read from
                // indices 2 and 5 instead of 3 and 6.
                if (stArray.Length < 3)
                {
                    return;
                }

                strAvailable = stArray[2];
                if (stArray.Length > 5)
                {
                    strSucessful = stArray[5];
                }

                strXmlPath = @"EntityTable/WireFrames";
            }
            else if (rawOutputString.Contains("Points:"))
            {
                if (stArray.Length < 3)
                {
                    return;
                }

                strAvailable = stArray[2];
                if (stArray.Length > 5)
                {
                    strSucessful = stArray[5];
                }

                strXmlPath = @"EntityTable/Points";
            }
            else if (rawOutputString.Contains("Datum Planes:"))
            {
                if (stArray.Length < 4)
                {
                    return;
                }

                strAvailable = stArray[3];
                if (stArray.Length > 6)
                {
                    strSucessful = stArray[6];
                }

                strXmlPath = @"EntityTable/DatumPlanes";
            }
            else if (rawOutputString.Contains("Datum CSys:"))
            {
                if (stArray.Length < 4)
                {
                    return;
                }

                strAvailable = stArray[3];
                if (stArray.Length > 6)
                {
                    strSucessful = stArray[6];
                }

                strXmlPath = @"EntityTable/DatumCSys";
            }
            else if (rawOutputString.Contains("Datum Axis:"))
            {
                if (stArray.Length < 4)
                {
                    return;
                }

                strAvailable = stArray[3];
                if (stArray.Length > 6)
                {
                    strSucessful = stArray[6];
                }

                strXmlPath = @"EntityTable/DatumAxis";
            }

            // Writes both counts into the Available and Successful children of the chosen entity
            // row of the given component.
            FillSubNodes(strXmlPath, strAvailable, strSucessful, componentXML);
        }

        private void FillComponentNameToLogXML(String rawOutputString, XmlNode componentXML)
        {
            String tmpString = rawOutputString;

            char[] charSeparator = new char[1];
            charSeparator[0] = ' ';
            String[] stArray = tmpString.Split(charSeparator);

            // No Component Name in Element 3 with available log
            if (stArray.Length < 9)
            {
                return;
            }

            // E.g. "MessageLog [ ID: -1 ]: Component Name : Part1" has 9 tokens; the first "-1" is
            // at index 17, so the text from index 22 is " Component Name : Part1", and removing
            // the label and trimming leaves "Part1".
            String strID = stArray[3];
            Int32 iIndex = rawOutputString.IndexOf(strID);
            iIndex = iIndex + strID.Length + "]: ".Length;
            String strTmp = rawOutputString.Substring(iIndex);


            if (strTmp.Contains("Component Name :"))
            {
                Int32 iCompNameIndex = strTmp.IndexOf("Component Name :");
                strTmp = strTmp.Substring(iCompNameIndex + "Component Name : ".Length);
                strTmp = strTmp.Trim();
            }

            // Without the "Component Name :" label the text after the ID is used as the name,
            // leading space included.
            m_CurrentComponent = strTmp;

            String xmlPath = @"ComponentName";
            XmlNode node = componentXML.SelectSingleNode(xmlPath);
            if (null != node)
            {
                node.InnerText = m_CurrentComponent;
            }
        }

        private void FillV4ComponentNameToLogXML(String rawOutputString, XmlNode componentXML)
        {
            String tmpString = rawOutputString;

            char[] charSeparator = new char[1];
            charSeparator[0] = ' ';
            String[] stArray = tmpString.Split(charSeparator);

            // No Component Name in Element 3 with available log
            if (stArray.Length < 9)
            {
                return;
            }

            // Same offset arithmetic as FillComponentNameToLogXML, but the name follows "CATIA
            // Model:" and is trimmed.
            String strID = stArray[3];
            Int32 iIndex = rawOutputString.IndexOf(strID);
            iIndex = iIndex + strID.Length + "]: ".Length;
            String strTmp = rawOutputString.Substring(iIndex);

            if (strTmp.Contains("CATIA Model:"))
            {
                Int32 iCompNameIndex = strTmp.IndexOf("CATIA Model:");
                strTmp = strTmp.Substring(iCompNameIndex + "CATIA Model:".Length);
                strTmp = strTmp.Trim();
            }

            m_CurrentComponent = strTmp;

            string xmlPath = @"ComponentName";
            XmlNode node = componentXML.SelectSingleNode(xmlPath);
            if (null != node)
            {
                node.InnerText = m_CurrentComponent;
            }
        }

        /// <summary>
        /// Writes the third space-separated token as the import or export time; e.g. "Import time:
        /// 2.5 s" gives "2.5". Lines with fewer than four tokens are ignored.
        /// </summary>
        private void FillImportExportTimeToLogXML(String rawOutputString, bool bIsImport)
        {
            String tmpString = rawOutputString;
            char[] charSeparator = new char[1];
            charSeparator[0] = ' ';
            String[] stArray = tmpString.Split(charSeparator);

            if (stArray.Length < 4)
            {
                return;
            }

            // Check for Import/Export operations time   
            String strTime = stArray[2];

            // Time nodes are on the summary root, not per component, so a later timing line
            // overwrites an earlier one.
            string xmlPath = @"Time/Import";
            if (true == bIsImport)
            {
                xmlPath = @"Time/Import";
            }
            else
            {
                xmlPath = @"Time/Export";
            }

            XmlNode node = m_TransSummaryXML.DocumentElement.SelectSingleNode(xmlPath);
            if (null != node)
            {
                node.InnerText = strTime;
            }
        }

        private void FillErrorLogInfoToLogXML(string rawOutputString, XmlNode componentXML)
        {
            String tmpString = rawOutputString;

            char[] charSeparator = new char[1];
            charSeparator[0] = ' ';
            String[] stArray = tmpString.Split(charSeparator);

            if (stArray.Length < 5)
            {
                return;
            }

            // E.g. "MessageLog [ ID: 42 ]: bad face" yields code "42" and the message " bad face",
            // cut from the same offset as the component-name parse.
            String strCode = stArray[3];
            Int32 iIndex = rawOutputString.IndexOf(strCode);
            iIndex = iIndex + strCode.Length + "]: ".Length;
            String strErrorMessage = rawOutputString.Substring(iIndex);

            XmlNode errorMsgTableNode = componentXML.SelectSingleNode(@"ErrorMessagesTable");
            // Adds an ErrorInfo entry under the component's ErrorMessagesTable through
            // GeneralUtility.CreateNode, with EntId and Error children holding the ID and message.
            XmlNode errorInfoNode = GeneralUtility.CreateNode(m_TransSummaryXML, errorMsgTableNode, "ErrorInfo", "");
            XmlNode entityIdNode = GeneralUtility.CreateNode(m_TransSummaryXML, errorInfoNode, "EntId", strCode);
            XmlNode errorNode = GeneralUtility.CreateNode(m_TransSummaryXML, errorInfoNode, "Error", strErrorMessage);
        }

        private void GenerateCADProcessHTMLLog()
        {
            // Locks the summary so it is not changed by FillSubNodes while being transformed.
            lock (m_TransSummaryXML)
            {
                Assembly assembly = Assembly.GetAssembly(GetType());
                string strResourceName = GeneralUtility.GetManifestResourceName(assembly, "TranslationSummary.xslt");
                Stream myStream = assembly.GetManifestResourceStream(strResourceName);

                XmlDocument myXsltDoc = new XmlDocument();
                myXsltDoc.Load(myStream);
                // The settings disable the XSLT document() function and enable script blocks in
                // the embedded stylesheet.
                XsltSettings settings = new XsltSettings(false, true);

                XslCompiledTransform myXslTran = new XslCompiledTransform();
                myXslTran.Load(myXsltDoc, settings, new XmlUrlResolver());

                // Creates or overwrites the .html file beside the output file.
                StreamWriter sw = new StreamWriter(m_strOutputLogFilePath);
                // This comment line is written ahead of the transform output, so it is the first
                // line of the report.
                sw.WriteLine("<!-- saved from url=(0014)about:internet -->");

                XsltArgumentList xsltArgList = new XsltArgumentList();
                // No stylesheet parameters are passed; the report is built from the summary XML
                // alone.
                myXslTran.Transform(m_TransSummaryXML, xsltArgList, sw);

                sw.Close();
            }
        }

        private void FillSubNodes(string xmlPath, String availableCount, String successCount, XmlNode componentXML)
        {
            // Shares the summary lock with GenerateCADProcessHTMLLog.
            lock (m_TransSummaryXML)
            {
                if (string.IsNullOrEmpty(xmlPath))
                {
                    return;
                }

                XmlNode node = componentXML.SelectSingleNode(xmlPath);
                if (null == node)
                {
                    return;
                }

                // The template row must contain Available and Successful children, otherwise the
                // null node throws.
                XmlNode availNode = node.SelectSingleNode("Available");
                availNode.InnerText = availableCount;

                XmlNode localNode = node.SelectSingleNode("Successful");
                localNode.InnerText = successCount;
            }
            
        }

        public void Pause()
        {
            // Copies the field once so a concurrent reset by the worker cannot turn it null
            // between the check and the use.
            Process cmdProcess = this.cmdProcess;
            if (null == cmdProcess)
            {
                return;
            }

            object processLock = cmdProcess;
            // Gives up silently after 100 ms if Resume or Abort already holds this process, so a
            // click can be dropped.
            if (!Monitor.TryEnter(processLock, 100))
            {
                return;
            }

            try
            {
                try
                {
                    // Elsewhere than Windows the whole translator process is stopped instead.
                    if (SignalTranslatorProcess("SIGSTOP"))
                        return;
                    // Only a responding process is suspended; otherwise nothing is done.
                    if (cmdProcess.Responding)
                    {
                        for (int t = 0; t < cmdProcess.Threads.Count; ++t)
                        {
                            ProcessThread pt = cmdProcess.Threads[t];
                            // Each thread is opened and suspended in turn; the loop stops at the
                            // first thread that cannot be opened, leaving later threads running.
                            IntPtr threadHandle = OpenThread(0x0002, false, (uint)pt.Id); // thread suspend access
                            if (threadHandle == IntPtr.Zero)
                                break;
                            SuspendThread(threadHandle);
                        }
                    }
                }
                //it so happens that the translation completes and
                //the process is closed before 'pause' is clicked
                catch (InvalidOperationException)
                {
                    //process exited
                }
            }
            finally
            {
                Monitor.Exit(processLock);
            }
        }

        /// <summary>
        /// Mirror of Pause: resumes each thread of the translator under the same monitor and with
        /// the same 100 ms limit.
        /// </summary>
        public void Resume()
        {
            Process cmdProcess = this.cmdProcess;
            if (null == cmdProcess)
            {
                return;
            }

            object processLock = cmdProcess;
            if (!Monitor.TryEnter(processLock, 100))
            {
                return;
            }

            try
            {
                try
                {
                    // Resume asks for the same platform check as Pause, with SIGCONT instead of
                    // SIGSTOP.
                    if (SignalTranslatorProcess("SIGCONT"))
                        return;
                    if (cmdProcess.Responding)
                    {
                        // Threads are walked in the same order as Pause, so a thread that could
                        // not be opened there is also skipped here.
                        for (int t = 0; t < cmdProcess.Threads.Count; ++t)
                        {
                            ProcessThread pt = cmdProcess.Threads[t];
                            IntPtr threadHandle = OpenThread(0x0002, false, (uint)pt.Id); // thread suspend access
                            if (threadHandle == IntPtr.Zero)
                                break;
                            ResumeThread(threadHandle);
                        }
                    }
                }
                //it so happens that the translation completes and
                //the process is closed before 'resume' is clicked
                catch (InvalidOperationException)
                {
                    //process exited
                }
            }
            finally
            {
                Monitor.Exit(processLock);
            }

        }

        /// <summary>
        /// Kills the translator so the worker reports "Terminated"; it waits up to one second for
        /// the monitor and returns without doing anything if it is not acquired.
        /// </summary>
        public void Abort()
        {
            Process cmdProcess = this.cmdProcess;
            if (null == cmdProcess)
            {
                return;
            }

            object processLock = cmdProcess;
            if (!Monitor.TryEnter(processLock, 1000))
            {
                return;
            }

            // Set before the kill so the worker reports "Terminated" even when Kill throws or the
            // process had already stopped responding.
            IsFileTerminated = true;

            try
            {
                try
                {
                    if (cmdProcess.Responding)
                    {
                        // The manager's MaximumThreadsAllowed is set to zero before the kill, and
                        // only when the process still responds.
                        m_ProcessManager.MaximumThreadsAllowed = 0; 
                        // Killing ends WaitForExit on the worker thread, which then sees
                        // IsFileTerminated and returns -1234.
                        cmdProcess.Kill();

                        if (!cmdProcess.HasExited)
                        {
                            // Waits here too, so Abort returns only once the process has exited.
                            cmdProcess.WaitForExit();
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    //process exited
                }
                catch (Exception)
                {
                    // do not give out message .. 
                    // will skip error on killing
                }
            }
            finally
            {
                Monitor.Exit(processLock);
            }
        }

        #endregion
    }
}
