/*
 * Runs a small install window that works through a list of component installers recorded in an XML
 * file and marks each one as done in that file. The window can be started in two ways. Started
 * with a command line whose list is flagged for self-restart, it begins installing as soon as it
 * loads. Otherwise it stays invisible and waits for callers on the local machine, who reach it
 * through a remoting object. Those callers set the details, start the install, ask whether it is
 * busy, or ask it to close. The install itself runs on a background worker and returns 0 (done), 1
 * (restart the installer) or 2 (stop). A result of 1 makes the program restart itself and carry on
 * from the entries not yet marked "Success".
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;


namespace WelvoZo
{

	/// <summary>
	/// The form is also the remoting host: its private constructor registers the channel and wires
	/// the remote object's events to the handlers below, so every instance can take local calls.
	/// </summary>
	internal sealed class WelvoZoer : Form
	{
        /// <summary>
        /// Full path of the XML installation list, which is read and rewritten several times during
        /// one run.
        /// </summary>
        private string m_strInstallerFilePath = "";

        /// <summary>
        /// Object published to remote callers; its four events are routed to this form's handlers.
        /// </summary>
        private DRARINIXRemoteInstallObject mi_Transfer;
        private ObjRef mi_Service = null;
        private TcpChannel mi_Channel;

        /// <summary>
        /// True from the start of an install until the background worker completes; it blocks a
        /// second start and a close request.
        /// </summary>
        private bool m_bIsBusy = false;

        /// <summary>
        /// When true, the program at m_ExePath is launched after installing; when false, the list
        /// file is deleted and the window closes.
        /// </summary>
        private bool m_bInstallCase = false;

        private string m_appName = "";

        private string m_ExePath = "";

        /// <summary>
        /// Set once the fix-component pass has run, so it is not started a second time within the
        /// same run.
        /// </summary>
        private bool		IsMsiMovedToDRARINIXPath;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Order matters here: the channel must be registered before the object is marshalled, and
        /// the events must be wired before any remote call can reach a handler.
        /// </summary>
        private WelvoZoer()
        {
            InitializeComponent();

            // Turn off the expect-100-continue feature
            ServicePointManager.Expect100Continue = false;

            // Create a channel for our server object that only answers requests from this machine
            Hashtable channelProperties = new Hashtable();
            // Fixed TCP port; with rejectRemoteRequests set, the channel answers only connections
            // from this machine.
            channelProperties["port"] = 8678;
            channelProperties["rejectRemoteRequests"] = true;
            mi_Channel = new TcpChannel(channelProperties, null, null);

            ChannelServices.RegisterChannel(mi_Channel);

            if( mi_Channel == null )
            {
                throw new Exception( "Exception: Channel object creation failed");
            }

            // Create a server object that derives from DRARINIXRemoteInstallObject
            mi_Transfer = new DRARINIXRemoteInstallObject();

            if( mi_Transfer == null )
            {
                throw new Exception( "Exception: Remote install object creation failed");
            }

            // Make the object available to remote clients
            mi_Service = RemotingServices.Marshal( mi_Transfer, "CCEFWInstaller" );

            if( mi_Service == null )
            {
                throw new Exception( "Exception: Remote service object creation failed");
            }

            // Each remote call raises one of these events, and the handler then runs on this form
            // instance.
            mi_Transfer.m_setInstallationDetails += new SetInstallationDetails(mi_Transfer_m_setInstallationDetails);

            mi_Transfer.m_startInstallation += new StartInstallation(mi_Transfer_m_startInstallation);

            mi_Transfer.m_isInstallerBusy += new IsInstallerBusy(mi_Transfer_m_isInstallerBusy);

            mi_Transfer.m_killInstaller += new KillApplication(mi_Transfer_m_killInstaller);
        }

        /// <summary>
        /// Chains to the private constructor, so the remoting service is up before the arguments
        /// are examined.
        /// </summary>
        public WelvoZoer(string[] args) : this()
        {
            // Needs at least one argument; when the list asks for a self-restart, four are read:
            // list path, install flag, application name and program path.
            if (File.Exists(args[0]))
            {
                XmlDocument xmlDocument = new XmlDocument();

                // A null resolver stops the loader from fetching any external DTDs or entities
                // referenced by the list.
                xmlDocument.XmlResolver = null;

                xmlDocument.Load(args[0]);

                XmlNode xmlDocRoot = xmlDocument.DocumentElement;

                // The element is looked up directly under the root; if it is absent, reading
                // InnerText throws and construction fails.
                XmlNode XMLSelfRestartNode = xmlDocRoot.SelectSingleNode("DRARINIX_SelfRestart");

                // Any value other than "Yes" leaves the form invisible and idle, waiting for
                // remote calls instead of installing at once.
                if (XMLSelfRestartNode.InnerText == "Yes")
                {
                    // The flag is reset and saved before installing, so a later start does not
                    // repeat this automatic path unless the install sets it again.
                    XMLSelfRestartNode.InnerText = "No";

                    xmlDocument.Save(args[0]);

                    m_strInstallerFilePath = args[0]; 
                    
                    m_bInstallCase = Convert.ToBoolean(args[1]);
                    
                    m_appName = args[2];

                    m_ExePath = args[3];

                    // Installation is deferred to Load so that the window handle exists before the
                    // worker and its UI calls begin.
                    Load += new EventHandler(WelvoZoer_Load);
                }
            }
        }

        private void WelvoZoer_Load(object sender, EventArgs e)
        {
            this.SetApplicationName();

            this.mi_Transfer_m_startInstallation();
        }

        /// <summary>
        /// A close request arriving mid-install is ignored, so running installers are never cut
        /// off.
        /// </summary>
        private void mi_Transfer_m_killInstaller()
        {
            if (!m_bIsBusy)
                this.Close();
        }

        private bool mi_Transfer_m_isInstallerBusy()
        {
            return m_bIsBusy;
        }

        /// <summary>
        /// Shared entry point for remote starts and for automatic starts from Load; a call made
        /// while busy returns without doing anything.
        /// </summary>
        private void mi_Transfer_m_startInstallation()
        {
            if (m_bIsBusy)
                return;
            // The designer creates the form fully transparent, so it first becomes visible here.
            Opacity = 1;
            m_bIsBusy = true;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(m_strInstallerFilePath);

            XmlElement xmlRootElement = xmlDocument.DocumentElement;
            if (xmlRootElement != null)
            {
                // The count is bumped once per start. For example, "2" becomes "3". If the element
                // is missing it is created as "0" instead, and it is not incremented on that run.
                XmlNode xmlInstallationCountNode = xmlDocument.SelectSingleNode("DRARINIX_LIST/DRARINIX_InstallationCount");

                if (xmlInstallationCountNode != null)
                {
                    string strInStallationCount = xmlInstallationCountNode.InnerText;

                    // A non-numeric count throws here, before the worker starts, and m_bIsBusy
                    // stays true.
                    int nInstallationCount = Convert.ToInt32(strInStallationCount);

                    nInstallationCount = nInstallationCount + 1;

                    xmlInstallationCountNode.InnerText = nInstallationCount.ToString();
                }
                else
                {
                    XmlNode xmlInstallCountNode = xmlDocument.CreateNode(XmlNodeType.Element, "DRARINIX_InstallationCount", ""); 
                    
                    xmlInstallCountNode.InnerXml = "0";

                    xmlRootElement.AppendChild(xmlInstallCountNode);
                }
                xmlDocument.Save(m_strInstallerFilePath);
            }
            // m_bIsBusy is cleared only in RunWorkerCompleted, not when this method returns.
            this.backgroundWorker1.RunWorkerAsync();
        }

        // Returns false if there no any installation needed
        private bool ReadInstallerXMLFile(out ArrayList fileArrayList)
        {
            fileArrayList = new ArrayList();
            if (File.Exists(m_strInstallerFilePath))
            {
                XmlDocument xmlDocument = new XmlDocument();

                xmlDocument.XmlResolver = null;

                xmlDocument.Load(m_strInstallerFilePath);

                XmlElement xmlRootElement = xmlDocument.DocumentElement;

                if (xmlRootElement != null)
                {
                    XmlNodeList nodeList = xmlDocument.SelectNodes("DRARINIX_LIST/DRARINIX_COMPONENTS/DRARINIX_COMP");

                    if (nodeList != null)
                    {
                        XmlNode xmlNode = null;
                        XmlNode xmlNodeStatus = null;
                        XmlNode xmlNodePath = null;
                        XmlNode xmlNodeCmdLineOptions = null;
                        XmlNode xmlNodeRestart = null;
                        XmlNode xmlNodeProductID = null;
                        XmlNode xmlNodeFixCompNode = null;
                        SInstallDetails sIDetails = new SInstallDetails();
                        
                        for (int i = 0; i < nodeList.Count; i++)
                        {
                            xmlNode = nodeList[i];
                            xmlNodeStatus = xmlNode.SelectSingleNode("DRARINIX_STATUS");
                            if (xmlNodeStatus != null)
                            {
                                // Entries already marked "Success" are skipped. After a restart,
                                // this is how installing resumes with the remaining components.
                                if (xmlNodeStatus.InnerText != "Success")
                                {
                                    xmlNodePath = xmlNode.SelectSingleNode("DRARINIX_PATH");
                                    if (xmlNodePath != null)
                                    {
                                        // An entry qualifies if its file exists or if it names an
                                        // .msi even when that file is missing. For example,
                                        // "a.msi" passes either way, while a missing "a.exe" is
                                        // dropped.
                                        if ((File.Exists(xmlNodePath.InnerText) == true) || (Path.GetExtension(xmlNodePath.InnerText).ToLower() == ".msi"))
                                        {
                                            xmlNodeCmdLineOptions = xmlNode.SelectSingleNode("DRARINIX_CommandLineOptions");
                                            if (xmlNodeCmdLineOptions != null)
                                            {
                                                // Entries lacking a command-line or restart element
                                                // are skipped silently, without an error.
                                                xmlNodeRestart = xmlNode.SelectSingleNode("DRARINIX_Restart");
                                                if (xmlNodeRestart != null)
                                                {
                                                    xmlNodeProductID = xmlNode.SelectSingleNode("DRARINIX_PID");
                                                    
                                                    xmlNodeFixCompNode = xmlNode.SelectSingleNode("DRARINIX_FixCompNode");

                                                    sIDetails = new SInstallDetails();
                                                    sIDetails.m_InstallationFilePath = xmlNodePath.InnerText;
                                                    sIDetails.m_CommandLineOptions = xmlNodeCmdLineOptions.InnerText;
                                                    // The restart value must parse as an unsigned
                                                    // integer; otherwise this throws, the worker reports
                                                    // an error, and the run ends with result 2.
                                                    sIDetails.m_RestartRequired = Convert.ToUInt32(xmlNodeRestart.InnerText);
                                                    if (xmlNodeProductID != null)
                                                    {
                                                        sIDetails.m_ProductID = xmlNodeProductID.InnerText;
                                                    }
                                                    if (xmlNodeFixCompNode != null && (xmlNodeFixCompNode.InnerText != ""))
                                                    {
                                                        // The text is read as an integer and then as a
                                                        // boolean, so "0" gives false and any other number,
                                                        // such as "1" or "2", gives true.
                                                        sIDetails.m_FixComponent = Convert.ToBoolean(Convert.ToInt32(xmlNodeFixCompNode.InnerText));
                                                    }
                                                    else
                                                    {
                                                        sIDetails.m_FixComponent = false;
                                                    }
                                                    sIDetails.m_IsInstallFixComp = false;

                                                    fileArrayList.Add(sIDetails);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // True exactly when at least one pending entry was collected.
            if (fileArrayList.Count > 0)
                return true;

            return false;

        }

        /// <summary>
        /// Marks the first list entry whose path text equals the given path, saves the file, and
        /// reports whether a match was found.
        /// </summary>
        private bool ModifyInstallationStatusOfProdut(string strInstallationPackPath)
        {
            bool bModified = false;
            if (File.Exists(m_strInstallerFilePath))
            {
                XmlDocument xmlDocument = new XmlDocument();

                xmlDocument.XmlResolver = null;

                xmlDocument.Load(m_strInstallerFilePath);

                XmlElement xmlRootElement = xmlDocument.DocumentElement;

                if (xmlRootElement != null)
                {
                    XmlNodeList nodeList = xmlDocument.SelectNodes("DRARINIX_LIST/DRARINIX_COMPONENTS/DRARINIX_COMP/DRARINIX_PATH");

                    if (nodeList != null)
                    {
                        XmlNode xmlNode = null;

                        for (int i = 0; i < nodeList.Count; i++)
                        {

                            xmlNode = nodeList[i];

                            if (xmlNode != null)
                            {
                                // The match is an exact, case-sensitive string comparison against
                                // the path as written in the list.
                                if (xmlNode.InnerText == strInstallationPackPath)
                                {
                                    // This relies on the status element coming immediately after
                                    // the path element inside each component.
                                    XmlNode xmlNodeStatus = xmlNode.NextSibling;
                                    xmlNodeStatus.InnerText = "Success";
                                    xmlDocument.Save(m_strInstallerFilePath);
                                    bModified = true;

                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return bModified;
        }

        /// <summary>
        /// Returns true once no process named m_appName is running. Returns false, after closing
        /// the window, if the user cancels.
        /// </summary>
        private bool CheckApplicationState()
        {
            // A delay to overcome member namespace dependencies.
            Thread.Sleep(2000);

            // Checks up to five times. While the process is found, the first four checks wait one
            // second each, for roughly 2 + 4 seconds in all before the user is asked.
            for (int i = 0; i < 5; i++)
            {
                Process[] processList = Process.GetProcessesByName(m_appName);

                if (processList.Length > 0)
                {
                    if (i < 4)
                    {
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        // Ask user to terminate the application and click ok
                        do
                        {
                            // The prompt repeats until no matching process remains, so OK while
                            // the program is still running just asks again.
                            DialogResult msgResult = MessageBox.Show(this, m_appName + " application is still running! To continue with installation, please exit " + m_appName + " application and click 'OK'. \n\r\n\rTo terminate the installation process click 'Cancel'",
                                m_appName, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);

                            if (msgResult == DialogResult.Cancel)
                            {
                                this.Close();
                                return false;
                            }

                            processList = null;
                            processList = Process.GetProcessesByName(m_appName);
                        }
                        while(processList.Length > 0);
                    }
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes image files in the "Update" folder beside m_ExePath. If that folder is missing,
        /// GetFiles throws, and the worker ends with result 2.
        /// </summary>
        private void DeleteHighlightImageFiles()
        {
            string highlightImagePath = Path.Combine(Path.GetDirectoryName(m_ExePath), "Update");
            string[] files = Directory.GetFiles(highlightImagePath);
            foreach (string fname in files)
            {
                string fileExt = System.IO.Path.GetExtension(fname).ToLower();
                // The extension is lower-cased first, so ".PNG" is matched too.
                if (fileExt == ".jpg" || fileExt == ".gif" || fileExt == ".png" || fileExt == ".tiff" || fileExt == ".jpeg")
                {
                    File.Delete(fname);
                }
            }
        }

        // Returns 0 when done, 1 when a restart is needed and 2 when the installation was cancelled
        private int ThreadInstallProduct()
        {
            // Runs on the worker thread. Any exception thrown here becomes e.Error in
            // RunWorkerCompleted, which treats it as result 2.
            DeleteHighlightImageFiles();
            bool bAppCloseState = CheckApplicationState();
            if (bAppCloseState == false)
            {
                return 2; // Restart Status
            }
            else
            {
                ArrayList FilePathArrayList;

                if (this.ReadInstallerXMLFile(out FilePathArrayList) == true)
                {
                    int nTotalInstallationFiles = FilePathArrayList.Count;
                    // Installs entries in list order, pausing one second between them; a result of
                    // 2 from any entry stops the whole run.
                    for (int i = 0; i < FilePathArrayList.Count; i++)
                    {
                        if (i > 0)
                        { 
                            Thread.Sleep(1000);
                        }
                        if (ProcessInstallProdcut(FilePathArrayList[i], i, nTotalInstallationFiles) == 2)
                        {
                            return 2;
                        }
                        // After the last entry, when it is a fix component, every entry is
                        // installed again in reverse through MoveLatestMsiToDRARINIXPathToInstall.
                        if (i == (FilePathArrayList.Count - 1) && ((SInstallDetails)FilePathArrayList[i]).m_FixComponent && (!IsMsiMovedToDRARINIXPath))
                        {
                            if (MoveLatestMsiToDRARINIXPathToInstall(FilePathArrayList) == 2)
                            {
                                return 2;
                            }
                        }
                        // Available Restart operation in localization case only
                        // Restart the installer if any other LP is part of localization
                        // Localization update does not have Fc Component installation
                        if (((SInstallDetails)FilePathArrayList[i]).m_RestartRequired == 1 && i != FilePathArrayList.Count - 1)
                        {
                            XmlDocument xmlDocument = new XmlDocument();

                            xmlDocument.XmlResolver = null;

                            xmlDocument.Load(m_strInstallerFilePath);

                            XmlNode xmlDocRoot = xmlDocument.DocumentElement;

                            if (xmlDocRoot != null)
                            {
                                XmlNode xmlInstallationCountNode = xmlDocRoot.SelectSingleNode("DRARINIX_InstallationCount");

                                string strInstallationCount = xmlInstallationCountNode.InnerText;

                                int nInstallationCount = Convert.ToInt32(strInstallationCount);

                                // The count is lowered before restarting because the next start
                                // raises it again. For example, 3 becomes 2 here, then 3 again
                                // after the restart.
                                nInstallationCount = nInstallationCount - 1;

                                xmlInstallationCountNode.InnerText = nInstallationCount.ToString();

                                XmlNode XMLSelfRestartNode = xmlDocRoot.SelectSingleNode("DRARINIX_SelfRestart");

                                // Setting the flag to "Yes" makes the relaunched process install
                                // at once from its Load handler.
                                XMLSelfRestartNode.InnerText = "Yes";

                                xmlDocument.Save(m_strInstallerFilePath);
                            }

                            return 1;
                        }
                    }

                    // Invoke moves the update onto the UI thread, which owns the progress bar.
                    this.Invoke((MethodInvoker)delegate { drarinixProgressBar.Value = drarinixProgressBar.Maximum; });
                }

                if (m_bInstallCase)
                {
                    string strExePath = m_ExePath;
                    Process.Start(strExePath);
                }
                else
                {
                    // In the non-launch case the list is removed, so a finished run leaves no
                    // pending entries behind.
                    if (File.Exists(m_strInstallerFilePath))
                        File.Delete(m_strInstallerFilePath);
                    // Close is marshalled to the UI thread because this code runs on the worker.
                    this.Invoke((MethodInvoker)delegate { this.Close(); });
                }
            }
            return 0;
        }

        private void ShowWarningMesssage()
        {
            MessageBox.Show(this,m_appName + " will exit now due to fatal error in Update. To continue working with the product, restart " + m_appName + ".\n\r\n\rIf the problem persists, please contact technical support.\n\r", m_appName);
        }
        #region Event Handler
        
        /// <summary>
        /// Remote callers reach this handler; it stores the paths and flags that the next start
        /// reads.
        /// </summary>
        private void mi_Transfer_m_setInstallationDetails(string strXMLFilePath, bool bInstallCase, string strAppName, string ExePath)
        {
            // A caller may name only a list and a program inside the installer's own folder, the
            // program's folder, so that no other process can make it run files from elsewhere.
            string strFolder = Path.GetFullPath(Application.StartupPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The folder is given a trailing separator before the prefix test, so a path in
            // "C:\App2" is not accepted as lying inside "C:\App".
            if (!Path.GetFullPath(strXMLFilePath).StartsWith(strFolder, StringComparison.OrdinalIgnoreCase) || !Path.GetFullPath(ExePath).StartsWith(strFolder, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The installation list and the program must lie in " + strFolder);

            m_ExePath = ExePath;

            m_strInstallerFilePath = strXMLFilePath;

            m_bInstallCase = bInstallCase;

            m_appName = strAppName;

            this.SetApplicationName();
        }

        /// <summary>
        /// The name appears in the title label and in the status line; a null name leaves both
        /// labels unchanged.
        /// </summary>
        private void SetApplicationName()
        {
            if (m_appName != null)
            {
                // Label1 holds the DRARINIX title bar and label2 the content string.
                drarinixLabel1.Text = m_appName;
                drarinixLabel2.Text = "Installing " + m_appName + " components. Please wait ...";
            }
        }

        #endregion

        #region Install Product
        /// <summary>
        /// Installs one list entry and returns 0 on success or 2 after showing a warning and
        /// closing. The index and total drive the progress bar.
        /// </summary>
        private int ProcessInstallProdcut(object FileArrayList, int CurrentFile, int nTotalInstallationFiles)
        {
            SInstallDetails sIDetails = (SInstallDetails)FileArrayList;
            string ext = Path.GetExtension(sIDetails.m_InstallationFilePath);
            // The comparison ignores case. Every extension other than ".exe", including ".msi",
            // goes to MSIClass.
            int nCompare = string.Compare(ext, ".exe", true);

            if (nCompare == 0)
            {
                ProcessStartInfo pi;
                if (sIDetails.m_CommandLineOptions.Length > 0)
                {
                    pi = new ProcessStartInfo(sIDetails.m_InstallationFilePath, sIDetails.m_CommandLineOptions);
                }
                else
                {
                    pi = new ProcessStartInfo(sIDetails.m_InstallationFilePath);
                }

                try
                {
                    Process process = Process.Start(pi);
                    // Blocks the worker until the installer exits; the installer's exit code is
                    // not checked.
                    process.WaitForExit();

                    // Progress uses whole-number division. For example, the second of three files
                    // gives 100 * 2 / 3 = 66.
                    drarinixProgressBar.Value = ((100 * (CurrentFile + 1)) / nTotalInstallationFiles);

                    ModifyInstallationStatusOfProdut(sIDetails.m_InstallationFilePath);
                }
                catch (Exception exc)
                {
                    // Failures are appended to InstallError.log in the startup folder, which keeps
                    // entries from earlier runs.
                    FileStream fileStream = new FileStream(Path.Combine(Application.StartupPath,"InstallError.log"), FileMode.Append, FileAccess.Write);

                    StreamWriter sw = new StreamWriter(fileStream);

                    if (sw != null)
                    {
                        sw.Write("\n\rException occured in InstallationProcess of " + sIDetails.m_InstallationFilePath + "\n\r");

                        sw.Write("\n\r" + exc.GetType().ToString() + "\n\r");

                        sw.Write("\n\r" + exc.Message + "\n\r");

                        sw.Close();
                    }

                    this.ShowWarningMesssage();
                    
                    this.Close();

                    return 2;
                }

                // A successfully run .exe installer is deleted afterwards.
                if (File.Exists(sIDetails.m_InstallationFilePath))
                    File.Delete(sIDetails.m_InstallationFilePath);

            }
            else
            {
                MSIClass objMSIClass = new MSIClass(ref drarinixProgressBar, sIDetails, CurrentFile, nTotalInstallationFiles);
                try
                {
                    bool bInstallationStatus = objMSIClass.InstallProduct();

                    if (bInstallationStatus)
                    {
                        this.ModifyInstallationStatusOfProdut(sIDetails.m_InstallationFilePath);

                        // Fix-component packages are kept on disk because the reverse pass
                        // installs them again.
                        if (File.Exists(sIDetails.m_InstallationFilePath) && (!sIDetails.m_FixComponent))
                            File.Delete(sIDetails.m_InstallationFilePath);
                    }
                    else
                    {
                        this.ShowWarningMesssage();
                        
                        this.Close();

                        return 2;
                    }
                }
                catch (Exception exc)
                {
                    FileStream fileStream = new FileStream(Path.Combine(Application.StartupPath,"InstallError.log"), FileMode.Append, FileAccess.Write);

                    StreamWriter sw = new StreamWriter(fileStream);

                    if (sw != null)
                    {
                        sw.Write("\n\rException occured in InstallProduct of " + sIDetails.m_InstallationFilePath + "\n\r");

                        sw.Write("\n\r" + exc.GetType().ToString() + "\n\r");

                        sw.Write("\n\r" + exc.Message + "\n\r");

                        sw.Close();
                    }

                    this.ShowWarningMesssage();
                    
                    this.Close();

                    return 2;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reinstalls every listed entry as a fix component, last entry first. A newer copy in the
        /// "Update" folder under the startup path replaces each package before it is installed.
        /// </summary>
        private int MoveLatestMsiToDRARINIXPathToInstall(ArrayList MsiFilepathArrayList)
        {
            ArrayList ReversedArray = new ArrayList();
            for (int i = 0; i < MsiFilepathArrayList.Count; i++)
            {
                SInstallDetails SID = (SInstallDetails)MsiFilepathArrayList[i];
                // Matches by file name only: the copy in Update replaces the package at its listed
                // path and is then removed from Update.
                string LatestMsiFilepath = Path.Combine(Application.StartupPath,"Update") + "\\" + Path.GetFileName(SID.m_InstallationFilePath);
                if (File.Exists(LatestMsiFilepath))
                {
                    File.Copy(LatestMsiFilepath, SID.m_InstallationFilePath, true);

                    File.Delete(LatestMsiFilepath);
                }
                // These are Windows Installer properties. They suppress reboots, hide the entry
                // from Add/Remove Programs, force all files to be reinstalled, and install for all
                // users.
                SID.m_CommandLineOptions = "REBOOT=ReallySuppress ARPSYSTEMCOMPONENT=1 REINSTALLMODE=a ALLUSERS=1";
                SID.m_IsInstallFixComp = true;
                ReversedArray.Add(SID);
            }

            if (ReversedArray.Count > 0)
            {
                // Reversing puts the last listed package first, so it is installed first in this
                // pass.
                ReversedArray.Reverse();
            }

            // For Displaying percentage
            if (ReversedArray != null && (ReversedArray.Count > 0))
            {
                // Set before installing, so the check after the last entry does not start this
                // pass again.
                IsMsiMovedToDRARINIXPath = true;
            }

            // The progress bar restarts from the size of this pass. For example, with two entries
            // it shows 50 and then 100.
            int nTotalInstallationFiles = ReversedArray.Count;

            for (int i = 0; i < ReversedArray.Count; i++)
            {
                if (i > 0)
                {
                    Thread.Sleep(1000);
                }
                if (this.ProcessInstallProdcut(ReversedArray[i], i, nTotalInstallationFiles) == 2)
                {
                    return 2;
                }
            }
            return 0;
        }
        #endregion

        #region Event Handling

        // System Events
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {            
            // The returned 0, 1 or 2 travels to RunWorkerCompleted through e.Result.
            e.Result = ThreadInstallProduct();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A thrown exception counts as 2, so it neither restarts nor raises an error on the UI
            // thread.
            int nRestart = (e.Error == null) ? (int)e.Result : 2;

            // Application.Restart relaunches with the same command line, so the new process goes
            // through the argument constructor and reads the "Yes" flag saved earlier.
            if (nRestart == 1)
            {
                // Restart case
                Application.Restart();
            }

            // Cleared for every result, so a later start or close request is accepted again.
            m_bIsBusy = false;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }


        #region Component Designer generated code

        /// <summary>
        /// The worker runs ThreadInstallProduct off the UI thread. Its completion handler is what
        /// ends the busy state.
        /// </summary>
        private BackgroundWorker backgroundWorker1;
        private Label drarinixLabel1;
        private Label drarinixLabel2;
        private Label drarinixLabel3;
        /// <summary>
        /// Its value runs from 0 to 100, set from whole-number percentages of the entries installed
        /// so far.
        /// </summary>
        private ProgressBar drarinixProgressBar;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	        this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
	        this.drarinixLabel1 = new System.Windows.Forms.Label();
	        this.drarinixLabel2 = new System.Windows.Forms.Label();
	        this.drarinixLabel3 = new System.Windows.Forms.Label();
	        this.drarinixProgressBar = new System.Windows.Forms.ProgressBar();
	        this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
	        this.backgroundWorker1.WorkerReportsProgress = true;
	        this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
	        this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
	        this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            /*This label1  is added for the DRARINIX installation title bar */
	        this.drarinixLabel1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.drarinixLabel1.ForeColor =System.Drawing.Color.DimGray;
            this.drarinixLabel1.Location = new System.Drawing.Point(8, 6);
            this.drarinixLabel1.Name = "drarinixLabel1";
	        this.drarinixLabel1.Size = new System.Drawing.Size(383, 32);
	        this.drarinixLabel1.TabIndex = 0;
            // 
            // drarinixLabel2
            // 
	        this.drarinixLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel2.Location = new System.Drawing.Point(12, 45);
            this.drarinixLabel2.Name = "drarinixLabel2";
	        this.drarinixLabel2.Size = new System.Drawing.Size(342, 17);
	        this.drarinixLabel2.TabIndex = 0;
            // 
            // drarinixLabel3
            // 
	        this.drarinixLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixLabel3.Location = new System.Drawing.Point(12, 69);
            this.drarinixLabel3.Name = "drarinixLabel3";
	        this.drarinixLabel3.Size = new System.Drawing.Size(242, 17);
	        this.drarinixLabel3.TabIndex = 0;
	        this.drarinixLabel3.Text = "Installation progress:";
            // 
            // drarinixProgressBar
            // 
            this.drarinixProgressBar.Location = new System.Drawing.Point(12, 93);
            this.drarinixProgressBar.Name = "drarinixProgressBar";
	        this.drarinixProgressBar.Size = new System.Drawing.Size(376, 20);
	        this.drarinixProgressBar.TabIndex = 0;
            // 
            // Installer
            // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
	        this.AutoScaleMode =System.Windows.Forms.AutoScaleMode.Font;
	        this.ClientSize = new System.Drawing.Size(399, 123);
            this.ControlBox = false;
            this.Controls.Add(this.drarinixProgressBar);
            this.Controls.Add(this.drarinixLabel3);
            this.Controls.Add(this.drarinixLabel2);
            this.Controls.Add(this.drarinixLabel1);
	        this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
            this.Name = "WelvoZoer";
	        this.Opacity = 0.0D;
            this.ShowInTaskbar = false;
	        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	        this.Text = " Installer";
            this.TopMost = true;
	        this.ResumeLayout(false);
        }

        #endregion

    }
}
