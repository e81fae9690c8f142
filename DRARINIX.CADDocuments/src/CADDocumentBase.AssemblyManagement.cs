using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinTree;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;

using DRARINIX.MathUtil;
using UnifiedInterop;
using DRARINIX.DraveTia;
using DRARINIX.Drivers;
using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        #region ASSEMBLY_MANAGEMENT
        /// <summary>
        /// This function will update PMI Nodes and update the Tree in case a node is Included or Excluded.
        /// </summary>
        /// <param name="fileItemNode">Node whose child nodes needed to be found</param>
        /// <param name="NewDataObjectTable">Collection of new FileItemObjects in assembly with old key</param>
        /// <param name="CurrentDataObject">Collection of FileItemObjects contains newly added objects</param>
        /// <returns>true if Processed</returns>
        private bool CollectFileItemObjectForProperties(FileItemNode fileItemNode, ref Hashtable NewDataObjectTable, Hashtable CurrentDataObject)
        {
            // A null node adds nothing and returns false. A non-null node always returns true,
            // whatever its children return.
            if (fileItemNode != null)
            {
                FileItemObject fileItemObj = fileItemNode.OriginalDataObject as FileItemObject;
                // Hashtable documents that Keys and Values enumerate in matching order, so the
                // same index in these two lists gives a key and its value. This lets the key be
                // found from the value by position.
                ArrayList objectCollection = new ArrayList(CurrentDataObject.Values);
                ArrayList objKeyCollection = new ArrayList(CurrentDataObject.Keys);
                Int32 index = objectCollection.IndexOf(fileItemObj);
                // Keys already in the table are skipped, so a subtree reached more than once adds
                // each object only once.
                if (!NewDataObjectTable.ContainsKey(objKeyCollection[index]))
                {
                    NewDataObjectTable.Add(objKeyCollection[index], objectCollection[index]);
                }
                objectCollection.Clear();
                objectCollection = null;
                objKeyCollection.Clear();
                objKeyCollection = null;

                // Only assembly nodes are walked into, so every file object in the subtree under
                // fileItemNode ends up in NewDataObjectTable under its original key.
                if (fileItemNode.IsAssembly)
                {
                    //Travers inside that assembly.
                    for (int ctrNodes = 0; ctrNodes < fileItemNode.Nodes.Count; ctrNodes++)
                    {
                        CollectFileItemObjectForProperties(fileItemNode.Nodes[ctrNodes] as FileItemNode, ref NewDataObjectTable, CurrentDataObject);
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// This function will process the Selected node Name based on the Instance, and will traverse the remaining tree
        /// </summary>
        /// <param name="SelectedNode">Selected node is 'Included'.</param>
        /// <param name="RootNode">DataObject to use to traverse the remaining tree.</param>
        protected void ProcessExcludeOperation(DRARINIXTreeNode SelectedNode, FileItemNode RootNode)
        {
            if (RootNode.IsAssembly)
            {
                // Check Whether the node is Already open in Document
                // and close that if it is in the document mode.
                string modelName = "";
                IDocument childDoc = GetOpenedDocument(SelectedNode, ref modelName);

                // A child document that is open and tracked by this document is detached both
                // ways, so it no longer points back to this parent.
                if (childDoc != null && this.CurrentChildDocuments != null)
                {
                    if (this.CurrentChildDocuments.Contains(childDoc))
                    {
                        this.CurrentChildDocuments.Remove(childDoc);
                        (childDoc as IFormatDocument).ParentDocument = null;
                    }
                }
            }
            FileItemNode fileItemNode = SelectedNode.Parent as FileItemNode;
            FileItemObject fileItemObject = fileItemNode.OriginalDataObject as FileItemObject;
            EsDataObject tempEsDataObj = fileItemNode.GetEsDataObject();
            // Remove the Drawing instances.
            NODETYPE nType = SelectedNode.GetNodeType();
            switch (nType)
            {
                case NODETYPE.FILE_NODE:
                    {
                        FileItemNode fileNode = SelectedNode as FileItemNode;
                        DoExcludeinFileNode(fileNode);
                        fileItemObject.ISMODIFIED = true;
                    }
                    break;
                case NODETYPE.FOLDER_NODE:
                    {
                        FolderItemObject folderObj = (SelectedNode as FolderItemNode).OriginalDataObject as FolderItemObject;
                        // The loop runs backwards because each folder tree node is removed inside
                        // it. Its children are also walked backwards, since the recursive exclude
                        // can remove them.
                        for (int i = folderObj.TreeNodes.Count - 1; i >= 0; i--)
                        {
                            FolderItemNode treeNode = folderObj.TreeNodes[i] as FolderItemNode;
                            for (int ctrNodes = treeNode.Nodes.Count - 1; ctrNodes >= 0; ctrNodes--)
                            {
                                // The recursion passes the same RootNode, so the open-document
                                // check above is repeated for each child.
                                ProcessExcludeOperation(treeNode.Nodes[ctrNodes] as DRARINIXTreeNode, RootNode);
                            }
                            // Delete Tree Nodes based on GUID before removing a node.
                            //Also delete instances in different child nodes
                            DeleteTreeData(treeNode);
                            treeNode.Remove();
                        }
                    }
                    break;
                case NODETYPE.COORDSYS_CHILD_NODE:
                case NODETYPE.POINT_CHILD_NODE:
                case NODETYPE.AXIS_CHILD_NODE:
                case NODETYPE.PLANE_CHILD_NODE:
                case NODETYPE.MODEL_VIEW_CHILD_NODE:
                case NODETYPE.BIW_COND_CHILD_NODE:
                case NODETYPE.PS_OBJECT_CHILD_NODE:
                case NODETYPE.PS_ACTION_CHILD_NODE:   //CR9_2
                case NODETYPE.RESOURCE_CHILD_NODE:   //CR9_2
                case NODETYPE.VALIDATION_CHILD_NODE:   //CR9_2
                case NODETYPE.RESULT_CHILD_NODE:   //CR9_2
                case NODETYPE.PMI_CHILD_NODE:
                    {
                        DRARINIXItemObjects ccedataObject = SelectedNode.OriginalDataObject;
                        tempEsDataObj.RemoveESDataNodeInList(ccedataObject as DRARINIXDataObjects, nType);

                        IEntityItemNode itemNode = SelectedNode as IEntityItemNode;
                        if (itemNode != null)
                        {
                            Int32 tag = 0;
                            itemNode.GetOriginalPSTag(ref tag);
                            // A tag of zero or less means no entity exists, so nothing is deleted.
                            if (tag > 0)
                            {
                                PsUtility.DeleteEntity(tag);
                            }
                        }

                        // The loop counts down so that removing nodes does not skip entries that
                        // have not yet been visited.
                        for (int i = ccedataObject.TreeNodes.Count - 1; i >= 0; i--)
                        {
                            DRARINIXTreeNode treeNode = ccedataObject.TreeNodes[i] as DRARINIXTreeNode;

                            if (treeNode != null)
                            {
                                treeNode.Remove();
                                DeleteTreeData(treeNode);
                            }
                        }
                        fileItemObject.ISMODIFIED = true;
                    }
                    break;
            }
            // The search entity list is refreshed for every type, including types with no case
            // above.
            UpDateSearchEnityList(SelectedNode);
        }
        /// <summary>
        /// This function will process the Selected node Name based on the Instance
        /// </summary>
        /// <param name="SelectedNode">Selected node is 'Included'.</param>
        private void DoExcludeinFileNode(FileItemNode SelectedNode)
        {
            //If selected node is blank, exiting from the operation
            if (SelectedNode.ISBLANK == -1)
            {
                return;
            }
            SelectedNode.ExcludedState = true;
            FileItemObject fileItemObject = (SelectedNode.Parent as FileItemNode).OriginalDataObject as FileItemObject;
            fileItemObject.ISMODIFIED = true;

        }
        /// <summary>
        /// This function will remove the Nodes, to Display control that are child for Excluded File node.
        /// </summary>
        private void RemoveExcldChildNodesFromMap()
        {
            // These five child types are the ones shown in the display control. Nodes whose parent
            // file is excluded are removed from it.
            List<NODETYPE> NodeTypes = new List<NODETYPE>(5);
            NodeTypes.Add(NODETYPE.PMI_CHILD_NODE);
            NodeTypes.Add(NODETYPE.COORDSYS_CHILD_NODE);
            NodeTypes.Add(NODETYPE.AXIS_CHILD_NODE);
            NodeTypes.Add(NODETYPE.POINT_CHILD_NODE);
            NodeTypes.Add(NODETYPE.PLANE_CHILD_NODE);

            Dictionary<DRARINIXTreeNode, NODETYPE> MainNodeCollection = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            FileItemNode rootNode = this.GetTree().Nodes[0] as FileItemNode;
            // Passing true skips the excluded-state test during collection. The parent's
            // ExcludedState is checked per node below instead.
            rootNode.GetAllNodesOfTypes(NodeTypes, true, ref MainNodeCollection); //no need to check excloded node condition for active state.

            NodeTypes.Clear();
            // Every collected node's parent is assumed to be a FileItemNode. The Contains check
            // keeps the removal harmless when the node is not shown.
            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> nodeItemPair in MainNodeCollection)
            {
                switch (nodeItemPair.Value)
                {
                    case NODETYPE.PMI_CHILD_NODE:
                        PMIItemNode pmiCurrentNode = nodeItemPair.Key as PMIItemNode;
                        if ((pmiCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Remove the node which is excluded from Map control also.
                            if (DisplayControl.m_DisplayNodes.Contains(pmiCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Remove(pmiCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.COORDSYS_CHILD_NODE:
                        RefCoordSysNode coordSysCurrentNode = nodeItemPair.Key as RefCoordSysNode;
                        if ((coordSysCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Remove the node which is excluded from Map control also.
                            if (DisplayControl.m_DisplayNodes.Contains(coordSysCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Remove(coordSysCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.AXIS_CHILD_NODE:
                        RefAxisNode axisCurrentNode = nodeItemPair.Key as RefAxisNode;
                        if ((axisCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Remove the node which is excluded from Map control also.
                            if (DisplayControl.m_DisplayNodes.Contains(axisCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Remove(axisCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.POINT_CHILD_NODE:
                        ReferencePointNode pointCurrentNode = nodeItemPair.Key as ReferencePointNode;
                        if ((pointCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Remove the node which is excluded from Map control also.
                            if (DisplayControl.m_DisplayNodes.Contains(pointCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Remove(pointCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.PLANE_CHILD_NODE:
                        RefPlaneNode planeCurrentNode = nodeItemPair.Key as RefPlaneNode;
                        if ((planeCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Remove the node which is excluded from Map control also.
                            if (DisplayControl.m_DisplayNodes.Contains(planeCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Remove(planeCurrentNode);
                            }
                        }
                        break;
                }
            }
            MainNodeCollection.Clear();
        }
        /// <summary>
        /// This function will process the Selected node Name based on the Instance. the nodes are not loaded in Map.
        /// </summary>
        /// <param name="SelectedNode">Selected node is 'Included'.</param>
        protected void ProcessIncludeOperation(DRARINIXTreeNode SelectedNode)
        {
            FileItemNode fileItemNode = SelectedNode as FileItemNode;

            // Only a file node that is currently excluded is switched back. The tree refresh runs
            // in every case.
            if (fileItemNode != null && fileItemNode.ExcludedState)
            {
                fileItemNode.ExcludedState = false;
            }
            UpdateExcludedNodesInTree();
        }

        private void UpdateExcludedNodesInTree()
        {
            // Excluded-node markers in the tree are redrawn only while that option is on.
            if (ShowExcludedNodesInTree)
            {
                DRARINIXTreeNode rootNode = (DRARINIXTreeNode)this.GetTree().Nodes[0];
                ExcludeNodeStatus(rootNode, this.ShowExcludedNodesInTree);
            }
        }

        /// <summary>
        /// This function will add the Nodes, to Display control that are child for INCLUDED File node.
        /// </summary>
        private void AddIncludedPMINodesToMap()
        {
            List<NODETYPE> NodeTypes = new List<NODETYPE>(5);
            NodeTypes.Add(NODETYPE.PMI_CHILD_NODE);
            NodeTypes.Add(NODETYPE.COORDSYS_CHILD_NODE);
            NodeTypes.Add(NODETYPE.AXIS_CHILD_NODE);
            NodeTypes.Add(NODETYPE.POINT_CHILD_NODE);
            NodeTypes.Add(NODETYPE.PLANE_CHILD_NODE);

            Dictionary<DRARINIXTreeNode, NODETYPE> MainNodeCollection = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            DRARINIXTreeNode rootNode = this.GetTree().Nodes[0] as DRARINIXTreeNode;
            rootNode.GetAllNodesOfTypes(NodeTypes, true, ref MainNodeCollection); //no need to check excloded node condition for active state.

            NodeTypes.Clear();
            // This mirrors the removal pass: nodes under non-excluded files are added. The
            // Contains check stops a node being added twice.
            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> nodeItemPair in MainNodeCollection)
            {
                switch (nodeItemPair.Value)
                {
                    case NODETYPE.PMI_CHILD_NODE:
                        PMIItemNode pmiCurrentNode = nodeItemPair.Key as PMIItemNode;
                        if (!(pmiCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Add the node which is included to Map control also.
                            if (!DisplayControl.m_DisplayNodes.Contains(pmiCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Add(pmiCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.COORDSYS_CHILD_NODE:
                        RefCoordSysNode coordSysCurrentNode = nodeItemPair.Key as RefCoordSysNode;
                        if (!(coordSysCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Add the node which is included to Map control also.
                            if (!DisplayControl.m_DisplayNodes.Contains(coordSysCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Add(coordSysCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.AXIS_CHILD_NODE:
                        RefAxisNode axisCurrentNode = nodeItemPair.Key as RefAxisNode;
                        if (!(axisCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Add the node which is included to Map control also.
                            if (!DisplayControl.m_DisplayNodes.Contains(axisCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Add(axisCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.POINT_CHILD_NODE:
                        ReferencePointNode pointCurrentNode = nodeItemPair.Key as ReferencePointNode;
                        if (!(pointCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Add the node which is included to Map control also.
                            if (!DisplayControl.m_DisplayNodes.Contains(pointCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Add(pointCurrentNode);
                            }
                        }
                        break;
                    case NODETYPE.PLANE_CHILD_NODE:
                        RefPlaneNode planeCurrentNode = nodeItemPair.Key as RefPlaneNode;
                        if (!(planeCurrentNode.Parent as FileItemNode).ExcludedState)
                        {
                            //Add the node which is included to Map control also.
                            if (!DisplayControl.m_DisplayNodes.Contains(planeCurrentNode))
                            {
                                DisplayControl.m_DisplayNodes.Add(planeCurrentNode);
                            }
                        }
                        break;
                }
            }
            MainNodeCollection.Clear();
        }
        #endregion
        #region BLANKING_UNBLANKING
        /// <summary>
        /// This function is processing the blanked node. to unblank
        /// </summary>
        /// <param name="treeNode">A DRARINIXTreeNode pObject selected for processing.</param>
        /// <returns></returns>
        protected bool ProcessBlankedEntity(DRARINIXTreeNode treeNode)
        {
            FileItemNode fileItemNode = treeNode as FileItemNode;
            bool bReturn = false;
            List<DRARINIXTreeNode> blankNodeCollection = null;
            // More than one tree node on the data object means the file is used in several places.
            // In that case only the matching blanked instances are unblanked, not every node that
            // shares the object.
            if (fileItemNode.OriginalDataObject.TreeNodes.Count > 1)
            {
                blankNodeCollection = GetBlankNodeInstances(fileItemNode);
                if (blankNodeCollection.Count > 0)
                {
                    //Processing blank nodes one by one.
                    foreach (DRARINIXTreeNode node in blankNodeCollection)
                    {
                        bReturn = ProcessBlankedNode(node);
                    }
                }
            }
            else
            {
                bReturn = ProcessBlankedNode(fileItemNode);
            }
            return bReturn;
        }
        /// <summary>
        /// This will return the list of blanked nodes. - based on the node GUID(in Metadata) and parent name and members instance.
        /// </summary>
        /// <param name="fileItemNode"></param>
        /// <returns></returns>
        private List<DRARINIXTreeNode> GetBlankNodeInstances(FileItemNode fileItemNode)
        {
            List<DRARINIXTreeNode> blankNodeCollection = new List<DRARINIXTreeNode>(fileItemNode.OriginalDataObject.TreeNodes.Count);
            FileItemNode pParent = fileItemNode.Parent as FileItemNode;
            // The instance is identified by its child index under its parent. Other nodes match
            // when their parent shares the same data object and they sit at the same index, so one
            // occurrence is picked in each copy of that parent.
            Int32 instanceNumber = pParent.Nodes.IndexOf(fileItemNode);
            foreach (DRARINIXTreeNode node in fileItemNode.OriginalDataObject.TreeNodes)
            {
                FileItemNode pfileItemNode = node as FileItemNode;
                if (pfileItemNode != null)
                {
                    FileItemNode pParentNode = pfileItemNode.Parent as FileItemNode;
                    // Any non-zero ISBLANK counts as blanked here, so -1 as well as positive
                    // values are collected.
                    if (pfileItemNode.ISBLANK != 0)
                    {
                        if (pParentNode != null)
                        {
                            if (pParentNode.OriginalDataObject == pParent.OriginalDataObject)
                            {
                                Int32 tempNum = pParentNode.Nodes.IndexOf(pfileItemNode);
                                if (instanceNumber == tempNum)
                                {
                                    blankNodeCollection.Add(pfileItemNode);
                                }
                            }
                        }
                    }
                }
            }
            return blankNodeCollection;
        }
        /// <summary>
        /// This function is processing the blanked node.
        /// </summary>
        /// <param name="treeNode">A FileItemNode object selected for processing.</param>
        /// <returns></returns>
        private bool ProcessBlankedNode(DRARINIXTreeNode treeNode)
        {
            if (treeNode != null)
            {
                FileItemNode pFileItemNode = null;
                NODETYPE nodeType = treeNode.GetNodeType();
                if (nodeType == NODETYPE.FILE_NODE)
                {
                    pFileItemNode = treeNode as FileItemNode;
                }
                else
                {
                    pFileItemNode = treeNode.Parent as FileItemNode;
                }
                string fullPath = pFileItemNode.GetLocation();
                if (string.IsNullOrEmpty(fullPath))
                {
                    GeneralUI.ActivateWarningMsgWnd(this, MainApplication.GetApplicationName(), "Blanked file", "Unblanking failed as the file is not found");
                    return false;
                }
                // If the variant already has a processed node, the branch below just creates an
                // instance from it. Only when it returns null is the source file translated again.
                FileItemNode fileItemNode = (pFileItemNode.OriginalDataObject as FileItemObject).GetProcessedFileNode(pFileItemNode.Variant.GetVariantName());

                DRARINIXProgress progressDialog = null;
                //Get the model number from the model name
                if (fileItemNode == null)
                {
                    FileItemNode pParentNode = pFileItemNode.Parent as FileItemNode;
                    // A blanked root has no parent to attach the translated data to, so it is left
                    // as it is.
                    if (pParentNode == null)
                    {
                        return false;
                    }

                    VALUE_TYPE type = VALUE_TYPE.VT_UNKNOWN;
                    System.Collections.Specialized.StringCollection PropertyData = null;
                    pFileItemNode.OriginalDataObject.GetPropertyData(PROPERTY.PSEUDO_COMPONENT, ref PropertyData, ref type);
                    // The comparison is ordinal and case-sensitive, so only the exact lower-case
                    // "true" marks a pseudo component.
                    if (PropertyData != null && PropertyData.Count > 0 && String.Compare(PropertyData[0], "true") == 0)
                    {
                        GeneralUI.ActivateWarningMsgWnd(this, MainApplication.GetApplicationName(), "Blanked file", "Unblanking a pseudo component is not Supported");
                        return false;
                    }

                    // The interop manager is passed to ProcessObject below, so it has to exist
                    // before translation starts.
                    if (objInteropMgr == null)
                    {
                        CreateInteropMgrObject();
                    }
                    Invalidate(true);

                    progressDialog = new DRARINIXProgress();
                    progressDialog.Owner = this.MdiParent;
                    progressDialog.Show();

                    //Assume the blanked file is of type DesignView.
                    string requiredCsdFilePath = null;
                    UIOpAccess.AccessUIOpIntegrationTranslation accssUIOpTranslation = null;
                    FileItemNode newFileNode = null;
                    try
                    {
                        string strVarName = pFileItemNode.Variant.GetVariantName();
                        // ModelNumber is updated only when the variant has a name. Otherwise the
                        // value already held in the field is passed to the translator.
                        if (!string.IsNullOrEmpty(strVarName))
                        {
                            ModelNumber = GetModelNumberFromModelName(strVarName, fullPath);
                        }
                        // There was a crash in opening a blanked Sub-component before paint process was completed.
                        m_MelveTorObj.xmlmanager.SaveXmlFiles();
                        m_MelveTorObj.xmlmanager.SaveFileAndObjectFolderMapXMLFile();
                        requiredCsdFilePath = m_MelveTorObj.xmlmanager.GetDocumentFolderPath();
                        bool IsTessTranslatorRequired = true;

                        // Skipping Tess Translator is license type is Collaboration Tool.
                        if (MainApplication != null)
                        {
                            // Collaboration licences skip tessellation during translation.
                            if (MainApplication.GetApplicationLicensing() == DRARINIX.EnSuiteUIUtility.GeneralSettings.LicenseType.COLLABORATION)
                            {
                                IsTessTranslatorRequired = false;
                            }
                        }
                        // Invoking Tessellation only if required.
                        accssUIOpTranslation = new UIOpAccess.AccessUIOpIntegrationTranslation(fullPath, requiredCsdFilePath, progressDialog, bIsQuickView, ModelNumber, IsTessTranslatorRequired);
                        accssUIOpTranslation.Invoke();
                        Int32 translationStatus = accssUIOpTranslation.TranslationStatus;

                        // A negative status means translation failed. Zero or above is treated as
                        // success.
                        if (translationStatus >= 0)
                        {
                            m_MelveTorObj.xmlmanager.LoadBasicXmls();
                            EsDataObject esObjectData = pFileItemNode.GetEsDataObject();
                            string esObjectFileName = esObjectData.GetObjectFolderName();
                            // The stale ES data for this object folder is dropped before
                            // ReadAllObjects, so the freshly translated data replaces it instead
                            // of sitting beside it.
                            m_MelveTorObj.xmlmanager.RemoveESDataObject(esObjectFileName);

                            //Extract all the xmlobjs.
                            m_MelveTorObj.ReadAllObjects();

                            //Single EsObject for the file will be formed.
                            EsDataObject sharedEsDataObj = null;
                            m_MelveTorObj.xmlmanager.GetEsObject(esObjectFileName, ref sharedEsDataObj);
                            DesignVariant tempDesignVariant = pFileItemNode.Variant;
                            //Setting the ESDataObject back to the FileItemNodes for other variants.
                            foreach (FileItemNode node in tempDesignVariant.FileNodes)
                            {
                                // All file nodes of the same design variant are pointed at the one
                                // shared EsDataObject, so the other instances of this variant pick
                                // up the translated data too.
                                node.SetEsDataObject(sharedEsDataObj);
                            }
                            // The old object is cleared only after every node has been moved to
                            // the shared one.
                            esObjectData.ClearData();

                            //Needed, incase where blanked files contains a subcomponent.
                            m_MelveTorObj.ProcessObject(sharedEsDataObj, pFileItemNode, objInteropMgr
                                , progressDialog);

                            // From here on treeNode refers to the translated node. pFileItemNode
                            // is nulled so later steps go through treeNode.
                            newFileNode = pFileItemNode;
                            pFileItemNode = null;
                            treeNode = newFileNode;
                        }
                        else
                        {
                            progressDialog.ProcessCompleted();
                            GeneralUI.ActivateWarningMsgWnd(this, MainApplication.GetApplicationName(), "Blanked file", "Error opening '" + fullPath + "' file.");
                            return false;
                        }
                    }
                    catch
                    {
                        progressDialog.ProcessCompleted();
                        GeneralUI.ActivateWarningMsgWnd(this, MainApplication.GetApplicationName(), "Blanked file", "Error opening '" + fullPath + "' file.");
                        return false;
                    }

                    // Remove the blank flag value from the XML File
                    newFileNode.ISBLANK = 0;

                    // Later all the new objects will be added to the Hashtable and calling Set properties.
                    Hashtable newFileItemCollection = m_MelveTorObj.GetDataObjectMap();
                    Hashtable requiredObjectItemCollection = new Hashtable();
                    // Only the objects reachable from the unblanked node get properties created,
                    // and not the whole data object map.
                    CollectFileItemObjectForProperties(newFileNode, ref requiredObjectItemCollection, newFileItemCollection);
                    this.CreateFileObjectProperties(requiredObjectItemCollection);

                    //Marking as a modified
                    if ((treeNode as FileItemNode).OriginalDataObject != null)
                    {
                        (treeNode as FileItemNode).OriginalDataObject.ISMODIFIED = true;
                    }
                }
                else
                {
                    // The dialog is created in this branch too, because the shared steps below
                    // update and close it on both paths.
                    progressDialog = new DRARINIXProgress();
                    progressDialog.Owner = this.MdiParent;
                    progressDialog.Show();

                    (treeNode as FileItemNode).CreateInstance(fileItemNode, m_MelveTorObj);
                    (treeNode as FileItemNode).ISBLANK = 0;
                  
                }
                (treeNode as FileItemNode).CreateDisplayItem();
                MapTagWithNodes(treeNode as FileItemNode);
                //Marking as a modified
                if ((treeNode.Parent as FileItemNode).OriginalDataObject != null)
                {
                    (treeNode.Parent as FileItemNode).OriginalDataObject.ISMODIFIED = true;
                }

                // A document already marked CHANGED_AND_UPDATED keeps that state, and only an
                // unchanged document moves to CHANGED.
                if ((this.DocumentState != DOCUMENTSTATE.CHANGED_AND_UPDATED) && (this.DocumentState != DOCUMENTSTATE.CHANGED))
                {
                    this.DocumentState = DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.CHANGED;
                }
                // Only the translated path tessellates. A node built from an already processed
                // file reuses that file's display data.
                if (fileItemNode == null)
                {
                    TesselateGivenNode(progressDialog, treeNode as FileItemNode);
                }
                ReGenerateAllEntities();
                progressDialog.CustomizeStatusMessage("Processing completed", 1, 1);
                progressDialog.ProcessCompleted();
                DisplayControl.Fit();
                DisplayControl.Refresh();
                return true;
            }
            return false;
        }
        #endregion
        #region INSERT_NEW_COMPONENT
        /// <summary>
        /// This function will sort the Object Files, so that will reduce in updation of properties.
        /// </summary>
        /// <param name="NewObjectCollection">New Files</param>
        /// <param name="OldObjectCollection">Old Files</param>
        private void SortProcessedFileItemObject(ref Hashtable NewObjectCollection, ref Hashtable OldObjectCollection)
        {
            // Parallel lists taken from one Hashtable line up by index, so
            // oldObjectCollection[counter] is the value for oldKeyCollection[counter].
            ArrayList oldKeyCollection = new ArrayList(OldObjectCollection.Keys);
            ArrayList oldObjectCollection = new ArrayList(OldObjectCollection.Values);

            for (int counter = 0; counter < oldKeyCollection.Count; counter++)
            {
                // This leaves NewObjectCollection holding only keys found in one table and not the
                // other. For example, new {A,B} and old {B,C} give {A,C}: B is dropped because it
                // is in both, and C is added with its old value.
                if (NewObjectCollection.Contains(oldKeyCollection[counter]))
                {
                    NewObjectCollection.Remove(oldKeyCollection[counter]);
                    continue;
                }
                else
                {
                    NewObjectCollection.Add(oldKeyCollection[counter], oldObjectCollection[counter]);
                }
            }
        }
        /// <summary>
        /// This function will validate the file selected for insertion in assembly. depending upon the type of the file.
        /// </summary>
        /// <param name="sInputFileName">'File name' selected from Browser dialog</param>
        /// <param name="fileType">Type of file</param>
        /// <param name="cadDocSubType">Sub type of selected file</param>
        /// <returns>Valid file return 'true' else false</returns>
        private bool ValidateInputFiles(string sInputFileName, ref string fileType, ref CADDOCSUBTYPE cadDocSubType)
        {
            FILEINFO fileInfo = new FILEINFO();
            FileDialogs.GetDoctypeFiletypeAndExtensions(sInputFileName, fileInfo);

            //Validate the required file type
            if (fileInfo.eDocType != DOCUMENTTYPE.CAD3D)
            {
                if (fileInfo.eDocType != DOCUMENTTYPE.POINTCLOUD)
                {
                    if (fileInfo.eDocType != DOCUMENTTYPE.TESSELATION)
                    {  
                        GeneralUI.ActivateWarningMsgWnd(this, MainApplication.GetApplicationName(), "Insert Component", "Selected type of file is not supported.");
                        return false;
                    }
                }
            }

            //Check for the Quickview mode
            if (this.QuickViewMode)
            {
                if (!FileDialogs.IsQuickViewModeSupported(sInputFileName))
                {
                    GeneralUI.ActivateWarningMsgWnd(this, MainApplication.GetApplicationName(), "Insert Component", "Could not insert the selected file in quick view mode");
                    return false;
                }
            }

            fileType = fileInfo.eFileType;
            // An empty file type fails silently, with no warning. In that case cadDocSubType is
            // not set.
            if (String.IsNullOrEmpty(fileType))
                return false;
            cadDocSubType = fileInfo.eCadDocSubType;

            return true;
        }
        /// <summary>
        /// The datum node and the document node coordinate systems are transformed. 
        /// If the datum node is default coordinate system, the document node coordinate system is transformed only.
        /// </summary>
        /// <param name="selectedNode">As a Tree view element onto which the datum is to attached.</param>
        /// <param name="datumNode">New FileItemnode Object that is to be attached</param>
        /// <param name="parentTransCum">Transformation parameters for the new file object</param> 
        private void AssignTransformationToImportedFile(FileItemNode selectedNode, DRARINIXTreeNode datumNode, ref double[,] parentTransCum)
        {
            // Returns the cumulative transform of the node the file is inserted under, or null
            // when it has none.
            parentTransCum = selectedNode.GetTransformation_Cum();

            double[,] inverseParentTransCum = null;

            if (parentTransCum != null)
            {
                inverseParentTransCum = new double[4, 4];

                Matrix4X4.GetInverseMatrix(parentTransCum, ref inverseParentTransCum);
            }
            else
            {
                // With no parent transform, an identity matrix is used, so the datum transform is
                // applied as it stands.
                parentTransCum = new double[4, 4];
                inverseParentTransCum = new double[4, 4];
                for (int rows = 0; rows < 4; rows++)
                {
                    for (int cols = 0; cols < 4; cols++)
                    {
                        parentTransCum[rows, cols] = (rows == cols) ? 1 : 0;
                        inverseParentTransCum[rows, cols] = (rows == cols) ? 1 : 0;
                    }
                }
            }


            if (datumNode != null)
            {
                double[,] datumTransCum = new double[4, 4];

                double[] originLocation = new double[3];
                double[] normalLocation = new double[3];
                double[] refLocation = new double[3];
                string datumNodeType = datumNode.GetType().Name;
                // The node's runtime class name is compared, so only an exact RefCoordSysNode
                // supplies vectors here.
                switch (datumNodeType)
                {
                    case "RefCoordSysNode":
                        {
                            originLocation = (datumNode as RefCoordSysNode).GetTransformedLocation().coord;
                            normalLocation = (datumNode as RefCoordSysNode).GetTransformedNormalDirection().coord;
                            refLocation = (datumNode as RefCoordSysNode).GetTransformedRefDirection().coord;
                        }
                        break;
                }

                double[] yAxis = new double[3];
                // The Y axis is normal × ref. With ref as X and normal as Z this gives a
                // right-handed frame. For example, ref (1,0,0) and normal (0,0,1) give Y
                // (0,-1,0)×… more precisely (0,0,1)×(1,0,0) = (0,1,0).
                yAxis = Vector.Cross(normalLocation, refLocation);

                // The columns are X = ref, Y = yAxis, Z = normal and translation = origin, with
                // [0,0,0,1] as the bottom row.
                for (Int32 i = 0; i < 3; i++)
                {
                    datumTransCum[i, 0] = refLocation[i];
                    datumTransCum[i, 1] = yAxis[i];
                    datumTransCum[i, 2] = normalLocation[i];
                    datumTransCum[i, 3] = originLocation[i];
                }
                datumTransCum[3, 0] = 0.0e+0; datumTransCum[3, 1] = 0.0e+0; datumTransCum[3, 2] = 0.0e+0; datumTransCum[3, 3] = 1.0e+0;

                // The datum frame is multiplied by the inverse of the parent's cumulative
                // transform. This gives a local transform that puts the part at the datum in world
                // space once the parent transform is applied.
                Matrix4X4.Product(datumTransCum, inverseParentTransCum, ref parentTransCum);

                originLocation = null;
                normalLocation = null;
                refLocation = null;
            }
        }
        /// <summary>
        /// This function will be used for inserting all the compatible files in assembly component.
        /// This function creates the FileItemNode.
        /// </summary>
        /// <param name="sInputFileName">File name</param>
        /// <param name="progress">For update the status of the progress dialog</param>
        /// <param name="datumNode">Datum of the selected node</param>
        /// <param name="parentTransCum">Transformation to be applied for the file</param>
        /// <param name="selectedNode">Node selected for insertion of the file</param>
        /// <param name="rootFileItemNode">Out parameter of type FileItemNode</param>
        /// <returns></returns>
        private bool InsertProcessedFile(string sInputFileName, DRARINIXProgress progress
             , DRARINIXTreeNode datumNode
            , double[,] parentTransCum, ref FileItemNode selectedNode, ref FileItemNode rootFileItemNode)
        {


            // A null name means the exchange could not resolve the file, so the progress dialog is
            // closed before warning.
            string dataObjName = m_MelveTorObj.xmlmanager.GetDataObjectName(sInputFileName);
            if (dataObjName == null)
            {
                if (progress != null) progress.ProcessCompleted();
                GeneralUI.ActivateWarningMsgWnd(this, MainApplication.GetApplicationName(), "Insert Component", "Error opening '" + sInputFileName + "' file.");
                return false;
            }

            FileItemObject subDataObject = m_MelveTorObj.GetDataObject(dataObjName) as FileItemObject;
            // The variant is looked up by the fixed name "dv1".
            string variantName = subDataObject.GetVariant("dv1").GetVariantName();

            bool bBlank = false; // a file is inserted into a product, it not blanked

            // bBlank starts false, so the inserted file node is created unblanked.
            rootFileItemNode = m_MelveTorObj.CreateNewFileNode(selectedNode, dataObjName, variantName, ref bBlank) as FileItemNode;
            MapTagWithNodes(rootFileItemNode);

            // The node's variables are initialised only when no datum was chosen. The local
            // transform is set in both cases.
            if (datumNode == null)
            {
                rootFileItemNode.InitializeVariables();
            }

            // Across translations, check the behavior of transformation components
            rootFileItemNode.SetTransformation_local(parentTransCum);

            return true;
        }
        #endregion
    }
}
