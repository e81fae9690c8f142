/*
 * Inserts CAD files as components into the document's assembly tree, and replaces missing
 * components with files the user locates. AddSelectedFileToTheNode validates the file, rejects
 * cyclic inserts, computes the placement transform, and passes control to InsertCADFiles.
 * InsertCADFiles either reuses an already processed file or calls TranslateInsertedFile, which
 * runs the external translation into the document's intermediate folder and reads the new object
 * back. ProcessMissingComponents asks for a replacement file and rejects cycles.
 * ProcessMissingComponentFile then translates the file or reuses a processed one, and
 * ProcessMissingComponentFromProcessedNode rebinds every node of the missing variant to it. All
 * paths share m_MelveTorObj and its xmlmanager, objInteropMgr, the tree and DisplayControl, and
 * finish by regenerating entities and fitting the view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using DRARINIX.LorlaLio;
using System.IO;
using DRARINIX.DisplayComponent;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.DraveTia;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using System.Xml;
using Infragistics.Win.Misc;

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase,IPrintableDocument
    {       
        /// <summary>
        /// Translates a file that has not been processed yet and builds its subtree into
        /// rootFileItemNode under selectedNode. Returns false on failure; when the translator
        /// itself fails, data objects it added are removed before the warning is shown.
        /// </summary>
        private bool TranslateInsertedFile(string sInputFileName, string fileType, DRARINIXProgress progress,
            DRARINIXTreeNode datumNode, double[,] parentTransCum, ref FileItemNode selectedNode, ref FileItemNode rootFileItemNode)
        {
            // Taken before translation so that, on failure, names in the later map but not in this
            // one can be treated as objects created by the failed run.
            Hashtable olddataObjmap = m_MelveTorObj.GetDataObjectMap();

            // Quick view asks for model number -1; otherwise the document's own ModelNumber is
            // passed to the interop manager.
            if (bIsQuickView)
                objInteropMgr.SetQuickViewAndModelNumberInfo(true, -1);
            else
                objInteropMgr.SetQuickViewAndModelNumberInfo(false, ModelNumber);

            // Read before translation because the translator's new object is expected at this
            // index: a count of 3 leads to the folder "Object3\dv1" below.
            int objIndexCount 
                = m_MelveTorObj.xmlmanager.GetObjectIndexCount();

            // The in-memory XML state is written out before the external translator works in the
            // same folder; it is read back with LoadBasicXmls on success.
            m_MelveTorObj.xmlmanager.SaveXmlFiles();
            m_MelveTorObj.xmlmanager.SaveFileAndObjectFolderMapXMLFile();

            string documentIntermFilesFolderPath 
                = m_MelveTorObj.xmlmanager.GetDocumentFolderPath();

            int objIndex = -1;

            // Licensing stays on unless the application reports PROCESS licensing; a null
            // MainApplication also leaves it on.
            bool bIsLicensing = true;
            if (MainApplication != null && ((MainApplication.GetApplicationLicensing() == GeneralSettings.LicenseType.PROCESS))) //if in patran mode
                bIsLicensing = false;

            UIOpAccess.AccessUIOpIntegrationTranslation AccessUIOpIntegrationTranslationObj
                = new UIOpAccess.AccessUIOpIntegrationTranslation(sInputFileName,
                documentIntermFilesFolderPath, progress, bIsQuickView, objIndex, bIsLicensing);
            // Invoke runs the whole translation synchronously; a negative TranslationStatus marks
            // failure.
            AccessUIOpIntegrationTranslationObj.Invoke();
            
            int translationStatus 
                = AccessUIOpIntegrationTranslationObj.TranslationStatus;
            Hashtable newdataObjmap = null;
            if (translationStatus < 0)
            {
                // The progress window is closed first so the warning below is not hidden behind
                // it.
                progress.ProcessCompleted();

                #region Erase The Node if the file has not been loaded.

                // Cleanup runs only when the map size changed; each new name that still has a data
                // object loses its file nodes and is then removed from the map.
                newdataObjmap = m_MelveTorObj.GetDataObjectMap();
                if (newdataObjmap.Count != olddataObjmap.Count)
                {
                    ICollection col = newdataObjmap.Keys;
                    IEnumerator colEnum = col.GetEnumerator();

                    while (colEnum.MoveNext())
                    {
                        string newObjName = colEnum.Current.ToString();
                        if (olddataObjmap.ContainsKey(newObjName)==false)
                        {
                            if (m_MelveTorObj.ContainsDataObject(newObjName))
                            {
                                DRARINIXItemObjects obj 
                                    = m_MelveTorObj.GetDataObject(newObjName);
                                if (obj.TreeNodes.Count > 0)
                                {
                                    // FileItemNodes are gathered into a separate list first, so
                                    // the deletions below do not walk obj.TreeNodes while it is
                                    // being changed.
                                    List<FileItemNode> fileNodes 
                                        = new List<FileItemNode>(obj.TreeNodes.Count);
                                    for (int j = 0; j < obj.TreeNodes.Count; j++)
                                    {
                                        FileItemNode fileNode = obj.TreeNodes[j] 
                                            as FileItemNode;
                                        if (fileNode != null)
                                        {
                                            fileNodes.Add(fileNode);
                                        }
                                    }
                                    foreach (FileItemNode item in fileNodes)
                                    {
                                        // The folder name is read before DeleteNodeData so it is
                                        // still available for removing the XML entry afterwards.
                                        string objFldName 
                                            = item.GetEsDataObject().GetObjectFolderName();
                                        item.DeleteNodeData();
                                        //we can remove the object from the xml
                                        //when the object having no instance
                                        if (item.OriginalDataObject == null)
                                        {
                                            m_MelveTorObj.xmlmanager.RemoveESDataObject(objFldName);
                                        }
                                    }
                                    fileNodes.Clear();
                                }

                                // The data object is removed from the map only after its nodes
                                // have been deleted.
                                m_MelveTorObj.RemoveDataObject(newObjName);
                            }
                        }
                    }
                }
                #endregion
                GeneralUI.ActivateWarningMsgWnd(this,
                    MainApplication.GetApplicationName(), "Insert Component", 
                    "Error opening '" + sInputFileName + "' file.");
                return false;
            }


            // After a successful translation the XML is reloaded and all objects re-read, so the
            // translator's output becomes visible to the exchange object.
            m_MelveTorObj.xmlmanager.LoadBasicXmls();
            m_MelveTorObj.ReadAllObjects();
            string ObjectFolderName = "Object" + objIndexCount.ToString()
                                      + "\\dv1";
            EsDataObject esdataObject = null;
            // Looks up the object at the expected folder; if none is found, the insert stops with
            // false.
            m_MelveTorObj.xmlmanager.GetEsObject(ObjectFolderName, ref esdataObject);
            if (esdataObject == null)
            {
                return false;
            }

            // The lower-cased file name without folder is passed as the object's name when the
            // subtree is built.
            string fileName = Path.GetFileName(sInputFileName).ToLower();

            // Builds the component subtree for the ES object's selected variant into
            // rootFileItemNode.
            m_MelveTorObj.ProcessObjectFromSelectedVariant(
                ref rootFileItemNode, objInteropMgr, progress, esdataObject, fileName);
            // InitializeVariables is called only when no datum node was supplied.
            if (datumNode == null)
            {
                rootFileItemNode.InitializeVariables();
            }
          
            // Places the new subtree with the cumulative transform computed earlier by
            // AssignTransformationToImportedFile.
            rootFileItemNode.SetTransformation_local(parentTransCum);

            // The node is attached to the tree first; AddCompToParentNode then records the
            // component in the parent's XML under the variant name.
            selectedNode.Nodes.Add(rootFileItemNode);
            rootFileItemNode.AddCompToParentNode(rootFileItemNode.Variant.GetVariantName());
            // Property objects are created for each file item object collected from the new
            // subtree, looked up through the current data-object map.
            Hashtable newFileItemObjectMap = new Hashtable();
            Hashtable dataObjMap = m_MelveTorObj.GetDataObjectMap();

            CollectFileItemObjectForProperties(rootFileItemNode,
                ref newFileItemObjectMap, dataObjMap);
            CreateFileObjectProperties(newFileItemObjectMap);
            return true;
        }

        /// <summary>
        /// Chooses between reusing a processed file and translating a new one, then creates the
        /// display item. Any exception closes progress, shows a warning and returns false.
        /// </summary>
        private bool InsertCADFiles(string sInputFileName, string fileType, DRARINIXProgress progress, 
            DRARINIXTreeNode datumNode, double[,] parentTransCum, ref FileItemNode selectedNode, 
            ref FileItemNode rootFileItemNode)
        {
            try
            {
                // The processed status is looked up by the input path in the document's XML.
                bool Is_Processed_File
                    = m_MelveTorObj.xmlmanager.GetProcessedFileStatus(sInputFileName);

                if (Is_Processed_File)
                {
                    if (!InsertProcessedFile(sInputFileName, progress,
                         datumNode, parentTransCum, ref selectedNode, ref rootFileItemNode))
                    {
                        return false;
                    }
                }
                else
                {
                    if (false == TranslateInsertedFile
                        (sInputFileName, fileType, progress, datumNode,
                        parentTransCum, ref selectedNode, ref rootFileItemNode)) { return false; }
                }

                // The display item is created on both paths, but only a freshly translated subtree
                // is tessellated here.
                rootFileItemNode.CreateDisplayItem();
                if (!Is_Processed_File)
                {
                    TesselateGivenNode(progress, rootFileItemNode);
                }
            }
            catch
            {
                // Closing progress here covers exceptions thrown anywhere in the insert, including
                // inside the translation.
                progress.ProcessCompleted();
                GeneralUI.ActivateWarningMsgWnd(this,
                    MainApplication.GetApplicationName(), "Insert Component", 
                    "Error opening '" + sInputFileName + "' file.");
                return false;
            }
            return true;
        }

       
        /// <summary>
        /// Returns true, after warning the user, when inserting the file under TreeNode would make
        /// a cycle. Example: inserting "C:\parts\Bracket.prt" under a node whose NODENAME is
        /// "bracket" matches case-insensitively and is rejected.
        /// </summary>
        bool IsCyclicAssembly(DRARINIXTreeNode TreeNode, string sInputFileName)
        {
            // Requires TreeNode.OriginalDataObject to be a FileItemObject; otherwise the cast
            // yields null and reading NODENAME throws.
            string strPartType = ((TreeNode.OriginalDataObject 
                as FileItemObject) as DRARINIXItemObjects).NODENAME;
            string fileName      = Path.GetFileNameWithoutExtension(sInputFileName);

            bool IsCyclicFile = false;
            if ((fileName != null) && (string.Compare(fileName, strPartType, true) == 0))
            {
                IsCyclicFile = true;
            }
            if (IsCyclicFile == false)
            {
                // Ancestors' locations are compared with the lower-cased input path;
                // CollectParentsLocationOfFileItem lower-cases them too. The node's own file is
                // covered by the name check above.
                List<string> parentFileLocationList = new List<string>();
                CollectParentsLocationOfFileItem(TreeNode as FileItemNode,
                    ref parentFileLocationList);
                if (parentFileLocationList.Count > 0 && parentFileLocationList.Contains(
                    sInputFileName.ToLower()))
                    IsCyclicFile = true;
            }
            if (IsCyclicFile == true)
            {
                GeneralUI.ActivateWarningMsgWnd(this, this.MainApplication.GetApplicationName(),
                            "Insert Component", "Creating cyclic assembly is not allowed");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Entry point for inserting a file under a tree node. Null arguments are ignored without a
        /// message, and every rejection returns without changing the tree.
        /// </summary>
        public void AddSelectedFileToTheNode(DRARINIXTreeNode TreeNode, string sInputFileName,
            DRARINIXTreeNode datumNode)
        {
            if (TreeNode!=null && sInputFileName!=null)
            {
                string fileType = "";
                CADDOCSUBTYPE subType = CADDOCSUBTYPE.SOLID;

                // ValidateInputFiles fills fileType and subType; an invalid file ends the call
                // here.
                if (!ValidateInputFiles(sInputFileName, ref fileType, ref subType))
                    return;

                if (objInteropMgr == null)
                    CreateInteropMgrObject();

                this.Invalidate(true);

                bool isCyclicFile = IsCyclicAssembly(TreeNode, sInputFileName);
                
                if (isCyclicFile == true)
                    return;


                // Progress is owned by the MDI parent and shown before the transform and insert.
                // Failure paths inside InsertCADFiles close it themselves.
                DRARINIXProgress progress = new DRARINIXProgress();
                progress.Owner = this.MdiParent;
                progress.Show();

                // The target must be a FileItemNode, since selectedNode is dereferenced below.
                FileItemNode selectedNode = TreeNode as FileItemNode;
                FileItemNode rootFileItemNode = null;
                
                double[,] parentTransCum = null;

                AssignTransformationToImportedFile(selectedNode, datumNode, ref parentTransCum);

                // Only SOLID and SHEETMETAL subtypes insert a file. Other subtypes leave
                // rootFileItemNode null, skip instancing and still mark the document modified and
                // regenerate.
                if (subType == CADDOCSUBTYPE.SOLID || subType == CADDOCSUBTYPE.SHEETMETAL)
                {
                    bool bIsSuccess = InsertCADFiles(
                        sInputFileName, fileType, progress, datumNode, parentTransCum,
                        ref selectedNode, ref rootFileItemNode);
                    if (!bIsSuccess)
                        return;
                }

                // The parent object is flagged as modified so its change is written on save.
                if (selectedNode.OriginalDataObject != null)
                    selectedNode.OriginalDataObject.ISMODIFIED = true;
                // MODIFIEDANDSAVED is kept as it is; any other state other than MODIFIED becomes
                // MODIFIED.
                if (DocumentState != DOCUMENTSTATE.MODIFIEDANDSAVED
                    && DocumentState != DOCUMENTSTATE.MODIFIED)
                {
                    DocumentState = DOCUMENTSTATE.MODIFIED;
                }
                // Every other tree node of the same data object that uses the same variant gets
                // its own instance of the new subtree. With a part used three times in one
                // variant, an insert under one shows under all three; a use with a different
                // variant is skipped.
                if (rootFileItemNode != null)
                {
                    MapTagWithNodes(rootFileItemNode);

                    ArrayList lstObjects = new ArrayList();
                    // lstObjects is the parent object's list of tree nodes and includes
                    // selectedNode itself, which the loop skips.
                    lstObjects = selectedNode.OriginalDataObject.TreeNodes;
                    for (int i = 0; i < lstObjects.Count; i++)
                    {
                        if (selectedNode != lstObjects[i])
                        {
                            if (string.Equals(selectedNode.Variant.GetVariantName(),
                                ((lstObjects[i] as FileItemNode).Variant.GetVariantName())))
                            {
                                // Each peer copy is built from rootFileItemNode and
                                // CreateInstance, then gets its own display item and tag mapping.
                                FileItemNode newFileNode
                                    = new FileItemNode(rootFileItemNode);
                                newFileNode.CreateInstance(rootFileItemNode, m_MelveTorObj);
                                ((FileItemNode)(lstObjects[i])).Nodes.Add(newFileNode);
                                newFileNode.CreateDisplayItem();
                                MapTagWithNodes(newFileNode);
                            }
                            


                        }
                    }
                }
                // The whole model is regenerated before the final progress message, so that added
                // instances are drawn before the view is fitted.
                ReGenerateAllEntities();

                progress.CustomizeStatusMessage("Processing completed", 
                    1, 1);
                progress.ProcessCompleted();
                DisplayControl.Fit();
                DisplayControl.RefreshDisplay();
            }
        }


        /// <summary>
        /// Replaces a missing component with a located file. Returns true when the replacement is
        /// done on either the processed or the translated path, and false when the file is rejected
        /// or translation fails. An exception warns and closes this document.
        /// </summary>
        bool ProcessMissingComponentFile(string locatedComponentFileName, FileItemNode MissingCompFileNode)
        {            
            // The file's type is classified from its name; a null file type, the INVALID subtype
            // and the PMI subtype are rejected with false.
            FILEINFO tempSettingObj = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(locatedComponentFileName,
                        tempSettingObj);

            if (tempSettingObj.eFileType == null ||
                tempSettingObj.eCadDocSubType == CADDOCSUBTYPE.INVALID ||
                tempSettingObj.eCadDocSubType == CADDOCSUBTYPE.PMI 
                )
            {
                return false;
            }
            if (objInteropMgr == null)
                CreateInteropMgrObject();

            this.Invalidate(true);

            CADDocumentBase CAD3dDataDoc = this;

            FILEINFO sourceFileInfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(CAD3dDataDoc.SourceFileName,
                        sourceFileInfo);

            if ((CAD3dDataDoc == null) && 
                (sourceFileInfo.eCadDocSubType != tempSettingObj.eCadDocSubType))
            {

                GeneralUI.ActivateWarningMsgWnd(this, this.MainApplication.GetApplicationName(),
                            "Missing Component", "Selected type of file is not supported");
                return false;
            }

            DRARINIXProgress progress = new DRARINIXProgress();
            progress.Owner = this.MdiParent;
            progress.Show();
            
            FileItemNode rootFileItemNode = null;
            // An already processed file is reused. This method returns true here whatever the
            // helper reports.
            bool Is_Processed_File
                = m_MelveTorObj.xmlmanager.GetProcessedFileStatus(locatedComponentFileName);

            if (Is_Processed_File)
            {
                ProcessMissingComponentFromAlreadyProcessedNode(locatedComponentFileName, 
                    MissingCompFileNode, progress);
                return true;
            }

            int objIndexCount;
            bool bIsLicensing;
            int objIndex;
            UIOpAccess.AccessUIOpIntegrationTranslation AccessUIOpIntegrationTranslationObj = null;
            int translationStatus;            

            try
            {
                //For some unknown reason, interop is not able to translate this type of file because of
                //USE_WITH_KERNEL and use_with_6 flags.
                if (tempSettingObj.eCadDocSubType == CADDOCSUBTYPE.PATHSANDPMI ||
                    QuickViewMode)
                {
                    // The model number is -1 in both branches, and the translator below receives
                    // bIsQuickView rather than this quick-view choice.
                    objInteropMgr.SetQuickViewAndModelNumberInfo(true, -1);
                }
                else
                    objInteropMgr.SetQuickViewAndModelNumberInfo(false, -1);

                // The XML is saved before the external translator writes into the document folder,
                // and reloaded on success.
                m_MelveTorObj.xmlmanager.SaveXmlFiles();
                m_MelveTorObj.xmlmanager.SaveFileAndObjectFolderMapXMLFile();

                // The object index count selects the folder "Object<count>\dv1" that is looked up
                // after translation.
                objIndexCount 
                    = m_MelveTorObj.xmlmanager.GetObjectIndexCount();                

                string documentIntermFilesFolderPath
                    = m_MelveTorObj.xmlmanager.GetDocumentFolderPath();
                objIndex = -1;

                bIsLicensing = true;
                if (MainApplication != null && ((MainApplication.GetApplicationLicensing() == GeneralSettings.LicenseType.PROCESS))) //if in patran mode
                    bIsLicensing = false;

                AccessUIOpIntegrationTranslationObj
                    = new UIOpAccess.AccessUIOpIntegrationTranslation(locatedComponentFileName,
                        documentIntermFilesFolderPath, progress, bIsQuickView, objIndex,
                        bIsLicensing);
                AccessUIOpIntegrationTranslationObj.Invoke();
               
                translationStatus
                    = AccessUIOpIntegrationTranslationObj.TranslationStatus;

                // A status of zero or more is success; the objects are re-read and the located
                // file's subtree is built into rootFileItemNode.
                if (translationStatus >= 0)
                {
                    m_MelveTorObj.xmlmanager.LoadBasicXmls();
                    string fileName = Path.GetFileName(locatedComponentFileName).ToLower();

                    m_MelveTorObj.ReadAllObjects();
                    string ObjectFolderName = "Object" + objIndexCount.ToString()
                                              + "\\dv1";
                    EsDataObject esdataObject = null;
                    m_MelveTorObj.xmlmanager.GetEsObject(ObjectFolderName, ref esdataObject);
                    // A located file of the missing one's name gets an object of its own: the
                    // missing object, to be replaced, gives up its name first.
                    if (m_MelveTorObj.GetDataObject(fileName) == MissingCompFileNode.OriginalDataObject)
                        m_MelveTorObj.RemoveDataObject(fileName);

                    // The subtree is built under the lower-cased file name, which was freed above
                    // when it belonged to the missing object.
                    m_MelveTorObj.ProcessObjectFromSelectedVariant(
                        ref rootFileItemNode, objInteropMgr, progress, esdataObject, fileName);
                }
                else
                {
                    string displayMsg = null;
                    string ApplicationName = MainApplication.GetApplicationName();
                    // -3014 gives an unsupported-version message with a help link, -3015 reports
                    // no entities of the selected type, and any other negative status gives a
                    // generic error.
                    if (translationStatus == -3014)
                    {
                        string applicationHelpPath = MainApplication.GetApplicationHelpUrlPath();

                        displayMsg = ApplicationName 
                            + " does not support version of the " + locatedComponentFileName
                            + " file. To check the details of version support, please go to Help click <a href=\"" + applicationHelpPath
                            + "?page=En_FileFormatsSupported.htm\">here</a>";
                    }
                    else if (translationStatus == -3015)
                    {
                        displayMsg = "There are no entities of selected type in the file. To view/change the entity filters for viewing the file, please go to Configure -> Settings -> Load Tab -> Process.";
                    }   
                    else
                    {
                        displayMsg = "Error opening '" + locatedComponentFileName + "' file.";
                    }
                                        
                    progress.ProcessCompleted();
                    // The warning is owned by the MDI parent, unlike the insert path, which uses
                    // this document.
                    GeneralUI.ActivateWarningMsgWnd(this.MdiParent, ApplicationName,
                                "Missing file", displayMsg);
                    return false;
                }


                // A successful translation that yields no root node falls through to return false.
                if (rootFileItemNode != null)
                {
                    // Each missing node receives an instance of the new subtree. Properties are
                    // then created, and the translated root itself is deleted; the missing nodes
                    // keep their own instances.
                    ProcessMissingComponentFromProcessedNode(rootFileItemNode, 
                        MissingCompFileNode, progress);

                    Hashtable newFileItemObjectMap = new Hashtable();
                    Hashtable dataObjMap = m_MelveTorObj.GetDataObjectMap();

                    CollectFileItemObjectForProperties(rootFileItemNode, 
                        ref newFileItemObjectMap, dataObjMap);
                    CreateFileObjectProperties(newFileItemObjectMap);

                    DeleteTreeData(rootFileItemNode);

                    ReGenerateAllEntities();

                    progress.CustomizeStatusMessage("Processing completed",
                        1, 1);
                    progress.ProcessCompleted();
             
                    DisplayControl.Fit();
                  
                    DisplayControl.Refresh();
                    return true;
                }
            }
            catch
            {
                progress.ProcessCompleted();
                GeneralUI.ActivateWarningMsgWnd(this.MdiParent, 
                    MainApplication.GetApplicationName(), "Missing file", 
                    "Error opening '" + locatedComponentFileName + "' file.");
                // After an exception the whole document is closed, not only the progress window.
                this.Close();
            }
            return false;
        }

        /// @FN SetExcludeStatusInMissing.
        /// @brief Sets the exclude status for the missing component node only if the previous missing
        /// component node's status was EXCLUDED.
        /// 
        /// @param[in] FileItemNode newlyCreatedNode -- The new FileItemNode for UI creation of subtree.
        /// @param[in] FileItemNode existingMissingNode -- The missing FileItemNode that we had cached.
        /// @param[in] DRARINIXProgress progress -- Progress for tesselating.
        /// @param[in out] bIsAnyMissedCompExcluded -- Whether any node that was missing is excluded.
        /// @return void.
        private void SetExcludeStatusInMissing(FileItemNode newlyCreatedNode, 
            FileItemNode existingMissingNode, ref DRARINIXProgress progress, 
            ref bool bIsAnyMissedCompExcluded)
        {
            // The exclusion flag is copied before branching, so ProcessExclude acts on the state
            // the node already had.
            newlyCreatedNode.ExcludedState = existingMissingNode.ExcludedState;

            if (newlyCreatedNode.ExcludedState)
            {
                // Excluded subtrees are not tessellated. The flag tells the caller to recompute
                // the tree's bounding box.
                RemoveExcldChildNodesFromMap();
                newlyCreatedNode.ProcessExclude();
                if (ShowExcludedNodesInTree == true)
                    newlyCreatedNode.Visible = true;
                
                bIsAnyMissedCompExcluded = true;
            }
            else
            {
                // If the previous status of the node was not Excluded, then we need to tesselate the
                // newly created subtree.
                TesselateGivenNode(progress, newlyCreatedNode);
            }            
        }

        /// @FN CollectParentsLocationOfFileItem()
        /// @brief Recursively collect the location of each FileItemNode's parent FileItemNode
        /// into a ParentsLocationList. Will store all location names in lower case.
        /// 
        /// @param[in] FileItemNode MissingFileItemNode -- The current node that we are starting iterating from.
        /// @param[in out] List<string> ParentsLocationList -- Receives the parent locations.
        /// 
        /// @return void
        private void CollectParentsLocationOfFileItem(FileItemNode MissingFileItemNode,
            ref List<string> ParentsLocationList)
        {
            // Recursion ends at a null node or at the first parent that is not a FileItemNode. The
            // start node's own location is never added. For A > B > C, starting at C yields
            // ["b-location", "a-location"] lower-cased, nearest first.
            if (MissingFileItemNode == null)
                return;

            FileItemNode parentFileItemNode = MissingFileItemNode.Parent as FileItemNode;
            if (parentFileItemNode == null)
                return;

            ParentsLocationList.Add(parentFileItemNode.GetLocation().ToLower());

            CollectParentsLocationOfFileItem(parentFileItemNode, ref ParentsLocationList);
        }
        /// <summary>
        /// Works on the tree's active node, which must be a FileItemNode. The location falls back
        /// to the object's OBJECTNAME when the node has none. The user is asked for a replacement
        /// file relative to the root file.
        /// </summary>
        public void ProcessMissingComponents()
        {
            FileItemNode missingCompFileNode = GetTree().ActiveNode as FileItemNode;
            FileItemObject fileItemObject = missingCompFileNode.OriginalDataObject as FileItemObject;
            string fileName = missingCompFileNode.GetLocation();
            if (fileName == null)
                fileName = fileItemObject.OBJECTNAME;

            FileItemNode rootFileItemNode = GetTree().ActiveNode.RootNode as FileItemNode;
            string rootFileName = rootFileItemNode.GetLocation();
           
            if (fileName != null && rootFileName != null)
            {
                string componentFileName = FileDialogs.GetMissingComponentFileName(fileName, rootFileName);
                if (componentFileName != null)
                {
                    string messageToShow;
                    // Choosing the root assembly's own file is rejected, using a case-insensitive
                    // comparison.
                    if(componentFileName.ToLower().CompareTo(rootFileName.ToLower())==0)
                    {
                        messageToShow = "A component cannot be added as a child to itself. Please select another component."; 
                        GeneralUI.ActivateWarningMsgWnd(this, this.MainApplication.GetApplicationName(), 
                                    "Missing file", messageToShow);
                        return;
                    }

                    List<string> parentFileLocationList = new List<string>();
                    bool isCyclicFile = false;
                    // The replacement applies to every node sharing the missing variant, so the
                    // ancestors of every tree node of the missing object are checked, not only the
                    // active one.
                    for(int i=0; i<fileItemObject.TreeNodes.Count; i++)
                    {
                        CollectParentsLocationOfFileItem(fileItemObject.TreeNodes[i] as FileItemNode,
                            ref parentFileLocationList);
                    }
                    if (parentFileLocationList.Contains(componentFileName.ToLower()))
                    {
                        messageToShow = "A component cannot be added as a child to itself. Please select another component.";
                        GeneralUI.ActivateWarningMsgWnd(this, this.MainApplication.GetApplicationName(),
                                        "Missing file", messageToShow);
                        return;
                    }

                    // A true result means the replacement was made, so the document and the
                    // missing object are marked modified. Here a MODIFIEDANDSAVED state also
                    // becomes MODIFIED.
                    isCyclicFile = ProcessMissingComponentFile(componentFileName, missingCompFileNode);

                    if (isCyclicFile == true)
                    {
                        if (DocumentState != DOCUMENTSTATE.MODIFIED)
                            DocumentState = DOCUMENTSTATE.MODIFIED;

                        missingCompFileNode.OriginalDataObject.ISMODIFIED = true;
                        
                    }
                }
            }
        }

        /// <summary>
        /// For each display node that is a PMIItemNode with a font handle, the font is bound to the
        /// display control's current DC and the node is redrawn. Other nodes, and a null or empty
        /// list, are skipped.
        /// </summary>
        public void TessellatePMINode(OpenGlDisplayControl displayControl)
        {
            if (displayControl.m_DisplayNodes != null
                && displayControl.m_DisplayNodes.Count > 0)
            {
                for (int displayNodesCount = 0;
                     displayNodesCount < displayControl.m_DisplayNodes.Count; displayNodesCount++)
                {
                    PMIItemNode pmiItemNode
                            = displayControl.m_DisplayNodes[displayNodesCount] as PMIItemNode;
                    if (pmiItemNode != null)
                    {
                        IEsFont fontHandle = pmiItemNode.GetDisplayFontHandle();
                        if (fontHandle != null)
                        {
                            fontHandle.SetCurrentDC(displayControl.DOCUMENTCURRENTDC);
                            pmiItemNode.ReDraw();

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns null for a null type list; otherwise it fills a node-to-type map by walking from
        /// the tree's first node with the flag set to true. This requires the tree to have at least
        /// one node.
        /// </summary>
        public Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> GetNodesOfTypes(
            List<UnifiedInterop.NODETYPE> typeList)
        {
            if (typeList == null)
                return null;
            DRARINIXTreeNode datumNode = GetTree().Nodes[0] as DRARINIXTreeNode;
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> map 
                = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
            datumNode.GetNodesOfTypes(typeList, true, ref map);
            return map;
        }

        /// <summary>
        /// Opens the component of the tree node in a document of its own: an open document of
        /// the component is brought forward instead (null is returned then); a new one is
        /// created from a copy of the node's data and becomes a child of this document.
        /// </summary>
        public IDocument OpenComponentFromTree(DRARINIXTreeNode treeNode)
        {
            if (treeNode == null)
                return null;
            string componentName = null;
            // GetOpenedDocument also fills componentName, which is needed below when no open
            // document exists.
            IDocument openedDocument = GetOpenedDocument(treeNode, ref componentName);
            if (openedDocument != null)
            {
                MainApplication.SetActiveDocument(openedDocument);
                return null;
            }
            // Only a FileItemNode with a non-empty component name gets a new document.
            if (string.IsNullOrEmpty(componentName) || !(treeNode is MelveTor.FileItemNode))
                return null;
            IDocument componentDocument = CreateNewDocWithFormatProcessor(componentName, treeNode);
            if (componentDocument != null)
            {
                // The child list is created on first use, and the new document links back to this
                // one through ParentDocument.
                if (this.CurrentChildDocuments == null)
                    this.CurrentChildDocuments = new ArrayList();
                this.CurrentChildDocuments.Add(componentDocument);
                (componentDocument as DocumentBase).ParentDocument = this as IDocument;
            }
            return componentDocument;
        }

        /// <summary>
        /// Builds a new document from the node's data. The format takes this document's type, and
        /// keeps this document as PreviousDocument only for CAD3D. Its exchange object receives
        /// copies made by CreateNewDocumentContents and processes them before the application
        /// creates the document. Requires existingNode to be a FileItemNode.
        /// </summary>
        private IDocument CreateNewDocWithFormatProcessor(string l_sOpenednodeName,
            DRARINIXTreeNode existingNode)
        {
            CAD3dFormat objnewFormat
                = new CAD3dFormat(l_sOpenednodeName);
            objnewFormat.FileInformation.eDocType = ((IDocument)this).GetDocumentType();
            if (((IDocument)this).GetDocumentType() == DOCUMENTTYPE.CAD3D)
            {
                objnewFormat.PreviousDocument = (IDocument)this;
            }
            if (MdiParent != null)
                objnewFormat.Owner = MdiParent;
            if (MainApplication != null)
                objnewFormat.Application = MainApplication;
            MelveTor.MelveTor exchangeObj = objnewFormat.GetExchangeObject();
            // The new format's progress window is shown on the MDI parent before contents are
            // copied and processed.
            objnewFormat.progress = new DRARINIXProgress();
            objnewFormat.progress.Owner = MdiParent;
            objnewFormat.progress.Show();

            exchangeObj.xmlmanager.LoadBasicXmls();
            MelveTor.FileItemNode selectedFileItemNode
                = existingNode as MelveTor.FileItemNode;
            // Contents come from the node's file item object and its ES data object, written into
            // the new exchange object after its basic XMLs are loaded.
            CreateNewDocumentContents(selectedFileItemNode.OriginalDataObject
                as MelveTor.FileItemObject, selectedFileItemNode.GetEsDataObject(), exchangeObj);
            objnewFormat.ProcessFileFromExtractedFolders();
            IDocument doc = MainApplication.CreateDocument(objnewFormat);
            string variantSelected = selectedFileItemNode.Variant.GetVariantName(); 
            if (!string.IsNullOrEmpty(variantSelected))
            {
                // The variant name is resolved to a model number; on -1 the format's model fields
                // stay unset.
                int modelNumber = GetModelNumberFromModelName(variantSelected, selectedFileItemNode.GetLocation());
                if (modelNumber != -1)
                {
                    objnewFormat.modelName = variantSelected;
                    objnewFormat.modelNumber = modelNumber;
                }
            }
            return doc;
        }

        /// <summary>
        /// Returns the position of variantName in the file's configuration list, using an exact,
        /// case-sensitive match. Example: a list ["Default","Long","Short"] and the name "Long"
        /// give 1. It returns -1 for an unknown file type, a null list or no match.
        /// </summary>
        private int GetModelNumberFromModelName(string variantName, string fileName)
        {
            int modelNum = -1;
            FILEINFO fileInfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(fileName, fileInfo);
            fileInfo.fileExtList.Clear();
            
            if (fileInfo.eFileType != null)
            {                
                string[] variantsList = null;
                int index = 0;
                int defaultVariant = -1;
                int modelNumber = 0;
                // GetConfigurationDetails fills all four ref values; only variantsList is used
                // here.
                UIOpAccess.AccessUIOpIntegrationTranslation.GetConfigurationDetails(fileName,
                    ref index, ref variantsList, ref defaultVariant, ref modelNumber);

                if (variantsList != null)
                {
                    for (int i = 0, length = variantsList.Length; i < length; i++)
                    {
                        if (variantName == variantsList[i])
                        {
                            modelNum = i;
                            break;
                        }
                    }

                    variantsList = null;

                }
            }
            return modelNum;
        }

        /// <summary>
        /// Reuses an object that is already processed: its name comes from the XML file map, and
        /// the node for variant "dv1" is taken, falling back to the object's first tree node. After
        /// rebinding, the model is regenerated and fitted. This method returns false on every path.
        /// </summary>
        bool ProcessMissingComponentFromAlreadyProcessedNode(string locatedComponentFileName,
            FileItemNode MissingCompFileNode, DRARINIXProgress progress)
        {
            string objectName = m_MelveTorObj.xmlmanager.GetDataObjectName(locatedComponentFileName);
            FileItemObject fileItemObject = m_MelveTorObj.GetDataObject(objectName) as FileItemObject;
            string varName = fileItemObject.GetVariant("dv1").GetVariantName();
            FileItemNode rootFileItemNode = fileItemObject.GetProcessedFileNode(varName);
            if (rootFileItemNode == null)
            {
                rootFileItemNode = fileItemObject.TreeNodes[0] as FileItemNode;
            }
            
            ProcessMissingComponentFromProcessedNode(rootFileItemNode, MissingCompFileNode, progress);

            ReGenerateAllEntities();

            progress.CustomizeStatusMessage("Processing completed",
                    1, 1);
            progress.ProcessCompleted();

            DisplayControl.Fit();
            DisplayControl.Refresh();
            return false;
        }
        /// <summary>
        /// Rebinds every node of the missing variant to the processed node's object, ES data and
        /// variant. The missing ES data object is removed from the XML first.
        /// </summary>
        private void ProcessMissingComponentFromProcessedNode(FileItemNode processedFileNode, 
            FileItemNode MissingCompFileNode, DRARINIXProgress progess)
        {
            m_MelveTorObj.xmlmanager.RemoveESDataObject(MissingCompFileNode.GetEsDataObject().GetObjectFolderName());

            FileItemObject missingFileItemObject = MissingCompFileNode.OriginalDataObject as FileItemObject;
            string strLocation = MissingCompFileNode.GetLocation();
            DesignVariant missingComponentVariant = MissingCompFileNode.Variant;
            // A snapshot of the variant's nodes, so the loop is not affected by the list changes
            // made while rebinding.
            FileItemNode[] missingComponentFileItemNodesArray= 
                new FileItemNode[missingComponentVariant.FileNodes.Count];
            missingComponentVariant.FileNodes.CopyTo(missingComponentFileItemNodesArray);
            bool bIsFirstMissedCompExcluded = false;

            Dictionary<XmlNode, XmlNode> parentNodesAsXMLNode
                = new Dictionary<XmlNode, XmlNode>();
            foreach (FileItemNode missingFileNode in missingComponentFileItemNodesArray)
            {
                // The component XML element, local transform and exclusion state are saved before
                // DeleteNodeData, then restored or reused after the node is rebound.
                XmlNode oldComponentNode = missingFileNode.GetComponentNode();
                double[,] localTransformMatrix = missingFileNode.LocalTransformMatrix;
                bool bIsMissingFileItemNodeExcluded = missingFileNode.ExcludedState;
                missingFileNode.DeleteNodeData();
                // Each node is registered in both the new object's TreeNodes and the new variant's
                // FileNodes before CreateInstance copies the processed subtree.
                missingFileNode.OriginalDataObject = processedFileNode.OriginalDataObject;
                missingFileNode.OriginalDataObject.TreeNodes.Add(missingFileNode);
                missingFileNode.SetEsDataObject(processedFileNode.GetEsDataObject());
                missingFileNode.Variant = processedFileNode.Variant; ;
                missingFileNode.Variant.FileNodes.Add(missingFileNode);
                missingFileNode.CreateInstance(processedFileNode, m_MelveTorObj);
                missingFileNode.LocalTransformMatrix = localTransformMatrix;
                // Keyed by the old component XML element: the first node that uses an element adds
                // a new component entry and removes the old one, and later nodes that share it
                // reuse the new entry. Two tree nodes from one element therefore end up sharing a
                // single new element.
                if (!parentNodesAsXMLNode.ContainsKey(oldComponentNode))
                {
                    missingFileNode.AddCompToParentNode(missingFileNode.Variant.GetVariantName());
                    XmlNode parentNode = oldComponentNode.ParentNode;
                    parentNode.RemoveChild(oldComponentNode);
                    parentNodesAsXMLNode.Add(oldComponentNode, missingFileNode.GetComponentNode());
                }
                else
                {
                    missingFileNode.SetComponentNode(parentNodesAsXMLNode[oldComponentNode]);
                }
                // The saved exclusion state is restored before the display item is created;
                // SetExcludeStatusInMissing then excludes or tessellates the node.
                missingFileNode.ExcludedState = bIsMissingFileItemNodeExcluded;
                missingFileNode.CreateDisplayItem();
                MapTagWithNodes(missingFileNode);
                SetExcludeStatusInMissing(missingFileNode, missingFileNode, ref progess,
                    ref bIsFirstMissedCompExcluded);
            }

            // When any replaced node is excluded, the root's bounding box is recomputed from the
            // first tree node.
            if (bIsFirstMissedCompExcluded)
            {
                Box3D dataBoundingBox = (((FileItemNode)m_pTree.Nodes[0]).ComputeBoundingBox());
                ((DRARINIXTreeNode)(m_pTree.Nodes[0].RootNode as FileItemNode)).SetNodeBoundingBox(dataBoundingBox);
            }

            //if all component nodes are replaced, the old file item object is removed

            if (missingFileItemObject.TreeNodes == null)
            {
                // The map entry is removed only if the name still maps to the missing object. On
                // the translated path the name may already belong to the new object.
                if (m_MelveTorObj.GetDataObject(missingFileItemObject.OBJECTNAME) == missingFileItemObject)
                    m_MelveTorObj.RemoveDataObject(missingFileItemObject.OBJECTNAME);
                m_MelveTorObj.xmlmanager.RemoveFileFromFileAndObjectXML(strLocation);
            }
        }

        /// <summary>
        /// Depth-first: child assemblies get their overrides before the node itself. Children that
        /// are not assemblies are not visited, and only the node's own ApplyOverrides runs for it.
        /// </summary>
        private void ApplyOverrides(FileItemNode filenode)
        {
            for (int rootnodeChildCount = 0;
                    rootnodeChildCount < filenode.Nodes.Count; rootnodeChildCount++)
            {
                FileItemNode childNode
                    = filenode.Nodes[rootnodeChildCount] as FileItemNode;
                if (childNode != null && childNode.IsAssembly)
                {
                    ApplyOverrides(childNode);
                }
            }

            filenode.ApplyOverrides();
        }

    }
}
