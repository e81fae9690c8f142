/*
 * Gives the CAD document its model-level operations: the whole-model bounding box and transparency
 * taken from the tree's first root node, a choice of model configuration, docking a feature pane,
 * background colors, and pushing edits from a child document back into its parent.
 * UpdateParentDocument drives the parent path: ReplaceFileInParent swaps each modified file's data
 * into the parent's exchange object and clears the old tree nodes, then the parent re-processes
 * those files, re-maps display nodes, recomputes the root bounding box and tessellates once at the
 * end. Save As wraps SaveSelectedFile in an optional progress dialog on a second thread, while
 * static helpers look up converter DLL names in XML tables, write tessellated or point-cloud
 * output, and gather points by walking the tree. m_MelveTorObj and objInteropMgr are shared state
 * built by ResetMelveTor and CreateInteropMgrObject, each taking the format processor's object
 * when one exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Shared;
using System.Diagnostics;

using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.CybeLor;
using UnifiedInterop;
using DRARINIX.MelveTor;
using DRARINIX.DraveTia;
using UIOpAccess;

using DRARINIX.LorlaLio;
using System.Xml;
using System.IO.Compression;


namespace DRARINIX.CADDocuments
{
    #region UICADDocument Class definition

    /* This is the document class which handles all Apps Level operations including opening file and Save operation etc*/

    public partial class CADDocumentBase : DRARINIX.EnSuiteUIUtility.FormatDocumentBase, DRARINIX.EnSuiteUIUtility.IPrintableDocument
    {
        #region All private methods

        #endregion

        /*
         * Method to get Box3D for the complete document    
         */
        public DRARINIX.EnSuiteUIUtility.Box3D GetDocumentBoundingBox()
        {
            // The box is initialized here, but it is returned only when the tree's first node does
            // not implement ITreeNodeInterface; otherwise the root node supplies its own box.
            DRARINIX.EnSuiteUIUtility.Box3D BoxObj = new Box3D();
            BoxObj.Initialize();
            ITreeNodeInterface RootNode = GetTree().Nodes[0] as ITreeNodeInterface;
            if (null != RootNode)
            {
                return RootNode.GetNodeBoundingBox();
            }
            return BoxObj;
        }

        public bool HasTransparentEntities
        {
            get
            {
                // Only the first root node is checked. The display may paint before the model
                // tree is made or filled (when it is first docked); then nothing is transparent.
                DRARINIXTree tree = GetTree();
                if (tree == null || tree.Nodes.Count == 0)
                    return false;
                ITreeNodeInterface RootNode = tree.Nodes[0] as ITreeNodeInterface;
                return (RootNode != null && RootNode.HasTransparency == true) ? true : false;

            }
        }

        /// <summary>
        /// Returns the chosen model index and sets modelName, or -1 when no choice applies and -2
        /// when the user cancels. With three model names and the user picking the second, the
        /// result is 1 and modelName becomes modelNames[1]. No window is shown, and -1 comes back,
        /// when there is no format processor, no usable extension, a failed or empty configuration
        /// query, a single model name, or configtype 2 or 4.
        /// </summary>
        public int GetModelNumber(ref string modelName)
        {
            int modelNumberSelection = -1;
            
            if (formatProcessor != null)
            {
                string inputFileName = (formatProcessor as CAD3dFormat).InputFile;
                string strInputFileNameExtension = null;

                // lastIndex must be past the first character, so a name whose only dot leads it is
                // skipped. For "gear.abc" lastIndex is 4 and Remove(0, 5) leaves "abc"; a name
                // ending in a dot gives an empty extension and also ends with -1.
                int lastIndex = inputFileName.LastIndexOf(".");
                if (lastIndex > 0)
                {
                    strInputFileNameExtension = inputFileName.Remove(0, lastIndex + 1);
                    if (strInputFileNameExtension.Length > 0)
                    {
                        {
                            string[] modelNames = null;
                            int totalModels = 0;
                            int configModeWindowSelection = -1;
                            int configtype = 0;

                            // The query fills the model count, the names, a preselected index and
                            // a configuration type; any result other than NOERROR, a zero count or
                            // a null name array returns -1 at once.
                            int iRes = AccessUIOpIntegrationTranslation.GetConfigurationDetails(inputFileName, ref totalModels, ref modelNames, ref configModeWindowSelection, ref configtype);

                            if (iRes != (int)CCEERRORCODES.NOERROR || totalModels == 0 || modelNames == null)
                            {
                                return modelNumberSelection;
                            }
                            
                            // Only files with more than one model name get the selection window; a
                            // single-name file falls through and returns -1, so the caller loads
                            // its default model.
                            if (modelNames.Length > 1)
                            {
                                bool isAsc = true;
                                // For configtype 5 with no preselected index, the window starts on
                                // item 0 and isAsc is passed as false; a preselected index with
                                // any other type keeps isAsc true.
                                if (configtype == 5 && configModeWindowSelection == -1)
                                {
                                    configModeWindowSelection = 0;
                                    isAsc = false;
                                }
                                else if (configtype == 2 || configtype == 4)
                                {
                                    configModeWindowSelection = -1;
                                    return configModeWindowSelection;
                                }

                                string windowName = "File Configuration";
                                DRARINIXModelListWindow modelWindow = new DRARINIXModelListWindow();
                                //Files with Design Configuration: File Open window"s "Look in:" should be the same as File Configuration window's "Look in:"
                                modelWindow.SetDefaultConfiguration(inputFileName);
                                modelWindow.LISTVIEWCONFIGDETAIL = configtype;

                                // The window title is the input file's name without folder or
                                // extension, so "parts/gear.abc" is shown as "gear".
                                windowName = Path.GetFileNameWithoutExtension(inputFileName);
                                modelWindow.SetListViewModelItems(modelNames);  
                                
                                // -1 means the query preselected nothing, so no item is made
                                // active and the window keeps its own default.
                                if (configModeWindowSelection != -1)
                                {
                                    modelWindow.SetActiveItem(configModeWindowSelection, isAsc);
                                }

                                modelWindow.Display(Owner, windowName);

                                // The result is read from DialogResult after Display: OK maps the
                                // window's model number to a name from the same array, Cancel
                                // gives -2, and any other result leaves -1.
                                if (modelWindow.DialogResult == DialogResult.OK)
                                {
                                    modelNumberSelection = modelWindow.GetModelNumber;
                                    modelName = modelNames[modelNumberSelection];
                                }
                                else if (modelWindow.DialogResult == DialogResult.Cancel)
                                {
                                    modelNumberSelection = -2;
                                }
                                // The window is disposed on every path that showed it, whatever
                                // the user chose.
                                modelWindow.Dispose();
                                modelWindow = null;
                            }
                        }
                    }
                }
            }
            return modelNumberSelection;
        }

        public void DockFeaturePane(Control ctrl)
        {
            if(null == ctrl)
                return;

            // Dock the passed control in the right panel of the splitter container
            splitContainer1.IsSplitterFixed = false;            

            // The feature pane gets a fixed 403-pixel strip on the right; if the container is 403
            // pixels wide or less, the control is not added and Panel2 keeps its collapsed state.
            // The distance is set once Panel2 shows (a collapsed container drops it under Mono).
            int distance = splitContainer1.Width - 403;
            if (distance > 0)
            {
                // With a container 1000 pixels wide the splitter sits at 597, leaving the
                // 403-pixel strip for the pane; the control is added before Panel2 is uncollapsed.
                splitContainer1.Panel2.Controls.Add(ctrl);
                splitContainer1.Panel2Collapsed = false;
                splitContainer1.SplitterDistance = distance;
            }
        }

        /// <summary>
        /// Rebuilds the shared exchange object: the format processor's own object when there is
        /// one, otherwise a new one for SourceFileName with its basic XMLs loaded.
        /// GetES3DMajorFormatVersion and AddAttachedFilesToListView read m_MelveTorObj, so it must
        /// be set before they run.
        /// </summary>
        protected void ResetMelveTor()
        {
            m_MelveTorObj = null;
            if (formatProcessor != null)
            {
                m_MelveTorObj = (formatProcessor as CadFileFormatBase).GetExchangeObject();
            }
            else
            {
                m_MelveTorObj = new MelveTor.MelveTor(SourceFileName);
                m_MelveTorObj.xmlmanager.LoadBasicXmls();
            }
            // The tree's active-node appearance is reset so the rebuilt data starts with no node
            // styled as active.
            m_pTree.Override.ResetActiveNodeAppearance();
        }

        public string GetES3DMajorFormatVersion()
        {
            return m_MelveTorObj.xmlmanager.GetES3DMajorFormatVersion();
        }

        /// <summary>
        /// When a format processor exists its manager is reused and the method returns early, so
        /// the quick-view and model-number info below is set only on a manager created here.
        /// </summary>
        protected void CreateInteropMgrObject()
        {
            if (formatProcessor != null)
            {
                objInteropMgr = (formatProcessor as CadFileFormatBase).GetInteropMgrObject();
                return;
            }

            string[] versions = new string[3];
            // The version array always holds name, version and build date in that order; without a
            // main application each entry is a single space.
            if (MainApplication != null)
            {
                versions[0] = MainApplication.GetApplicationName();
                versions[1] = MainApplication.GetApplicationVersion();
                versions[2] = MainApplication.GetApplicationBuildDate();
            }
            else
            {
                versions[0] = " ";
                versions[1] = " ";
                versions[2] = " ";
            }

            objInteropMgr = new CInteropMgr(versions);

            // Setting the quickview and model numbers' info. This is used by EsManager library
            // to take necessary actions.
            objInteropMgr.SetQuickViewAndModelNumberInfo(bIsQuickView, ModelNumber);
        }

        /// <summary>
        /// Each attached file path becomes one list item keyed by its full path and labelled with
        /// its file name; a path whose key already exists is skipped, so repeated paths or repeated
        /// calls give one item each.
        /// </summary>
        protected void AddAttachedFilesToListView()
        {
            List<string> strFilePaths = m_MelveTorObj.xmlmanager.GetAttachFilesWithFullPath();
            if (null != strFilePaths)
            {
                for (int nIndex = 0; nIndex < strFilePaths.Count; nIndex++)
                {
                    string strFilePath = strFilePaths[nIndex];

                    UltraListViewItem listViewItem = new Infragistics.Win.UltraWinListView.UltraListViewItem();
                    if (!drarinixAttachmentstabListView.Items.Exists(strFilePath))
                    {
                        drarinixAttachmentstabListView.Items.Add(strFilePath, Path.GetFileName(strFilePath));
                        
                        // The icon comes from the file's extension; when none is found the item's
                        // image stays null.
                        Bitmap bitMap = DRARINIXUtilities.IconFromFileExtension(strFilePath);

                        drarinixAttachmentstabListView.Items[strFilePath].Appearance.Image = (bitMap != null) ? bitMap : null;
                    }
                }
            }
        }
        
        // Will set the background color depending on the doc type
        public static void GetDocumentBackGroundColor(string FileType, ref System.Drawing.Color topColor, ref System.Drawing.Color bottomColor)
        {
            // Matching is exact and case-sensitive on the type string; any type not listed,
            // including "ES3D", falls to the default gradient from (160,160,180) at the top to
            // white at the bottom. The first case uses one color for both ends, giving a flat
            // background.
            switch (FileType)
            {
                case "SOLIDWORKS":
                    topColor = System.Drawing.Color.FromArgb(195, 200, 210);
                    bottomColor = System.Drawing.Color.FromArgb(195, 200, 210);
                    break;
                case "CATIAV5":
                case "CATIAV4":
                case "CGR":
                    topColor = System.Drawing.Color.FromArgb(51, 51, 102);
                    bottomColor = System.Drawing.Color.FromArgb(173, 174, 198);
                    break;
                case "ProENGINEER":
                    topColor = System.Drawing.Color.FromArgb(158, 155, 145);
                    bottomColor = System.Drawing.Color.FromArgb(227, 225, 213);
                    break;
                case "UNIGRAPHICS":
                    topColor = System.Drawing.Color.FromArgb(150, 190, 220);
                    bottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
                    break;
                case "SOLIDEDGE":
                    topColor = System.Drawing.Color.FromArgb(32, 32, 32);
                    bottomColor = System.Drawing.Color.FromArgb(255, 255, 255);
                    break;
                default:
                    topColor = System.Drawing.Color.FromArgb(160, 160, 180);
                    bottomColor = System.Drawing.Color.FromArgb(255, 255, 255);
                    break;
            }
        }

        public void SetDocumentBackGroundColor(string FileType)
        {
            // With the CAD background setting off, the type is forced to "ES3D", which matches no
            // case and so always yields the default colors.
            if (!GeneralSettings.CommonSettings.NeedCADBackGroundColor)
            {
                FileType = "ES3D";
            }
            //Default KnoWorks/ES3D color...
            Color topColor = new Color(), bottomColor = new Color();
            GetDocumentBackGroundColor(FileType, ref topColor, ref bottomColor);
            DisplayControl.BACKGROUND_COLOR_TOP = topColor;
            DisplayControl.BACKGROUND_COLOR_BOTTOM = bottomColor;
        }

        /// <summary>
        /// Children are visited from last to first so that removing one does not shift the indices
        /// still to be visited. Each child is detached from its parent before its own subtree is
        /// cleared, and the node passed in is not removed from its own parent.
        /// </summary>
        protected void DeleteTreeNodes(DRARINIXTreeNode node)
        {
            int numChildren = node.Nodes.Count;
            for (int index = numChildren - 1; index >= 0; index--)
            {
                DRARINIXTreeNode childNode = node.Nodes[index] as DRARINIXTreeNode;

                NODETYPE Type = childNode.GetNodeType();
                node.Nodes.Remove(childNode);
                DeleteTreeNodes(childNode);

                // A file data object can be shared by several file nodes; it is cleared and
                // detached only when its last node goes. With two nodes on one object, the first
                // deletion leaves a count of 1 and keeps the data, the second leaves 0 and clears
                // it.
                if (Type == NODETYPE.FILENODE)
                {
                    childNode.OriginalDataObject.TreeNodes.Remove(childNode);
                    if (childNode.OriginalDataObject.TreeNodes.Count == 0)
                    {
                        (childNode as FileItemNode).GetEsDataObject().ClearDataAlone();
                        (childNode as FileItemNode).SetEsDataObject(null);
                    }
                    childNode.OriginalDataObject = null;
                    childNode.Dispose();
                    childNode = null;

                }
            }

            // After all children are gone, the node itself leaves the display list, so it is no
            // longer drawn even if it stays in the tree.
            RemoveNodeFromDisplayList(node);

            //Now delete the intermediate PS Document of this file
            //If the node to be deleted is file, we need not delete the PS Document too, as it shall be deleted while deleting the file data
            if (node.GetNodeType() != NODETYPE.FILENODE)
            {
                ITreeNodeInterface treeNode = node as ITreeNodeInterface;
                if (treeNode != null)
                {
                    treeNode.DeleteNodeData();
                }
            }
        }
        
        /// <summary>
        /// Copies every modified file of this child document into the parent and returns the
        /// parent's file objects that changed; the list is empty when nothing was modified or no
        /// file name matches one in the parent. The child's project is saved first, even when
        /// nothing gets replaced.
        /// </summary>
        private List<FileItemObject> ReplaceFileInParent()
        {
            //First save Proj file of modified 
            this.m_MelveTorObj.xmlmanager.SaveProject();

            //Iterate all files and replace all the modified file
            CADDocumentBase parentDoc = ParentDocument as CADDocumentBase;
            MelveTor.MelveTor parentccexchObj = parentDoc.m_MelveTorObj;

            // Clear Feature Tree
            if (parentDoc.ActiveFeature != null)
            {
                parentDoc.ResetFeature();
            }
            //To hold all File Data Object which are modified
            Hashtable fileDataObjectHashTable = this.m_MelveTorObj.GetDataObjectMap();
            ArrayList keys = new ArrayList(fileDataObjectHashTable.Values);
            List<FileItemObject> modifiedFileObject = new List<FileItemObject>();
            foreach (DictionaryEntry fileDataObjectEntry in fileDataObjectHashTable)
            {
                FileItemObject childFileDataObject = fileDataObjectEntry.Value as FileItemObject;
                string fileName = childFileDataObject.OBJECTNAME;
                // Files are matched between the two documents by OBJECTNAME; a file the parent
                // does not hold is skipped.
                FileItemObject parentFileDataObject = parentccexchObj.GetDataObject(fileName) as FileItemObject;
                if (parentFileDataObject == null)
                    continue;

                if (childFileDataObject.ISMODIFIED)
                {
                    foreach (var child in childFileDataObject.m_DesignVariants)
                    {
                        EsDataObject childFileData = child.Value.FileNodes[0].GetEsDataObject();
                        // The parent is expected to hold a variant with the same key as the
                        // child's, each with at least one file node, since both are used without a
                        // check.
                        DesignVariant variant = parentFileDataObject.GetVariant(child.Key);
                        EsDataObject parentFileData = variant.FileNodes[0].GetEsDataObject();

                        // The variant file is deleted here.
                        parentFileData.DeleteVariantFolderAndContents(true);
                        parentccexchObj.xmlmanager.RemoveESDataObject(parentFileData.GetObjectFolderName());

                        EsDataObject newFileData = childFileData.Clone(parentccexchObj.xmlmanager.GetDocumentFolderPath());
                        // The derived-class hook runs on the clone after it is copied and before
                        // it is added to the parent.
                        ProcessReplacedData(newFileData);
                        parentccexchObj.xmlmanager.AddESDataObject(newFileData);
                        // UpdateParentDocument later re-processes only variants whose data carries
                        // this Modified flag.
                        newFileData.Modified = true;

                        //Delete the old nodes in the tree representing the old fileData
                        foreach (FileItemNode childNode in variant.FileNodes)
                        {
                            parentDoc.DeleteTreeNodes(childNode);
                            //Now assoiate the new File Data with the this files node
                            childNode.SetEsDataObject(newFileData);
                        }                              
                    }
                    parentFileDataObject.ISMODIFIED = true;
                    // The parent file object is marked modified and takes the child's product-info
                    // XML along with the geometry.
                    parentFileDataObject.ReplaceProductInfoXmlData(childFileDataObject.GetProductInfoXMLDoc());
                    modifiedFileObject.Add(parentFileDataObject);
                }
            }

            return modifiedFileObject;
        }

        protected DraveTia.CInteropMgr GetInterOpManagerObject()
        {
            // The manager is created on first use and cached in objInteropMgr for later calls.
            if (null == objInteropMgr)
            {
                CreateInteropMgrObject();
            }

            return objInteropMgr;
        }

        //Virtual function to be overridden
        public virtual void ProcessReplacedData(EsDataObject newObject)
        {
            //Nothing to do here, implemented in derived clasees
        }

        /// <summary>
        /// To update parent document
        /// </summary>
        public bool UpdateParentDocument()
        {
            // Acts only when this document is dirty and has a parent; returns false otherwise or
            // when no file was replaced, and true after the parent has been rebuilt.
            if (DocumentState == DOCUMENTSTATE.DIRTY && null != ParentDocument)
            {
                CADDocumentBase parentDoc = ParentDocument as CADDocumentBase;

                List<FileItemObject> modifiedFileObject = ReplaceFileInParent();
                if (null == modifiedFileObject || 0 == modifiedFileObject.Count)
                {
                    return false;
                }

                // The parent is marked dirty so its replaced data counts as unsaved.
                if (parentDoc.DocumentState != DOCUMENTSTATE.DIRTY)
                {
                    parentDoc.DocumentState = DOCUMENTSTATE.DIRTY;
                }

                // The parent's rendering context is made current before selection, highlight and
                // tessellation work on its display; this document's context is made current again
                // at the end.
                parentDoc.DisplayControl.MakeRenderingContextCurrent();
                parentDoc.DisplayControl.ClearSelectedEntities();
                parentDoc.DisplayControl.ClearHighLightedEntities();
                List<EntityItemNode> newfaceList = new List<EntityItemNode>();
                DRARINIXProgress progress=new DRARINIXProgress();
                progress.Owner = MdiParent;
                progress.Show();
                DraveTia.CInteropMgr inteObjMgr = parentDoc.GetInterOpManagerObject();
               
                // Only modified files that still appear in the tree are handled. For each variant
                // flagged Modified, one processed file node is rebuilt through the parent's
                // exchange object and interop manager, and its entity nodes are collected for one
                // tessellation pass after the loop.
                for (int ModifiedFile = 0; ModifiedFile < modifiedFileObject.Count; ModifiedFile++)
                {
                    if (modifiedFileObject[ModifiedFile].TreeNodes.Count >= 1)
                    {
                        foreach(var child in modifiedFileObject[ModifiedFile].m_DesignVariants)
                        {
                            var variant = child.Value;
                            EsDataObject newfileData = variant.FileNodes[0].GetEsDataObject();
                            if (newfileData.Modified)
                            {
                                //Get processed FileNode..
                                FileItemNode processedNode = modifiedFileObject[ModifiedFile].GetProcessedFileNode(variant.GetVariantName());
                                //Process the item node...
                                parentDoc.GetMelveTorObject().ProcessObject(newfileData, processedNode, inteObjMgr, progress);

                                List<EntityItemNode> lstEntityNodes = CollectEntityNodes(processedNode);
                                if (lstEntityNodes != null && lstEntityNodes.Count > 0)
                                {
                                    newfaceList.AddRange(lstEntityNodes);
                                }

                                // Every other file node that is already processed becomes an
                                // instance of the rebuilt node; then each node, the rebuilt one
                                // included, gets its display item and is mapped into the display
                                // list.
                                for (int i = 0; i < variant.FileNodes.Count; i++)
                                {
                                    FileItemNode fileNode = variant.FileNodes[i];
                                    if (processedNode != fileNode && fileNode.IsNodeProcessed)
                                    {
                                        fileNode.CreateInstance(processedNode, parentDoc.m_MelveTorObj);
                                    }
                                    fileNode.CreateDisplayItem();
                                    parentDoc.MapTagWithNodes(fileNode);
                                }                           
                            }
                        }
                    }
                }
                modifiedFileObject.Clear();
                modifiedFileObject = null;

                // Wrong Bounding Box information is set for the model when parent document is updated.  This leads to tessellation issues.
                // Updating the BoundingBox for current root node with the one which is loaded from XMLData.
                Box3D nodeBox3D = parentDoc.GetRootNode().ComputeBoundingBox();
                parentDoc.GetRootNode().SetNodeBoundingBox(nodeBox3D);

                // The root's transparency flag is reset after the new data is in place.
                parentDoc.GetRootNode().ResetTransparencyStatusFlag();

                //Crash after Update to SOLIDWORKS document causing PartView crash.
                DRARINIXNodeGLTools.TessellateDocument(newfaceList, progress);
                newfaceList.Clear();

                TessellatePMINode(parentDoc.DisplayControl);
                // After the collected faces, PMI on the parent's display is tessellated and all of
                // the parent's entities are regenerated.
                parentDoc.ReGenerateAllEntities();

                parentDoc.UpdateExcludedNodesInTree();

                // Tessellation is not done after processing every node, now it is done at the end so that
                // textures also get applied to all the entities in 2 passes, as done now in Custom Save.

                progress.CustomizeStatusMessage("Processing completed", 1, 1);
                progress.ProcessCompleted();

                parentDoc.DisplayControl.Fit();
                DisplayControl.MakeRenderingContextCurrent();

                return true;
            }
            return false;
        }
        #region Map Tag With Nodes

        /// <summary>
        /// Adds displayable nodes below the given node to DisplayControl.m_DisplayNodes, recursing
        /// through file and instance nodes. An excluded file node is skipped with its whole
        /// subtree. The Contains check keeps each node in the list once when a subtree is mapped
        /// again.
        /// </summary>
        protected void MapTagWithNodes(DRARINIXTreeNode rootfilenode)
        {
            ArrayList displayNodes = DisplayControl.m_DisplayNodes;

            if ((rootfilenode is FileItemNode) && ((rootfilenode as FileItemNode).ExcludedState == true))
                return;

            for (int y = 0; y < rootfilenode.Nodes.Count; y++)
            {
                DRARINIXTreeNode childnode = rootfilenode.Nodes[y] as DRARINIXTreeNode;

                switch (childnode.GetNodeType())
                {
                    case NODETYPE.GEOMETRICSETNODE:
                    case NODETYPE.LINEITEMNODE:
                    case NODETYPE.POINTITEMNODE:
                    case NODETYPE.PMIITEMNODE:
                    case NODETYPE.REFERENCEPOINTNODE:
                        if (!displayNodes.Contains(childnode))
                        {
                            displayNodes.Add(childnode);
                        }
                        break;
                    // Entity master, combined model, section view and point cloud nodes, and any
                    // type not listed, are neither added nor searched.
                    case NODETYPE.ENTITYMASTERNODE:
                    case NODETYPE.COMBINEDMODELNODE:
                    case NODETYPE.SECTIONVIEWNODE:
                        break;
                    case NODETYPE.POINTCLOUDITEMNODE:
                        break;
                    case NODETYPE.FILENODE:
                        MapTagWithNodes(childnode);
                        break;
                    case NODETYPE.INSTANCENODE:
                        MapTagWithNodes(childnode);
                        break;
                }
            }
        }
        #endregion

        #region static Methods

        /**
         * To get Plugin dll for specific input
         * doctype and filetype
         */

        public static string GetTranslateToPSDll(string indocType)
        {
            XmlDocument dominstance = EnSuiteUIUtility.GeneralUtility.GetEsViewerXmlDocumnet();
            XmlNodeList nodeList_2d = dominstance.SelectNodes("Conversion/Source");
            for (int i = 0; i < nodeList_2d.Count; i++)
            {
                XmlNode node = nodeList_2d[i];
                XmlAttributeCollection nodecontents = node.Attributes;
                string attrib_1 = nodecontents[0].Value;
                if (String.Compare(attrib_1, indocType, true) == 0)
                {
                    XmlNode dllNode = nodeList_2d[i].SelectSingleNode("DLL");
                    return dllNode.InnerText;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Reads document and file types for the input and output names; a DLL name is looked up
        /// only when the output document type is CAD3D, and null is returned otherwise.
        /// </summary>
        internal static string GetExportDllName(string inputFileName, string outputFileName, ref Int16 outdocType)
        {
            FILEINFO inFileInfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(inputFileName, inFileInfo);

            FILEINFO outFileInfo = new FILEINFO();

            if (Path.GetExtension(outputFileName) == "prt")
            {
                outFileInfo.eDocType = DOCUMENTTYPE.CAD3D;
            }
            else
            {
                FileDialogs.GetDoctypeFiletypeAndExtensions(outputFileName, outFileInfo);
                string fileType = outFileInfo.eFileType;
                string ext = outFileInfo.fileExtList[0].ToString();
            }

            string dllName = null;
            if (outFileInfo.eDocType == DOCUMENTTYPE.CAD3D)
            {
                dllName = GetExportDll(inFileInfo.eFileType, outFileInfo.eFileType);
            }

            return dllName;
        }

        /// <summary>
        /// Builds a tessellated copy of the tree in a new exchange object for the output file and
        /// hands it to the translation layer, returning the layer's status. The temporary exchange
        /// data is cleared before returning.
        /// </summary>
        private static int HandleTessellatedFormatSave(string OutputFileType_in, string OutputFilename_in, string sFilterName, bool IsEdgeTessReqd_in, MelveTor.ICCEProgressDialog ProgressBar_in,
            string version, DraveTia.CInteropMgr interopMgrObj, MelveTor.MelveTor l_MelveTorObj, FileItemNode rootnode,
            int OutPutFileType)       
        {
            int nStatus = 0;
            UnifiedInterop.IFileItemNode tessrootnode = null;
            short opt = 0;

            // Edge tessellation is passed as option 1, otherwise 0.
            if (IsEdgeTessReqd_in)
                opt = 1;

            UnifiedInterop.IDataExchange tess_ccex = new MelveTor.MelveTor(OutputFilename_in);
            (tess_ccex as MelveTor.MelveTor).xmlmanager.LoadBasicXmls();
            rootnode.GetAssociatedTessFileNode(opt, l_MelveTorObj, ref tess_ccex, ref tessrootnode);

            DRARINIX.MelveTor.FileItemNode newRootNode = tessrootnode as DRARINIX.MelveTor.FileItemNode;

            string docType = string.Empty;
            XmlDocument dominstance = DRARINIX.EnSuiteUIUtility.GeneralUtility.GetEsWriterXmlDocument();
            // Looks up the writer XML's "Conversion/Destination" entry whose first attribute
            // matches the output type, ignoring case, and keeps its DLL text.
            XmlNodeList nodeList = dominstance.SelectNodes("Conversion/Destination");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlAttributeCollection nodecontents = node.Attributes;
                string attrib = nodecontents[0].Value;
                if (String.Compare(attrib, OutputFileType_in.ToUpper(), true) == 0)
                {
                    XmlNode dllNode = nodeList[i].SelectSingleNode("DLL");
                    docType = dllNode.InnerText;
                    break;
                }
            }
            
            // An empty version string becomes -1; otherwise it must be a number in Int16 range, so
            // "12" becomes 12.
            int intVersion = -1;
            if (version != string.Empty)
            {
                intVersion = Convert.ToInt16(version);
            }
            AccessUIOpIntegrationTranslation ADins = new AccessUIOpIntegrationTranslation();
            ADins.SaveEsTreeToFileViaUIOp(tess_ccex, newRootNode, ref OutputFilename_in, OutputFileType_in, intVersion);
            nStatus = ADins.TranslationStatus;
            ADins = null;

            if (tess_ccex != null)
            {
                (tess_ccex as MelveTor.MelveTor).ClearData();
                tess_ccex = null;
            }

            return nStatus;      
        }

        /// <summary>
        /// Writes one "x,y,z" line per collected point, overwriting any existing file. A null root
        /// gives FILE_WRITE_ERROR. When interactive and the user declines the density prompt,
        /// outputFileName is set to null and NOERROR is returned, so callers tell a cancel from a
        /// save by the name.
        /// </summary>
        private static int SaveAsCloudFile(string inputFile, ref string outputFileName, MelveTor.DRARINIXProgress prog, MelveTor.MelveTor l_MelveTorObj, Form mdiParent,
            FileItemNode rootnode)
        {
            if (null == rootnode)
                return (int)CCEERRORCODES.FILE_WRITE_ERROR;

            double scale = 1.0;
            DRARINIX.EnSuiteUIUtility.DRARINIXCloudPntDensity cloudDensity = DRARINIXCloudPntDensity.DRARINIX_HIGH; ;

            DRARINIX.EnSuiteUIUtility.CCEUNITS metaFileUnit = rootnode.GetFileUnit();

            // Coordinates are multiplied by a factor chosen from the file unit: MM 1000, CM 100,
            // INCHES 1000/25.4 (about 39.37), METERS and any other unit 1. A coordinate of 0.5 in
            // a CM file is written as 50.
            switch (metaFileUnit)
            {
                case CCEUNITS.MM:
                    scale = 1000.0;
                    break;

                case CCEUNITS.CM:
                    scale = 100.0;
                    break;

                case CCEUNITS.INCHES:
                    scale = 1000.0 / 25.4;
                    break;

                case CCEUNITS.METERS:
                    scale = 1.0;
                    break;

                default:
                    scale = 1.0;
                    break;
            }

            // The density prompt is skipped when the application was started by command, so the
            // HIGH density set above is used.
            if (isAppFromCmdLine != APPLICATIONINVOCATION.BYCOMMAND) //Not from command line
            {
                bool bRet = GetCloudFileDensity(inputFile, mdiParent, ref cloudDensity);

                if (bRet == false)
                {
                    outputFileName = null;
                    return (int)CCEERRORCODES.NOERROR;
                }
            }
            
            string outputFileNameWithOutputExt = Path.GetFileNameWithoutExtension(outputFileName);
            string outputDir = Path.GetDirectoryName(outputFileName);


            ArrayList arCollectTessellationPoints = new ArrayList();
            ArrayList arCollectTessellationNormals = new ArrayList();

            int previousProgressValue = -1;


            GetTesselattedPoints(rootnode, cloudDensity, ref arCollectTessellationPoints);

            StreamWriter objWrite = new StreamWriter(outputFileName, false);
            string lineToWrite = "";
            for (int j = 0; j < arCollectTessellationPoints.Count; j++)
            {

                // Progress is integer percent of points written and is reported only when it
                // changes; with three points the steps are 33, 66 and 100.
                int percentage = ((j + 1) * 100 / arCollectTessellationPoints.Count);
                if (previousProgressValue != percentage)
                {
                    prog.CustomizeStatusMessage("Saving cloud points", percentage, 100);
                }
                previousProgressValue = percentage;
                double[] currentNormal = (double[])arCollectTessellationPoints[j];

                // Each line is "x,y,z" written with ToString in the invariant culture, so the
                // numbers always use a dot as decimal separator.
                lineToWrite = (currentNormal[0] * scale).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + (currentNormal[1] * scale).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + (currentNormal[2] * scale).ToString(System.Globalization.CultureInfo.InvariantCulture);
                objWrite.WriteLine(lineToWrite);
            }
            objWrite.Flush();
            objWrite.Close();
            
            
            if (prog != null)
            {
                prog.ProcessCompleted();
            }
            prog = null;
            
            return (int)CCEERRORCODES.NOERROR;
        }

        /// <summary>
        /// Appends points to the list by walking the tree, recursing only into instance nodes.
        /// Point clouds are copied point by point into new three-element arrays, solid and sheet
        /// bodies are tessellated at the given density, and reference points add their transformed
        /// location; other node types add nothing.
        /// </summary>
        private static void GetTesselattedPoints(DRARINIXTreeNode rootnode, DRARINIX.EnSuiteUIUtility.DRARINIXCloudPntDensity cloudDensity, ref ArrayList l_aCollectionPoints)
        {
            for (int i = 0; i < rootnode.Nodes.Count; i++)
            {
                DRARINIXTreeNode childNode = rootnode.Nodes[i] as DRARINIXTreeNode;
                switch (childNode.GetNodeType())
                {
                    case NODETYPE.ENTITYMASTERNODE:
                            break;

                    case NODETYPE.POINTCLOUDITEMNODE:
                        List<Point_Coordinate> lstpoints = (childNode as PointcloudItemNode).GetPointCloudData();
                        double[] pointdata = null;

                        for (int j = 0; j < lstpoints.Count; j++)
                        {
                            pointdata = new double[3];
                            pointdata[0] = lstpoints[j].x;
                            pointdata[1] = lstpoints[j].y;
                            pointdata[2] = lstpoints[j].z;
                            l_aCollectionPoints.Add(pointdata);
                            pointdata = null;
                        }
                        break;

                    case NODETYPE.ENTITYITEMNODE:
                        EntityItemNode entityNode = childNode as EntityItemNode;
                        if (entityNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids || entityNode.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
                        {
                            int[] currentbody = { entityNode.GetOriginalBody() };
                            PsUtility.GetTopologyTessiliatedPoint(currentbody, cloudDensity, ref l_aCollectionPoints, false);
                            currentbody = null;
                        }
                        break;

                    case NODETYPE.REFERENCEPOINTNODE:
                        ReferencePointNode refNode = childNode as ReferencePointNode;
                        double[] dPoint = refNode.GetTransformedLocation().coord;
                        l_aCollectionPoints.Add(dPoint);
                        break;
                    case NODETYPE.INSTANCENODE:
                        GetTesselattedPoints(childNode, cloudDensity, ref l_aCollectionPoints);
                        break;
                }
            }
        }

        /// <summary>
        /// Shows a progress dialog when the output type needs one, saves through SaveSelectedFile
        /// using the filter name for the chosen type, closes the progress before any error window
        /// so they never show together, and returns whether the save succeeded.
        /// </summary>
        public bool SaveAs(ref string SelectedFile, string SelVersion, string SelectedFileType)
        {
            string strErrMsg = null;
            LorlaLio.DRARINIXProcessDialog processDialog = null;
            Thread thread = null;

            bool bIsProgressMessageRequired = IsProgressMessageRequired(SelectedFile, SelectedFileType);

            if (bIsProgressMessageRequired)
            {
                ShowProgressForSaveAs(ref processDialog, ref thread);
            }

            bool bIsSaved = false;

            bIsSaved = SaveSelectedFile(FileDialogs.GetFilterNameFromFileType(SelectedFileType),
                                        SelVersion, ref SelectedFile, ref strErrMsg);
            
            if (bIsProgressMessageRequired)
            {
               CloseProgressForSaveAs(ref processDialog, ref thread);
            }

            if (!bIsSaved)
            {
                GeneralUI.ActivateErrorMsgWnd(null, "Save As", "File Save Error", strErrMsg);
            }

            return bIsSaved;
        }

        private bool IsProgressMessageRequired(string SelectedFile, string SelectedFileType)
        {
            // The "jtv" and "pdf3d" types, in any letter case, never show progress; any other type
            // shows it unless the selected file's CAD subtype is JT or tessellated.
            if (SelectedFileType.ToLower() == "jtv" || SelectedFileType.ToLower() == "pdf3d")
                return false;

            bool bShowProgress = false;

            FILEINFO fileinfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(SelectedFile, fileinfo);
            if (fileinfo.eCadDocSubType != CADDOCSUBTYPE.JT && fileinfo.eCadDocSubType != CADDOCSUBTYPE.TESSELATED)
            {
                bShowProgress = true;
            }

            return bShowProgress;
        }

        private void ShowProgressForSaveAs(ref LorlaLio.DRARINIXProcessDialog processDialog, ref Thread thread)
        {
            // The dialog is set up on the calling thread, and its ShowProgress loop then runs on a
            // new thread while the save continues here.
            processDialog = new LorlaLio.DRARINIXProcessDialog();

            Form parentFrame, owner;
	        string strMessage = "Translating the file...";
        	
	        owner = this;
	        parentFrame = null;

	        processDialog.SetupAndShow(parentFrame, strMessage);
	        thread = new Thread(new ThreadStart(processDialog.ShowProgress));
	        thread.Start();
        }

        private void CloseProgressForSaveAs(ref LorlaLio.DRARINIXProcessDialog processDialog, ref Thread thread)
        {
            // Waits for the progress thread to end before calling Finish; either argument may be
            // null and is then skipped.
            if (thread != null)
            {
                thread.Join();
                thread = null;
            }

            if (processDialog != null)
            {
                processDialog.Finish();
            }
        }
        #region Native Method Invocations... 

        /// <summary>
        /// Forwards to the interop manager's ExportESTreeToFile with the arguments reordered,
        /// returning its status and updating outputFilename through the same reference.
        /// </summary>
        private static int SaveTreeToOutPutType(int format, int version, string DLLName, MelveTor.ICCEProgressDialog progress, ref string outputFilename,
           DraveTia.CInteropMgr interopMgrObj, MelveTor.MelveTor l_MelveTorObj, FileItemNode rootnode, int OutPutFileType)
        {
            return interopMgrObj.ExportESTreeToFile(rootnode, DLLName, l_MelveTorObj, format, version, progress, ref outputFilename, OutPutFileType);
        }
        #endregion

        

		#endregion

    }
    #endregion
}
