/*
 * Exports a CAD document's model tree to other file formats, prints the view or saves it as an
 * image, drives the model-tree search box, and builds a tree copy whose solids become sheet
 * bodies. SaveSelectedFile renames the root to the new file name and calls ExportFile, which picks
 * a route from the output file's sub-type: a STANDALONE target goes through
 * HandleTessellatedFormatSave or a UIOp translation, a COLLECTION target through a UIOp
 * translation bracketed by a kernel mark, and any other target through an export DLL
 * (SaveAsOutPutType), a point-cloud writer or a project-file save. ExportFile returns 0 on success
 * and a non-zero code otherwise, and it can also throw. The instance members share m_MelveTorObj,
 * objInteropMgr and the OpenGL display control. CreateCopyOfTreeReplacingSolidsWithSheets walks
 * assemblies and parts, replaces each solid entity node with one node per sheet, and records the
 * new nodes so that CleanUpDuplicateTree can release them later.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

//Infragistics Library Namespace
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;
using DRARINIX.LorlaLio;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;
using DRARINIX.DisplayComponent;
using UnifiedInterop;
using UIOpAccess;
using DRARINIX.DraveTia;

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
#region Private Helper Methods

        /// <summary>
        /// Scans the writer XML's Conversion/Destination nodes for the first one whose first
        /// attribute equals outFileType, ignoring case, and writes the tree through the DLL named
        /// in its DLL child. It returns that call's status, or -1 when no destination matches.
        /// Example: "PARASOLID" with "part.x_b" gives output option 1 and version -1 when version
        /// is empty.
        /// </summary>
        static private int SaveAsOutPutType(string outFileType, string sFilterName, ICCEProgressDialog progress, ref string outputFileName, string version, DraveTia.CInteropMgr interopMgrObj, MelveTor.MelveTor l_MelveTorObj, FileItemNode rootnode, int OutPutFileType)
        {
            string dllname = string.Empty;

            int success = -1;

            XmlDocument xmlDoc = GeneralUtility.GetEsWriterXmlDocument();
            XmlNodeList cNodeList = xmlDoc.SelectNodes("Conversion/Destination");

            for (int i = 0; i < cNodeList.Count; i++)
            {
                XmlNode xNode = cNodeList[i];
                XmlAttributeCollection xAttrCol = xNode.Attributes;
                // Only the first attribute is read, so the type attribute must come first on each
                // Destination element.
                string destType = xAttrCol[0].Value;
                if (String.Compare(destType, outFileType, true) == 0)
                {
                    XmlNode dllNode = cNodeList[i].SelectSingleNode("DLL");
                    int iversion = -1;
                    if (version != String.Empty)
                    {
                        // Convert.ToInt16 throws for non-numeric text and overflows above 32767.
                        // An empty version stays -1.
                        iversion = Convert.ToInt16(version);
                    }
                    //For ACIS Text files and STL Text files outputfile options need to be set
                    int outputopt = 0;
                    dllname = dllNode.InnerText;

                    // Contains is case-sensitive and matches anywhere in the path, so an
                    // upper-case ".X_B" matches neither test and leaves the option at 0.
                    if (outFileType == "PARASOLID")
                    {
                        if (outputFileName.Contains(".x_b") || outputFileName.Contains(".xmt_bin"))
                        {
                            outputopt = 1;
                        }
                        else if (outputFileName.Contains(".x_t") || outputFileName.Contains(".xmt_txt"))
                        {
                            outputopt = 0;
                        }
                    }
                    else if (outFileType == "STLB" || outFileType == "STLT")
                    {
                        if (sFilterName.Contains("Text"))
                        {
                            outputopt = 0;
                        }
                        else
                        {
                            outputopt = 1;
                        }
                    }

                    // outputFileName is passed by ref, so any name the writer changes is the one
                    // the PARASOLID step below and the caller see.
                    success = SaveTreeToOutPutType(outputopt, iversion, dllname, progress, ref outputFileName, interopMgrObj, l_MelveTorObj, rootnode, OutPutFileType);

                    // This post-step runs whatever status the write returned.
                    if (outFileType == "PARASOLID")
                    {
                        SaveToParasolid(outputFileName);
                    }
                    // Returns at the first matching destination, so later entries with the same
                    // type are never tried.
                    return success;
                }
            }
            return success;
        }
        /// <summary>
        /// Writes the named file through PsUtility using a fixed version string.
        /// </summary>
        static public void SaveToParasolid(string outputFileName)
        {
            string version = "140"; // default for SaveAs

            PsUtility.SaveAsPSTypeFile(version, outputFileName);
        }

        #endregion // Private Helper Methods

        #region Protected Virtual Functions

        /// <summary>
        /// This method performs the standard SaveAs operation with the file name and the output format selected from the Combo box.
        /// </summary>
        /// <param name="sFilterName">output format selected in the Combo box</param>
        /// <param name="sVersionType">version selected in the Combo box.
        /// Required only for IGES - 5.1/5.3 ; STEP - AP 203/AP 214/AP 214 (Auto Design)/STEPAIM</param>
        /// <param name="saveFileName">file name to save as</param>
        /// <param name="errMsg">error message if the save fails</param>
        /// <returns>true if saves the file successfully, else false</returns>
        public bool SaveSelectedFile(string sFilterName, string sVersionType, ref string saveFileName, ref string errMsg)
        {
            // The new name without folder or extension becomes the assembly name, e.g.
            // "C:\out\bracket.step" gives "bracket".
            String assyName = Path.GetFileNameWithoutExtension(saveFileName);


            // Only standalone and quick-view documents are renamed, so the written root node and
            // startup component carry the new file's name.
            if (this.DocumentState == DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.STANDALONE ||
                this.DocumentState == DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.QUICKVIEW)
            {
                // Assumes the tree has at least one root node. A root that is not a
                // DRARINIXTreeNode casts to null here.
                DRARINIXTreeNode nodeFromTree = this.GetTree().Nodes[0] as DRARINIXTreeNode;
                nodeFromTree.AddInternalProperty(PROPERTY.NAME, assyName, UNITS.UNITNAME_UNSPECIFIED,
                                   VALUE_TYPE.STRING);
                EsDataObject startupObj = null;
                string startupComponentName = null;
                m_MelveTorObj.xmlmanager.GetStartUpObject(ref startupObj, ref startupComponentName);
                if (startupObj != null)
                    startupObj.SetComponentPartName(assyName);
            }

            int iRetval = 0;
            try
            {
                // The interop manager is created on first use and kept on the instance for later
                // exports.
                if (this.objInteropMgr == null)
                {
                    CreateInteropMgrObject();
                }


                // The first root node is the tree that every export route below writes.
                FileItemNode rootNode = this.GetTree().Nodes[0] as FileItemNode;

                if (this.MainApplication != null)
                {
                    isAppFromCmdLine = this.MainApplication.AppInvokationMethod;
                }
                string upPath = this.m_MelveTorObj.xmlmanager.GetDocumentFolderPath();
                bool remove_temp_node = false;
                List<EntityItemNode> listofnewNodes = null;

                // With a full licence this sets a static batch option, so NURBS conversion for
                // IGES stays on for every later export in the session.
                if ((this.MainApplication != null)
                    && (this.MainApplication.GetApplicationLicensing() == GeneralSettings.LicenseType.FULL))
                {
                    BatchSettings.m_BatchSettings.IGESOpt.ConvertAsNURBS = true;
                }

                // Passing false for the batch flag makes ExportFile create and own its progress
                // dialog, so null is given for progress. The -1 is handed on as the output file
                // type.
                iRetval = ExportFile(this.SourceFileName, ref saveFileName, sFilterName, sVersionType, this.objInteropMgr,
                                this.m_MelveTorObj, this.MdiParent, this.m_MelveTorObj.xmlmanager, rootNode, false, this.QuickViewMode, upPath, null, -1);

                if (remove_temp_node)
                {
                    CleanUpDuplicateTree(rootNode, listofnewNodes);
                }
            }
            catch
            {
                // If ExportFile threw, iRetval still holds 0 from before the call, and the message
                // is looked up for that code.
                errMsg = ErrorInfo.GetErrorMessage(iRetval);

                return false;
            }

            // ExportFile reports success as 0. Any other code, including -1 from an unmatched DLL
            // lookup, is turned into an error message.
            if (iRetval != 0)
            {
                errMsg = ErrorInfo.GetErrorMessage(iRetval);


                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Writes a file-item entry into the project XML for each value in the map whose location
        /// is non-empty. A null or empty map does nothing. Every value must be a FileItemObject,
        /// because the cast result is dereferenced without a check.
        /// </summary>
        internal static void CreateFileObjectProperties(MelveTor.MelveTor l_MelveTorObj, Hashtable NameObjectMap)
        {
            if (((NameObjectMap != null) &&
                (NameObjectMap.Count != 0)))
            {
                XMLManager xmlMgr = l_MelveTorObj.xmlmanager;

                IDictionaryEnumerator ienum
                    = NameObjectMap.GetEnumerator();

                while (ienum.MoveNext())
                {
                    DictionaryEntry entry = (DictionaryEntry)ienum.Current;

                    FileItemObject fileitemobj = entry.Value as FileItemObject;
                    string fname = fileitemobj.GetLocation();
                    //if the filelocation is empty...no need to add to the xml..
                    if (!(String.IsNullOrEmpty(fname)))
                    {
                        xmlMgr.AddFileItemObjectInfoToXML(fileitemobj);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves output and input file info and then takes one of three routes by the output
        /// sub-type: STANDALONE, COLLECTION, or otherwise a lookup of an export DLL. Each route
        /// closes the progress dialog it created before returning. The result is 0 on success or a
        /// non-zero translation or error code.
        /// </summary>
        public static int ExportFile(string inputFileName, ref string outputFileName, string sOutputFilterName,
            string OutputFileversion, DraveTia.CInteropMgr interopMgrObj, MelveTor.MelveTor l_MelveTorObj,
            Form mdiParent, XMLManager xmlMgr, FileItemNode rootnode, bool bIscalledformBatch, bool IsQuickview,
            string strupPath, ICCEProgressDialog progress, int OutPutFileType)
        {
            #region Determination of file types from opening file and saving file

            short outDocType = DOCUMENTTYPE.UNKNOWN;
            FILEINFO fileInfoOut = new FILEINFO();

            int iReturnVal = 1;

            // The filter name chosen in the dialog takes priority. When it is null, the type is
            // inferred from the output file's extension.
            if (sOutputFilterName != null)
            {
                fileInfoOut = FileDialogs.GetFileInfoFromFileType(sOutputFilterName);
            }
            else // based on outputfile extension (calling from cceconvert may be null)
            {
                FileDialogs.GetDoctypeFiletypeAndExtensions(outputFileName, fileInfoOut);
            }

            // Only the type and sub-type fields of fileInfoOut are used after this, so its
            // extension list is released.
            fileInfoOut.fileExtList.Clear();
            fileInfoOut.fileExtList = null;

            FILEINFO fileInfoIn = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(inputFileName, fileInfoIn);
            #endregion //Determination of file types
            #region File Exchange
            DRARINIXProgress ceProgressDlg = null;
            // An interactive call replaces any passed progress object with a new dialog. A batch
            // call keeps the caller's progress and leaves ceProgressDlg null, which is why every
            // ProcessCompleted call below checks the batch flag.
            if (!bIscalledformBatch)
            {
                ceProgressDlg = new DRARINIXProgress();
                ceProgressDlg.Owner = mdiParent;
                progress = ceProgressDlg;
            }

            if (fileInfoOut.eCadDocSubType == CADDOCSUBTYPE.STANDALONE)
            {
                if (!bIscalledformBatch)
                {
                    ceProgressDlg.Show();
                }

                List<IEntityItemNode> entityNodes = null;
                bool sel = rootnode.CollectEntityNodes(ref entityNodes);
                // The tessellated writer is used for a collection input outside quick view, or for
                // a tessellated input when CollectEntityNodes returned true. Example: a collection
                // opened in quick view skips it and goes to the UIOp translation.
                if ((!IsQuickview && (fileInfoIn.eCadDocSubType == CADDOCSUBTYPE.COLLECTION)) ||
                    ((fileInfoIn.eCadDocSubType == CADDOCSUBTYPE.TESSELLATED) && (sel != false)))
                {
                    bool isCGR = false;
                    if (fileInfoOut.eFileType == "CGR")
                        isCGR = true;

                    iReturnVal = HandleTessellatedFormatSave(fileInfoOut.eFileType, outputFileName, sOutputFilterName,
                                                         isCGR, progress, OutputFileversion, interopMgrObj, l_MelveTorObj, rootnode, OutPutFileType);
                }
                else
                {
                    int iversion_Es = 0;

                    // A non-empty version must be numeric or Convert.ToInt32 throws. An empty or
                    // null version gives 0.
                    if (!string.IsNullOrEmpty(OutputFileversion))
                        iversion_Es = Convert.ToInt32(OutputFileversion);

                    AccessUIOpIntegrationTranslation accUniOpIntegration = new AccessUIOpIntegrationTranslation();
                    accUniOpIntegration.SaveEsTreeToFileViaUIOp(l_MelveTorObj, rootnode,
                                                                ref outputFileName, fileInfoOut.eFileType, iversion_Es);

                    // The translator's status becomes the return code, with 0 meaning success.
                    iReturnVal = accUniOpIntegration.TranslationStatus;

                    accUniOpIntegration = null;
                }

                if (entityNodes != null)
                {
                    entityNodes.Clear();
                    entityNodes = null;
                }

                if (!bIscalledformBatch)
                {
                    ceProgressDlg.ProcessCompleted();
                }
                ceProgressDlg = null;
                return iReturnVal;
            }
            if (fileInfoOut.eCadDocSubType == CADDOCSUBTYPE.COLLECTION)
            {
                // Here the version string is parsed without a check. Convert.ToInt32 gives 0 for
                // null but throws FormatException for an empty string.
                int isNURBSCopy = System.Convert.ToInt32(OutputFileversion);

                bool blatchSettings = false;
                // A kernel session is started only for a native input when none is valid.
                // blatchSettings records that this method owns the session and must stop it.
                if ((fileInfoIn.eCadDocSubType == CADDOCSUBTYPE.NATIVE) && !PsUtility.IsParasolidSessionValid())
                {
                    ParasolidKernel.CreateKernelObject();
                    blatchSettings = true;
                }
                int outfileToken = 0;

                // A mark token is taken before the save. GotoPmark then DeletePMark, with the same
                // token and in that order, follow the save.
                PsUtility.CreatePMark(ref outfileToken);

                //Saving to COLLECTION i.e ESPRT
                AccessUIOpIntegrationTranslation accUniOpIntegration
                                                             = new AccessUIOpIntegrationTranslation();
                accUniOpIntegration.SaveEsTreeToFileViaUIOp(l_MelveTorObj, rootnode, ref outputFileName,
                                                                fileInfoOut.eFileType, isNURBSCopy);
                iReturnVal = accUniOpIntegration.TranslationStatus;

                accUniOpIntegration = null;

                PsUtility.GotoPmark(outfileToken);
                PsUtility.DeletePMark(outfileToken);
                // A session started above is stopped. A session that already existed is left
                // running.
                if (blatchSettings)
                {
                    ParasolidKernel.StopSession();
                }

                if (!bIscalledformBatch)
                {
                    ceProgressDlg.ProcessCompleted();
                }
                ceProgressDlg = null;
                return iReturnVal;
            }
            // Input file info is not needed on the DLL route, so its extension list is released
            // here.
            if (fileInfoIn != null && fileInfoIn.fileExtList != null)
            {
                fileInfoIn.fileExtList.Clear();
                fileInfoIn.fileExtList = null;
            }
            fileInfoIn = null;

            // GetExportDllName also sets outDocType. A null result sends control to the
            // point-cloud and project-file cases below.
            string dllName = GetExportDllName(inputFileName, outputFileName, ref outDocType);
            // Invalid characters are stripped before the name is used to build a FileInfo and a
            // temporary name.
            inputFileName = DRARINIX.EnSuiteUIUtility.FileDialogs.RemoveInvalidCharacters(inputFileName);

            FileInfo tmpImageFileInfo = new FileInfo(inputFileName);
            string fileName = null;
            if (!tmpImageFileInfo.Exists)
            {
                // The TEMP path is given a trailing backslash before names are appended to it.
                // TEMP is Windows' variable; elsewhere the system's temporary folder is used.
                string path = Environment.GetEnvironmentVariable("TEMP") ?? Path.GetTempPath();
                if (!path.EndsWith("\\"))
                    path += "\\";
                string newpath = Path.GetFullPath(path);

                // Hour, minute and millisecond are appended without padding. Example: "gear.prt"
                // at 9:05 and 7 ms gives "<TEMP>\gear957.x_b".
                DateTime dtValue = DateTime.Now;
                fileName = newpath + Path.GetFileNameWithoutExtension(inputFileName) +
                               dtValue.Hour.ToString() + dtValue.Minute.ToString() + dtValue.Millisecond.ToString() + ".x_b";
            }
            // Without an export DLL only two outputs are handled here, a point cloud and an
            // .ES3D/.es3d project file. Any other target returns -3019; when a DLL name is found
            // the tree is written through that DLL (SaveAsOutPutType).
            if (dllName == null)
            {
                // SaveAsCloudFile receives ceProgressDlg, which is null on a batch call.
                if (fileInfoOut.eFileType == "CLOUD")
                {
                    return SaveAsCloudFile(inputFileName, ref outputFileName, ceProgressDlg, l_MelveTorObj, mdiParent, rootnode);
                }

                // Only an all-upper or all-lower extension matches. A mixed-case ".Es3d" falls to
                // the unsupported branch and returns -3019.
                if (outputFileName.Contains(".ES3D") || outputFileName.Contains(".es3d"))
                {
                    // The in-memory project is saved through the XML manager first, and then the
                    // project file is written using the document folder path.
                    if (xmlMgr != null)
                        xmlMgr.SaveProject();
                    try
                    {
                        DocFileManager.SaveAsProjectFile(outputFileName, strupPath);
                    }
                    catch (System.Exception ex)
                    {
                        // The progress dialog is closed before the exception is rethrown, so a
                        // failed save does not leave it open.
                        if (!bIscalledformBatch)
                        {
                            ceProgressDlg.ProcessCompleted();
                        }
                        throw ex;
                    }

                    if (!bIscalledformBatch)
                    {
                        ceProgressDlg.ProcessCompleted();
                    }
                    ceProgressDlg = null;
                    return 0;
                }
                else
                {
                    if (!bIscalledformBatch)
                    {
                        ceProgressDlg.ProcessCompleted();
                    }
                    ceProgressDlg = null;
                    iReturnVal = -3019;//Unsupported Conversion type : non tessellated cad files to more than 2 level structure.

                    return iReturnVal;
                }
            }
            else
            {
                // This route uses progress, which is the new dialog on an interactive call or the
                // caller's object in batch.
                iReturnVal = SaveAsOutPutType(fileInfoOut.eFileType, sOutputFilterName, progress, ref outputFileName, OutputFileversion,
                                              interopMgrObj, l_MelveTorObj, rootnode, OutPutFileType);
                if (!bIscalledformBatch)
                {
                    ceProgressDlg.ProcessCompleted();
                }
                ceProgressDlg = null;
                return iReturnVal;
            }
            #endregion // File Exchange
        }

        /// <summary>
        /// Returns true without asking when the input is already a point cloud, leaving
        /// cloudDensity unchanged. Otherwise it shows a modal density dialog owned by mdiParent: OK
        /// stores the chosen density and returns true, and any other result returns false.
        /// </summary>
        private static bool GetCloudFileDensity(string inputFile, Form mdiParent, ref DRARINIXCloudPntDensity cloudDensity)
        {
            PointCloudUnits frmCloudDensity = null;
            FILEINFO estypeInfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(inputFile, estypeInfo);
            if (estypeInfo.eDocType == (UInt32)DOCUMENTTYPE.POINTCLOUD)
            {
                return true;//no need to query for resolution
            }
            frmCloudDensity = new PointCloudUnits("Point Cloud", PointCloudUnits.POINTCLOUDDLGTYPE.SAVE_FROMCAD);
            frmCloudDensity.Owner = mdiParent;

            // The input's file info is cleared once its document type has been checked.
            estypeInfo.Clear();
            if (frmCloudDensity.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cloudDensity = frmCloudDensity.CLOUD_DENSITY;
                return true;
            }
            frmCloudDensity.Dispose();
            frmCloudDensity = null;
            return false;
        }

        /// <summary>
        /// Determines the output format from the selection by the user in "Save As" dialog box. 
        /// Based on the selected document type it retrieves the ".dll"  to use for Step File Export.
        /// </summary>
        /// <param name="indocType">Selected file Type</param>
        /// <param name="outdocType">Desired file Type</param>
        /// <returns>dll file name to use for file export</returns>
        public static string GetExportDll(string indocType, string outdocType)
        {
            XmlDocument xmlDoc = GeneralUtility.GetEsConvertXmlDocument();
            XmlNodeList cNodeList = xmlDoc.SelectNodes("Conversion/Source");

            for (int i = 0; i < cNodeList.Count; i++)
            {
                XmlNode xNode = cNodeList[i];
                XmlAttributeCollection xAttrCol = xNode.Attributes;
                string strSource = xAttrCol[0].Value;
                if (String.Compare(strSource, indocType, true) == 0)
                {
                    XmlNode dNode = cNodeList[i].SelectSingleNode("Destination");
                    XmlAttributeCollection dAttrCol = dNode.Attributes;
                    string strDest = dAttrCol[0].Value;
                    if (String.Compare(strDest, outdocType, true) == 0)
                    {
                        XmlNode sNode = cNodeList[i].SelectSingleNode("Destination/STEP/DLL");
                        return sNode.InnerText;
                    }
                }
            }
            return null;
        }
        #endregion // Protected Virtual Functions

        #region IPrintableDocument Members

        /// <summary>
        /// Both branches send pages through printDlg_PrintPage. From the file explorer the view is
        /// set to a standard direction and printed directly without a dialog; otherwise a modal
        /// print dialog is shown. MainApplication must be set.
        /// </summary>
        public void PrintDocument()
        {
            if (this.MainApplication.AppInvokationMethod != APPLICATIONINVOCATION.FILE_EXPLORER)
            {
                DRARINIXPrintDialog dlg = new DRARINIXPrintDialog();
                dlg.DocumentName = Path.GetFileName(this.SourceFileName);
                dlg.PrintPage += printDlg_PrintPage;
                dlg.ShowDialog(this);
            }
            else
            {
                System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument();
                document.DocumentName = Path.GetFileName(this.SourceFileName);
                document.PrintPage += printDlg_PrintPage;
                if (this.DisplayControl != null)
                {
                    // The standard view is set and redrawn before printing so the printed page
                    // shows that view.
                    this.DisplayControl.SetStandardView(StandardViewDirection.eADJUST_NAX_ZAX);
                    this.DisplayControl.RefreshDisplay();
                }
                document.Print();
            }
        }

        private void printDlg_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each page is drawn from the current display control.
            CCECADDocumentUtilities.DrawPrintDocument(sender, e, this.DisplayControl);
        }
        #endregion // IPrintableDocument Members

        /// <summary>
        /// Writes the current OpenGL view to SaveAsFileName. Files with an .esimg extension go
        /// through a temporary bitmap and an IMAGE document; all others are written directly with
        /// Bitmap.Save.
        /// </summary>
        public void SaveAsImageFile(string SaveAsFileName)
        {
            // The extension is lower-cased first, so "shot.ESIMG" also takes the image-document
            // route.
            bool bIsES = (Path.GetExtension(SaveAsFileName).ToLower() == ".esimg");

            if (this.MainApplication.AppInvokationMethod == APPLICATIONINVOCATION.FILE_EXPLORER)
            {
                this.DisplayControl.SetStandardView(StandardViewDirection.eADJUST_NAX_ZAX);
            }

            // The display is redrawn before capture so the bitmap reflects the current view.
            this.DisplayControl.RefreshDisplay();

            Bitmap image = (this.displayControl as OpenGlDisplayControl).GetDocumentBitMap();

            if (!bIsES)
            {
                image.Save(SaveAsFileName);
            }
            else
            {
                // GetTempFileName supplies a unique base name, e.g. "tmp1A2B.tmp" gives "<temp
                // path>tmp1A2B.bmp". GetTempPath ends with a separator, so plain concatenation
                // forms a valid path.
                string tmpName = Path.GetTempFileName();
                string tmpBmpfileName = Path.GetTempPath() + Path.GetFileNameWithoutExtension(tmpName) + ".bmp";
                image.Save(tmpBmpfileName);

                object sourceFileInfo;
                sourceFileInfo = new object[] { tmpBmpfileName, DOCUMENTSTATE.STANDALONE };
                // A standalone IMAGE document is opened on the bitmap, and its SaveAs writes the
                // .esimg target. The document is closed before the temporary bitmap is deleted.
                IDocument doc = this.MainApplication.CreateDocument(DOCUMENTTYPE.IMAGE, sourceFileInfo);
                (doc as IFormatDocument).SaveAs(ref SaveAsFileName);
                doc.CloseDocument();
                File.Delete(tmpBmpfileName);
            }
        }

        /// <summary>
        /// The rendering context is made current before any display-list removal. File and assembly
        /// nodes are handled children first, then the node itself: entity and display items leave
        /// the display list, and any node implementing ITreeNodeInterface has its data deleted.
        /// </summary>
        protected void DeleteTreeData(DRARINIXTreeNode node)
        {
            (this.displayControl as OpenGlDisplayControl).MakeRenderingContextCurrent();

            if (node.GetNodeType() == NODETYPE.FILE || node.GetNodeType() == NODETYPE.ASSEMBLY)
            {
                for (int index = 0; index < node.Nodes.Count; index++)
                {
                    DeleteTreeData(node.Nodes[index] as DRARINIXTreeNode);
                }
            }
            ITreeNodeInterface currnode = node as ITreeNodeInterface;
            if (node is EntityItemNode || node is DisplayItemNode)
            {
                RemoveNodeFromDisplayList(node);
            }
            if (currnode != null)
            {
                currnode.DeleteNodeData();
            }
        }

        private void EntitiesDropDownBtn_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // A sender that is not a drop-down button is ignored. Only enabled buttons get the
            // hover colours.
            Infragistics.Win.Misc.UltraDropDownButton dropDownButton = sender as Infragistics.Win.Misc.UltraDropDownButton;
            if (dropDownButton == null)
            {
                return;
            }
            if (dropDownButton.Enabled == true)
            {
                dropDownButton.Appearance.BackColor = Color.Silver;
                dropDownButton.Appearance.BackColor2 = Color.FromArgb(255, 224, 224, 224);
                dropDownButton.Appearance.BackGradientStyle = GradientStyle.VerticalBump;
            }
        }

        private void EntitiesDropDownBtn_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // An enabled button is restored to its resting gradient and border when the pointer
            // leaves it.
            Infragistics.Win.Misc.UltraDropDownButton dropDownButton = sender as Infragistics.Win.Misc.UltraDropDownButton;
            if (dropDownButton == null)
            {
                return;
            }
            if (dropDownButton.Enabled == true)
            {
                dropDownButton.Appearance.BackColor = Color.FromArgb(255, 192, 128);
                dropDownButton.Appearance.BackColor2 = Color.FromArgb(255, 224, 192);
                dropDownButton.Appearance.BackGradientStyle = GradientStyle.GlassTop50;
                dropDownButton.Appearance.BorderColor3DBase = Color.FromArgb(64, 64, 64);
            }
        }


        private void EntitiesDropDownBtn_Click(object sender, System.EventArgs e)
        {
            ultraToolTipManager1.ToString();
        }

        private void drarinixSearchEditBox_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            // Clears the search results, hides the result list and shrinks the panel back to its
            // single-row height of 29. It then clears tree selection and redraws so highlighted
            // entities return to their own colour, and restores the Go button image.
            this.ClearSearchEntityCollection();

            drarinixSearchEditBox.Text = string.Empty;

            //to hide the listview
            this.drarinixEntityListView.Visible = false;

            //need to remove the focus. else edit mode will not be reset again.
            drarinixSearchEditBox.AlwaysInEditMode = false;

            this.searchPanel.Size = new System.Drawing.Size(202, 29);
            CCECADDocumentUtilities.ClearSelectedTreeNodes(this.GetTree());
            // Refreshing the display, so that the highlighted entities are Reshaded to Original Color
            this.RefreshDisplay();

            this.drarinixSearchEditBox.ButtonsRight[0].Appearance.Image = this.imageList1.Images["Go.png"];
        }

        /// <summary>
        /// Every text change clears the previous results and selection before searching again. On
        /// the first non-empty text the list is shown, the edit box moves below it (edit at y 73,
        /// list at y 5) and the panel grows to 97. Empty text restores the single-row layout (edit
        /// at y 5) and disables the button.
        /// </summary>
        private void drarinixSearchEditBox_TextChanged(object sender, System.EventArgs e)
        {
            this.ClearSearchEntityCollection();
            this.ClearSelectedEntities();
            bool hasValidEntity = false;
            if (!string.IsNullOrEmpty(this.drarinixSearchEditBox.Text))
            {
                if (!this.drarinixEntityListView.Visible)
                {
                    this.drarinixEntityListView.Visible = true;
                    this.drarinixSearchEditBox.AlwaysInEditMode = true;
                    this.drarinixSearchEditBox.ButtonsRight[0].Appearance.Image = this.imageList1.Images["Close.gif"];
                    this.drarinixSearchEditBox.ButtonsRight[0].Enabled = true;

                    //Adjust the bounds, so that the edit displays above the list and list is seen below.
                    this.drarinixSearchEditBox.Location = new System.Drawing.Point(4, 73);
                    this.drarinixEntityListView.Location = new System.Drawing.Point(4, 5);

                    //Adjust the Panel Height
                    this.searchPanel.Size = new System.Drawing.Size(202, 97);
                }

                // SearchEntityAddToList reports whether any entity matched. With no match, the
                // tree selection is cleared below.
                hasValidEntity = this.SearchEntityAddToList(this.drarinixSearchEditBox.Text);

                this.drarinixSearchEditBox.Focus();
            }
            else
            {
                this.drarinixEntityListView.Visible = false;
                this.drarinixSearchEditBox.AlwaysInEditMode = false;

                this.drarinixSearchEditBox.Location = new System.Drawing.Point(4, 5);
                this.drarinixEntityListView.Location = new System.Drawing.Point(4, 30);
                //Adjust the Panel Height
                this.searchPanel.Size = new System.Drawing.Size(202, 29);
                this.drarinixSearchEditBox.AlwaysInEditMode = false;

                this.drarinixSearchEditBox.ButtonsRight[0].Appearance.Image = this.imageList1.Images["Go.png"];
                this.drarinixSearchEditBox.ButtonsRight[0].Enabled = false;

                hasValidEntity = false;
            }
            if (!hasValidEntity)
            {
                CCECADDocumentUtilities.ClearSelectedTreeNodes(this.GetTree());
                // Refreshing the display, so that the highlighted entities are Reshaded to Original Color
                this.RefreshDisplay();
            }
        }

        private void drarinixSearchEditBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the box keeps it in edit mode. The mouse-leave handler resets this when the
            // text is empty.
            this.drarinixSearchEditBox.AlwaysInEditMode = true;
        }

        /// <summary>
        /// Restores the edit mode if there is text. If not resets the edit mode.
        /// If not doesnot show the highlighted edit control and sets the background
        /// is same as the panne background.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarinixSearchEditBox_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.drarinixSearchEditBox.Text))
            {
                this.drarinixSearchEditBox.AlwaysInEditMode = true;
                return;
            }

            this.drarinixSearchEditBox.AlwaysInEditMode = false;
        }

        /// <summary>
        /// This method creates new fileitem,Assembly,part and sheet nodes.Also creates solids entities in Sheets.
        /// </summary>
        /// <param name="NodetobeTesselated"></param>
        /// <param name="ListofNewNodesCreated"></param>
        /// <returns></returns>
        private MelveTor.FileItemNode CreateCopyOfTreeReplacingSolidsWithSheets(MelveTor.FileItemNode NodetobeTesselated, ref List<EntityItemNode> ListofNewNodesCreated)
        {
            bool bNew = false;
            FileItemNode FileTessTreeNode = m_MelveTorObj.CreateNewFileNode((NodetobeTesselated.OriginalDataObject as FileItemObject).OBJECTNAME, NodetobeTesselated.Variant.GetVariantName(), ref bNew)
                                                        as FileItemNode;
            FileTessTreeNode.Text = (FileTessTreeNode.OriginalDataObject.TreeNodes[0] as FileItemNode).Text;//Set to node text from obj tree text (org file name)
            short assemblyrFlag = FileTessTreeNode.GetIsAssembly();
            if (assemblyrFlag == -1)// true
            {
                TraverseAssembly(FileTessTreeNode, ref ListofNewNodesCreated);
            }
            else
            {
                TraversePart(FileTessTreeNode, ref ListofNewNodesCreated);
            }
            return FileTessTreeNode;
        }

        private void TraverseAssembly(MelveTor.FileItemNode AssmFileNode, ref List<EntityItemNode> ListofNewNodesCreated)
        {
            // Only children that are file nodes are visited, and their text is reset from the
            // original object's first tree node. Sub-assemblies recurse and parts are converted,
            // so every part at any depth is reached.
            for (int i = 0, count = AssmFileNode.GetChildCount(); i < count; i++)
            {
                UnifiedInterop.ITreeNode childnode = AssmFileNode.GetChild(i);
                MelveTor.FileItemNode filenode = childnode as FileItemNode;
                if (filenode != null)
                {
                    filenode.Text = (filenode.OriginalDataObject.TreeNodes[0] as FileItemNode).Text;
                    short assemblyrFlag = filenode.GetIsAssembly();
                    if (assemblyrFlag == -1)// true
                    {
                        TraverseAssembly(filenode, ref ListofNewNodesCreated);
                    }
                    else
                    {
                        TraversePart(filenode, ref ListofNewNodesCreated);
                    }
                }
            }
        }

        private void TraversePart(FileItemNode partFileNode, ref List<EntityItemNode> ListofNewNodesCreated)
        {
            // GetNodesOfTypes collects PART-type nodes with the recursive flag set. Only those
            // whose data subtype is Solids are kept for conversion.
            List<UnifiedInterop.NODETYPE> lstnodetype = new List<NODETYPE>(1);
            lstnodetype.Add(NODETYPE.PART);
            Dictionary<MelveTor.DRARINIXTreeNode, NODETYPE> solidnodeList = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            partFileNode.GetNodesOfTypes(lstnodetype, true, ref solidnodeList);
            lstnodetype.Clear();

            Dictionary<MelveTor.DRARINIXTreeNode, NODETYPE>.Enumerator ienumsolids = solidnodeList.GetEnumerator();
            List<EntityItemNode> solidEsnodes = new List<EntityItemNode>(solidnodeList.Count);
            while (ienumsolids.MoveNext())
            {
                EntityItemNode entnode = ienumsolids.Current.Key as EntityItemNode;
                ESDATASUBTYPE esDataSubtype = entnode.GetEsDataSubtype();
                if (esDataSubtype == ESDATASUBTYPE.Solids)
                {
                    solidEsnodes.Add(entnode);
                }
            }
            solidnodeList.Clear();
            ConvertSolidToSheets(partFileNode, solidEsnodes, ref ListofNewNodesCreated);
        }

        /// <summary>
        /// For each solid node, one new PART node is created per sheet from its body, named "Sheet
        /// 1", "Sheet 2" and so on. Numbering restarts for each solid, so two solids both yield a
        /// "Sheet 1". The solid's data is then deleted and the node removed from its original
        /// parent.
        /// </summary>
        private void ConvertSolidToSheets(FileItemNode partFileNode, List<EntityItemNode> InputSolidEntityNodes, ref List<EntityItemNode> ListofNewNodesCreated)
        {
            List<int> ListofSheets = null;
            if (InputSolidEntityNodes.Count > 0)
            {
                foreach (var item in InputSolidEntityNodes)
                {
                    int t3dEntity = item.GetOriginalBody();
                    // GetSheetsFromSolid fills ListofSheets for the current body. Its count sets
                    // how many sheet nodes are made for this solid.
                    PsUtility.GetSheetsFromSolid(t3dEntity, ref ListofSheets);
                    for (int didx = 0; didx < ListofSheets.Count; didx++)
                    {
                        bool bNew = false;
                        EntityItemNode displayItemNode = m_MelveTorObj.CreateNewNode(partFileNode, NODETYPE.PART, "Sheet " + (didx + 1), ref bNew)
                                                       as EntityItemNode;
                        displayItemNode.AddEntity((uint)ListofSheets[didx]);
                        displayItemNode.Text = "Sheet " + (didx + 1);
                        displayItemNode.AddInternalProperty(PROPERTY.NAME, displayItemNode.Text, UNITS.UNITNAME_UNSPECIFIED, VALUE_TYPE.STRING);
                        ListofNewNodesCreated.Add(displayItemNode);
                    }

                    item.DeleteNodeData();
                    item.OriginalParent.Nodes.Remove(item);
                }
            }
            //Am not allowing it to be used for the second time,(to avoid getting wrong display item)
            InputSolidEntityNodes.Clear();
        }

        private void CleanUpDuplicateTree(ITreeNode root, List<EntityItemNode> ListofNewNodesCreated)
        {
            // Children are cleaned first, so each node's data is deleted after all of its
            // descendants'. A SMARTSOLID node that is in the new-nodes list is also removed from
            // its parent file node's data object. Every node must implement ITreeNodeInterface,
            // and such an entity's parent must be a FileItemNode.
            for (int i = 0, count = root.GetChildCount(); i < count; i++)
            {
                ITreeNode childnode = root.GetChild(i);
                CleanUpDuplicateTree(childnode, ListofNewNodesCreated);
            }

            EntityItemNode entNode = root as EntityItemNode;

            if ((entNode != null) &&
                (entNode.GetEsDataSubtype() == ESDATASUBTYPE.SMARTSOLID))
            {
                if (ListofNewNodesCreated.Contains(entNode))
                {
                    EsDataObject parentObject = (entNode.Parent as FileItemNode).GetEsDataObject();
                    parentObject.RemoveESDataNodeInList(entNode.OriginalDataObject as DRARINIXDataObjects, NODETYPE.PART);
                }
            }

            (root as ITreeNodeInterface).DeleteNodeData();
        }

        /* Shows only the file items in the Model Tree, hiding all other nodes */

        private void ShowOnlyFileItemsInModelTree(DRARINIXTreeNode rootfilenode)
        {
            // Recurses only into file-type children and hides every other child at each level. The
            // node passed in and its file children stay visible.
            for (int index = 0; index < rootfilenode.Nodes.Count; index++)
            {
                DRARINIXTreeNode node = rootfilenode.Nodes[index] as DRARINIXTreeNode;
                if (node.GetNodeType() == NODETYPE.FILE) //Not interested in assemblies
                {
                    ShowOnlyFileItemsInModelTree(node);
                }
                else
                {
                    node.Visible = false;
                }
            }
        }
    }
}
