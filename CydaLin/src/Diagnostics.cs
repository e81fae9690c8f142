/*
 * A wizard form that checks the machine and the installed product, shows each result as an icon in
 * a tree, and writes a text report that it opens in WordPad. The first click on Next runs
 * DiagnoseSoftware on the UI thread. That runs GetSystemInfo, then GetProdInfo, then
 * GetUserCredentials, and each check stores its findings in fields. The button text then becomes
 * "View Report", and the next click makes ViewReport turn those fields into a log file next to the
 * executable. GetSystemInfo must come first: it sets ProcessorArchi, CPUId, regStatus and
 * m_Category, and the product checks read them. Back resets the icons and the pass flags but not
 * the result strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.Threading;
using System.Diagnostics;
using System.Security;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.IO;

using System.Xml;

using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using System.Collections;


using DRARINIX.EnSuiteUIUtility;
using WKG_DBAccess = DRARINIX.LorlaLio.WKG_DBAccess;


namespace CydaLin
{
    public partial class Diagnostics : System.Windows.Forms.Form
    {
        /// <summary>
        /// One row of the report's prerequisite section. It holds the name read from the embedded
        /// PreRequisites.xml, the version text found on the machine, and whether the check passed.
        /// Each row is boxed into the PreReqStatus ArrayList and read back by value in ViewReport.
        /// </summary>
        private struct PrerequisiteInfo
        {
            public string PreRequisiteName;
            public string PreRequisiteVersion;
            public string PreRequisiteServicePack;
            public bool IsInstalled;
        } 

        #region Members
        /// <summary>
        /// Opened on the first WriteCheckConnectionLog call and closed and set to null at the end
        /// of ViewReport. Any write made during the diagnosis, such as ReadSettings reporting a
        /// missing config file, opens the file early, so that line ends up at the top of the next
        /// report.
        /// </summary>
        System.IO.StreamWriter SW_Log;

        /// <summary>
        /// LocalLicense and regStatus are set by GetCPUIDFromRENLANOR during the system check;
        /// regStatus 0 is local licence success.
        /// </summary>
        private int LocalLicense;
        /// <summary>
        /// Filled by ref from DRARINIXValidateSubscriptionLicense. GetProdInfo and ViewReport both
        /// treat 0 as local success. If that call throws or is never reached, the field keeps
        /// whatever it held before.
        /// </summary>
        private int regStatus;
        /// <summary>
        /// Set by ReadSettings from Proxy_Settings/IsProxyServer and read by GetProdInfo and
        /// ViewReport to choose between proxy and direct connection. It stays false when the config
        /// file is missing.
        /// </summary>
        private bool IsProxyServer;
        /// <summary>
        /// These proxy strings are assigned only when ReadSettings finds the proxy enabled;
        /// otherwise they keep earlier values or null. SetProxyInformation and
        /// ValidateProxySettings read them only under IsProxyServer.
        /// </summary>
        private string ProxyAddress;
        private string Proxyport;
        private string ProxyUserName;
        private string ProxyPassword;
        private string ProxyDomain;
        /// <summary>
        /// ReadSettings sets this true only when the node text is exactly "Yes"; it is forced false
        /// whenever the proxy is off.
        /// </summary>
        private bool UseWindowsAuth; //Stores the value of usewindowsauthentication for interanet use
        /// <summary>
        /// Total physical memory in GB rounded to two decimals, or the failure text from
        /// GetRamSize; null until a diagnosis has run.
        /// </summary>
        private string strRam_Bytes;
        /// <summary>
        /// Taken from BasicInfo/YearOfRelease in the application info node while the master list is
        /// fetched. GetProdInfo reads it right afterwards for the version check.
        /// </summary>
        private string strCompsVersion;
        /// <summary>
        /// Name of a WindowsBuiltInRole matched by PrivilegeAvailableForCurrentUser, or its failure
        /// text, printed as is in the report.
        /// </summary>
        private string strUserRole;

        /// <summary>
        /// Taken from BasicInfo/BuildDate alongside strCompsVersion and printed under installed
        /// components.
        /// </summary>
        private string strBuildDate;
      
        /// <summary>
        /// Shallow copies of the constructor arrays, kept so that later changes to the caller's
        /// arrays do not reach SetupLicenseEnv, which is the only reader.
        /// </summary>
        Array m_keyInfo = null;
        Array m_pluginInfo = null;
        /// <summary>
        /// Component names that appear in the component list and also pass
        /// GeneralUtility.CheckComponentInstallStatus. Null when the XML documents could not be
        /// loaded.
        /// </summary>
        ArrayList ListOfCompntsInstalled = null;
        /// <summary>
        /// Report lines, each prefixed with two spaces, of the form "  name: Installed", "  name:
        /// Failed" or "  name: Not applicable". CheckMsiExists or DiagnoseInstalledComponents
        /// rebuild it on each run.
        /// </summary>
        ArrayList ComponentsStatus = null;
        /// <summary>
        /// Set to null at the start of GetStatusOfPreRequisites and recreated by
        /// CheckDotnetFramework. That check must run first, because the MSXML and installer checks
        /// Add to the list without testing it for null.
        /// </summary>
        ArrayList PreReqStatus;
        /// <summary>
        /// The ApplicationInfo.xml node for this product: the Applicationcategory element whose
        /// Type equals m_Category, or the document root when there are no categories.
        /// </summary>
        XmlNode m_pAppInfoNode;
        /// <summary>
        /// The component list document named by the application info node.
        /// GetListOfInstalledCompnts and GetProductIDByCompName read its DRARINIX_List/DRARINIX_MGR
        /// nodes.
        /// </summary>
        XmlDocument localXmlFile;

        // Declaration for IMsiServices
        [DllImport("msi.dll")]
        private static extern uint MsiSetInternalUI(int uiLevel, IntPtr window);
        /// <summary>
        /// MsiOpenPackage returns 0 when the .msi file opens. CheckMsiExists compares against 0 and
        /// closes every handle it gets with MsiCloseHandle.
        /// </summary>
        [DllImport("msi.dll")]
        private static extern int MsiOpenPackage(string szProduct, out IntPtr hPackage);
        [DllImport("msi.dll")]
        private static extern int MsiGetProperty(IntPtr hProduct, string szName,[Out] StringBuilder szValueBuf, ref int pchValueBuf);

        /// <summary>
        /// Opens an installed product by its product code. CheckMsiExists treats any non-zero
        /// return as "not installed".
        /// </summary>
        [DllImport("msi.dll")]
        private static extern int MsiOpenProduct(string szProduct, out IntPtr hProduct);

        /// <summary>
        /// Releases a handle from MsiOpenPackage or MsiOpenProduct. CheckMsiExists calls it before
        /// reusing the same handle variable.
        /// </summary>
        [DllImport("msi.dll")]
        private static extern uint MsiCloseHandle(IntPtr handle);

        /// <summary>
        /// Results of the checks, read by ViewReport. They start empty and are overwritten, not
        /// cleared, on each run.
        /// </summary>
        string OperatingSystem = "";
        string ProcessorArchi = "";
        string IsWOW64 = "";
        string CPUId = "";
        string RegistryRWAccess = "";
        string IsProxyEnabled = "";
        /// <summary>
        /// "Yes" or "No" depending on whether the server last-error call in GetProdInfo threw.
        /// </summary>
        string ConnectivityToCadCame = "";
        /// <summary>
        /// "1" means the web licence check passed. Any other value is the raw reply or the
        /// connection message set in GetProdInfo, and the report prints it after "Failed with
        /// error:".
        /// </summary>
        string WebLicense = "";
        /// <summary>
        /// Pass flags for the three tree groups and the component sub-check. They start true, any
        /// failing check clears them, and only btnBack_Click sets them back to true.
        /// </summary>
        bool VerifyProdInfo = true;
        bool VerifySysInfo = true;
        bool VerifyCredential = true;
        bool bVerifyCompInfo = true;
        /// <summary>
        /// Matched against PRODUCT_CODE entries in the embedded local.xml and sent with the CPU id
        /// to the web licence check.
        /// </summary>
        private string m_ProductCode = "";

        /// <summary>
        /// Prerequisite and UAC results. Their defaults stand when a check never runs: a missing
        /// msiexec.exe or msxml6.dll leaves "No", and a non-NT-6 system leaves both UAC strings
        /// "Not applicable".
        /// </summary>
        string strWindowsInstaller = "No";
        string strMSXMLParser = "No";
        string strUACLevel = "Not applicable";
        string strUACEnabled = "Not applicable";  //As this is valid for only vista
        #endregion Members

        #region Constructor
        /// <summary>
        /// The log is written next to the executable; where that folder is not writable, none is.
        /// </summary>
        string ErrorLogFileName = Application.StartupPath + "\\SoftwareDiagnostics.log";
        /// <summary>
        /// Optional wizard background; when the file is missing the form has no background image.
        /// </summary>
        string imageFilePath = Application.StartupPath + @"\Images\WizardBackGround.png";
       
        /// <summary>
        /// Builds the form, copies the licence key and plug-in arrays, and records the product code
        /// and application name that later checks and the licence message use.
        /// </summary>
        public Diagnostics(string ProductCode,string ApplicationName,object[] keyInfo,object[] pluginInfo)
        {
            Array array1;
            InitializeComponent();
            // ServicePointManager is static, so this stops HTTP requests across the whole process,
            // not just this form, from waiting for a 100-Continue reply before sending a body.
            System.Net.ServicePointManager.Expect100Continue = false;
            if (keyInfo != null)
            {
                // Clone makes a shallow copy: the array is new but its elements are the same
                // objects.
                array1 = (Array)keyInfo.Clone();
                this.m_keyInfo = array1;
            }
            if (pluginInfo != null)
            {
                array1 = (Array)pluginInfo.Clone();
                this.m_pluginInfo = array1;
            }
            
            if (System.IO.File.Exists(imageFilePath))
                BackgroundImage = Image.FromFile(imageFilePath);
            else
                BackgroundImage = null;
            m_ProductCode = ProductCode;
            this.Text = ApplicationName;
            // Kept for the "To install ... license" text that SetupLicenseEnv builds.
            this.m_AppName = ApplicationName;
            // Expands every node so that child status icons can be seen without clicking, since
            // BeforeSelect cancels selection.
            treeView1.ExpandAll();
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Runs the three check groups in a fixed order on the UI thread. The two-second sleeps
        /// inside block input for the whole run, and the Refresh calls force the tree to repaint
        /// between steps. Any exception ends the run silently, leaving each icon as it was last
        /// set.
        /// </summary>
        private void DiagnoseSoftware()
        {
            try
            {
                // Must run before GetSystemInfo, because GetCPUIDFromRENLANOR passes the proxy
                // fields to the licence object through SetupLicenseEnv, and GetProdInfo reads
                // IsProxyServer.
                ReadSettings(); //To check whether the proxy has windowsauthentication enabled

                // Image indexes follow imageList1: 0 is Fail.png, 1 is Ok.png and 2 is
                // InProgress.gif. The later groups are marked failed first so that an exception
                // part-way through leaves them showing failure.
                treeView1.Nodes["nodeProdInfo"].ImageIndex = 0;
                treeView1.Nodes["nodeUserCred"].ImageIndex = 0;

                treeView1.Nodes["nodeSysInfo"].ImageIndex = 2;
                treeView1.Refresh();
                //Diagnose system information
                if (GetSystemInfo() == true)
                {
                    treeView1.Nodes["nodeSysInfo"].ImageIndex = 1;
                }
                else
                {
                    treeView1.Nodes["nodeSysInfo"].ImageIndex = 0;
                }
                // Product checks reuse ProcessorArchi, CPUId, regStatus and m_Category, all set
                // during GetSystemInfo.
                treeView1.Nodes["nodeProdInfo"].ImageIndex = 2;
                if (GetProdInfo() == true)
                {
                    treeView1.Nodes["nodeProdInfo"].ImageIndex = 1;
                }
                else
                {
                    treeView1.Nodes["nodeProdInfo"].ImageIndex = 0;
                }

                treeView1.Nodes["nodeUserCred"].ImageIndex = 2;
                //Diagnose Current User details
                GetUserCredentials();
                // GetUserCredentials clears this flag when the role lookup or UAC read fails, or
                // when the NT major version is not 6.
                if (VerifyCredential)
                {
                    treeView1.Nodes["nodeUserCred"].ImageIndex = 1;
                }
                else
                {
                    treeView1.Nodes["nodeUserCred"].ImageIndex = 0;
                }
                treeView1.Refresh();
                // Reached only if no check threw, so the "completed" label marks a run that got
                // through all three groups.
                lblstatus.Visible = true;
            }
            catch (System.Exception)
            {
            }
        }
        #endregion Methods
        #region SystemInfo
        /// <summary>
        /// Runs four sub-checks. Each one shows the in-progress icon, sleeps two seconds (eight
        /// seconds in all), then shows ok or fail. GetRamSize follows and sets no icon. Returns the
        /// shared VerifySysInfo flag, which each failing step clears.
        /// </summary>
        private bool GetSystemInfo()
        {
            treeView1.Refresh();
            treeView1.Nodes["nodeSysInfo"].Nodes["NodeOs"].ImageIndex = 2;
            treeView1.Refresh();
            System.Threading.Thread.Sleep(2000);
            // For example, GetOSName giving "Windows 7" and an OSVersion of "Microsoft Windows NT
            // 6.1.7601 Service Pack 1" are joined with a space into the report line.
            OperatingSystem = GetOSName() + " " + Environment.OSVersion;
            if (OperatingSystem == "")
                VerifySysInfo = false;
            else
            {
                treeView1.Nodes["nodeSysInfo"].Nodes["NodeOs"].ImageIndex = 1;
                treeView1.Refresh();
            }
            treeView1.Nodes["nodeSysInfo"].Nodes["nodeProcessor"].ImageIndex = 2;
            treeView1.Refresh();
            System.Threading.Thread.Sleep(2000);
            try
            {
                // For example, "Intel64 Family 6 Model 158 Stepping 10, GenuineIntel" is cut
                // before "Family", leaving "Intel64 " with its trailing space. A missing variable
                // returns null, Contains then throws, and the catch below handles it.
                ProcessorArchi = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"); //processor family  

                if (ProcessorArchi.Contains("Family"))
                {
                    int startPosition = ProcessorArchi.IndexOf("Family");
                    ProcessorArchi = ProcessorArchi.Remove(startPosition);
                }
                treeView1.Nodes["nodeSysInfo"].Nodes["nodeProcessor"].ImageIndex = 1;
                treeView1.Refresh();
            }
            catch
            {
                // GetProdInfo and the report read the name: it is left empty.
                ProcessorArchi = "";
                treeView1.Nodes["nodeSysInfo"].Nodes["nodeProcessor"].ImageIndex = 0;
                VerifySysInfo = false;
            }
            try
            {
                treeView1.Nodes["nodeSysInfo"].Nodes["nodeNetworkCards"].ImageIndex = 2;
                treeView1.Refresh();
                System.Threading.Thread.Sleep(2000);
                // The list itself is not used here; only whether enumeration throws matters.
                // WriteDefault_LogMsg enumerates the interfaces again for the report.
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

                treeView1.Nodes["nodeSysInfo"].Nodes["nodeNetworkCards"].ImageIndex = 1;
                treeView1.Refresh();
            }
            catch (System.Exception)
            {
                treeView1.Nodes["nodeSysInfo"].Nodes["nodeNetworkCards"].ImageIndex = 0;
                treeView1.Refresh();
                VerifySysInfo = false;
            }

            // Besides the id, this sets LocalLicense, regStatus and m_Category. It returns the id,
            // the text of an exception caught inside it, or null when the licence type cannot be
            // made. A missing RenlaNor.dll throws from Assembly.LoadFrom outside its try, which
            // ends DiagnoseSoftware through its catch.
            CPUId = GetCPUIDFromRENLANOR();

            treeView1.Nodes["nodeSysInfo"].Nodes["NodeCpuId"].ImageIndex = 2;
            treeView1.Refresh();
            System.Threading.Thread.Sleep(2000);

            if (CPUId != "")
            {
                treeView1.Nodes["nodeSysInfo"].Nodes["NodeCpuId"].ImageIndex = 1;
            }
            else
            {
                treeView1.Nodes["nodeSysInfo"].Nodes["NodeCpuId"].ImageIndex = 0;
                VerifySysInfo = false;
            }

            // Fills strRam_Bytes for the report and clears VerifySysInfo on failure; it has no
            // tree node of its own.
            GetRamSize();
            treeView1.Refresh();

            return VerifySysInfo;
            
        }
        #endregion SystemInfo

        #region GetProductInfo

        /// <summary>
        /// Runs, in order, the application type, registry, internet, licence, component and
        /// prerequisite checks. Any failure clears VerifyProdInfo, and the method returns that
        /// flag. One WKG_DBAccess instance serves both server calls.
        /// </summary>
        private bool GetProdInfo()
        {
            WKG_DBAccess.WKG_DBAccess WKG_DBAccessObj = new WKG_DBAccess.WKG_DBAccess();

            treeView1.Nodes["nodeProdInfo"].Nodes["nodeAppType"].ImageIndex = 2;
         
            // IndexOf must be above 0, so "64" counts only after the first character: "Intel64 "
            // gives 5 and "AMD64 " gives 3, while a value without "64" gives -1 and leaves the
            // type blank in the report. IntPtr.Size 8 means this process itself runs as 64-bit.
            if (ProcessorArchi.IndexOf("64") > 0)
            {
                if ((IntPtr.Size == 8))
                {
                    IsWOW64 = "Native 64 bit application";
                }
                else
                {
                    IsWOW64 = "32 bit application running on 64 bit";
                }
            }
            else
            {
                IsWOW64 = "";
            }

            treeView1.Nodes["nodeProdInfo"].Nodes["nodeAppType"].ImageIndex = 1;
            treeView1.Refresh();

            try
            {
                // Opening for write throws SecurityException when access is denied. A missing key
                // returns null, so Close throws and the general branch of the catch runs.
                RegistryKey rkey1 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\IXLARA-E\\", true);
                rkey1.Close();
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInstall"].ImageIndex = 2;
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInstall"].Nodes["nodeR/wRegistry"].ImageIndex = 2;
                treeView1.Refresh();
                System.Threading.Thread.Sleep(2000);
                RegistryRWAccess = "Yes";

                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInstall"].Nodes["nodeR/wRegistry"].ImageIndex = 1;
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInstall"].ImageIndex = 1;
                treeView1.Refresh();
            }
            catch (System.Exception ex)
            {
                VerifyProdInfo = false;
                // Only a SecurityException records "No". Any other failure leaves RegistryRWAccess
                // at its earlier value, "" on the first run, though the icon still shows failure.
                if (ex.GetType() == typeof(System.Security.SecurityException))
                {
                    RegistryRWAccess = "No";
                    treeView1.Nodes["nodeProdInfo"].Nodes["nodeInstall"].Nodes["nodeR/wRegistry"].ImageIndex = 0;
                    treeView1.Refresh();
                }
                else
                {
                    treeView1.Nodes["nodeProdInfo"].Nodes["nodeInstall"].Nodes["nodeR/wRegistry"].ImageIndex = 0;
                    treeView1.Refresh();
                   
                }

                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInstall"].ImageIndex = 0;
                treeView1.Refresh();
            }

            treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].ImageIndex = 2;
            treeView1.Refresh();
            System.Threading.Thread.Sleep(2000);

            // Both branches show the ok icon; this step only records which kind of connection the
            // report will name.
            if (IsProxyServer == true)
            {
                IsProxyEnabled = "Yes";
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].Nodes["nodeIsProxyenabled"].ImageIndex = 1;
                treeView1.Refresh();
            }
            else
            {
                IsProxyEnabled = "No";
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].Nodes["nodeIsProxyenabled"].ImageIndex = 1;
                treeView1.Refresh();
            }

            try
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].Nodes["nodeConnectivity"].ImageIndex = 2;
                treeView1.Refresh();

                // Connectivity counts as "Yes" whenever this call returns without throwing; the
                // message it returns is not looked at.
                string ErrDesc = WKG_DBAccessObj.SLIMS_GetLastErrorMessage();


                ConnectivityToCadCame = "Yes";

                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].Nodes["nodeConnectivity"].ImageIndex = 1;
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].ImageIndex = 1;
                treeView1.Refresh();
               
            }
            catch
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].ImageIndex = 0;
                VerifyProdInfo = false;
                ConnectivityToCadCame = "No";

                treeView1.Nodes["nodeProdInfo"].Nodes["nodeInternet"].Nodes["nodeConnectivity"].ImageIndex = 0;
                treeView1.Refresh();

            }

            try
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["NodeLicstatus"].ImageIndex = 2;
                treeView1.Refresh();
                
                // If this throws, WebLicense keeps its earlier value, and only the flag records
                // the failure.
                WebLicense = WKG_DBAccessObj.SLIMS_GetLicenseStatus(CPUId, m_ProductCode);

            }
            catch
            {
                VerifyProdInfo = false;
            }
            // The ok icon needs both the web reply "1" and a local regStatus of 0. For example,
            // web "1" with regStatus 3 shows failure.
            if (WebLicense == "1" && regStatus == 0)
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["NodeLicstatus"].ImageIndex = 1;
                treeView1.Refresh();
               
            }
            else
            {
                // VerifyProdInfo is false after any earlier product failure, including the
                // registry check, not only a failed licence call. In that case the web value is
                // replaced by the connection message.
                if (!VerifyProdInfo)
                    WebLicense = "Unable to connect to ixlara-e server";

                treeView1.Nodes["nodeProdInfo"].Nodes["NodeLicstatus"].ImageIndex = 0;
                treeView1.Refresh();
            }


            treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].ImageIndex = 2;
            // Also fetches the master list, which sets strCompsVersion and strBuildDate for the
            // version check that follows. That fetch throws when the application node has no
            // master URL node, and the exception leaves this method for DiagnoseSoftware's catch.
            DiagnoseInstalledComponents();

            treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodecompversion"].ImageIndex = 2;
            treeView1.Refresh();
            System.Threading.Thread.Sleep(2000);
            if (strCompsVersion != "")
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodecompversion"].ImageIndex = 1;
            }
            else
            {
                VerifyProdInfo = false;
                bVerifyCompInfo = false;
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodecompversion"].ImageIndex = 0;
            }
            // bVerifyCompInfo combines the component list, package and version checks into the
            // icon for the "Components installed" group.
            if (bVerifyCompInfo)
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].ImageIndex = 1;
            }
            else
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].ImageIndex = 0;
            }

            // Must run before the return because it can still clear VerifyProdInfo.
            GetStatusOfPreRequisites();

            return VerifyProdInfo;

        }
        #endregion GetProductInfo

        #region Validate_CPUID
        /// <summary>
        /// Loads RenlaNor.dll from the startup folder, resolves its licence-entry type and creates
        /// an instance through the ILicenseEntry interface. It reads the CPU id, then calls
        /// Initialize2 with the environment from SetupLicenseEnv and only after that validates the
        /// subscription licence. The validation result goes to LocalLicense and regStatus.
        /// </summary>
        private string GetCPUIDFromRENLANOR()
        {
            string cpuid = null;
            DRARINIX.EnSuiteUIUtility.ILicenseEntry drarinixLicObj = null;
            string dllPath = Application.StartupPath + "\\RenlaNor.dll";
            Assembly RenlaNorAssembly = Assembly.LoadFrom(dllPath);
            Type typeRenlaNor = DRARINIX.EnSuiteUIUtility.ApplicationDocument.GetTypeFromDocType("RenlaNor.LicenseEntryClass", RenlaNorAssembly);
            if (typeRenlaNor != null)
            {
                // The as-cast yields null when the type does not implement ILicenseEntry; the
                // method then returns null without touching the licence fields.
                drarinixLicObj = Activator.CreateInstance(typeRenlaNor) as DRARINIX.EnSuiteUIUtility.ILicenseEntry;
                if (drarinixLicObj != null)
                {
                    try
                    {
                        cpuid = drarinixLicObj.DRARINIXGetCPUID();

                        // The callback handed to the licence object points to an empty method, so
                        // any notifications it raises are dropped.
                        DRARINIX.EnSuiteUIUtility.TabChangeEventHandler objTabChangeEvent = new DRARINIX.EnSuiteUIUtility.TabChangeEventHandler(renlaNorUtilClassObj_OnValidateSubDRARINIXLicense);

                        string[] strEnvInfo = SetupLicenseEnv();

                        drarinixLicObj.Initialize2(strEnvInfo, objTabChangeEvent);
                        // regStatus is passed by ref and receives the local status that
                        // GetProdInfo and ViewReport test against 0.
                        LocalLicense = drarinixLicObj.DRARINIXValidateSubscriptionLicense(7, ref regStatus);

                    }
                    catch (System.Exception ex)
                    {
                        // The exception text takes the place of the id, so the report prints it
                        // after "CPUID:".
                        cpuid = ex.ToString();
                    }
                }
            }
            return cpuid;
        }

        private void renlaNorUtilClassObj_OnValidateSubDRARINIXLicense(string[] pVars)
        {
        }
        #endregion Validate_CPUID

        #region Misc_Methods

        /// <summary>
        /// Method to write messages to the internet connection log file
        /// </summary>
        /// <param name="ErrDesc">Message to write</param>
        private void WriteCheckConnectionLog(string ErrDesc)
        {
            //Create log file if it does not exist
            if (SW_Log == null)
            {
                // Only the first write creates the file; StreamWriter with a path replaces any
                // earlier log of the same name.
                try
                {
                    SW_Log = new System.IO.StreamWriter(ErrorLogFileName);
                }
                catch
                {
                    // A folder the user may not write to keeps no log.
                    return;
                }
            }

            // Each call writes one line. Messages that contain "\r" add extra carriage returns
            // inside or around it.
            SW_Log.WriteLine(ErrDesc);
        }

        /// <summary>
        /// Method to open log file.
        /// </summary>
        void OpenLogFile()
        {
            try
            {
                // The path is wrapped in quotes so that a startup folder with spaces stays one
                // argument.
                if (System.IO.File.Exists(ErrorLogFileName))
                {
                    //Open wordpad to show log file
                    Process.Start("wordpad", '"' + ErrorLogFileName + '"');
                }
            }
            catch
            {//If opening of log file fails, discard exception, no more retries.
            }
        }

        /// <summary>
        /// Method to get OS details
        /// </summary>
        /// <returns>Name of the operating system</returns>
        private string GetOSName()
        {
            //To get OS Name
            OperatingSystem osInfo = Environment.OSVersion;
            // Stays "UNKNOWN" for platforms other than the two Windows families and for version
            // numbers not listed, for example a Unix platform or NT major 5 minor 3.
            String OsName = "UNKNOWN";
            switch (osInfo.Platform)
            {
                // The Windows 95 family is told apart by minor version: 0, 10 or 90.
                case PlatformID.Win32Windows:
                    {
                        // Test for the Windows 95 product family.
                        int Id = osInfo.Version.Minor;
                        switch (Id)
                        {
                            case 0: OsName = "Windows 95";
                                break;

                            case 10:
                                int Revision = osInfo.Version.Revision;
                                if (Revision.ToString() == "2222A")
                                    OsName = "Windows 98 Second Edition";
                                else
                                    OsName = "Windows 98";
                                break;

                            case 90: OsName = "Windows Me";
                                break;
                        }
                        break;
                    }
                // The NT family is mapped from major and minor version: 5.1 gives "Windows XP",
                // 6.1 gives "Windows 7" and any 10.x gives "Windows 10".
                case PlatformID.Win32NT:
                    {
                        switch (osInfo.Version.Major)
                        {
                            // Test for the Windows NT product family.
                            case 3: OsName = "Windows NT 3.51";
                                break;
                            case 4: OsName = "Windows NT 4.0";
                                break;
                            case 5:
                                if (osInfo.Version.Minor == 0)
                                    OsName = "Windows 2000";
                                else if (osInfo.Version.Minor == 1)
                                    OsName = "Windows XP";
                                else if (osInfo.Version.Minor == 2)
                                    OsName = "Windows Server 2003";
                                else
                                    break;
                                break;
                            case 6:
                                if (osInfo.Version.Minor == 0)
                                    OsName = "Windows Vista";
                                else if (osInfo.Version.Minor == 1)
                                    OsName = "Windows 7";
                                else if (osInfo.Version.Minor == 2)
                                    OsName = "Windows 8";
                                else if (osInfo.Version.Minor == 3)
                                    OsName = "Windows 8.1";
                                else
                                    break;
                                break;
                            case 10:
                                OsName = "Windows 10";
                                break;
                        }
                        break;
                    }
            }
            return OsName;
        }
        #endregion Misc_Methods

        #region GUI_Events

        /// <summary>
        /// Returns the wizard to its first page ready for another run. Icons and pass flags are
        /// reset, but result strings such as CPUId and WebLicense are left for the next run to
        /// overwrite.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            Set_DefaultImages_ForNodes();
            VerifySysInfo = true;
            VerifyProdInfo = true;
            VerifyCredential = true;
            bVerifyCompInfo = true;
            label1.Visible = true;
            
            pnlDiagnose.Visible = true;
            btnReset.Visible = false;
            btnDiagnose.Text = "Next";         
            pnlDiagnosestats.Visible = false;
            btnDiagnose.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The button's text decides between the two steps, so it must stay exactly "View Report"
        /// as set below.
        /// </summary>
        void btnDiagnose_Click(object sender, EventArgs e)
        {
            if (btnDiagnose.Text == "View Report")
            {
                ViewReport();
            }
            else
            {
                pnlDiagnose.Visible = false;
                pnlDiagnosestats.Visible = true;
                btnReset.Visible = true;
                label1.Visible = false;

                // Runs to the end before returning, so the form does not respond until every check
                // has finished.
                DiagnoseSoftware();
                btnDiagnose.Text = "View Report";
            }
        }

        /// <summary>
        /// Sets every first- and second-level child under the three root nodes to the fail icon and
        /// hides the completion label. The loop bound of 2 matches the three roots added in
        /// InitializeComponent.
        /// </summary>
        private void Set_DefaultImages_ForNodes()
        {
            int i = 0;
            do 
            {
                if (i <= 2)
                {
                    TreeNode treenode;
                    foreach (TreeNode currentNode in treeView1.Nodes[i].Nodes)
                    {
                        treenode = currentNode;
                        treenode.ImageIndex = 0;
                        if (treenode.Nodes.Count > 0)
                        {
                            foreach (TreeNode childnode in treenode.Nodes)
                            {
                                childnode.ImageIndex = 0;
                            }

                        }
                    }
                }
                i += 1;
            } while (i <= 2);

            lblstatus.Visible = false;
            treeView1.Nodes["nodeSysInfo"].Nodes["nodeNetworkCards"].Nodes.Clear();
            treeView1.Refresh();
        }

        /// <summary>
        /// Cancelling every selection keeps clicks from switching a node to SelectedImageIndex 4,
        /// which would hide its status icon.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Writes the report sections in a fixed order, then closes the file and opens it in
        /// WordPad. Proxy and connectivity lines are written inside a try. An exception there
        /// writes "Connectivity to server: No" and its details, and the licence, component and
        /// prerequisite sections are still written after it. Each view rewrites the whole file.
        /// </summary>
        private void ViewReport()
        {
            try
            {
                WKG_DBAccess.WKG_DBAccess WKG_DBAccessObj = new WKG_DBAccess.WKG_DBAccess();

                // Writes the header, the OS line, the BITS lines, the processor line and the
                // network cards, in that order.
                WriteDefault_LogMsg();

                if (CPUId.Length > 0)
                    WriteCheckConnectionLog("CPUID: " + CPUId);
                else
                    WriteCheckConnectionLog("CPUID: Failed to retrieve CPUID");

                // After a failed read this field holds the error text, which is printed under the
                // GB label.
                if (strRam_Bytes != "")
                    WriteCheckConnectionLog("RAM size in GB: " + strRam_Bytes.ToString());

                //To get system language
                string UILanguage = System.Globalization.CultureInfo.CurrentCulture.Name;
                WriteCheckConnectionLog("Default language: " + UILanguage);

                WriteCheckConnectionLog("Privileges available for current user: " + strUserRole);

                    
                WriteCheckConnectionLog("User account control (UAC):");
                    
                    WriteCheckConnectionLog("  Enabled: " + strUACEnabled);
                    // The level is printed only when UAC is "Yes". If GetUACLevel failed,
                    // strUACLevel holds the exception message and the enabled line reads "Not
                    // applicable".
                    if (strUACEnabled == "Yes")
                        WriteCheckConnectionLog("  Level: " + strUACLevel);
                   
                WriteCheckConnectionLog("--------------------------------------------------------------");
                WriteCheckConnectionLog("                      Product Information                                      ");
                WriteCheckConnectionLog("--------------------------------------------------------------");

                if (IsWOW64 != "")
                    WriteCheckConnectionLog("Application type: " + IsWOW64);
                
                WriteCheckConnectionLog("Registry permissions: " + RegistryRWAccess);
                

                if (IsProxyServer == true)
                {
                    WriteCheckConnectionLog("Internet settings: Proxy internet connection");
                    // The warnings written there appear under the "Internet settings" line; its
                    // return value is ignored.
                    ValidateProxySettings();
                    if (UseWindowsAuth)
                        WriteCheckConnectionLog("Is windows authentication: Yes");
                    else
                        WriteCheckConnectionLog("Is windows authentication: No");
                }
                else
                    WriteCheckConnectionLog("Internet settings: Direct internet connection");


                // SetProxyInformation calls ReadSettings again, so the proxy comes from the config
                // file as it is now, not as it was during the diagnosis.
                if (IsProxyServer == true)
                {
                    //Assigning Proxy Information
                    SetProxyInformation(ref WKG_DBAccessObj);
                }

                // As in GetProdInfo, "Yes" means only that this call did not throw. A port that
                // Convert.ToInt16 cannot parse throws earlier and leads to "No".
                string ErrDesc = WKG_DBAccessObj.SLIMS_GetLastErrorMessage();
                WriteCheckConnectionLog("Connectivity to server: Yes");

            }
            catch (Exception ex)
            {
                WriteCheckConnectionLog("Connectivity to server: No");

                WriteCheckConnectionLog("\r--------------------------------------------------------------");
                WriteCheckConnectionLog("                     Exception message                                 ");
                WriteCheckConnectionLog("--------------------------------------------------------------");
                if (ex.InnerException != null)
                    WriteCheckConnectionLog("\rInner Exception: " + ex.InnerException.ToString() + "\r");

                WriteCheckConnectionLog("Error Message: " + ex.Message);

                WriteCheckConnectionLog("\r--------------------------------------------------------------");
                WriteCheckConnectionLog("                   End of exception message                ");
                WriteCheckConnectionLog("--------------------------------------------------------------");
            }
           
            WriteCheckConnectionLog("License status: ");
            // Same test as the tree icon: 0 is local success.
            if (regStatus == 0)
                WriteCheckConnectionLog("  Local: Success");
            else
                WriteCheckConnectionLog("  Local: Failed");
            
            if (WebLicense == "1")
                WriteCheckConnectionLog("  Web: Success");
            else
                WriteCheckConnectionLog("  Web: Failed with error: " + WebLicense);
            
            // The section, including version and build, is left out when no component passed the
            // filters.
            if (ListOfCompntsInstalled != null && ListOfCompntsInstalled.Count > 0)
            {
                WriteCheckConnectionLog("Installed components: ");

                WriteCheckConnectionLog("  Version: " + strCompsVersion);
                WriteCheckConnectionLog("  Build: " + strBuildDate);

                foreach (string strCompnt in ListOfCompntsInstalled)
                {
                    WriteCheckConnectionLog("  " + strCompnt);
                }
            }

            
            WriteCheckConnectionLog("Status of installed components:  ");
            if (ComponentsStatus != null && ComponentsStatus.Count > 0)
            {
                foreach (string strCompstatus in ComponentsStatus)
                {
                    WriteCheckConnectionLog(strCompstatus);
                }
            }

            WriteCheckConnectionLog("Status of prerequisites:  ");

            // Null before the first diagnosis, in which case only the heading is written.
            if (PreReqStatus != null)
            {
                foreach (PrerequisiteInfo PrereqStatus in PreReqStatus)
                {
                    WriteCheckConnectionLog("  " + PrereqStatus.PreRequisiteName);

                    WriteCheckConnectionLog("      Version: " + PrereqStatus.PreRequisiteVersion);

                    if (PrereqStatus.IsInstalled == true)
                        WriteCheckConnectionLog("      Installation status: Installed");
                    else
                        WriteCheckConnectionLog("      Installation status: Failed");
                }
            }

            string DT = System.DateTime.Now.ToString("MMM dd, yyyy");
            // "hh" is a 12-hour clock with no AM/PM marker, so 14:05:09 prints as "02:05:09".
            string TM = System.DateTime.Now.ToString("hh:mm:ss");

            WriteCheckConnectionLog("Date: " + DT);


            WriteCheckConnectionLog("Time: " + TM + "\r");
            WriteCheckConnectionLog("\r--------------------------------------------------------------");
            WriteCheckConnectionLog("                     End of log file                     ");
            WriteCheckConnectionLog("--------------------------------------------------------------");

            // Closing flushes the text to disk. Setting the field to null makes the next write
            // create a new file that replaces this one.
            if (SW_Log != null)
                SW_Log.Close();
            SW_Log = null;
            OpenLogFile();
        }

        /// <summary>
        /// Writes the default header and system information to the log file
        /// </summary>
        private void WriteDefault_LogMsg()
        {
            WriteCheckConnectionLog("--------------------------------------------------------------\r");
            WriteCheckConnectionLog("\r                  Internet Connection Log File                      \r");
            WriteCheckConnectionLog("\r--------------------------------------------------------------");
            string DT = System.DateTime.Now.ToString("MMM dd, yyyy");
            string TM = System.DateTime.Now.ToString("hh:mm:ss");



            WriteCheckConnectionLog("Date: " + DT);
            WriteCheckConnectionLog("Time: " + TM + "\r");


            WriteCheckConnectionLog("\r--------------------------------------------------------------");
            WriteCheckConnectionLog("                      System Information                                      ");
            WriteCheckConnectionLog("--------------------------------------------------------------");

            // GetBITSServiceInfo writes its lines here, between the OS and processor lines.
            WriteCheckConnectionLog("Operating system: " + OperatingSystem);
            //Check for the status of BITS Services
            GetBITSServiceInfo();
            WriteCheckConnectionLog("Processor: " + ProcessorArchi);

            WriteCheckConnectionLog("Active network cards: ");

            // Every interface is listed by type name, for example "Ethernet", "Wireless80211" or
            // "Loopback", including interfaces that are down.
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            string interfaceType;
            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                interfaceType = networkInterface.NetworkInterfaceType.ToString();
                WriteCheckConnectionLog("  " + interfaceType);
            }
        }

        /// <summary>
        /// To Set Proxy Information
        /// </summary>
        private void SetProxyInformation(ref WKG_DBAccess.WKG_DBAccess WKG_DBAccessObj)
        {
            // Re-reads the config file so that the credentials below are current.
            ReadSettings();

            NetworkCredential myNetCredential = new NetworkCredential();

            //Checking For Proxy Server Enabled
            if (IsProxyServer == true)
            {
                //Checking Proxy Username
                if (ProxyUserName.Length > 0)
                {
                    // The domain and password are set only when a user name is present; an empty
                    // user name leaves the credential blank.
                    myNetCredential.UserName = ProxyUserName;
                    if (ProxyDomain.Length > 0)
                    {
                        myNetCredential.Domain = ProxyDomain;
                    }

                    if (ProxyPassword.Length > 0)
                    {
                        myNetCredential.Password = ProxyPassword;
                    }
                }

                //Assigning Proxy Port
                int ProxyPortTemp = 80;
                // An empty port text means port 80. Convert.ToInt16 accepts only up to 32767, so
                // "8080" works while "40000" throws an OverflowException into ViewReport's catch.
                if (Proxyport.Length > 0)
                {
                    ProxyPortTemp = Convert.ToInt16(Proxyport);
                }

                WebProxy myProxy = new WebProxy(ProxyAddress, ProxyPortTemp);

                // With Windows authentication the proxy uses the process's own credentials and
                // ignores the configured ones.
                if (UseWindowsAuth == true)
                    myProxy.UseDefaultCredentials = true;
                else
                    myProxy.Credentials = myNetCredential;

                WKG_DBAccessObj.Proxy = myProxy;
            }
        }

        /// <summary>
        /// To Get BITS Service  Status 
        /// </summary>
        private void GetBITSServiceInfo()
        {
            System.ServiceProcess.ServiceController[] scServices;
            try
            {
                // On Mono the catch below stands in an empty list, so the report says BITS is not
                // available.
                scServices = System.ServiceProcess.ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                // Mono has no service manager to list the services of: BITS is not found.
                scServices = new System.ServiceProcess.ServiceController[0];
            }

            bool isBITSServiceFound = false;

            // The name match ignores case, and the flag ends the loop at the element after the
            // first match.
            foreach (System.ServiceProcess.ServiceController scTemp in scServices)
            {
                //Break when BITS service found
                if (isBITSServiceFound)
                    break;
                if (scTemp.ServiceName.ToLower() == "bits")
                {
                    WriteCheckConnectionLog("  BITS Service : " + scTemp.Status);
                    isBITSServiceFound = true;
                    // WMI query for the service's StartMode, for example "Auto" or "Manual". A WMI
                    // failure is swallowed, leaving the status line without a startup line.
                    string objPath = string.Format("SELECT * FROM Win32_Service WHERE Name = '{0}'", scTemp.ServiceName);

                    System.Management.ManagementObjectSearcher objSearcher = new System.Management.ManagementObjectSearcher(objPath);
                    try
                    {
                        System.Management.ManagementObjectCollection objCollection = objSearcher.Get();

                        foreach (System.Management.ManagementObject service in objCollection)
                        {
                            string asStartupInfo = service.GetPropertyValue("StartMode").ToString();

                            WriteCheckConnectionLog("  BITS Startup Type : " + asStartupInfo);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            if (!isBITSServiceFound)
            {
                WriteCheckConnectionLog("  BITS Service : Not Available");
            }
        }

        /// <summary>
        /// To Set The Proxy Details If IsProxyServer Is Enabled (If IsProxyServer=Yes)
        /// </summary>
        void ReadSettings()
        {
            //Read proxy settings from the UI config file
            string strUICFGPath = DRARINIX.EnSuiteUIUtility.DRARINIXSettings.GetUICFGpath();

            //Check DRARINIX_ProxySettings.cfg location
            if (System.IO.File.Exists(strUICFGPath))
            {
                XmlDocument pDRARINIXSettingsXMLDoc = new XmlDocument();
                // With no resolver, loading the file fetches no external DTDs or entities.
                pDRARINIXSettingsXMLDoc.XmlResolver = null;

                pDRARINIXSettingsXMLDoc.Load(strUICFGPath);

                XmlElement pRootXMLEle = pDRARINIXSettingsXMLDoc.DocumentElement;

                XmlNode pWinAuthenNode = pRootXMLEle.SelectSingleNode(
                   "Proxy_Settings/UseWindowsAuthentication");
                
                // An old config without the UseWindowsAuthentication node gets one set to "No".
                // The node is added in memory only; the file is not saved.
                if (pWinAuthenNode == null)
                {
                    XmlNode pProxysettings = pRootXMLEle.SelectSingleNode("Proxy_Settings");                   
                    pWinAuthenNode = pDRARINIXSettingsXMLDoc.CreateNode("element","UseWindowsAuthentication","");
                    pWinAuthenNode.InnerText = "No";
                    pProxysettings.AppendChild(pWinAuthenNode);
                    UseWindowsAuth = false;
                }

                XmlNode pRecIsProxyServerNode = pRootXMLEle.SelectSingleNode(
                    "Proxy_Settings/IsProxyServer");

                // Only the exact text "No" turns the proxy off; "no" or "False" count as a proxy.
                // The early return leaves the address, port and credential fields as they were.
                if (pRecIsProxyServerNode.InnerText.Equals("No"))
                {
                    IsProxyServer = false;
                    UseWindowsAuth = false;
                    return;
                }
                IsProxyServer = true;

                XmlNode pRecProxyAddressNode = pRootXMLEle.SelectSingleNode(
                    "Proxy_Settings/ProxyAddress");

                ProxyAddress = pRecProxyAddressNode.InnerText;

                XmlNode pRecProxyPortNode = pRootXMLEle.SelectSingleNode(
                    "Proxy_Settings/ProxyPort");

                Proxyport = pRecProxyPortNode.InnerText;

                XmlNode pRecProxyUserNameNode = pRootXMLEle.SelectSingleNode(
                    "Proxy_Settings/ProxyUserName");

                ProxyUserName = pRecProxyUserNameNode.InnerText;

                XmlNode pRecProxyPassNode = pRootXMLEle.SelectSingleNode(
                    "Proxy_Settings/ProxyPassword");

                ProxyPassword = pRecProxyPassNode.InnerText;

                XmlNode pRecProxyDomainNode = pRootXMLEle.SelectSingleNode(
                    "Proxy_Settings/ProxyDomain");

                ProxyDomain = pRecProxyDomainNode.InnerText;

                //Reading the valuse for Windows Aunthentication
                pWinAuthenNode = pRootXMLEle.SelectSingleNode("Proxy_Settings/UseWindowsAuthentication");
                // Only the exact text "Yes" turns Windows authentication on.
                if (pWinAuthenNode.InnerText.Equals("Yes"))
                    UseWindowsAuth = true;
                else
                    UseWindowsAuth = false;
            }
            else
            {
                // This write opens the log during the diagnosis, so the message becomes the first
                // line of the next report. The proxy fields stay untouched.
                WriteCheckConnectionLog("Proxy Settings File Path Not exists " + strUICFGPath);
            }
        }

        /// <summary>
        /// To Validate Proxy Settings (If IsProxyServer=Yes , Then We Need To Validate Proxy Settings)
        /// </summary>
        /// <returns>Always true</returns>
        bool ValidateProxySettings()
        {
            //Checking For Proxy Server Enabled 
            if (IsProxyServer == true)
            {
                //Check For Valid IP Address
                Ping myPing = new Ping();

                string IPPattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";

                //Check If Proxy Address Length>0
                if (ProxyAddress.Length > 0)
                {
                    if (IsValidEntry(ProxyAddress, IPPattern) == true)
                    {
                        // Ping.Send has no try here, so an exception it throws goes to
                        // ViewReport's catch.
                        PingReply pReply = myPing.Send(ProxyAddress);
                        if (pReply.Status != IPStatus.Success)
                        {
                            WriteCheckConnectionLog("  - Invalid proxy address.");
                        }
                    }
                    else
                    {
                        WriteCheckConnectionLog("  - Invalid proxy address.");
                    }
                }

                try
                {
                    //Check If Port Number Has 0 Length And Is Number And >0 And <65535
                    string IntPattern = @"([0-9])";

                    // The digit pattern is not anchored and matches any text with a digit in it.
                    // "80a" passes it, Convert.ToInt32 then throws, and the catch writes the same
                    // message. Values from 0 to 65535 pass.
                    if (Proxyport.Length < 0 || IsValidEntry(Proxyport, IntPattern) == false || Convert.ToInt32(Proxyport) < 0 || Convert.ToInt32(Proxyport) > 65535)
                    {
                        WriteCheckConnectionLog("  - Invalid proxy port.");
                    }
                }
                catch
                {
                    WriteCheckConnectionLog("  - Invalid proxy port.");
                }
            }
            // The outcome is only written to the log; callers get true either way.
            return true;
        }

        /// <summary>
        /// This method checks that entered string is correctly
        /// in given regular expression pattern or not
        /// </summary>
        /// <param name="addr">String to check</param>
        /// <param name="pattern">Regular expression pattern</param>
        /// <returns>True if the string matches the pattern</returns>
        public bool IsValidEntry(string addr, string pattern)
        {
            // A new Regex is built on each call, and an empty string never matches.
            Regex check = new Regex(pattern);
            bool valid = false;

            //the address is empty
            if (addr == "")
            {
                valid = false;
            }
            else
            {
                //use our regular expression pattern
                valid = check.IsMatch(addr, 0);
            }

            return valid;

        } 
        #endregion GUI_Events

        /// <summary>
        /// Builds the string array handed to the licence object's Initialize2. It holds key entries
        /// 0 to 6 with entry 4 replaced by the startup path, five empty strings, the transfer
        /// message, a seven-entry proxy block, then every plug-in entry. With three plug-in entries
        /// the array has 7+5+1+7+3 = 23 elements. It also sets m_Category as a side effect.
        /// </summary>
        String[] SetupLicenseEnv()
        {
            ArrayList keyDatas = new ArrayList();

            // Callers must pass at least eight key entries. Entries 0 to 6 are copied, and entry 7
            // becomes m_Category and is not copied. A shorter or null array throws here, inside
            // the try of GetCPUIDFromRENLANOR.
            Array clonedAry = (Array)m_keyInfo.Clone();
            int iCount;
            iCount = 7;
            m_Category = clonedAry.GetValue(iCount).ToString();
            int i;
            for (i = 0; i < iCount; ++i)
            {
                keyDatas.Add(clonedAry.GetValue(i));
            }

            // Entry 4 of the copied keys is replaced by the folder of the running executable.
            keyDatas[4] = Application.StartupPath;

            keyDatas.Add("");
            keyDatas.Add("");
            keyDatas.Add("");

            keyDatas.Add("");
            keyDatas.Add("");

            // For an application name "App", this gives two blank lines, "To install App license
            // at another computer, you must:", and then five numbered steps on separate lines.
            string strMessage2 = "\r\n\r\nTo install ";

            strMessage2 = strMessage2 + m_AppName + " ";
            strMessage2 = strMessage2 + "license at another computer, you must:";
            strMessage2 = strMessage2 + "\r\n   1. Install " + m_AppName + " and run the application.";
            strMessage2 = strMessage2 + "\r\n   2. Fill your profile information.";
            strMessage2 = strMessage2 + "\r\n   3. Click menu Configure->License->Install.";
            strMessage2 = strMessage2 + "\r\n   4. In the product registration form, enter the RegID displayed above.";
            strMessage2 = strMessage2 + "\r\n   5. Click on Confirm to install the license on another computer.";

            keyDatas.Add(strMessage2);


            // The branch is chosen by DRARINIXSettings.ProxySettings.IsProxyServer, while the
            // values come from fields that ReadSettings fills; DiagnoseSoftware calls ReadSettings
            // before this method runs. The block is always seven entries: "0", five settings and a
            // Windows-authentication flag, or "1", five nulls and "0".
            if (DRARINIXSettings.ProxySettings.IsProxyServer)
            {
                keyDatas.Add("0");
                keyDatas.Add(ProxyAddress);
                keyDatas.Add(Proxyport);
                keyDatas.Add(ProxyUserName);
                keyDatas.Add(ProxyPassword);
                keyDatas.Add(ProxyDomain);
                if (UseWindowsAuth)
                    keyDatas.Add("1");
                else
                    keyDatas.Add("0");

            }
            else
            {
                keyDatas.Add("1");
                keyDatas.Add(null);
                keyDatas.Add(null);
                keyDatas.Add(null);
                keyDatas.Add(null);
                keyDatas.Add(null);
                keyDatas.Add("0");
            }

            // Plug-in entries are appended in their original order after the proxy block.
            if (m_pluginInfo != null)
            {
                clonedAry = (Array)m_pluginInfo.Clone();
                for (i = 0; i < clonedAry.Length; ++i)
                {
                    keyDatas.Add(clonedAry.GetValue(i));
                }
            }

            string[] stringArray = new string[keyDatas.Count];
            for (int j = 0; j < keyDatas.Count; j++)
            {
                // Each entry is cast to string, so a non-string key or plug-in entry throws here;
                // null entries stay null.
                stringArray[j] = (string)keyDatas[j];
            }

            return stringArray;
        }

        #region Check components

        /// <summary>
        /// Lists the installed components, fetches the master list to match them with packages, and
        /// then either checks each package with Windows Installer (NT major below 6) or records
        /// "Not applicable" for each. The outcome feeds ListOfCompntsInstalled, ComponentsStatus
        /// and the component flags.
        /// </summary>
        private void DiagnoseInstalledComponents()
        {
            treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledComp"].ImageIndex = 2;
            treeView1.Refresh();
            System.Threading.Thread.Sleep(2000);
            // Assigns the field, which ViewReport later prints.
            ListOfCompntsInstalled = GetListOfInstalledCompnts();
            if ((ListOfCompntsInstalled != null) && (ListOfCompntsInstalled.Count >= 1))
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledComp"].ImageIndex = 1;
            }
            else
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledComp"].ImageIndex = 0;
                VerifyProdInfo = false;
                bVerifyCompInfo = false;
            }

            // This downloads master.xml, so the step needs the network. If the download fails, the
            // list is empty and no package status is set.
            ArrayList MsifilePath = GetMSIFileNameOfInstalledCompnts(ListOfCompntsInstalled);

            if (MsifilePath.Count > 0)
            {
                // Before NT 6 the packages in InstallerTemp are checked through msi.dll. From NT 6
                // on, every matched component is recorded as "Not applicable" and the status icon
                // is set to ok.
                if (IsOpSysWinXP())
                {
                    CheckMsiExists(MsifilePath);
                }
                else
                {
                    ComponentsStatus = null;

                    for (int i = 0; i < MsifilePath.Count; i++)
                    {
                        string strFullName = Application.StartupPath + "\\InstallerTemp\\" +
                            System.IO.Path.GetFileName(((SUpdateDetails)MsifilePath[i]).m_strDownloadURL);

                           string msitoused = ((SUpdateDetails)MsifilePath[i]).m_ComponentName;

                        if (ComponentsStatus == null)
                        {
                            ComponentsStatus = new ArrayList();
                        }
                        ComponentsStatus.Add("  " + msitoused + ": Not applicable");
                        treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 1;
                    }
                }
            }
        }

        /// <summary>
        /// True for NT major versions below 6. For example, XP at 5.1 gives true and Vista at 6.0
        /// gives false.
        /// </summary>
        bool IsOpSysWinXP()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            int iMajor = osInfo.Version.Major;
            if (iMajor < 6)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        ArrayList GetListOfInstalledCompnts()
        {
            // This local hides the field of the same name; the caller assigns the result to the
            // field.
            ArrayList ListOfCompntsInstalled = new ArrayList();
            // Fills localXmlFile and m_pAppInfoNode, both tested just below.
            GetMainApplicationXmlDocuments();

            if (localXmlFile != null && m_pAppInfoNode != null)
            {
                XmlNodeList nodeList = localXmlFile.SelectNodes("DRARINIX_List/DRARINIX_MGR");
                string ComponentName = "";
                for (int i = 0; i < nodeList.Count; i++)
                {
                    //Parse each "DRARINIX_MGR" node
                    XmlAttributeCollection attList = nodeList[i].Attributes;
                    if (attList != null && attList.Count > 0)
                    {
                        // Only the first attribute of each DRARINIX_MGR node is read, so attribute
                        // order in the XML matters.
                        ComponentName = attList[0].Value;

                        if (ComponentName != "")
                        {
                            ListOfCompntsInstalled.Add(ComponentName);
                        }
                    }
                }

                ArrayList ListOfCompntsInstalledTemp = new ArrayList();
                foreach (string strCompName in ListOfCompntsInstalled)
                {
                    if (GeneralUtility.CheckComponentInstallStatus(strCompName))
                    {
                        ListOfCompntsInstalledTemp.Add(strCompName);
                    }
                }
                // Only names that CheckComponentInstallStatus confirms are returned; null is
                // returned when the documents were not loaded.
                return ListOfCompntsInstalledTemp;
            }

            return null;
        }

        /// <summary>
        /// Function GetMainApplicationXmlDocuments
        /// This Function Gets XmlDocuments
        /// </summary>
        void GetMainApplicationXmlDocuments()
        {
            const string cLocalXMLFileResName = "local.xml";
            const string cAppInfoXmlFileResName = "ApplicationInfo.xml";
            Assembly AppUIAssembly = Assembly.GetExecutingAssembly();

            // The embedded local.xml maps product codes to the DLL that carries this product's
            // ApplicationInfo.xml.
            string strAppUIManifestName = GeneralUtility.GetManifestResourceName(AppUIAssembly, cLocalXMLFileResName);
            XmlDocument AppUILoclXMLFile = GeneralUtility.GetXMLDocument(AppUIAssembly, strAppUIManifestName);

            XmlNodeList xmlList = AppUILoclXMLFile.SelectNodes("DRARINIX_List/DRARINIX_PRODUCT");
            string strAdminDllPath = "";
            
            for (int i = 0; i < xmlList.Count; i++)
            {
                XmlNode codeNode = xmlList[i].SelectSingleNode("PRODUCT_CODE");

                // The first matching PRODUCT_CODE picks the DLL. No match leaves the path empty,
                // and Assembly.LoadFrom below then throws.
                if (codeNode.InnerText == m_ProductCode)
                {
                    XmlNode dllNameIndexNode = xmlList[i].SelectSingleNode("DLLNAME");
                    strAdminDllPath = Application.StartupPath + "\\" + dllNameIndexNode.InnerText;
                    break;
                }
            }

            Assembly AdminAssembly = Assembly.LoadFrom(strAdminDllPath);
            string strManifestName = GeneralUtility.GetManifestResourceName(AdminAssembly, cAppInfoXmlFileResName);
            XmlDocument appInfoXMLFile = GeneralUtility.GetXMLDocument(AdminAssembly, strManifestName);

            // The category is chosen by comparing Type attributes with m_Category, which
            // SetupLicenseEnv sets. That is why the licence step in GetSystemInfo has to run
            // before the component checks.
            if (appInfoXMLFile != null)
            {
                XmlElement rootNode = appInfoXMLFile.DocumentElement;
                XmlNodeList typeNodeList = rootNode.SelectNodes("Applicationcategory");
                if (rootNode != null)
                {
                    if (typeNodeList.Count == 0)
                    {
                        m_pAppInfoNode = rootNode;
                    }
                    else
                    {
                        foreach (XmlNode typeNode in typeNodeList)
                        {
                            if (typeNode.Attributes["Type"] != null && m_Category == typeNode.Attributes["Type"].Value)
                            {
                                m_pAppInfoNode = typeNode;
                                break;
                            }
                        }
                    }
                }
            }

            string FILE_LOC = "LocalComponentDetails";
            // A 64-bit process reads the _X64 variant of the component list node.
            if (Utility.GetCurrentProcessMode() == Utility.ProcessMode.X64)
            {
                FILE_LOC = "LocalComponentDetails_X64";
            }
            XmlNode localXMLFileNode = m_pAppInfoNode.SelectSingleNode(FILE_LOC);

            // A missing or empty node leaves localXmlFile as it was, which is null on the first
            // run.
            if (localXMLFileNode == null || localXMLFileNode.InnerText == "")
            {
                return;
            }
            string manifestResourceName = localXMLFileNode.InnerText;
            String CMUIManifestName = GeneralUtility.GetManifestResourceName(AdminAssembly, manifestResourceName);
            localXmlFile = GeneralUtility.GetXMLDocument(AdminAssembly, CMUIManifestName);
        }

        /// <summary>
        /// Downloads the master component list into Update\master.xml. It then returns a record for
        /// each component that appears in both lists and has either a product id or a .zip download
        /// URL. It also sets strCompsVersion and strBuildDate.
        /// </summary>
        ArrayList GetMSIFileNameOfInstalledCompnts(ArrayList ComponentsInstalled)
        {
            ArrayList ListOfPathAndComponentsInstalled = new ArrayList();
            XmlDocument xmlTempFile = new XmlDocument();
            xmlTempFile.XmlResolver = null;

            string MasterFileUrl = "";

            XmlNode mainappInfoXMLFile = m_pAppInfoNode;

            if (mainappInfoXMLFile != null)
            {
                XmlNode MasterURLNode;

                // The X64 mode reads MasterXMLURL_X64; every other mode reads MasterXMLURL.
                Utility.ProcessMode mode = Utility.GetCurrentProcessMode();
                switch (mode)
                {
                    case Utility.ProcessMode.X64:
                        MasterURLNode = mainappInfoXMLFile.SelectSingleNode("MasterXMLURL_X64");
                        break;
                    case Utility.ProcessMode.X86:
                        MasterURLNode = mainappInfoXMLFile.SelectSingleNode("MasterXMLURL");
                        break;
                    default:
                        MasterURLNode = mainappInfoXMLFile.SelectSingleNode("MasterXMLURL");
                        break;
                }

                if (MasterURLNode == null)
                {
                    throw new Exception("MasterXML URL not found");
                }
                MasterFileUrl = MasterURLNode.InnerText;
                XmlNode yearOfReleaseNode = mainappInfoXMLFile.SelectSingleNode("BasicInfo/YearOfRelease");
                if (yearOfReleaseNode != null)
                {
                    strCompsVersion = yearOfReleaseNode.InnerText;
                }
                XmlNode buildDateNode = mainappInfoXMLFile.SelectSingleNode("BasicInfo/BuildDate");
                if (buildDateNode != null)
                {
                    strBuildDate = buildDateNode.InnerText;
                }
            }

            string strTemporaryFileName = System.IO.Path.Combine(Application.StartupPath + "\\Update", "master.xml");
            // Any earlier copy is deleted first, so a failed download cannot leave stale data to
            // be parsed.
            DeleteFile(strTemporaryFileName);

            DownloaderHTTP downloader1 = new DownloaderHTTP(strTemporaryFileName, MasterFileUrl);

            // Any download result other than UPDATE_DOWNLOAD_OVER gives an empty list, which
            // DiagnoseInstalledComponents reads as nothing to check.
            if (downloader1.StartDownload() != UPDATE_MESSAGE_NEW.UPDATE_DOWNLOAD_OVER)
            {
                return ListOfPathAndComponentsInstalled;
            }
            xmlTempFile.Load(strTemporaryFileName);
            XmlNodeList nodeListTemp = xmlTempFile.SelectNodes("DRARINIX_List/DRARINIX_MGR");
            string cm_Id = "";
            for (int i = 0; i < nodeListTemp.Count; i++)
            {
                //Parse each "DRARINIX_MGR" node
                XmlAttributeCollection attListTemp = nodeListTemp[i].Attributes;
                if (attListTemp != null && attListTemp.Count > 0)
                {
                    cm_Id = attListTemp[0].Value;
                }

                // cm_Id is reset after each node, so a node without attributes is skipped rather
                // than reusing the previous id.
                if (cm_Id != "" && ComponentsInstalled.Contains(cm_Id))
                {
                    string msiurl = nodeListTemp[i].SelectSingleNode("MGR_DownloadURL").InnerText;

                    SUpdateDetails mgrInfo = new SUpdateDetails();
                    mgrInfo.m_ComponentName = cm_Id;
                    mgrInfo.m_strDownloadURL = msiurl;
                    string prodid = GetProductIDByCompName(mgrInfo.m_ComponentName);
                    mgrInfo.m_ProductID = prodid;
                    // A record without a product id is kept only for a .zip URL. For example,
                    // ".../comp.zip" is kept, while ".../comp.msi" with no MGR_PID is dropped.
                    if (mgrInfo.m_ProductID != "")
                    {
                        ListOfPathAndComponentsInstalled.Add(mgrInfo);
                    }
                    else
                    {
                        string fileExt = Path.GetExtension(msiurl);
                        if (string.Compare(fileExt, ".zip", true) == 0)
                        {
                            ListOfPathAndComponentsInstalled.Add(mgrInfo);
                        }
                    }
                }
                cm_Id = "";
            }
            // The downloaded copy is deleted again once parsed, so it does not stay on disk after
            // a successful run.
            DeleteFile(strTemporaryFileName);
            return ListOfPathAndComponentsInstalled;
        }

        /// <summary>
        /// To Check Componets In Admin MSI Files
        /// </summary>
        /// <param name="MsifilePath">MSI File Path</param>
        void CheckMsiExists(ArrayList MsifilePath)
        {
            // Get the application directory that will hold the package.
            string strAdminMsiPath = Application.StartupPath + "\\InstallerTemp\\";
            // One handle variable serves both the package and the product; each use is closed
            // before the next open.
            IntPtr Packagehandle = new IntPtr();
            ArrayList msiNotInstalled = new ArrayList();
            // The list is rebuilt on every run, so statuses from an earlier run do not carry over.
            ComponentsStatus = null;
            treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 2;
            treeView1.Refresh();
            System.Threading.Thread.Sleep(2000);

            for (int i = 0; i < MsifilePath.Count; i++)
            {
                //Get Msi full name
                string strFullName = strAdminMsiPath + Path.GetFileName(((SUpdateDetails)MsifilePath[i]).m_strDownloadURL);
                string msiInstalled = ((SUpdateDetails)MsifilePath[i]).m_ComponentName;

                if (ComponentsStatus == null)
                {
                    ComponentsStatus = new ArrayList();
                }

                // The package is looked for in InstallerTemp under the last segment of its
                // download URL. A missing file counts as failed.
                if (File.Exists(strFullName))
                {
                    string strExtension = Path.GetExtension(strFullName);
                    // A .zip package that is present counts as installed without a Windows
                    // Installer check.
                    if (strExtension.ToLower() == ".zip")
                    {
                        ComponentsStatus.Add("  " + msiInstalled + ": Installed");
                        treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 1;
                    }
                    else
                    {
                        try
                        {
                            uint retUnsed = MsiSetInternalUI(2, IntPtr.Zero);
                            int retValue = 0;

                            // Open the package.
                            int retOP = MsiOpenPackage(strFullName, out Packagehandle);
                            //Checking For Msi Package
                            if (retOP == retValue)
                            {

                                // The package opened, so its handle is closed before the variable
                                // is reused for the product.
                                MsiCloseHandle(Packagehandle);

                                // Open the product.
                                int retOP1 = MsiOpenProduct(((SUpdateDetails)MsifilePath[i]).m_ProductID, out Packagehandle);
                                //Checking If The Msi Is Installed
                                if (retOP1 != retValue)
                                {
                                    // Any non-zero return from MsiOpenProduct for the recorded
                                    // product id counts as not installed.
                                    msiNotInstalled.Add(MsifilePath[i]);
                                    ComponentsStatus.Add("  " + msiInstalled + ": Failed");
                                    treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 0;
                                    treeView1.Refresh();

                                    VerifyProdInfo = false;
                                    bVerifyCompInfo = false;
                                }
                                else
                                {
                                    ComponentsStatus.Add("  " + msiInstalled + ": Installed");
                                    treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 1;
                                }

                                // Close the product and package.
                                MsiCloseHandle(Packagehandle);
                            }

                            else
                            {
                                //Setting MSI Status To Failed In Case Of Failure

                                msiNotInstalled.Add(MsifilePath[i]);

                                MsiCloseHandle(Packagehandle);
                                ComponentsStatus.Add("  " + msiInstalled + ": Failed");
                                treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 0;
                                treeView1.Refresh();
                                VerifyProdInfo = false;
                                bVerifyCompInfo = false;
                            }
                        }
                        catch (Exception)
                        {
                            // An exception here, such as msi.dll failing to load, marks failure
                            // but adds no status line for this component.
                            treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 0;
                            treeView1.Refresh();
                            VerifyProdInfo = false;
                            bVerifyCompInfo = false;
                            MsiCloseHandle(Packagehandle);
                        }
                    }
                }
                else
                {
                    msiNotInstalled.Add(MsifilePath[i]);

                    ComponentsStatus.Add("  " + msiInstalled + ": Failed");
                    treeView1.Nodes["nodeProdInfo"].Nodes["nodeUpdate"].Nodes["nodeInstalledCompstatus"].ImageIndex = 0;
                    treeView1.Refresh();

                    VerifyProdInfo = false;
                    bVerifyCompInfo = false;
                }
            }
        }

        /// <summary>
        /// Method to Get Product Id By Component Name
        /// </summary>
        /// <param name="ComponentName"> Component Name</param>
        /// <returns>Product id, or an empty string if none is found</returns>
        string GetProductIDByCompName(string ComponentName)
        {
            // Searches the component list document, not the downloaded master list. The first node
            // whose first attribute equals the name decides the result.
            XmlDocument xmlTempFile = localXmlFile;
            XmlNodeList nodeListTemp = xmlTempFile.SelectNodes("DRARINIX_List/DRARINIX_MGR");
            for (int i = 0; i < nodeListTemp.Count; i++)
            {
                //Parse each "DRARINIX_MGR" node
                XmlAttributeCollection attListTemp = nodeListTemp[i].Attributes;

                if (attListTemp != null && attListTemp.Count > 0)
                {
                    string cm_Id = attListTemp[0].Value;

                    if (cm_Id == ComponentName)
                    {
                        XmlNode ProductIdNode = nodeListTemp[i].SelectSingleNode("MGR_PID");
                        // A missing or empty MGR_PID gives "", which
                        // GetMSIFileNameOfInstalledCompnts uses to tell .zip packages apart.
                        if (ProductIdNode != null && !ProductIdNode.InnerText.Equals(""))
                        {
                            return ProductIdNode.InnerText;
                        }
                        else
                        {
                            return "";
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Method to Delete File if it exist
        /// </summary>
        /// <param name="Filename">File Name</param>
        void DeleteFile(string Filename)
        {
            //Delete old temporary file if present
            if (System.IO.File.Exists(Filename))
            {
                // Deleting only when the file exists avoids an error on the first run.
                System.IO.File.Delete(Filename);
            }
        }

        /// <summary>
        /// Method For Getting Status Of MGR
        /// </summary>
        /// <returns>State of the first MGR node</returns>
        string GetMGRState()
        {
            // Reads MGR_State from the first component node only.
            XmlNodeList xmlList = localXmlFile.SelectNodes("DRARINIX_List/DRARINIX_MGR");
            XmlNode stateNode = xmlList[0].SelectSingleNode("MGR_State");

            if (stateNode != null)
            {
                return stateNode.InnerText;
            }
            return "";
        }

        #endregion Check components

        #region Checking_User_Role

        private void GetUserCredentials()
        {
            // The privilege check runs on every system. The UAC check runs only on NT major 6; any
            // other major version, such as 5 or 10, clears VerifyCredential and leaves the UAC
            // strings "Not applicable".
            treeView1.Nodes["nodeUserCred"].Nodes["nodePrevilege"].ImageIndex = 2;
            PrivilegeAvailableForCurrentUser();
            OperatingSystem osInfo = Environment.OSVersion;

            // Getting User Account Control Settings Is Valid Only For Vista
            if (osInfo.Platform == PlatformID.Win32NT)
            {
                switch (osInfo.Version.Major)
                {
                    case 6:
                        GetUACLevel();
                        break;
                    default:
                        VerifyCredential = false;
                        break;

                }
            }
            else
                VerifyCredential = false;
        }
        #endregion Checking_User_Role

        #region GetPreReqStatus
        void GetStatusOfPreRequisites()
        {
            // PreRequisites.xml is embedded in this assembly. The checks below take names from it
            // by position: entry 0 for the framework, 3 for MSXML and 4 for the installer.
            Assembly AssemblyObj = Assembly.GetExecutingAssembly();
            string strManifestName = GeneralUtility.GetManifestResourceName(AssemblyObj, "PreRequisites.xml");
            XmlDocument PreReqXMLFile = GeneralUtility.GetXMLDocument(AssemblyObj, strManifestName);
            treeView1.Nodes["nodeProdInfo"].Nodes["nodePrerequisites"].ImageIndex = 2;

            // Clearing the list keeps a repeated run from listing each prerequisite twice.
            PreReqStatus = null;

            //Check .Net Framework
            CheckDotnetFramework(PreReqXMLFile);

            treeView1.Nodes["nodeProdInfo"].Nodes["nodePrerequisites"].Nodes["nodePrereqstatus"].ImageIndex = 2;
            //Check MSXML Version
            CheckMSXMLParserVersionCompatible(PreReqXMLFile);

            //Check Windows Installer Version
            CheckWindowsInstallerVersionCompatible(PreReqXMLFile);

            // The framework entry always passes, so the MSXML and Windows Installer results alone
            // decide the icon.
            if (strMSXMLParser == "No" || strWindowsInstaller == "No")
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodePrerequisites"].ImageIndex = 0;
                treeView1.Nodes["nodeProdInfo"].Nodes["nodePrerequisites"].Nodes["nodePrereqstatus"].ImageIndex = 0;
                treeView1.Refresh();
                VerifyProdInfo = false;
                return;
            }
            else
            {
                treeView1.Nodes["nodeProdInfo"].Nodes["nodePrerequisites"].ImageIndex = 1;
                treeView1.Nodes["nodeProdInfo"].Nodes["nodePrerequisites"].Nodes["nodePrereqstatus"].ImageIndex = 1;
                treeView1.Refresh();
            }
        }

        /// <summary>
        /// Case-insensitive check of whether a name is in the array; for example, "EnableLUA"
        /// matches "enablelua".
        /// </summary>
        private static bool ValueNameExists(string[] valueNames, string valueName)
        {
            foreach (string s in valueNames)
            {
                if (s.ToLower() == valueName.ToLower())
                {
                    return true;
                }
            }
            return false;
        }
        #endregion GetPreReqStatus

        #region GetUACStatus
        /// <summary>
        /// Reads EnableLUA, ConsentPromptBehaviorAdmin and PromptOnSecureDesktop from the system
        /// policy key and maps the sum of the last two to a level name. A missing key or value
        /// throws on the cast, and the catch records the exception message as the level.
        /// </summary>
        private void GetUACLevel()
        {
            try
            {
                treeView1.Nodes["nodeUserCred"].Nodes["nodeUAC"].ImageIndex = 2;

                //To get UAC level
                OperatingSystem osInfo = Environment.OSVersion;
                RegistryKey myKey1 = Registry.LocalMachine;
                RegistryKey myKey2 = Registry.LocalMachine;

                RegistryKey Mkey1 = myKey1.OpenSubKey(
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System");

                // Casting the value to Int32 unboxes it, so a missing value (null) or a non-DWORD
                // value throws into the catch.
                Int32 myElevationPrompt = (Int32)Mkey1.GetValue("ConsentPromptBehaviorAdmin");

                RegistryKey Mkey2 = myKey2.OpenSubKey(
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System");

                Int32 myUseSecureDesktop = (Int32)Mkey2.GetValue("PromptOnSecureDesktop");

                RegistryKey Mkey3= myKey2.OpenSubKey(
                    "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System");

                Int32 IsUACEnabled = (Int32)Mkey2.GetValue("EnableLUA");


                Int32 myAccountControlPolicy = 0;
                // For example, 2 and 1 sum to 3 ("Always Notify"), 5 and 1 to 6, 5 and 0 to 5, and
                // 0 and 0 to 0. Any other sum gives "Unknown Level".
                myAccountControlPolicy = myElevationPrompt + myUseSecureDesktop;
                myKey1.Close();
                myKey2.Close();

                // Only an EnableLUA of exactly 1 counts as enabled.
                if (IsUACEnabled == 1)
                    strUACEnabled = "Yes";
                else
                    strUACEnabled = "No"; 
                    
                switch (myAccountControlPolicy)
                {
                    case 0:
                        strUACLevel = "Never Notify";
                        break;
                    case 3:
                        strUACLevel = "Always Notify";
                        break;
                    case 5:
                        strUACLevel = "Don't Dim Desktop";
                        break;
                    case 6:
                        strUACLevel = "Default Dim Desktop";
                        break;
                    default:
                        strUACLevel = "Unknown Level";
                        break;
                }

                treeView1.Nodes["nodeUserCred"].Nodes["nodeUAC"].ImageIndex = 1;
            }
            catch (Exception ex)
            {
                VerifyCredential = false;
                strUACLevel = ex.Message;
                treeView1.Nodes["nodeUserCred"].Nodes["nodeUAC"].ImageIndex = 0;
            }
        }
        #endregion GetUACStatus

        #region GetRamSize
        private void GetRamSize()
        {
            try
            {
                // ComputerInfo comes from the Microsoft.VisualBasic assembly referenced by this
                // project.
                Microsoft.VisualBasic.Devices.ComputerInfo myPC = new Microsoft.VisualBasic.Devices.ComputerInfo();

                //The total amount of physical memory in bytes.
                ulong iAvailRam = myPC.TotalPhysicalMemory;

                //convert into GB, need the result in GB
                float fRam_conv = (float)(iAvailRam / 1073741824.0);

                // For example, 8589934592 bytes gives 8 and 17000000000 bytes gives 15.83.
                // ToString uses the current culture, so some locales print "15,83".
                double dbRam_Int = Math.Round((Convert.ToDouble(fRam_conv)), 2);

                strRam_Bytes = dbRam_Int.ToString();
            }
            catch
            {
                VerifySysInfo = false;

                strRam_Bytes = "Unable to read ram size";

            }
        }
        #endregion GetRamSize

        #region Status of Prerequisites Methods
        /// <summary>
        /// Passes when msiexec.exe in the system folder has version 3.1.4000 or later: 5.0 and 3.2
        /// pass, 3.1.3999 fails. A missing file adds no row and leaves "No", which fails the
        /// prerequisite group.
        /// </summary>
        private void CheckWindowsInstallerVersionCompatible(XmlDocument preReqDocument)
        {
            string msiexec_filename = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System), "msiexec.exe");
            FileVersionInfo fvi = null;
            if (System.IO.File.Exists(msiexec_filename))
            {
                try
                {
                    fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(msiexec_filename);
                }
                catch
                {
                    VerifyProdInfo = false;

                    return;
                }

                // The three tests together accept a major version above 3, version 3.2 or later,
                // or 3.1 build 4000 or later.
                if (fvi.ProductMajorPart > 3)
                {
                    strWindowsInstaller = "Yes";
                }
                if (fvi.ProductMajorPart == 3 && fvi.ProductMinorPart > 1)
                {
                    strWindowsInstaller = "Yes";
                }
                if (fvi.ProductMajorPart == 3 && fvi.ProductMinorPart == 1 && fvi.ProductBuildPart >= 4000)
                {
                    strWindowsInstaller = "Yes";
                }

                XmlNodeList nodeList = preReqDocument.SelectNodes("DRARINIX_PreRequisites/DRARINIX_PreRequisite");
                // The name comes from the fifth prerequisite entry, so the entry order in
                // PreRequisites.xml matters.
                XmlNode nameNode = nodeList[4].SelectSingleNode("PreRequisiteName");

                PrerequisiteInfo PrerequisiteInformation = new PrerequisiteInfo();
                PrerequisiteInformation.PreRequisiteName = nameNode.InnerText;
                // Only the major part is recorded, so version 5.0.7601 appears as "5".
                PrerequisiteInformation.PreRequisiteVersion = fvi.ProductMajorPart.ToString();

                if (strWindowsInstaller == "Yes")
                    PrerequisiteInformation.IsInstalled = true;
                else
                    PrerequisiteInformation.IsInstalled = false;

                PreReqStatus.Add(PrerequisiteInformation);
            }

        }

        /// <summary>
        /// Passes when msxml6.dll in the system folder has version 6.10 or later: 6.30 and 7.0
        /// pass, 6.0 fails. A missing file adds no row and leaves strMSXMLParser "No".
        /// </summary>
        private void CheckMSXMLParserVersionCompatible(XmlDocument preReqDocument)
        {
            string systemPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System), "msxml6.dll");
            FileVersionInfo fvi = null;
            if (System.IO.File.Exists(systemPath))
            {
                try
                {
                    fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(systemPath);
                }
                catch
                {
                    VerifyProdInfo = false;

                    return;
                }

                //Checking MSXML versions. minimum should be 6.10

                if (fvi.ProductMajorPart > 6)
                {
                    strMSXMLParser = "Yes";
                }
                if (fvi.ProductMajorPart == 6 && fvi.ProductMinorPart >= 10)
                {
                    strMSXMLParser = "Yes";
                }

                XmlNodeList nodeList = preReqDocument.SelectNodes("DRARINIX_PreRequisites/DRARINIX_PreRequisite");
                // The name comes from the fourth prerequisite entry, so the entry order in
                // PreRequisites.xml matters.
                XmlNode nameNode = nodeList[3].SelectSingleNode("PreRequisiteName");

                PrerequisiteInfo PrerequisiteInformation = new PrerequisiteInfo();
                PrerequisiteInformation.PreRequisiteName = nameNode.InnerText;
                PrerequisiteInformation.PreRequisiteVersion = fvi.ProductMajorPart.ToString();

                if (strMSXMLParser == "Yes")
                    PrerequisiteInformation.IsInstalled = true;
                else
                    PrerequisiteInformation.IsInstalled = false;

                PreReqStatus.Add(PrerequisiteInformation);
            }
        }

        /// <summary>
        ///  Method to check the privilege of the current user
        /// </summary>
        private void PrivilegeAvailableForCurrentUser()
        {
            AppDomain myDomain = Thread.GetDomain();

            // Makes Thread.CurrentPrincipal in this domain a WindowsPrincipal for the logged-on
            // user, so the cast below can read Windows group membership.
            myDomain.SetPrincipalPolicy(
                PrincipalPolicy.WindowsPrincipal);

            WindowsPrincipal myPrincipal = (WindowsPrincipal)Thread.CurrentPrincipal;

            Array values = Enum.GetValues(typeof(WindowsBuiltInRole));

            // Each match overwrites strUserRole, so it ends with the last matching role in
            // ascending enum value order, except that Administrator, the first value, ends the
            // loop: an administrator is also in Users, which must not replace it. A role that
            // throws writes the failure text, which a later match then replaces.
            foreach (WindowsBuiltInRole value in values)
            {
                try
                {
                    if (myPrincipal.IsInRole(value))
                    {
                        strUserRole = value.ToString();
                        // Any matching role sets the ok icon; a role that throws later sets it
                        // back to fail.
                        treeView1.Nodes["nodeUserCred"].Nodes["nodePrevilege"].ImageIndex = 1;
                        if (value == WindowsBuiltInRole.Administrator)
                            break;
                    }
                }
                catch (Exception)
                {
                    strUserRole = "Could not obtain role for this user";
                    VerifyCredential = false;
                    treeView1.Nodes["nodeUserCred"].Nodes["nodePrevilege"].ImageIndex = 0;
                }
            }
        }

        /// <summary>
        /// Adds the version of the running .Net framework to the prerequisite status list.
        /// </summary>
        private void CheckDotnetFramework(XmlDocument preReqDocument)
        {
            //Create new list
            if (PreReqStatus == null)
                PreReqStatus = new ArrayList();

            // Always passes. It records the name from entry 0 and the version of the running
            // runtime, for example "4.0.30319.42000".
            PrerequisiteInfo PrerequisiteInformation = new PrerequisiteInfo();

            XmlNodeList nodeList = preReqDocument.SelectNodes("DRARINIX_PreRequisites/DRARINIX_PreRequisite");
            XmlNode nameNode = nodeList[0].SelectSingleNode("PreRequisiteName");
            PrerequisiteInformation.PreRequisiteName = nameNode.InnerText;

            PrerequisiteInformation.PreRequisiteVersion = Environment.Version.ToString();
            PrerequisiteInformation.IsInstalled = true;

            PreReqStatus.Add(PrerequisiteInformation);
        }
        #endregion Status of Prerequisites Methods

        /// <summary>
        /// Disposes the components container, which holds imageList1, before the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set from the constructor's application name and used only in the licence transfer
        /// message.
        /// </summary>
        string m_AppName = "";
        /// <summary>
        /// Set by SetupLicenseEnv from key entry 7. GetMainApplicationXmlDocuments compares it with
        /// each Applicationcategory Type attribute.
        /// </summary>
        string m_Category = "";
    }
}
