/*
 * Backs an options dialog with two pages: an update preference and Internet proxy settings. The
 * product-name constructor copies the stored values from GeneralSettings.CommonSettings and
 * DRARINIXSettings.ProxySettings into the controls. Confirm writes them back. A host can instead
 * embed the pages through ISettingsUI: GetSettingsPages reloads the stored values, and SaveValues
 * writes them. The Internet page can run a connection check that writes a report to
 * Diagnostics.log through one shared writer. The check button's caption doubles as its state, and
 * any proxy edit resets it so an old result never sits beside changed inputs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRARINIX.LorlaLio.WKG_DBAccess;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinScrollBar;
using System.Resources;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win;
using static DRARINIX.EnSuiteUIUtility.GeneralSettings;
using System.Net;
using System.Net.Security;
using Infragistics.Win.UltraWinEditors;

namespace DRARINIX.LorlaLio
{
    public partial class CommonPreferences : DRARINIX.LorlaLio.DRARINIXWizard, ISettingsUI
    {
        /// <summary>
        /// Product name, used as the caption of validation message boxes; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        string m_productName;
        /// <summary>
        /// The connection report always goes to this one file in the application's startup folder,
        /// so each new check replaces the previous report.
        /// </summary>
        private string ErrorLogFileName = Application.StartupPath + "\\Diagnostics.log";

        /// <summary>
        /// Opened lazily by WriteCheckConnectionLog and closed and set back to null at the end of
        /// every check, so the next check starts a fresh file.
        /// </summary>
        private System.IO.StreamWriter SW_Log;
        /// <summary>
        /// Builds the controls only and loads no stored settings; GetSettingsPages or
        /// GetInternetSettingsPage must be called to fill them.
        /// </summary>
        public CommonPreferences()
        {            
            InitializeComponent();
        }
        #region ISettingsUI Members

        /// <summary>
        /// Selects the direct connection option before returning the Internet page. That selection
        /// fires ValueChanged, which hides the proxy group box and clears the status message.
        /// </summary>
        public Infragistics.Win.UltraWinTabControl.UltraTabPageControl GetInternetSettingsPage()
        {
            //set proxy as no
            drarinixProxySettingRadioButton.CheckedIndex = 0;

            return ultraTabPageControl5;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because every later step writes into controls it
        /// creates. The load calls fire the controls' change handlers, which set the group box
        /// visibility and the enabled state of the credential boxes to match the stored values.
        /// </summary>
        public CommonPreferences(string strProductName)
        {
            InitializeComponent();

            m_productName = strProductName;
            ChangeApplicationName(strProductName);
            LoadInternetSettings();
            LoadCommonSettings();
        }

        #region ChangeApplicationName
        /// <summary>
        /// Only drarinixLabel2 is rewritten. For example, with appName "Foo", "EnSuite can
        /// check..." becomes "Foo can check...". When appName is "EnSuite" itself, or the label
        /// lacks that word, the text is left as is.
        /// </summary>
        private void ChangeApplicationName(string appName)
        {
            string text = drarinixLabel2.Text;
            string conststr = "EnSuite";

            if (!string.IsNullOrEmpty(text) && text.Contains(conststr) && appName != conststr)
            {
                drarinixLabel2.Text = text.Replace(conststr, appName);
            }
        }
        #endregion

        #endregion

        #region Form events

        private void drarinixTabControl2_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
        }

        /// <summary>
        /// The wizard's Prev, Next and Finish buttons are reused as a plain dialog: Next becomes
        /// Confirm (save and close) and Finish becomes Close (discard).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            drarinixButtonPrev.Hide();
            drarinixButtonNext.Text = "Confirm";
            drarinixButtonFinish.Text = "Close";
            base.OnLoad(e);
        }
  
        #endregion

        #region Common Settings
        /// <summary>
        /// Maps the stored state to a radio index, the inverse of SaveCommonSettings: Hold gives 0,
        /// Notify gives 2, and Active or any other state gives 1.
        /// </summary>
        private void LoadCommonSettings()
        {
            if (GeneralSettings.CommonSettings.updateState == UpdateState.Hold)
            {
                drarinixUpdateRadioButton.CheckedIndex = 0;
            }
            else if (GeneralSettings.CommonSettings.updateState == UpdateState.Notify)
            {
                drarinixUpdateRadioButton.CheckedIndex = 2;
            }
            else
            {
                drarinixUpdateRadioButton.CheckedIndex = 1;
            }
        }

        /// <summary>
        /// Index 0 maps to Hold, 1 to Active, and any other index, including none selected, to
        /// Notify. The result is persisted immediately and does not depend on the proxy validation
        /// that follows in callers.
        /// </summary>
        private void SaveCommonSettings()
        {
            if (drarinixUpdateRadioButton.CheckedIndex == 0)
            {
                GeneralSettings.CommonSettings.updateState = UpdateState.Hold;
            }
            else if (drarinixUpdateRadioButton.CheckedIndex == 1)
            {
                GeneralSettings.CommonSettings.updateState = UpdateState.Active;
            }
            else
            {
                GeneralSettings.CommonSettings.updateState = UpdateState.Notify;
            }
            GeneralSettings.CommonSettings.SaveSettings();
        }
        #endregion

        #region INTERNET SETTINGS

        /// <summary>
        /// Save the internet settings to the local settings file
        /// </summary>
        /// 
        public bool SaveInternetSettings()
        {
            // With the direct option, all proxy strings are blanked and IsProxyServer is cleared.
            // UseWindowsAuth keeps whatever value it had.
            if (drarinixProxySettingRadioButton.CheckedIndex == 0)
            {
                DRARINIXSettings.ProxySettings.IsProxyServer = false;
                DRARINIXSettings.ProxySettings.ProxyAddress = "";
                DRARINIXSettings.ProxySettings.Proxyport = "";
                DRARINIXSettings.ProxySettings.ProxyUserName = "";
                DRARINIXSettings.ProxySettings.ProxyPassword = "";
                DRARINIXSettings.ProxySettings.ProxyDomain = "";                
            }
            else
            {
                // Both fields are required when a proxy is chosen. Returning false here skips
                // SaveSettings, so no proxy change is persisted, and callers keep the dialog open.
                if (drarinixProxyAddressEditBox.Text == "" || drarinixProxyPortEditBox.Text == "")
                {
                    MessageBox.Show("Please enter both Proxy Address and Proxy Port to continue", m_productName);
                    return false;
                }
                DRARINIXSettings.ProxySettings.IsProxyServer = true;
                DRARINIXSettings.ProxySettings.ProxyAddress = drarinixProxyAddressEditBox.Text;
                // The port is stored as the raw text without numeric validation. Only the
                // connection check converts it to a number.
                DRARINIXSettings.ProxySettings.Proxyport = drarinixProxyPortEditBox.Text;        
                DRARINIXSettings.ProxySettings.ProxyUserName = drarinixUserNameEditBox.Text;
                DRARINIXSettings.ProxySettings.ProxyPassword = drarinixPasswordEditBox.Text;
                DRARINIXSettings.ProxySettings.ProxyDomain = drarinixDomainEditBox.Text;

                // The user name and password above are stored even when Windows authentication is
                // ticked, although their boxes are disabled in that case.
                if (drarinixAuthenticationCheckBox.Checked == true)
                    DRARINIXSettings.ProxySettings.UseWindowsAuth = true;
                else
                    DRARINIXSettings.ProxySettings.UseWindowsAuth = false;
            }

            // Save the settings
            DRARINIXSettings.ProxySettings.SaveSettings();

            // True means the settings were saved. Callers name this value saveerror, but true
            // still means success.
            return true;
        }

        /// <summary>
        /// Loads the internet settings from the local settings file
        /// </summary>
        /// 
        private void LoadInternetSettings()
        {
            // Setting CheckedIndex fires ValueChanged, so the proxy group box is shown or hidden
            // to match the stored flag before the fields are filled.
            if (DRARINIXSettings.ProxySettings.IsProxyServer == false)
            {
                drarinixProxySettingRadioButton.CheckedIndex = 0;
            }
            else
            {
                drarinixProxySettingRadioButton.CheckedIndex = 1;
            }

            // The fields are filled even in direct mode. After a direct-mode save they are empty
            // strings.
            drarinixProxyAddressEditBox.Text = DRARINIXSettings.ProxySettings.ProxyAddress;
            drarinixProxyPortEditBox.Text = DRARINIXSettings.ProxySettings.Proxyport;
            drarinixUserNameEditBox.Text = DRARINIXSettings.ProxySettings.ProxyUserName;
            drarinixPasswordEditBox.Text = DRARINIXSettings.ProxySettings.ProxyPassword;
            drarinixDomainEditBox.Text = DRARINIXSettings.ProxySettings.ProxyDomain;

            // Setting Checked fires CheckedChanged, which disables the user name and password
            // boxes when Windows authentication is on.
            if (DRARINIXSettings.ProxySettings.UseWindowsAuth == true)
            {
                drarinixAuthenticationCheckBox.Checked = true;
            }
            else
            {
                drarinixAuthenticationCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Auto sense the proxy settings off the machine and fill in if it exists
        /// </summary>
        public void SetProxyInformation()
        {
            // Starts from the direct option, so the proxy option is selected only when the
            // registry yields a usable proxy server value below.
            drarinixProxySettingRadioButton.CheckedIndex = 0;

            //read proxy information
            //  HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings
            //  ProxyEnable  REG_DWORD : 1 if proxy, 0 if not
            //  MigrateProxy REG_DWORD : 1 if we need to migrate connection settings, 0 if not
            //  ProxyServer  REG_SZ after ver 5 IE: Value depends on the number of servers specified
            //               proxy-server:port if only one proxy server setting, no other proxy server specified
            //               scheme=proxy-server:port if only one proxy server setting, with protocol specified
            //               scheme=proxy-server:port;scheme=proxy-server:port if more than one proxy server setting
            string subKeyName = "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\";
            // OpenSubKey opens the key read-only and returns null when the key is missing, which
            // the next check handles.
            Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKeyName);
 
            if (subKey != null)
            {
                Object ProxyEnabled = subKey.GetValue("ProxyEnable");
                // The value is unboxed as an int, matching the REG_DWORD type described above. Any
                // value other than 1 leaves the direct option selected.
                if (ProxyEnabled != null && (int)ProxyEnabled == 1)
                {
                    string value = subKey.GetValue("ProxyServer") as string;
                    if (value != null)
                    {
                        if (value.ToString().Contains(":"))
                        {
                            //there is a port number - split it
                            string[] values = new string[2];
                            // A single-server value such as "myproxy:8080" splits into address
                            // "myproxy" and port "8080". Only the first two parts are used.
                            values = value.ToString().Split(':');
                            drarinixProxyAddressEditBox.Text = values[0];
                            drarinixProxyPortEditBox.Text = values[1];   
                        }
                        else
                        {
                            // Without a colon, only the address is filled and the port box keeps
                            // its previous text.
                            drarinixProxyAddressEditBox.Text = value.ToString();
                        }

                        drarinixProxySettingRadioButton.CheckedIndex = 1;
                    }
                }
            }
        }
        #endregion


        private void drarinixButtonPrev_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Common settings are saved first and stay saved even if the proxy validation then fails.
        /// The dialog closes with OK only when the proxy settings were also saved.
        /// </summary>
        private void drarinixButtonNext_Click(object sender, EventArgs e)
        {
            // Save the Common Settings
            SaveCommonSettings();

           bool saveerror = SaveInternetSettings();

            if (saveerror == true)
            {
                DialogResult = DialogResult.OK;
                Close(); 
            }

        }

        /// <summary>
        /// Closes without saving anything entered in the dialog.
        /// </summary>
        private void drarinixButtonFinish_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any change of connection mode clears the status message and returns the button to its
        /// check state, so a previous result is not shown for new inputs.
        /// </summary>
        private void drarinixProxySettingRadioButton_ValueChanged(object sender, EventArgs e)
        {
            if (drarinixProxySettingRadioButton.CheckedIndex == 0)
            {
                //Hide proxy information
                drarinixProxySettingsGroupBox.Visible = false;
            }
            else
            {
                drarinixProxySettingsGroupBox.Visible = true;
            }
            lblNetworkStatusMsg.Text = "";
            btnCheckConnection1.Text = "Check Connection";
        }

        /// <summary>
        /// Windows authentication replaces the typed credentials, so those boxes are disabled while
        /// it is ticked. SetProxyInformation then uses default credentials instead.
        /// </summary>
        private void drarinixAuthenticationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (drarinixAuthenticationCheckBox.Checked == true)
            {
                drarinixUserNameEditBox.Enabled = false;
                drarinixPasswordEditBox.Enabled = false;
            }
            else
            {
                drarinixUserNameEditBox.Enabled = true;
                drarinixPasswordEditBox.Enabled = true;
            }
            lblNetworkStatusMsg.Text = "";
            btnCheckConnection1.Text = "Check Connection";
        }


        /// <summary>
        /// Reloads both settings groups first, so pages reused by a host show the stored values and
        /// not unsaved edits. The pages are returned with Internet first and Update second.
        /// </summary>
        public ArrayList GetSettingsPages()
        {
            lblNetworkStatusMsg.Text = "";
            LoadInternetSettings();
            LoadCommonSettings();
            
            ArrayList value = new ArrayList();
            value.Add(this.ultraTabPageControl5);
            value.Add(this.ultraTabPageControl3);
            return value;
        }

        /// <summary>
        /// Same order as Confirm: common settings are always saved, and the result reflects only
        /// the proxy validation.
        /// </summary>
        public bool SaveValues()
        {
            bool saveerror = true;            
            SaveCommonSettings();
            saveerror = SaveInternetSettings();
            return saveerror;
        }

        /// <summary>
        /// Besides reloading the update preference, this asks RecentFileList and RecentPageList to
        /// restore their menu lists.
        /// </summary>
        public void RestoreUISettings()
        {
            RecentFileList.RestoreRecentFileMenuList();
            RecentPageList.RestoreRecentPageMenuList();
            LoadCommonSettings();
        }

        #region Internet Connection
        /// <summary>
        /// Runs synchronously on the UI thread. The check counts as passed whenever every step in
        /// the try block returns without throwing. Either way, the report is finished, the writer
        /// is closed, and the button switches to viewing the log.
        /// </summary>
        private bool CheckNetworkConnection()
        {
            try
            {
                Infragistics.Win.Appearance apperance = new Infragistics.Win.Appearance();
                apperance.ForeColor = SystemColors.ActiveCaption;
                lblNetworkStatusMsg.Appearance = apperance;

                lblNetworkStatusMsg.Text = "Checking in progress, Please wait...";
                // Refresh forces the label to paint now; otherwise the message would not appear
                // until the blocking work below had finished.
                lblNetworkStatusMsg.Refresh();
                DRARINIX.LorlaLio.WKG_DBAccess.WKG_DBAccess PassportObj = new DRARINIX.LorlaLio.WKG_DBAccess.WKG_DBAccess();
                WriteDefault_CheckConectLogMsg();

                if (drarinixProxySettingRadioButton.CheckedIndex == 1)
                {
                    WriteCheckConnectionLog("Is proxy enabled: Yes");
                    if (drarinixAuthenticationCheckBox.Checked == true)
                        WriteCheckConnectionLog("Is windows authentication: Yes");
                    else
                        WriteCheckConnectionLog("Is windows authentication: No");
                    
                    // The proxy from the form's current fields, not the saved settings, is applied
                    // to this access object before it is used.
                    SetProxyInformation(ref PassportObj);
                }
                else                
                    WriteCheckConnectionLog("Is proxy enabled: No");
                    

                // The return value is discarded. This call is what exercises the connection, and
                // any exception it raises sends control to the catch block.
                PassportObj.SLIMS_GetLastErrorMessage();

                WriteCheckConnectionLog("Connectivity to server: Yes");

                Infragistics.Win.Appearance ApStatusMsg1 = new Infragistics.Win.Appearance();
                ApStatusMsg1.ForeColor = Color.Blue;
                ApStatusMsg1.TextVAlignAsString = "Middle";
                lblNetworkStatusMsg.Appearance = ApStatusMsg1;

                lblNetworkStatusMsg.Text = "Successfully connected to the server.";

                WriteCheckConnectionLog("\n\r------------------------------------------------------------------------------------");
                WriteCheckConnectionLog("                             End of Check Connection report                     ");
                WriteCheckConnectionLog("------------------------------------------------------------------------------------");            
                                
                btnCheckConnection1.Text = "View Log File";
                // The writer was opened by WriteDefault_CheckConectLogMsg above, so it is not null
                // here. Closing it flushes the report to disk before the user can view it.
                SW_Log.Close();
                SW_Log = null;
            }
            catch (Exception ex)
            {
                // Logging is wrapped separately so that a failure to write the report still lets
                // the label and button show the failed state.
                try
                {
                WriteCheckConnectionLog("Connectivity to server: No");
                WriteCheckConnectionLog("\n\r-----------------------------------------------------------------------------------");
                WriteCheckConnectionLog("                                 Exception Message                                 ");
                WriteCheckConnectionLog("-----------------------------------------------------------------------------------");

                if (ex.InnerException != null)
                    WriteCheckConnectionLog("\n\rInner Exception: " + ex.InnerException.ToString() + "\n\r\n\r");
                WriteCheckConnectionLog("Error Message: " + ex.Message);

                WriteCheckConnectionLog("\n\r------------------------------------------------------------------------------------");
                WriteCheckConnectionLog("                            End of Check Connection report                     ");
                WriteCheckConnectionLog("------------------------------------------------------------------------------------");

                }
                catch { }
                lblNetworkStatusMsg.Text = "Failed to connect to the server.";

                Infragistics.Win.Appearance ApStatusMsg = new Infragistics.Win.Appearance();
                ApStatusMsg.ForeColor = Color.Red;
                ApStatusMsg.TextVAlignAsString = "Middle";
                lblNetworkStatusMsg.Appearance = ApStatusMsg;

                btnCheckConnection1.Text = "View Log File";
                // The writer may be null here if the failure happened before the first log write.
                if (SW_Log != null)
                    SW_Log.Close();
                SW_Log = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the report header: OS name and version, processor architecture, and whether the
        /// product's registry key can be opened for writing.
        /// </summary>
        private void WriteDefault_CheckConectLogMsg()
        {
            //log file
            WriteCheckConnectionLog("\n\r\n\r-----------------------------------------------------------------------------------\n\r");
            WriteCheckConnectionLog("\n\r                      Internet Connection Log File                                  \n\r");
            WriteCheckConnectionLog("\n\r------------------------------------------------------------------------------------\n\r");
            WriteCheckConnectionLog("\n\r------------------------------------------------------------------------------------");
            WriteCheckConnectionLog("                                  System Information                                      ");
            WriteCheckConnectionLog("------------------------------------------------------------------------------------");
            WriteCheckConnectionLog("Operating sytem: " + GetOSName() + " " + System.Environment.OSVersion);
            
            string os = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            WriteCheckConnectionLog("Processor: " + os);
            // The test requires "64" after the first character. "AMD64" gives index 3 and logs
            // Yes; "x86" gives -1 and logs No.
            if (os.IndexOf("64") > 0)
                WriteCheckConnectionLog("Is WOW64 process: Yes");
            else
                WriteCheckConnectionLog("Is WOW64 process: No");

            try
            {
                // OpenSubKey returns null for a missing key, so rk.Close() then throws a
                // NullReferenceException. That lands in the catch below as a non-security
                // exception and is logged as "does not exist".
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WELVIFEN\", true);
                rk.Close();
                WriteCheckConnectionLog(@"Registry Read/Write access info for the product SOFTWARE\WELVIFEN: Yes");

            }
            catch (Exception e)
            {
                // Only a SecurityException is reported as missing access. Every other exception is
                // reported as the key not existing.
                if (e.GetType() == typeof(System.Security.SecurityException))
                {
                    WriteCheckConnectionLog(@"Registry Read/Write access info for the product SOFTWARE\WELVIFEN: No");
                }
                else
                {
                    WriteCheckConnectionLog(@"Registry SOFTWARE\WELVIFEN does not exist");
                } 
            }       
        }

        /// <summary>
        /// Configures the access object's proxy from the current form fields, and only when the
        /// proxy option is selected. In direct mode the object's Proxy is left untouched.
        /// </summary>
        private void SetProxyInformation(ref DRARINIX.LorlaLio.WKG_DBAccess.WKG_DBAccess PassportObj)
        {
            if (drarinixProxySettingRadioButton.CheckedIndex == 1)
            {                
                System.Net.NetworkCredential nwCredential = new System.Net.NetworkCredential();
                    
                // The domain and password are applied only when a user name is given. Otherwise
                // the credential stays empty.
                if (drarinixUserNameEditBox.Text.Trim().Length > 0)
                {
                    nwCredential.UserName = drarinixUserNameEditBox.Text.Trim();
                    if (drarinixDomainEditBox.Text.Trim().Length > 0)
                    {
                        nwCredential.Domain = drarinixDomainEditBox.Text.Trim();
                    }
                    if (drarinixPasswordEditBox.Text.Trim().Length > 0)
                    {
                        nwCredential.Password = drarinixPasswordEditBox.Text.Trim();
                    }
                }
                // Defaults to port 80 when the box is empty or cannot be converted. For example,
                // "8080" gives 8080, while "abc" fails the format check and "70000" overflows
                // Int16; both fall back to 80.
                int intPortNum = 80;
                if (drarinixProxyPortEditBox.Text.Trim().Length > 0)
                {
                    try
                    {
                        intPortNum = Convert.ToInt16(drarinixProxyPortEditBox.Text.Trim());
                    }
                    catch
                    {
                        intPortNum = 80;
                    }
                }

                // The address and port are combined by WebProxy's host-and-port constructor.
                // Windows authentication uses the process's default credentials instead of the
                // typed ones.
                System.Net.WebProxy proxyobject = new System.Net.WebProxy(drarinixProxyAddressEditBox.Text.Trim(), intPortNum);
                if (proxyobject != null)
                {
                    if (drarinixAuthenticationCheckBox.Checked == true)
                    {
                        proxyobject.UseDefaultCredentials = true;
                    }
                    else
                    {
                        proxyobject.Credentials = nwCredential;
                    }
                    PassportObj.Proxy = proxyobject;
                }
            }
        }

        /// <summary>
        /// Creates the writer on the first write of a check. new StreamWriter(path) overwrites any
        /// existing file, and later lines reuse the same writer until CheckNetworkConnection closes
        /// it.
        /// </summary>
        private void WriteCheckConnectionLog(string ErrDesc)
        {
            if (SW_Log == null)
            {                
                SW_Log = new StreamWriter(ErrorLogFileName);
            }

            SW_Log.WriteLine(ErrDesc);
        }

        /// <summary>
        /// The button caption selects the action: "Check Connection" runs a check and "View Log
        /// File" opens the report. Edits to any proxy control set the caption back to "Check
        /// Connection".
        /// </summary>
        private void btnCheckConnection_Click(object sender, EventArgs e)
        {           
            if (btnCheckConnection1.Text.Equals("Check Connection", StringComparison.OrdinalIgnoreCase) == true)
            {
                // Applies the same address-and-port rule as SaveInternetSettings, so a check is
                // never run with an incomplete proxy.
                if (drarinixProxySettingRadioButton.CheckedIndex == 1)
                {
                    if (drarinixProxyAddressEditBox.Text == "" || drarinixProxyPortEditBox.Text == "")
                    {
                        MessageBox.Show("Please enter both Proxy Address and Proxy Port to continue", m_productName);       
                        return;
                    }
                }

                CheckNetworkConnection();
                                
                // Set whether the check passed or failed, because a report is written either way.
                btnCheckConnection1.Text = "View Log File";
                
            }
            else if (btnCheckConnection1.Text.Equals("View Log File", StringComparison.OrdinalIgnoreCase) == true)
            {
                ViewLogFile();
            }
        }

        /// <summary>
        /// Failures, such as WordPad not launching, are swallowed. In that case the button stays on
        /// "View Log File".
        /// </summary>
        private void ViewLogFile()
        {
            try
            {
                if (File.Exists(ErrorLogFileName) == true)
                {
                    // The path is wrapped in quotes so that a startup folder containing spaces
                    // reaches WordPad as one argument.
                    System.Diagnostics.Process.Start("wordpad", '"' + ErrorLogFileName + '"');

                    // Resets only after a successful launch, so the next click runs a fresh check.
                    lblNetworkStatusMsg.Text = "";
                    btnCheckConnection1.Text = "Check Connection";
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Maps Environment.OSVersion to a name and returns "UNKNOWN" for any combination not
        /// listed. For example, NT 5.1 gives "Windows XP", while NT 6 with build 7601 or any major
        /// version above 6 gives "UNKNOWN".
        /// </summary>
        public string GetOSName()
        {
            OperatingSystem OS = Environment.OSVersion;

            string osname = "UNKNOWN";

            switch (OS.Platform)
            {
                // The 9x family is told apart by the minor version alone: 0, 10 and 90.
                case PlatformID.Win32Windows:
                    switch (OS.Version.Minor)
                    {
                        case 0:
                            osname = "Windows 95";
                            break;

                        case 10:
                            if (OS.Version.Revision.ToString() == "2222A")
                                osname = "Windows 98 Second Edition";
                            else
                                osname = "Windows 98";
                            break;

                        case 90:
                            osname = "Windows Me";
                            break;
                    }
                    break;

                case PlatformID.Win32NT:
                    switch (OS.Version.Major)
                    {
                        case 3:
                            osname = "Windows NT 3.51";
                            break;

                        case 4:
                            osname = "Windows NT 4.0";
                            break;

                        case 5:
                            switch (OS.Version.Minor)
                            {
                                case 0:
                                    osname = "Windows 2000";
                                    break;

                                case 1:
                                    osname = "Windows XP";
                                    break;

                                case 2:
                                    osname = "Windows Server 2003";
                                    break;
                            }
                            break;

                        // Major version 6 is matched only by exact build numbers 6001 and 7600.
                        // Other builds leave "UNKNOWN".
                        case 6:
                            if (OS.Version.Build.ToString() == "6001")
                                osname = "Windows Vista";
                            else if (OS.Version.Build.ToString() == "7600")
                                osname = "Windows7";
                            break;
                    }
                    break;
            }

            return osname;
        }
        #endregion

        /// <summary>
        /// Shared by all five proxy edit boxes. Any text change invalidates the last check result
        /// and returns the button to its check state.
        /// </summary>
        private void drarinixEditBox_TextChanged(object sender, EventArgs e)
        {
            btnCheckConnection1.Text = "Check Connection";
            lblNetworkStatusMsg.Text = "";
        }

    }
}
