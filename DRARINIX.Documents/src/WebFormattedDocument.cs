/*
 * Shows a file inside a hosted WebBrowser form after checking that a handler application is
 * registered for its extension. PreProcessDocument maps the extension to a registry ProgID and
 * confirms that the COM class can be created. For Word and Excel files it also copies the source
 * into a fresh temp folder and protects that copy through Office interop, keeping the copy's path
 * in TempFilename. ShowDocument then points the browser at the temp copy if one exists, else at
 * the source, unless the registry's BrowserFlags say the handler opens its own window. Saving
 * copies the source file to a new path, and Dispose unloads the browser and deletes the temp
 * folder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using System.Threading;
using Microsoft.Win32;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace DRARINIX.Documents
{
    /// <summary>
    /// A form whose only child is the docked browser; the IDocument, IFormatDocument and
    /// IPrintableDocument members follow.
    /// </summary>
    public class WebFormattedDocument : FormatDocumentBase, IDocument, IFormatDocument, IPrintableDocument
    {
        /// <summary>
        /// Full path of the protected temporary copy, null until CopyFiletoTempFolder runs;
        /// ShowDocument prefers it over SourceFileName and Dispose deletes its folder.
        /// </summary>
        private string m_tempfilename;

        /// <summary>
        /// Windows COM call that unloads COM libraries no longer in use; Dispose calls it after the
        /// browser has navigated away and gone idle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ole32.dll", EntryPoint = "CoFreeUnusedLibraries")]
        private static extern void CoFreeUnusedLibraries();

        IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent and set to null by Dispose, which is why PrintDocument
        /// checks it for null.
        /// </summary>
        protected WebBrowser m_webBrowser;

        #region Constructors


        ///<summary>
        /// Constructor of the class
        ///</summary>
        public WebFormattedDocument()
        {
            InitializeComponent();
        }

        ///<summary>
        /// Overloaded constructor for the class
        ///</summary>
        public WebFormattedDocument(string filePath, DOCUMENTSTATE docState)
            : base(filePath, docState)
        {
            
            // The base constructor receives filePath and docState; InitializeDocument does not
            // read its argument and only builds the controls.
            InitializeDocument(filePath);
        }

        private void InitializeDocument(string filePath)
        {
            InitializeComponent();
        }
        #endregion

        #region IDoucment

        ///<summary>
        ///  This function returns back the type of the document.
        ///</summary>
        public short GetDocumentType()
        {
            return DOCUMENTTYPE.FORMAT;
        }

        ///<summary>
        ///  This function returns back the icon of the document.
        ///</summary>
        public string GetIcon()
        {
            // The icon is looked up relative to the executable's folder; null is returned when the
            // file is not there.
            string iconPath = Application.StartupPath + "\\Images\\WebDoc.ico";
            if (File.Exists(iconPath))
            {
                return iconPath;
            }
            return null;
        }


        ///<summary>
        /// This function displays the loaded file
        ///</summary>
        ///<returns>Returns true if the displaying is done</returns>
        public bool ShowDocument()
        {
            // When the handler opens its own window, the browser is still pointed at the source so
            // the handler starts, this form is closed, and false tells the caller nothing is shown
            // here.
            if (IsBrowserFlagOptionChecked(Path.GetExtension(SourceFileName)))
            {
                DRARINIX.LorlaLio.GeneralUI.ActivateInfoMsgWnd(null, "File Open", "Warning", "Your current Windows settings would open the Office documents in a new window");
                m_webBrowser.Navigate(SourceFileName, false);
                this.Close();
                return false;
            }
            // TempFilename is set only by the read-only copy step reached from PreProcessDocument,
            // so that method must run first for the protected copy to be shown instead of the
            // original.
            if (TempFilename != null)
            {
                m_webBrowser.Navigate(TempFilename, false);              
            }
            else
            {
                m_webBrowser.Navigate(SourceFileName, false);
            }
            this.Show();
            return true;
        }


        ///<summary>
        /// This function performs the tasks before the document is displayed.
        ///</summary>
        ///<returns>Returns true if the pre-processing is done</returns>
        public bool PreProcessDocument()
        {
            // With no dot, LastIndexOf gives -1 and Substring(0) returns the whole name, so
            // "readme" stays "readme" and reaches the default case.
            int dotPos = this.DocumentName.LastIndexOf('.');
            string fileExtn = this.DocumentName.Substring(dotPos + 1);
            if (fileExtn == null)
                return false;
            // Each known extension needs a registered ProgID whose COM class can be created; Word
            // and Excel files also get a protected temp copy unless they open in a separate
            // window.
            switch (fileExtn.ToLower())
            {
                case "pdf":
                    return CheckInstalledApplication("Acrobat", "AcroExch.Document", fileExtn);
                case "xps":
                    return CheckInstalledApplication("XPSViewer", "XPSViewer.Document", fileExtn);
                case "ppt":
                    // The ProgID is checked only by substring, so any versioned ProgID containing
                    // "PowerPoint.Show" passes; no temp copy is made for slide files.
                    Object progId = GetProgId(".ppt");
                    if (progId != null && progId.ToString().Contains("PowerPoint.Show"))
                    {
                        return CheckInstalledApplication("Microsoft PowerPoint", progId.ToString(), fileExtn);
                    }
                    else
                    {
                        string message = "Please install Microsoft PowerPoint to view 'ppt' files.";
                        DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "Application not installed", message);
                        return false;
                    }
                case "pptx":
                    Object progId1 = GetProgId(".pptx");
                    if (progId1 != null && progId1.ToString().Contains("PowerPoint.Show"))
                    {
                        return CheckInstalledApplication("Microsoft PowerPoint", progId1.ToString(), fileExtn);
                    }
                    else
                    {
                        string message = "Please install Microsoft PowerPoint version 2007 or later to view 'pptx' files.";
                        DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "Application not installed", message);
                        return false;
                    }
                case "doc":
                    Object docProgId = GetProgId(".doc");
                    if (docProgId != null && docProgId.ToString().Contains("Word.Document"))
                    {
                        if (CheckInstalledApplication("Microsoft Word", docProgId.ToString(), fileExtn))
                        {
                            // If the handler opens its own window, ShowDocument will close this
                            // form, so no protected copy is made and true is returned.
                            if (IsBrowserFlagOptionChecked(Path.GetExtension(SourceFileName)))
                            {
                                return true;
                            }
                            else
                            {
                                return MakeDocumentReadonly("doc");
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        string message = "Please install Microsoft Word to view 'doc' files.";
                        DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "Application not installed", message);
                        return false;
                    }
                case "docx":
                    Object docxProgId = GetProgId(".docx");
                    if (docxProgId != null && docxProgId.ToString().Contains("Word.Document"))
                    {
                        if (CheckInstalledApplication("Microsoft Office", docxProgId.ToString(), fileExtn))
                        {
                            if (IsBrowserFlagOptionChecked(Path.GetExtension(SourceFileName)))
                            {
                                return true;
                            }
                            else
                            {
                                return MakeDocumentReadonly("docx");
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        string message = "Please install Microsoft Word version 2007 or later to view 'docx' files.";
                        DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "Application Not Installed", message);
                        return false;
                    }
                case "xls":
                    Object xlsProgId = GetProgId(".xls");
                    if (xlsProgId != null && xlsProgId.ToString().Contains("Excel.Sheet"))
                    {
                        if (CheckInstalledApplication("Microsoft Excel", xlsProgId.ToString(), fileExtn))
                        {

                        if(IsBrowserFlagOptionChecked(Path.GetExtension(SourceFileName)))
                            return true;
                        else
                            return MakeDocumentReadonly("xls");
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        string message = "Please install Microsoft Excel to view 'xls' files.";
                        DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "Application not installed", message);
                        return false;
                    }
                case "xlsx":
                    Object xlsxProgId = GetProgId(".xlsx");
                    if (xlsxProgId != null && xlsxProgId.ToString().Contains("Excel.Sheet"))
                    {
                        if (CheckInstalledApplication("Microsoft Excel", xlsxProgId.ToString(), fileExtn))
                        {
                            if (IsBrowserFlagOptionChecked(Path.GetExtension(SourceFileName)))  
                                return true;
                            else
                                return MakeDocumentReadonly("xlsx");
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        string message = "Please install Microsoft Excel version 2007 or later to view 'xlsx' files.";
                        DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "Application not installed", message);
                        return false;
                    }
                // Extensions not listed, such as html or txt, need no handler check and are shown
                // by the browser directly.
                default:
                    return true;
            }
        }

        ///<summary>
        /// This function makes document read only by copying it in temp folder to view it.
        ///</summary>
        ///<param name="extn">extension of the document</param>
        private bool MakeDocumentReadonly(string extn)
        {
            // Returns false if the Word copy fails, the file is password-protected or extn is
            // unsupported; other errors during automation are caught and the method still ends in
            // true.
            switch (extn)
            {
                case "doc":
                case "docx":
                    try
                    {
                        CopyFiletoTempFolder(extn);
                    }
                    catch
                    {
                        return false;
                    }

                    // A new Word instance is started for each call and is quit and released in the
                    // finally block.
                    Word.ApplicationClass WordObject = new Word.ApplicationClass();

                    //optional parameters
                    object oMissing = System.Reflection.Missing.Value;
                    object oDocPath = TempFilename;
                    object oPwd = "EnSuite"; 
                    object oTrue = true;
                    object oPwdOpen = "test";
                    Word._Document wDoc = null;

                    try
                    {
                        // A fixed password is passed for opening; an unprotected document ignores
                        // it, while a protected one fails with Word's wrong-password error,
                        // handled below.
                        wDoc = WordObject.Documents.Open(ref oDocPath, ref oMissing, ref oMissing, ref oMissing, ref oPwdOpen, ref oMissing, ref oMissing, ref oPwdOpen, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                        // Allowing only form fields keeps the displayed copy from being edited;
                        // the protection is saved into the temp copy, never into the source.
                        wDoc.Protect(Word.WdProtectionType.wdAllowOnlyFormFields, ref oMissing, ref oPwd);
                        wDoc.Save();
                    }
                    catch (Exception ex)
                    {
                        // Only the wrong-password failure is reported, matched by its exact
                        // English message text; any other exception falls through to finally and
                        // the break.
                        if (ex.Message.Contains("The password is incorrect. Word cannot open the document."))
                        {
                            DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "File Open Error", MainApplication.GetApplicationName() + " doesn't support viewing of documents that are protected with password.");
                            // Removes the whole folder made by CopyFiletoTempFolder, so the copy
                            // does not stay behind.
                            Directory.Delete(Path.GetDirectoryName(TempFilename), true);
                            return false;
                        }
                    }
                    finally
                    {
                        if (wDoc != null)
                        {
                            // Closing with true saves any pending changes to the temp copy before
                            // Word quits.
                            wDoc.Close(ref oTrue, ref oMissing, ref oMissing);
                        }
                        WordObject.Quit(ref oMissing, ref oMissing, ref oMissing);
                        Marshal.ReleaseComObject(WordObject);                       
                    }
                    break;
                case "xls":
                case "xlsx":
                    Excel._Workbook oWB = null;
                    Excel.ApplicationClass oXL = new Excel.ApplicationClass();
                    object Missing = System.Reflection.Missing.Value;
                    // The current culture is kept so that finally can restore it after the
                    // workbook is handled under en-US.
                    CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
                    object objTrue = true;
                    try
                    {
                        // The copy sits inside the try here, so a copy failure goes to the catch
                        // below instead of returning false at once as in the Word branch.
                        CopyFiletoTempFolder(extn);

                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        // Empty strings are passed as open and write passwords, so a
                        // password-protected workbook raises Excel's wrong-password error.
                        oWB = (Excel._Workbook)oXL.Application.Workbooks.Open(TempFilename, Missing, Missing, Missing, "", "", Missing, Missing, Missing, Missing, Missing, Missing, Missing);
                        oWB.Protect(Missing, Missing, objTrue);
                        oWB.Save();

                        // Excel collections are indexed from 1, so the loop runs from 1 to Count
                        // inclusive; every sheet gets its own protection after the workbook
                        // structure is protected.
                        for (Int32 i = 1; i <= oWB.Worksheets.Count; i++)
                        {
                            Excel.Worksheet oSh = (Excel.Worksheet)oWB.Worksheets.get_Item(i);
                            oSh.Protect("EnSuite", Missing, Missing, Missing, Missing);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Matching is by the exact message text; any other exception is swallowed
                        // and the method returns true.
                        if (ex.Message == "The password you supplied is not correct. Verify that the CAPS LOCK key is off and be sure to use the correct capitalization.")
                        {
                            DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "File Open Error", MainApplication.GetApplicationName() + " doesn't support viewing of documents that are protected with password.");
                            Directory.Delete(Path.GetDirectoryName(TempFilename), true);
                            return false;
                        }
                    }
                    finally
                    {
                        if (oWB != null)
                        {
                            // Closing with true saves the sheet protection that was added after
                            // the earlier Save.
                            oWB.Close(objTrue, Missing, Missing);
                        }
                        if (oXL != null)
                        {
                            oXL.Application.Quit();
                        }
                        Marshal.ReleaseComObject(oXL);
                        // Restored in finally, so the thread culture is reset even when opening or
                        // protecting fails.
                        Thread.CurrentThread.CurrentCulture = oldCI;                        
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }

        ///<summary>
        /// This function copies document in temp folder to view it.
        ///</summary>
        ///<param name="extn">extension of the document</param>
        private void CopyFiletoTempFolder(string extn)
        {
            // The folder is named after the extension under the user temp path, for example
            // <temp>\docx.
            string tempPath = Path.GetTempPath() + extn;
            if (Directory.Exists(tempPath))
            {
                // If that folder exists, numbered names are tried: with <temp>\docx and
                // <temp>\docx_1 present, the loop creates <temp>\docx_2.
                int index = 0;
                while (true)
                {
                    if (!Directory.Exists(tempPath))
                    {
                        Directory.CreateDirectory(tempPath);
                        break;
                    }
                    else
                    {
                        index = index + 1;
                        tempPath = Path.GetTempPath() + extn + "_" + index;
                        // TempFilename is updated for each candidate, so when the loop breaks it
                        // names the file inside the folder just created.
                        TempFilename = tempPath + "\\" + Path.GetFileName(SourceFileName);
                    }
                }

            }
            else
            {
                Directory.CreateDirectory(tempPath);
                TempFilename = tempPath + "\\" + Path.GetFileName(SourceFileName);
            }
            // The folder was just created, so the copy lands in an empty folder and the source
            // itself is never opened for writing.
            File.Copy(SourceFileName, TempFilename, true);
        }

        /// <summary>
        ///  This function will check weather view in new window browser setting is ticked or not.
        /// </summary>
        private bool IsBrowserFlagOptionChecked(string extn)
        {
            // The BrowserFlags value under HKLM\SOFTWARE\Classes\<ProgID> decides whether the
            // handler shows files outside the browser.
            Object progId = GetProgId(extn);
            Object browserFlagOption = null;
            // With no ProgID registered for the extension the method returns true, so ShowDocument
            // closes the form instead of showing the file in it.
            if (progId != null)
            {
                RegistryKey localMachineKey = Registry.LocalMachine;
                RegistryKey registryPathKey = localMachineKey.OpenSubKey("SOFTWARE\\Classes\\" + progId.ToString());
                if (registryPathKey != null)
                {
                    browserFlagOption = registryPathKey.GetValue("BrowserFlags");
                }
                // Any BrowserFlags value counts for .doc, .ppt, .xls and .xlsx; .docx counts only
                // for 44 and .pptx only for 10; other extensions give false.
                if (browserFlagOption != null)
                {
                    switch (extn)
                    {
                        case ".doc":
                            return true;
                        case ".docx":
                            int docBrowserOptionValue = Convert.ToInt32(browserFlagOption);
                            if (docBrowserOptionValue == 44)
                                return true;
                            break;
                        case ".ppt":
                            return true;
                        case ".xls":
                        case ".xlsx":
                            return true;
                        case ".pptx":
                            int pptxBrowserOptionValue = Convert.ToInt32(browserFlagOption);
                            if (pptxBrowserOptionValue == 10)
                                return true;
                            break;
                    }
                    return false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        ///  This function checks whether the required application is installed on the system or not.
        /// </summary>
        private bool CheckInstalledApplication(string appName, string progID, string extension)
        {
            Type objClassType;
            try
            {
                // Resolves the ProgID to a COM class through the registry; null means no class is
                // registered and the user is told to install appName.
                objClassType = Type.GetTypeFromProgID(progID);
            }
            catch (NotImplementedException)
            {
                // Mono has no COM registry: no program is registered there.
                objClassType = null;
            }
            if (objClassType == null)
            {
                string message = "Please install " + appName + " to view '" + extension + "' files.";
                DRARINIX.LorlaLio.GeneralUI.ActivateErrorMsgWnd(null, "File Open", "Application not installed", message);
                return false;
            }
            try
            {
                // The instance is created only to prove that the class can be activated; a failure
                // returns false without any message.
                Object anObject = Activator.CreateInstance(objClassType);
                return true;
            }
            catch
            {
                return false;
            }
        }

        ///<summary>
        /// This function returns prog id required for different applications.
        ///</summary>
        ///<param name="extn">The extension of the application whose prog id is required</param>
        private Object GetProgId(string extn)
        {
            // The default value of HKEY_CLASSES_ROOT\<extn> holds the ProgID; environment names in
            // it are left unexpanded, and a missing key gives null.
            RegistryKey rk = Registry.ClassesRoot;
            rk = rk.OpenSubKey(extn);
            if (rk == null)
                return null;

            return rk.GetValue(String.Empty, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
        }

        /// <summary>
        /// Private, and set only by CopyFiletoTempFolder; read by ShowDocument, the Office branches
        /// and Dispose.
        /// </summary>
        private string TempFilename
        {
            set { m_tempfilename = value; }
            get { return m_tempfilename; }
        }


        ///<summary>
        /// This function saves the document of supplied file name
        ///</summary>
        ///<param name="SelectedFile">File name for corresponding where document is to be saved</param>
        ///<returns>Returns true if file is saved successfully</returns>
        public bool SaveAs(ref string SelectedFile, string SelVersion, string SelectedFileterText)
        {
            // if SelectedFile is null then return
            if (SelectedFile == null)
                return false;
            // Copy the file to SelectedFile
            if (!CopyFile(SelectedFile))
                return false;
            // Change the document state to normal
            if (DocumentState != DOCUMENTSTATE.NORMAL)
                DocumentState = DOCUMENTSTATE.NORMAL;
            // SourceFileName and SelectedFile are left unchanged here; only SaveLogic points the
            // document at the new file.
            return true;
        }

        private bool SaveLogic(string mode)
        {
            // Display save dialog box and get the the save file name
            string saveFileName = DisplaySaveAsDialog(mode, DOCUMENTTYPE.FORMAT);
            // A null name from the dialog means it was cancelled, and nothing is copied.
            if (saveFileName == null)
                return false;

            // Copy the file to saveFileName
            if (!CopyFile(saveFileName))
                return false;

            // Change the source file name
            SourceFileName = saveFileName;

            // Change the document state to normal
            if (DocumentState != DOCUMENTSTATE.NORMAL)
                DocumentState = DOCUMENTSTATE.NORMAL;
            return true;
        }

        private bool CopyFile(string saveFileName)
        {
            try
            {
                // The compare ignores case, so saving to the same path in other casing copies
                // nothing and still returns true.
                if (String.Compare(SourceFileName, saveFileName, true) != 0)
                {
                    File.Copy(SourceFileName, saveFileName, true);
                    // When the document is not in NORMAL state, the source is deleted after the
                    // copy, so the save works as a move.
                    if (DocumentState != DOCUMENTSTATE.NORMAL)
                        File.Delete(SourceFileName);
                }
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// This function updates document's buttons and other tool bar.
        /// </summary>
        public void UpdateDocumentTools()
        {
        }

        ///<summary>
        /// Print the document
        ///</summary>
        public void PrintDocument()
        {
            if (m_webBrowser != null)
            {
                string fileExtn = System.IO.Path.GetExtension(SourceFileName);
                // The match is case-sensitive: "report.DOC" gets the print preview rather than the
                // print dialog used for these handler-shown formats.
                switch (fileExtn)
                {
                    case ".doc":
                    case ".xps":
                    case ".ppt":
                    case ".pdf":
                    case ".docx":
                    case ".xls":
                    case ".xlsx":
                    case ".pptx":
                        m_webBrowser.ShowPrintDialog();
                        break;
                    default:
                        m_webBrowser.ShowPrintPreviewDialog();
                        break;
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_webBrowser != null)
                {
                    m_webBrowser.Visible = false;
                    // The browser is moved to a blank page and pumped until it is idle before it
                    // is disposed. This lets the hosted viewer unload, and CoFreeUnusedLibraries
                    // can then release its COM libraries. Elsewhere than Windows the browser has
                    // no engine (it stays busy) and there are no COM libraries: nothing to wait for.
                    m_webBrowser.Navigate("about:blank");                   
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        while (m_webBrowser.IsBusy) Application.DoEvents();
                        CoFreeUnusedLibraries();
                    }
                    // Disposed only after the wait above; clearing the field makes PrintDocument
                    // skip printing afterwards.
                    m_webBrowser.Dispose();
                    m_webBrowser = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs for both disposing values; File.Exists gives false for a null TempFilename, so
            // nothing is deleted when no copy was made, and any deletion error is ignored.
            try
            {
                if (File.Exists(TempFilename))
                    Directory.Delete(Path.GetDirectoryName(TempFilename), true);
            }
            catch (Exception)
            { }
            // Base disposal comes last, after the browser and the temp folder have been dealt
            // with.
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.m_webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // m_webBrowser
            // 
            this.m_webBrowser.AllowWebBrowserDrop = false;
            this.m_webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_webBrowser.Location = new System.Drawing.Point(2, 2);
            this.m_webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_webBrowser.Name = "m_webBrowser";
            this.m_webBrowser.Size = new System.Drawing.Size(920, 613);
            this.m_webBrowser.TabIndex = 0;
            // 
            // WebFormattedDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(924, 617);
            this.Controls.Add(this.m_webBrowser);
            this.Name = "WebFormattedDocument";
            this.ResumeLayout(false);
        }

    }
}
