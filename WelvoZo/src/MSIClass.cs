/*
 * Installs, patches, uninstalls or unpacks one package per MSIClass instance, and the file
 * extension picks the path: .msp goes to MsiApplyPatch, .msi goes to MsiInstallProduct or to a
 * quiet msiexec uninstall, and .zip goes to UnZipApi. For non-zip packages, msi.dll's own UI is
 * silenced and UIHandler is registered as the external UI. Each installer message is then logged
 * to InstallError.log and tried as a progress record that moves the shared progress bar. The bar
 * spans all packages, with one slot per file. InstallProduct closes the log on each return path,
 * so an instance serves a single call.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelvoZo
{
    ///<summary>
    ///SInstallDetails contains the installation details that is required for the MSIInstaller
    ///</summary>
    internal struct SInstallDetails
    {
        public bool m_IsPrerequisite;
        public uint m_RestartRequired;
        /// <summary>
        /// Extra MSI properties. When empty, a default property set is used instead; otherwise the
        /// string is appended right after the quoted TARGETDIR value with no separator added, and
        /// it must not be null.
        /// </summary>
        public string m_CommandLineOptions;
        /// <summary>
        /// Its extension (.msp, .msi or .zip, compared case-insensitively) decides what
        /// InstallProduct does with the file.
        /// </summary>
        public string m_InstallationFilePath;
        public bool m_FixComponent;
        /// <summary>
        /// Product code given to msiexec /x when an .msi is uninstalled; any double quotes in it
        /// are removed first.
        /// </summary>
        public string m_ProductID;
        /// <summary>
        /// For .msi packages, true installs the package and false uninstalls the product named by
        /// m_ProductID.
        /// </summary>
        public bool m_IsInstallFixComp;
    };

    ///<summary>
    ///Class to Install the MSI Package
    ///</summary>
    internal class MSIClass
    {
        #region Variables

        /// <summary>
        /// Package counts are held as doubles so the progress percentage divides in floating point;
        /// m_uiCurrentFile picks this package's slot on the bar.
        /// </summary>
        double m_uiTotalFiles;
        double m_uiCurrentFile;
        /// <summary>
        /// Integer fields of the last parsed progress record, with index 0 holding the record type.
        /// The array is reallocated for every callback, so no field carries over between messages.
        /// </summary>
        int[] m_nValue;
        /// <summary>
        /// Ticks done in the current package. Type 2 records move it forward or backward, and type
        /// 1 records replace it.
        /// </summary>
        double m_iProgress;
        /// <summary>
        /// Total ticks for the current package; while it is zero, type 2 records leave the bar
        /// alone.
        /// </summary>
        double m_iProgressTotal;
        SInstallDetails m_InstallDetails;
        /// <summary>
        /// Direction from the last reset record: true when the record's third field is 0. It
        /// decides the sign applied to tick counts.
        /// </summary>
        bool m_bForwardProgress;
        bool m_bScriptInProgress;
        bool m_bEnableActionData;
        /// <summary>
        /// Set by UIHandler for error, fatal exit, files-in-use, out-of-disk and resolve-source
        /// messages; it turns any success status into a false result.
        /// </summary>
        bool m_bIsErrorOccured;

        bool m_bInstallProcess = false;

        /// <summary>
        /// Counts the initialize and terminate messages seen for the current package; it is reset
        /// at each InstallProduct call.
        /// </summary>
        public int m_iPStatus = 0;
        /// <summary>
        /// Bar shared with the caller. This class shows it, hides it on errors or termination, and
        /// sets its Value as a percentage.
        /// </summary>
        ProgressBar m_progressBar;
        /// <summary>
        /// Log file beside the executable, opened for append so each run adds to earlier entries;
        /// InstallProduct closes the writer over it.
        /// </summary>
        FileStream m_ErrorLogFS;
        StreamWriter m_ErrorLogWriter;

        /// <summary>
        /// Held in a field so the delegate handed to msi.dll stays reachable for the garbage
        /// collector while native code can still call it.
        /// </summary>
        UIHandlerDelegate handler;

        #endregion Variables

        #region Native Methods

        /// <summary>
        /// msi.dll invokes the registered delegate for each message whose type bit is set in
        /// messageFilter.
        /// </summary>
        [DllImport("msi.dll", EntryPoint = "MsiSetExternalUI")]
        private static extern uint MsiSetExternalUI(UIHandlerDelegate handler, int messageFilter, IntPtr context);

        [DllImport("msi.dll", EntryPoint = "MsiApplyPatch")]
        private static extern uint MsiApplyPatch(string PatchPackagePath, string InstallPackage, INSTALLTYPE InstallTypeEnum, string CommandLineArguments);

        [DllImport("msi.dll", EntryPoint = "MsiInstallProduct")]
        private static extern uint MsiInstallProduct(string product, string commandLine);

        [DllImport("msi.dll", EntryPoint = "MsiCloseHandle")]
        private static extern uint MsiCloseHandle(IntPtr handle);

        [DllImport("msi.dll", EntryPoint = "MsiSetInternalUI")]
        private static extern uint MsiSetInternalUI(int uiLevel, IntPtr window);

        [DllImport("msi.dll", EntryPoint = "MsiCloseAllHandles")]
        private static extern uint MsiCloseAllHandles();

        #endregion Native Methods

        #region Constructor


        ///<summary>
        ///Constructor
        ///</summary>
        ///<param name="progressBar">ProgressBar</param>
        ///<param name="InstallDetails">Package to be installe</param>
        ///<param name="uiCurrentFile">The Current File</param>
        ///<param name="uiTotalFiles">Total Files</param>
        public MSIClass(ref ProgressBar progressBar, SInstallDetails InstallDetails, int uiCurrentFile, int uiTotalFiles)
        {
            m_bIsErrorOccured = false;
            m_progressBar = progressBar;
            m_InstallDetails = InstallDetails;
            m_uiCurrentFile = uiCurrentFile;
            m_uiTotalFiles = uiTotalFiles;
            // FileMode.Append creates the file if it is absent and writes at its end; the file
            // stays open until InstallProduct closes the writer.
            m_ErrorLogFS = new FileStream(Path.Combine(Application.StartupPath, "InstallError.log"), FileMode.Append, FileAccess.Write);
            m_ErrorLogWriter = new StreamWriter(m_ErrorLogFS);
            // Created once per instance, so the same delegate object is both registered and kept
            // referenced.
            handler = new UIHandlerDelegate(UIHandler);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Installer the Product
        /// </summary>
        /// <returns>True for success, false for error</returns>
        public bool InstallProduct()
        {
            this.m_progressBar.Show();
            // Starts the bar at this package's slot: file 2 of 5 gives Ceiling(100*2/5) = 40.
            // uiTotalFiles must be non-zero for this to be a valid percentage.
            this.m_progressBar.Value = (int)Math.Ceiling(100f * m_uiCurrentFile / m_uiTotalFiles);

            // uiStatus stays 0 unless an msi.dll call sets it, as happens for .zip packages and
            // unknown extensions.
            uint uiStatus = 0, uihandler = 0;
            // Cleared so the initialize/terminate count reflects only this package.
            m_iPStatus = 0;

            m_ErrorLogWriter.Write("\n\r\n\r---------------------------------------------------------------------------\n\r\n\r");
            m_ErrorLogWriter.Write("\n\rStart installation of " + Path.GetFileName(m_InstallDetails.m_InstallationFilePath) + "\n\r\n\r");

            string szExtn = Path.GetExtension(m_InstallDetails.m_InstallationFilePath);
            string szCommandLine = "";



            // Every non-zip package, including one with an unknown extension, gets the silent UI,
            // the callback and a command line.
            if (string.Compare(szExtn, ".zip", true) != 0)
            {
                // With the NONE level, msi.dll shows no dialogs of its own, and messages go to the
                // callback registered next.
                MsiSetInternalUI((int)INSTALLUILEVEL.INSTALLUILEVEL_NONE, IntPtr.Zero);
                // Message types that reach UIHandler; each flag is a bit, so OR-ing them builds
                // the filter.
                int value = (int)(INSTALLLOGMODE.INSTALLLOGMODE_FATALEXIT | INSTALLLOGMODE.INSTALLLOGMODE_ERROR |
                                               INSTALLLOGMODE.INSTALLLOGMODE_INFO | INSTALLLOGMODE.INSTALLLOGMODE_INITIALIZE | INSTALLLOGMODE.INSTALLLOGMODE_OUTOFDISKSPACE |
                                               INSTALLLOGMODE.INSTALLLOGMODE_PROGRESS | INSTALLLOGMODE.INSTALLLOGMODE_RESOLVESOURCE |
                                               INSTALLLOGMODE.INSTALLLOGMODE_TERMINATE | INSTALLLOGMODE.INSTALLLOGMODE_USER |
                                               INSTALLLOGMODE.INSTALLLOGMODE_WARNING | INSTALLLOGMODE.INSTALLLOGMODE_ACTIONSTART |
                                               INSTALLLOGMODE.INSTALLLOGMODE_ACTIONDATA | INSTALLLOGMODE.INSTALLLOGMODE_COMMONDATA |
                                               INSTALLLOGMODE.INSTALLLOGMODE_SHOWDIALOG);
                // The returned value is kept in uihandler and consulted only in the patch branch's
                // failure case.
                uihandler = MsiSetExternalUI(handler, value, IntPtr.Zero);



                // TARGETDIR is the parent of the executable's folder, so for example ...\Tool\bin
                // gives ...\Tool. At a drive root GetParent returns null, and the folder itself is
                // used.
                string szInstallDir = Application.StartupPath;
                if (szInstallDir != null)
                {
                    DirectoryInfo di = System.IO.Directory.GetParent(szInstallDir);
                    if (di != null)
                    {
                        szInstallDir = di.ToString();
                    }
                }

                szCommandLine = ("TARGETDIR=\"" + szInstallDir + "\"");
                // An empty option string selects defaults: suppress any reboot, hide the product
                // from the installed programs list, and reinstall every file regardless of
                // version.
                if (m_InstallDetails.m_CommandLineOptions.Length <= 0)
                {
                    szCommandLine += " REBOOT=ReallySuppress ARPSYSTEMCOMPONENT=1 REINSTALLMODE=a";
                }
                else
                {
                    szCommandLine += (m_InstallDetails.m_CommandLineOptions);
                }
            }

            // For .msp, the patch is applied with REINSTALL=ALL added so every installed feature
            // is reinstalled with it.
            if (string.Compare(szExtn, ".msp", true) == 0)
            {
                m_iPStatus = 0;
                string szLine = szCommandLine + "  REINSTALL=ALL";
                string szPackageNoNeeded = "";
                try
                {
                    //result of the installation
                    uiStatus = MsiApplyPatch(m_InstallDetails.m_InstallationFilePath, szPackageNoNeeded, INSTALLTYPE.INSTALLTYPE_DEFAULT, szLine);
                    // Statuses 0 and 3010 (success, restart required) are both logged as success.
                    switch (uiStatus)
                    {
                        case 0:
                        case 3010:
                            m_ErrorLogWriter.Write("\n\rInstallation of " + Path.GetFileNameWithoutExtension(m_InstallDetails.m_InstallationFilePath) + " is success \n\r\n\r");
                            break;

                        default:
                            {
                                // Other statuses log a failure, except when uihandler is 1, which
                                // logs success. The value returned below still depends only on
                                // uiStatus and the error flag.
                                if (uihandler != 1)
                                {
                                    m_ErrorLogWriter.Write("\n\rInstallation of " + Path.GetFileNameWithoutExtension(m_InstallDetails.m_InstallationFilePath) + " is Failed \n\r\n\r");
                                    break;
                                }
                                m_ErrorLogWriter.Write("\n\rInstallation of " + Path.GetFileNameWithoutExtension(m_InstallDetails.m_InstallationFilePath) + " is success \n\r\n\r");
                            }
                            break;

                    }
                }
                catch (Exception ex)
                {
                    // An exception from the native call, such as a missing entry point, is logged,
                    // and the writer is closed before returning false.
                    if (m_ErrorLogWriter != null)
                    {
                        m_ErrorLogWriter.Write("\n\rException occured in MsiApplyPatch: " + ex.GetType().ToString() + "\n\r");
                        m_ErrorLogWriter.Write("\n\r" + ex.Message + "\n\r");
                        m_ErrorLogWriter.Close();
                    }
                    return false;
                }
                if (m_ErrorLogWriter != null) m_ErrorLogWriter.Close();
                // The result requires a success status and no error message seen by UIHandler.
                return !m_bIsErrorOccured && (uiStatus == 0 || uiStatus == 3010);
            }

            // For .msi, the code either uninstalls by product code or installs with ACTION=INSTALL
            // plus the command line.
            if (string.Compare(szExtn, ".msi", true) == 0)
            {
                string szLine = "";
                if (!m_InstallDetails.m_IsInstallFixComp)
                {
                    szLine = "REMOVE=ALL";
                    // Runs msiexec and waits for it. True is returned whatever its exit code, and
                    // the error flag is not consulted.
                    MsiUninstallProduct(m_InstallDetails.m_ProductID);
                    if (m_ErrorLogWriter != null)
                        m_ErrorLogWriter.Close();
                    return true;
                }
                else
                    szLine = "ACTION=INSTALL " + szCommandLine;
                try
                {
                    //result of the installation
                    uiStatus = MsiInstallProduct(m_InstallDetails.m_InstallationFilePath, szLine);
                    // Statuses 0 and 3010 log success.
                    switch (uiStatus)
                    {
                        case 0:
                        case 3010:
                            {
                                m_ErrorLogWriter.Write("\n\rInstallation of " + Path.GetFileNameWithoutExtension(m_InstallDetails.m_InstallationFilePath) + " is success \n\r\n\r");
                            }
                            break;
                        default:
                            // Other statuses log a failure unless one or two initialize/terminate
                            // messages were counted; the returned value below is decided
                            // separately.
                            if (m_iPStatus != 1 && m_iPStatus != 2)
                            {
                                m_ErrorLogWriter.Write("\n\rInstallation of " + Path.GetFileNameWithoutExtension(m_InstallDetails.m_InstallationFilePath) + " is Failed \n\r\n\r");
                                break;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    if (m_ErrorLogWriter != null)
                    {
                        m_ErrorLogWriter.Write("\n\rException occured in MsiInstallProduct: " + ex.GetType().ToString() + "\n\r");
                        m_ErrorLogWriter.Write("\n\r" + ex.Message + "\n\r");
                        m_ErrorLogWriter.Close();
                    }
                    return false;
                }
                if (m_ErrorLogWriter != null) m_ErrorLogWriter.Close();
                // True only for status 0 or 3010 with no error message seen by UIHandler.
                return !m_bIsErrorOccured && (uiStatus == 0 || uiStatus == 3010);
            }

            // For .zip, no MSI call is made, so the unpack result alone decides the outcome.
            if (string.Compare(szExtn, ".zip", true) == 0)
            {
                bool bRetVal = false;
                try
                {
                    // Notes in the log that the zip package is being unpacked.
                    m_ErrorLogWriter.Write("\n\rInside Uninstaller folder\n\r");
                    UnZipApi UnZipObj = new UnZipApi();

                    bRetVal = UnZipObj.UnZipFolder(m_InstallDetails.m_InstallationFilePath, 1);
                }
                catch (Exception)
                {
                    if (m_ErrorLogWriter != null)
                    {
                        m_ErrorLogWriter.Write("\n\rReturn Value :  failed\n\r");
                        m_ErrorLogWriter.Close();
                    }
                    return false;
                }
                if (bRetVal)
                {
                    // uiStatus is still 0 here, so the log reads "0success" or "0failed".
                    m_ErrorLogWriter.Write("\n\rReturn Value :  " + uiStatus.ToString() + "success\n\r");
                }
                else
                {
                    m_ErrorLogWriter.Write("\n\rReturn Value :  " + uiStatus.ToString() + "failed\n\r");
                }
                m_ErrorLogWriter.Write("\n\r\n\r---------------------------------------------------------------------------\n\r\n\r");
                if (m_ErrorLogWriter != null) m_ErrorLogWriter.Close();
                // UIHandler was not registered for a zip package, so m_bIsErrorOccured stays false
                // and this returns bRetVal.
                return bRetVal && !m_bIsErrorOccured;

            }

            // Reached only for extensions other than .msp, .msi and .zip, where nothing was
            // installed and uiStatus is 0. Because m_iPStatus cannot equal both 1 and 2, the
            // condition is true, so a failure line is written and false is returned.
            if ((uiStatus != 0 && uiStatus != 3010) || m_iPStatus != 1 || m_iPStatus != 2)
            {
                m_ErrorLogWriter.Write("\n\rInstallation of " + Path.GetFileNameWithoutExtension(m_InstallDetails.m_InstallationFilePath) + " is Failed \n\r\n\r");
            }
            else
            {
                m_ErrorLogWriter.Write("\n\rInstallation of " + Path.GetFileNameWithoutExtension(m_InstallDetails.m_InstallationFilePath) + " is success \n\r\n\r");
            }
            if (m_ErrorLogWriter != null) m_ErrorLogWriter.Close();
            return false;
        }

        /// <summary>
        /// UIHandler for MSI Installer
        ///	Needed for progress bar to function
        /// </summary>
        /// <param name="context">The context in which the registered callback function was called.</param>
        /// <param name="messageType">a Combination of (0xFF000000) and Message Box Style</param>
        /// <param name="message">Message string</param>
        /// <returns>The message box return status</returns>
        private int UIHandler(IntPtr context, int messageType, string message)
        {
            // Stays -1 for every message type except action data, action start and progress, which
            // set it to 1.
            int nResult = -1;
            uint iStatus = 0;
            // Every exception is swallowed below, so none escapes back into msi.dll's native
            // caller.
            try
            {
                // A fresh array per message, so fields missing from this record read as 0.
                m_nValue = new int[4];

                // The top byte holds the message type and the lower bits hold the message box
                // style. Masking keeps only the type: for example, 0x0A000000 plus style bits maps
                // to PROGRESS, and a zero top byte maps to FATALEXIT.
                INSTALLMESSAGE msgType = (INSTALLMESSAGE)((int)(0xFF000000L & messageType));

                switch (msgType)
                {
                    //Actiondata messages only contain information about the progress data being recorded
                    //to the log file, whereas INSTALLMESSAGE_PROGRESS message also contain data for updating
                    //the progress bar.
                    case INSTALLMESSAGE.ACTIONDATA:
                        nResult = 1;
                        break;

                    //Start of a new action
                    case INSTALLMESSAGE.ACTIONSTART:
                        nResult = 1;
                        break;

                    //Record sent to control the external progress bar
                    case INSTALLMESSAGE.PROGRESS:
                        nResult = 1;
                        break;

                    //Error encountered. Processing terminates. Contains the internal error code if error reported.
                    case INSTALLMESSAGE.ERROR:
                        {
                            // Error, fatal exit and out-of-disk messages hide the bar, log the
                            // text and mark the package as failed.
                            this.m_progressBar.Hide();
                            WriteErrorMessage(msgType.ToString(), message);
                            m_bIsErrorOccured = true;
                        }
                        break;

                    //Exit without completion due to a fatal error. Contains the return value of the installation.
                    case INSTALLMESSAGE.FATALEXIT:
                        {
                            this.m_progressBar.Hide();
                            WriteErrorMessage(msgType.ToString(), message);
                            m_bIsErrorOccured = true;
                        }
                        break;

                    //Files that need to be updated is in use by another application
                    case INSTALLMESSAGE.FILESINUSE:
                        {
                            // Files-in-use and missing-source messages are logged and flag a
                            // failure but leave the bar visible.
                            WriteErrorMessage(msgType.ToString(), message);
                            m_bIsErrorOccured = true;
                        }
                        break;

                    //Sent at beginning of installation phase
                    case INSTALLMESSAGE.INITIALIZE:
                        {
                            // Counts toward m_iPStatus, which the .msi branch checks when deciding
                            // whether to log a failure.
                            iStatus++;
                            m_bInstallProcess = true;
                            m_iPStatus++;
                            WriteErrorMessage(msgType.ToString(), message);
                        }
                        break;

                    //Disk out of space
                    case INSTALLMESSAGE.OUTOFDISKSPACE:
                        {
                            this.m_progressBar.Hide();
                            WriteErrorMessage(msgType.ToString(), message);
                            m_bIsErrorOccured = true;
                        }
                        break;

                    //Sent when UI is needed - source not present
                    case INSTALLMESSAGE.RESOLVESOURCE:
                        WriteErrorMessage(msgType.ToString(), message);
                        m_bIsErrorOccured = true;
                        break;

                    //Sent at end  of an installation phase
                    case INSTALLMESSAGE.TERMINATE:
                        {
                            // Terminate also counts toward m_iPStatus, hides the bar and writes
                            // the end-of-installation marker.
                            this.m_progressBar.Hide();
                            m_iPStatus++;
                            WriteErrorMessage(msgType.ToString(), message);
                            m_ErrorLogWriter.Write("\n\r\n\rEnd of the installation");
                            m_ErrorLogWriter.Write("\n\r\n\r---------------------------------------------------------------------------\n\r\n\r");
                        }
                        break;

                    //User requests
                    case INSTALLMESSAGE.USER:
                        {
                            WriteErrorMessage(msgType.ToString(), message);
                        }
                        break;

                    //Recoverable error
                    case INSTALLMESSAGE.WARNING:
                        {
                            WriteErrorMessage(msgType.ToString(), message);
                        }
                        break;

                    //Informational messages such as progress bar information
                    case INSTALLMESSAGE.INFO:
                        break;

                    //Record sent for display of a user interface display
                    case INSTALLMESSAGE.COMMONDATA:
                        break;
                    //Sent when a modal (blocking) dialog box is displayed
                    case INSTALLMESSAGE.SHOWDIALOG:
                        break;
                }


                //Convert message into formatted string  and display in intended place.
                if (ParseProgressString(message))
                {
                    switch (m_nValue[0])
                    {
                        //Resets the progress bar: the second field holds the total number of steps,
                        //the third field the direction of movement and the fourth field whether
                        //the progress is controlled by a script.
                        case 0:
                            {
                                // Reset record: field 2 is the new total if it is positive, field
                                // 3 chooses the direction (0 means forward), and field 4 is the
                                // script flag. m_iProgress is not cleared here.
                                if (m_nValue[1] > 0)
                                    m_iProgressTotal = m_nValue[1];
                                if (m_nValue[2] == 0)
                                    m_bForwardProgress = true;
                                else
                                    m_bForwardProgress = false;
                                m_bScriptInProgress = (m_nValue[3] == 1 ? true : false);
                            }
                            break;

                        //Message 
                        //The first field in the Progress message must contain a 1 to indicate that the message is Actiondata. 
                        //This allows the external progress bar to totally ignore Actiondata messages not in this format. 
                        //If the second field is 0 then the third field contains either a static or dynamically generated format template describing the fields. 
                        //If the second field is 1 then the third field contains a tab-delimited string that instantiates the template sent in the previous Actiondata message. 
                        //Any additional fields are data elements being sent to the server
                        case 1:
                            {
                                // A field 3 of 0 or less sets the tick count to field 2, signed by
                                // the direction.
                                if (m_nValue[2] <= 0)
                                {
                                    m_iProgress = m_bForwardProgress ? m_nValue[1] : -1 * m_nValue[1];
                                    m_bEnableActionData = true;
                                }
                                else
                                    m_bEnableActionData = false;
                            }
                            break;

                        //The number of actual steps in the progress bar should be incremented by the second field value.
                        //The first field contains a value of 2 that identifies a Progress message. The second field contains data 
                        //designating the number of ticks to move the progress bar relative to the total progress
                        //and either the current direction or a direction change.
                        case 2:
                            {
                                // No total yet, so no percentage can be computed.
                                if (0 == m_iProgressTotal) //Avoid devide by zero
                                    break;

                                m_iProgress += m_bForwardProgress ? m_nValue[1] : -1 * m_nValue[1];
                                if (m_iProgress > 0)
                                {
                                    // Adds the package fraction to its slot: file 1 of 4 at 500 of
                                    // 1000 ticks gives Floor(100*(1+0.5)/4) = 37. Results of 100
                                    // or more are skipped, and the bar is left untouched while
                                    // progress is not positive.
                                    int pVal = (int)Math.Floor(100f * (m_uiCurrentFile + m_iProgress / m_iProgressTotal) / m_uiTotalFiles);
                                    if (pVal >= 100)
                                        break;
                                    this.m_progressBar.Value = pVal;
                                }
                            }
                            break;
                        //The second field holds the new total number of steps
                        case 3:
                            {
                                // A zero here makes later type 2 records do nothing until a new
                                // total arrives.
                                m_iProgressTotal = m_nValue[1];
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
            return nResult;
        }

        /// <summary>
        /// MSI Installer Error Logging
        /// </summary>
        /// <param name="kind">Type of MSI UIHandlerDelegate Message</param>
        /// <param name="message">Error message</param>
        private void WriteErrorMessage(string kind, string message)
        {
            // kind comes from the enum's ToString, so it names the message type, or shows the
            // number when the top byte matches no member.
            if (kind.Length > 0)
            {
                m_ErrorLogWriter.Write("\n\rMessage Type : " + kind.ToString() + "\n\r");
            }
            if (message != null)
            {
                m_ErrorLogWriter.Write("\n\rMessage      : " + message.ToString() + "\n\r");
            }
        }
        /// <summary>
        /// MSI Formatted message whose array index is 0 holds the message type
        /// </summary>
        /// <param name="strProgress">Message from MSI UIHandlerDelegate</param>
        /// <returns>True for success, false for error</returns>		
        private bool ParseProgressString(string strProgress)
        {
            // Parses records such as "1: 2 2: 25", where each field number is a digit followed by
            // ": " and then the value. That example stores 2 and 25 and stops after field 2, since
            // type 2 needs nothing more. Null or empty text is not a record.
            if (strProgress == null || strProgress == "")
            {
                return false;
            }
            int i = 0;

            // The loop ends when the position after a field lands on a space; any character other
            // than '1' to '4' there returns false.
            while (strProgress[i] != ' ')
            {
                switch (strProgress[i])
                {
                    case '1':
                        {
                            i += 3;
                            // Reads the type as a single character: '2' (code 50) minus 48 gives
                            // 2, so a type above 9 cannot be read.
                            m_nValue[0] = Convert.ToInt32(strProgress[i]) - 48;
                            // At least four more characters must follow for another field,
                            // otherwise parsing fails; i += 2 skips the digit and the space.
                            if (i < strProgress.Length - 3)
                            {
                                i += 2;
                            }
                            else
                                return false;
                        }
                        break;
                    case '2':
                        {
                            i += 3;
                            // GetIntValueFromString leaves i on the space after the value, or at
                            // the end of the string.
                            m_nValue[1] = GetIntValueFromString(strProgress, ref i);
                            // Types 2 and 3 need only field 2, type 1 stops after field 3, and
                            // type 0 reads all four fields.
                            if (m_nValue[0] == 2 || m_nValue[0] == 3)
                                return true;
                            if (i < strProgress.Length - 3)
                            {
                                // Moves past the space onto the next field's digit.
                                i++;
                            }
                            else
                                return true;
                        }
                        break;
                    case '3':
                        {
                            i += 3;
                            m_nValue[2] = GetIntValueFromString(strProgress, ref i);
                            if (m_nValue[0] == 1)
                                return true;
                            if (i < strProgress.Length - 3)
                            {
                                i++;
                            }
                            else
                                return true;
                        }
                        break;
                    case '4':
                        {
                            i += 3;
                            m_nValue[3] = GetIntValueFromString(strProgress, ref i);
                            if (i < strProgress.Length - 3)
                            {
                                i++;
                            }
                            else
                                return true;
                        }
                        break;
                    default:
                        {
                            return false;
                        }
                }
            }


            return true;
        }

        /// <summary>
        /// Converts the String to Int
        /// </summary>
        /// <param name="strValue">String that holds the value</param>
        /// <param name="j">starting index</param>
        /// <returns>The int Value</returns>
        private int GetIntValueFromString(string strValue, ref int j)
        {
            // Scans from j to the next space or to the end of the string and leaves j there, so
            // the caller continues after the value. The characters from the original j up to that
            // point are converted: in "2: 25 3: 0" starting at 3, the scan stops at 5 and 25 is
            // returned.
            int i = j;
            int nRetValue = 0;

            bool bFoundSpace = false;
            while (j < strValue.Length)
            {
                if (strValue[j] == ' ')
                {
                    bFoundSpace = true;
                    break;
                }
                j++;
            }

            // The loop exits only on a space or at the end, so this branch always runs; an empty
            // or non-numeric slice makes Convert.ToInt32 throw, which UIHandler swallows.
            if ((j == strValue.Length && !bFoundSpace) || bFoundSpace)
            {
                string strConvert = strValue.Substring(i, j - i);
                nRetValue = Convert.ToInt32(strConvert);
                return nRetValue;
            }
            return nRetValue;
        }

        /// <summary>
        /// To Call MSiUninstall Process
        /// </summary>
        /// <param name="PCode">Product Codes</param>
        private void MsiUninstallProduct(string PCode)
        {
            // Double quotes are stripped so the code cannot close the quoted /x argument early,
            // and null becomes an empty code.
            string productCode = (PCode ?? "").Replace("\"", "");
            // Runs msiexec from the system directory with /x (uninstall) and /quiet (no UI).
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(Path.Combine(Environment.SystemDirectory, "msiexec.exe"), "/x \"" + productCode + "\" /quiet");
            startInfo.WorkingDirectory = Environment.SystemDirectory;
            // Without the shell, the executable is started directly from the given path.
            startInfo.UseShellExecute = false;
            System.Diagnostics.Process cmd = System.Diagnostics.Process.Start(startInfo);
            // Blocks the caller until msiexec exits; the exit code is not read.
            cmd.WaitForExit();

        }

        #endregion Methods

        #region Destructor
        ///<summary>
        ///Destructor
        ///</summary>
        ~MSIClass()
        {
            // Only drops the delegate reference during finalization; neither MSI handles nor the
            // log are touched here.
            handler = null;
        }
        #endregion Destructor

        #region Types

        /// <summary>
        /// Bit flags OR-ed into the message filter for MsiSetExternalUI. Some names share a value
        /// and so select the same bit.
        /// </summary>
        private enum INSTALLLOGMODE : int
        {
            INSTALLLOGMODE_FATALEXIT = 1,
            INSTALLLOGMODE_ERROR = 2,
            INSTALLLOGMODE_WARNING = 4,
            INSTALLLOGMODE_USER = 8,
            INSTALLLOGMODE_INFO = 16,
            INSTALLLOGMODE_RESOLVESOURCE = 64,
            INSTALLLOGMODE_OUTOFDISKSPACE = 128,
            INSTALLLOGMODE_ACTIONSTART = 256,
            INSTALLLOGMODE_ACTIONDATA = 512,
            INSTALLLOGMODE_COMMONDATA = 2048,
            INSTALLLOGMODE_PROPERTYDUMP = 1024,
            INSTALLLOGMODE_VERBOSE = 4096,
            INSTALLLOGMODE_EXTRADEBUG = 8192,
            INSTALLLOGMODE_PROGRESS = 1024,
            INSTALLLOGMODE_INITIALIZE = 4096,
            INSTALLLOGMODE_TERMINATE = 8192,
            INSTALLLOGMODE_SHOWDIALOG = 16384,
        }

        /// <summary>
        /// Each value is a type number shifted into the top byte: ERROR is 1 &lt;&lt; 24 = 16777216
        /// and PROGRESS is 10 &lt;&lt; 24, which matches the mask in UIHandler.
        /// </summary>
        private enum INSTALLMESSAGE : int
        {
            FATALEXIT = 0,
            ERROR = 16777216,
            WARNING = 33554432,
            USER = 50331648,
            INFO = 67108864,
            FILESINUSE = 83886080,
            RESOLVESOURCE = 100663296,
            OUTOFDISKSPACE = 117440512,
            ACTIONSTART = 134217728,
            ACTIONDATA = 150994944,
            PROGRESS = 167772160,
            COMMONDATA = 184549376,
            INITIALIZE = 201326592,
            TERMINATE = 218103808,
            SHOWDIALOG = 234881024,
        }

        private enum INSTALLTYPE : int
        {
            INSTALLTYPE_DEFAULT = 0,
            INSTALLTYPE_NETWORK_IMAGE = 1,
            INSTALLTYPE_SINGLE_INSTANCE = 2,
        }

        /// <summary>
        /// Only NONE is used, to turn off msi.dll's built-in dialogs.
        /// </summary>
        private enum INSTALLUILEVEL : int
        {
            INSTALLUILEVEL_NOCHANGE = 0,
            INSTALLUILEVEL_DEFAULT = 1,
            INSTALLUILEVEL_NONE = 2,
            INSTALLUILEVEL_BASIC = 3,
            INSTALLUILEVEL_REDUCED = 4,
            INSTALLUILEVEL_FULL = 5,
            INSTALLUILEVEL_ENDDIALOG = 128,
            INSTALLUILEVEL_PROGRESSONLY = 64,
            INSTALLUILEVEL_HIDECANCEL = 32,
            INSTALLUILEVEL_SOURCERESONLY = 256,
        }

        /// <summary>
        /// Matches the native callback: a context pointer, the message type combined with style
        /// bits, the message text, and an int result passed back to msi.dll.
        /// </summary>
        public delegate int UIHandlerDelegate(IntPtr context, int messageType, string message);

        #endregion Types

    }
}
