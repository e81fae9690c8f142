/*
 * Keeps the document's tree context menus and 3D display in step with the tree selection, and
 * copies file nodes into new documents. Selection handlers turn the active node into an id/node
 * pair for DisplayControl, redrawing only when a pair was added or the active feature asks for it.
 * The Populate helpers set named tools on documentToolbarsManager from excluded, blank and missing
 * flags and from node expansion. Copying a node opens a new document, copies object folders
 * recursively, sets the startup object, reads all objects and processes the startup object into a
 * new root node.
 */
#region Includes
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Reflection;
using System.Resources;
using System.IO;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using UnifiedInterop;
using DRARINIX.DraveTia;
#endregion

namespace DRARINIX.CADDocuments
{
    public partial class CADDocumentBase : FormatDocumentBase, IPrintableDocument
    {
        #region Private Functions
        /// <summary>
        /// Returns true as soon as one selected node is a FileItemNode with ExcludedState set.
        /// Selected nodes of other types are ignored, and an empty selection gives false.
        /// </summary>
        private bool IsAnyExludeditemInSelection()
        {
            bool bReturn = false;
            for (int i = 0; i < m_pTree.SelectedNodes.Count; i++)
            {
                FileItemNode node = m_pTree.SelectedNodes.GetItem(i) as FileItemNode;

                if (node != null && node.ExcludedState)
                {
                    bReturn = true;
                    break;
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Counts selected FileItemNodes that are excluded or have a nonzero ISBLANK and compares
        /// that count with the whole selection. For example, three selected file nodes of which two
        /// are excluded and one is blank give 3 == 3 and true. A selected node that is not a
        /// FileItemNode is never counted, so it makes the result false. An empty selection gives 0
        /// == 0 and returns true.
        /// </summary>
        private bool IsAllSelNodesExcluded()
        {
            int iCount = 0;
            for (int i = 0; i < m_pTree.SelectedNodes.Count; i++)
            {
                FileItemNode node = m_pTree.SelectedNodes.GetItem(i) as FileItemNode;
                if (node != null)
                {
                    if ((node.ExcludedState) || (node.ISBLANK != 0))
                        iCount++;
                }
            }
            if (iCount != m_pTree.SelectedNodes.Count)
                return false;
            return true;
        }

        /// <summary>
        /// Sets the visibility of the UnBlank and Browse tools. With a selection, only the first
        /// selected node whose ISBLANK is -1 decides, and UnBlank is shown unless that node is an
        /// excluded file node. With no selection, the node passed in decides under the same rule.
        /// </summary>
        private void PopulateUnBlank_or_MissingMenus(DRARINIXTreeNode node)
        {
            int selectedNodesCount = m_pTree.SelectedNodes.Count;
            //To enable Unblank option, find if one of the selected nodes in ISBLANK state
            bool blnIsBlank = false;
            if (selectedNodesCount != 0)
            {
                foreach (DRARINIXTreeNode treeNode in m_pTree.SelectedNodes)
                {
                    //if the selected node is a FileItemNode, call the unblank command.
                    // Unblank should become enabled when a is reassigned.
                    if (treeNode.ISBLANK == -1)
                    {
                        //don't enable Unblank if an excluded file node is selected
                        if ((treeNode is FileItemNode) && ((treeNode as FileItemNode).ExcludedState))
                            break;
                        // Because the loop stops at the first blank node, the result depends on
                        // selection order: an excluded blank file node found first hides UnBlank
                        // even when another blank node is selected later.
                        blnIsBlank = true;
                        break;
                    }
                }
            }
            else if (node.ISBLANK == -1 && (node is FileItemNode) && !((node as FileItemNode).ExcludedState))
            {
                //don't enable Unblank if an excluded file node is selected
                blnIsBlank = true;
            }
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "UnBlank", blnIsBlank);
            //when 'Missing option is turned on, 'Browse is revealed in the context menus.
            //Browse should become enabled when a drawing is reassigned.
            if (selectedNodesCount <= 1)
            {
                // Browse is considered only for a single selection or none, and only for a
                // FileItemNode. In every other case its visibility is left as it was.
                FileItemNode selectedFileNode = node as FileItemNode;
                if (selectedFileNode != null)
                {
                    //If the file was originally missing in a session file, use the following statement.
                    short isMissing = (selectedFileNode.OriginalDataObject as FileItemObject).IsFileMissing();
                    // OriginalDataObject is expected to be a FileItemObject here. The node counts
                    // as missing when IsFileMissing returns -1 or its variant carries the Missing
                    // flag. Browse is then shown only when UnBlank is hidden, so this step never
                    // shows both.
                    bool isReAssigned = selectedFileNode.Variant.Missing;
                    if (isMissing == -1 || isReAssigned)
                    {
                        ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "Browse", !(blnIsBlank));
                    }
                }
            }
        }

        /// <summary>
        /// Enables Expand when some part of the node's subtree is still closed and Collapse when
        /// some part is still open, so both can be enabled at once. For example, an expanded node
        /// with one collapsed child that has visible children enables both. A node without visible
        /// children disables both.
        /// </summary>
        private void PopulateExpand_CollapseMenus(DRARINIXTreeNode node)
        {
            bool isExpandEnabled = false;
            bool isCollapseEnabled = false;
            
            if (node.HasVisibleNodes)
            {
                //either expand/collapse of active node should be enabled if there are expanded/collapsed
                //children nodes in the tree hierarchy.
                if (!IsNodeFullyExpanded(node))
                {
                    isExpandEnabled = true;
                }
                if (!IsNodeFullyCollapsed(node))
                {
                    isCollapseEnabled = true;
                }
            }
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "Expand", isExpandEnabled);
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "Collapse", isCollapseEnabled);
        }

        /// <summary>
        /// Serves the ExpandAll and CollapseAll menus. It first drops the tree and scene selection,
        /// then judges expansion from the top node.
        /// </summary>
        private void PopulateExpandAll_CollapseAllMenus()
        {
            //Reset the selected nodes
            m_pTree.AfterSelect -= new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(m_Tree_AfterSelect);
            m_pTree.SelectedNodes.Clear();
            m_pTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(m_Tree_AfterSelect);
            DRARINIXTreeNode node = m_pTree.TopNode as DRARINIXTreeNode;
            // A top node without an expansion indicator can't be expanded or collapsed, so its
            // parent is used instead. If that parent is null or also has no indicator, both tools
            // end up disabled.
            if (node != null && !node.HasExpansionIndicator)
            {
                node = node.Parent as DRARINIXTreeNode;
            }
            // The scene selection and the active-node appearance are reset along with the tree
            // selection.
            DisplayControl.ClearSelectedEntities();
            m_pTree.Override.ResetActiveNodeAppearance();


            bool isExpandEnabled = false;
            bool isCollapseEnabled = false;
            if (node != null && node.HasExpansionIndicator)
            {
                if (!IsNodeFullyExpanded(node))
                {
                    isExpandEnabled = true;
                }
                if (!IsNodeFullyCollapsed(node))
                {
                    isCollapseEnabled = true;
                }
            }
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "ExpandAll", isExpandEnabled);
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "CollapseAll", isCollapseEnabled);
        }

        private void PopulatePropertyMenu(DRARINIXTreeNode node)
        {
            bool isPropertiesEnabled = false;

            // With no selection, the node passed in is judged. With two or more selected nodes,
            // Properties stays disabled.
            int selectedNodesCount = m_pTree.SelectedNodes.Count;
            // Properties is enabled only when one node or none is selected. A file node must not
            // be excluded; any other node takes the state of its parent, which must be a
            // FileItemNode to be checked; otherwise Properties is enabled.
            if (selectedNodesCount <= 1)
            {
                if (node is FileItemNode)
                {
                    if (!(node as FileItemNode).ExcludedState)
                        isPropertiesEnabled = true;
                }
                else
                {
                    FileItemNode parentFileNode = node.Parent as FileItemNode;
                    if (parentFileNode == null || !parentFileNode.ExcludedState)
                        isPropertiesEnabled = true;
                }
            }
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "Properties", isPropertiesEnabled);
        }
        /// <summary>
        /// Runs after every tree selection change, and excluded file nodes stop here before
        /// anything in the display changes. Otherwise the spin center is taken from the active
        /// node. Then the active feature, when it implements ITreeEvents, decides the highlighting
        /// and whether to redraw. Only when there is no such feature is HighlightSelectedNode used.
        /// </summary>
        protected virtual void m_Tree_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            DRARINIXTreeNode ActiveNode = m_pTree.ActiveNode as DRARINIXTreeNode;
            if (ActiveNode == null ) { return; }
            //If the selected node is an excluded file node return. cannot show Sol.
            if ((ActiveNode is FileItemNode) && ((ActiveNode as FileItemNode).ExcludedState))
                return;
            // for the space center selected node
            bool performDisplay = false;
            DisplayControl.SelectSpinCenterFromTree(ActiveNode);

            ITreeEvents TreeEventsInterface = this.ActiveFeature as ITreeEvents;
            if (TreeEventsInterface != null)
            {
                performDisplay = TreeEventsInterface.OnTreeNodeSelected(sender, ActiveNode);
            }
            else
            {
                performDisplay = HighlightSelectedNode(ActiveNode);
            }
            
            // Scenario : clicking the tree node of the loaded  model will highlight the node in the model,will not show highlights in the tree.
            m_pTree.Override.ActiveNodeAppearance.BackColor = SystemColors.ActiveCaption;
            // The active node colors are set on every selection that gets this far, even when
            // nothing is redrawn.
            m_pTree.Override.ActiveNodeAppearance.ForeColor = SystemColors.ActiveCaptionText;

            // The display is flagged and refreshed only when the handler reported a change;
            // otherwise the scene is left as it was.
            if (performDisplay)
            {
                DisplayControl.NEED_DRAW_DISPLAY_NODES = true;
                DisplayControl.RefreshDisplay();
            }
        }
        
        /// <summary>
        /// Builds a Pair of a display id and the node, adds it to the scene selection and returns
        /// true. File and component nodes use -1 as the id, entity nodes their original body,
        /// tessellation nodes their body id, and PMI and annotation nodes their m_NodeID passed
        /// through Convert.ToInt32. Node types not listed here, and PMI nodes of other subtypes,
        /// add nothing and return false.
        /// </summary>
        protected virtual bool HighlightSelectedNode(DRARINIXTreeNode SelectedNode)
        {
            if (SelectedNode == null)
            {
                return false;
            }
            bool performDisplay = false;
            Pair pair = null;

            NODETYPE nodeType = SelectedNode.GetNodeType();
            switch (nodeType)
            {
                case NODETYPE.FILEITEM:
                case NODETYPE.COMPONENTFILE:
                    {
                        pair = new Pair(-1, SelectedNode);
                        break;
                    }
                case NODETYPE.ENTITYITEM:
                    {
                        EntityItemNode entityNode = SelectedNode as EntityItemNode;
                        pair = new Pair(entityNode.GetOriginalBody(), entityNode);
                        break;
                    }
                case NODETYPE.ENTITYTESSELATIONITEM:
                case NODETYPE.ENTITYTESSELATIONEDGEITEM:
                case NODETYPE.ENTITYTESSELATIONFACEITEM:
                    {
                        TesselationItemNode tessNode = SelectedNode as TesselationItemNode;
                        pair = new Pair(tessNode.GetBodyId(), tessNode);
                        break;
                    }
                case NODETYPE.PMIITEM:
                    {
                        PMIItemNode pmiNode = SelectedNode as PMIItemNode;
                        bool isValidSelectionNode = false;
                        ESDATASUBTYPE subType = pmiNode.GetEsDataSubType();
                        // Only these seven annotation subtypes can be selected in the scene; any
                        // other PMI subtype leaves pair null.
                        switch (subType)
                        {
                            case ESDATASUBTYPE.PMI_SECTION_ANNOTATION_GDTFRAME:
                            case ESDATASUBTYPE.PMI_SECTION_ANNOTATION_GDTFEATURELINE:
                            case ESDATASUBTYPE.PMI_SECTION_ANNOTATION_DATUMTARGET:
                            case ESDATASUBTYPE.PMI_SECTION_ANNOTATION_DATUMIDENTIFIER:
                            case ESDATASUBTYPE.PMI_SECTION_ANNOTATION_REFERENCEDIMENSION:
                            case ESDATASUBTYPE.PMI_SECTION_ANNOTATION_DRAWINGIDENTIFIER:
                            case ESDATASUBTYPE.PMI_SECTION_ANNOTATION_CALLOUT:
                                isValidSelectionNode = true;
                                break;

                        }
                        if (isValidSelectionNode)
                        {
                            int iPMIId = Convert.ToInt32((SelectedNode as DisplayItemNode).m_NodeID);
                            pair = new Pair(iPMIId, pmiNode);
                        }
                        break;
                    }
                case NODETYPE.AN_COMPOSITE:
                case NODETYPE.AN_LABEL:
                case NODETYPE.AN_DIMENSION:
                case NODETYPE.AN_REFERENCEDIMENSION:
                    {
                        int an_Id = Convert.ToInt32((SelectedNode as DisplayItemNode).m_NodeID);
                        pair = new Pair(an_Id, SelectedNode);
                        break;
                    }
            }
            if (pair != null)
            {
                // clear the previously selected items in the scene only when single node is selected.
                if (!performDisplay)
                {
                    // The previous scene selection is cleared only when exactly one tree node is
                    // selected. With a multi-selection, each handled node adds its pair to the
                    // existing set.
                    if (m_pTree.SelectedNodes.Count == 1)
                        DisplayControl.ClearSelectedEntities();
                    performDisplay = true;
                }
                DisplayControl.AddSelectedEntity(pair);
                pair = null;
            }
            return performDisplay;
        }

        /// <summary>
        /// Gives the tree focus whenever the pointer hovers over it, without needing a click.
        /// </summary>
        void m_pTree_MouseHover(object sender, EventArgs e)
        {
            m_pTree.Focus();
        }
        // if the check flag is false, set the visible property in the tree to be false for the exclude nodes.  
        // if the check flag is true, set the visible property in the tree  for the exclude nodes to true;
        private void ExcludeNodeStatus(DRARINIXTreeNode rootNode, bool bCheckedState)
        {

            // Shows the excluded file nodes when bCheckedState is true and hides them when it is
            // false. Nodes below an excluded node are not collected, so only the excluded node's
            // own Visible changes.
            List<DRARINIXTreeNode> excludeNodesList = new List<DRARINIXTreeNode>();
            // collect the exclude nodes, append the nodes to excludeNodesList
            CollectExcludedFileNodes(rootNode, ref excludeNodesList);
            // based on check flag set the visibility of exclude nodes to true or false
            foreach (DRARINIXTreeNode excludedNode in excludeNodesList)
            {
                if (bCheckedState)
                {
                    excludedNode.Visible = true;
                }
                else
                {
                    excludedNode.Visible = false;
                }
            }
            excludeNodesList.Clear();
            excludeNodesList = null;
        }

        /// <summary>
        /// Gathers file, component file and assembly file nodes below rootNode. Each one that is an
        /// excluded FileItemNode is added to the list, and the search recurses into each of the
        /// others. Because the search stops at an excluded node, an excluded node nested inside
        /// another is not added. Results are appended to the caller's list, which is never cleared
        /// here.
        /// </summary>
        private void CollectExcludedFileNodes(DRARINIXTreeNode rootNode, ref List<DRARINIXTreeNode> excludedNodesList)
        {
            List<NODETYPE> nodeTypes = new List<NODETYPE>(3);
            nodeTypes.Add(NODETYPE.FILEITEM);
            nodeTypes.Add(NODETYPE.COMPONENTFILE);
            nodeTypes.Add(NODETYPE.FILEITEMASSEMBLY);
            Dictionary<DRARINIXTreeNode, NODETYPE> allNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();

            rootNode.GetAllNodesOfTypes(nodeTypes, false, ref allNodes);
            nodeTypes.Clear();
            // enumerate the fileitem nodes, check for the exclude state. 
            foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> keyValuePair in allNodes)
            {
                if (keyValuePair.Key is FileItemNode && (keyValuePair.Key as FileItemNode).ExcludedState)
                {
                    excludedNodesList.Add(keyValuePair.Key);
                    continue;
                }
                CollectExcludedFileNodes(keyValuePair.Key, ref excludedNodesList);
            }
        }

        /// <summary>
        /// Looks only at the node and its direct children. It returns true when the node is
        /// collapsed and no child that has visible nodes is expanded. For example, a collapsed node
        /// with an expanded child holding visible nodes gives false. Children without visible nodes
        /// don't count, and deeper levels are not checked.
        /// </summary>
        protected static bool IsNodeFullyCollapsed(DRARINIXTreeNode ultraTreeNode)
        {
            bool isCollapsed = false;
            if (!ultraTreeNode.Expanded)
            {
                isCollapsed = true;
                foreach (UltraTreeNode node in ultraTreeNode.Nodes)
                {
                    //If atleast one node is open, return
                    if (node.HasVisibleNodes && node.Expanded)
                    {
                        isCollapsed = false;
                        break;
                    }
                }
            }
            return isCollapsed;
        }

        /// <summary>
        /// Mirror of IsNodeFullyCollapsed: true when the node is expanded and every direct child
        /// with visible nodes is also expanded. A collapsed node gives false at once. For example,
        /// an expanded node whose only child has visible nodes but is collapsed gives false.
        /// </summary>
        protected static bool IsNodeFullyExpanded(DRARINIXTreeNode ultraTreeNode)
        {
            bool isExpanded = false;
            if (ultraTreeNode.Expanded)
            {
                isExpanded = true;
                foreach (UltraTreeNode node in ultraTreeNode.Nodes)
                {
                    //If atleast one node is close, return.
                    if (node.HasVisibleNodes && !node.Expanded)
                    {
                        isExpanded = false;
                        break;
                    }
                }
            }
            return isExpanded;
        }

        /// <summary>
        /// Changes a tool's caption only when a tool with that key exists; unknown keys are
        /// ignored.
        /// </summary>
        protected void SetToolCaptionText(string toolKey, string caption)
        {
            if (documentToolbarsManager.Tools.Exists(toolKey))
            {
                documentToolbarsManager.Tools[toolKey].SharedProps.Caption = caption;
            }
        }

        /// <summary>
        /// Enables or disables only the four expand and collapse tools. Properties, Browse, UnBlank
        /// and TreeOpen are untouched here.
        /// </summary>
        protected void SetTreeContextMenuEnableState(bool state)
        {
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "Expand", state);
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "ExpandAll", state);
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "Collapse", state);
            ToolbarUtility.SetToolEnableState(documentToolbarsManager, "CollapseAll", state);
        }

        /// <summary>
        /// Shows or hides all eight tree context tools together, unlike
        /// SetTreeContextMenuEnableState, which covers only four.
        /// </summary>
        protected void SetTreeContextMenuVisibleState(bool state)
        {
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "Expand", state);
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "ExpandAll", state);
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "Collapse", state);
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "CollapseAll", state);
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "Properties", state);
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "Browse", state);
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "UnBlank", state);
            ToolbarUtility.SetToolVisibleState(documentToolbarsManager, "TreeOpen", state);
        }
        #endregion

        #region Public CADDocument Functions/Methods

        /// <summary>
        /// Opens a new document named from newDocName after FileDialogs.RemoveInvalidCharacters,
        /// copies existingNode into that document's exchange object and returns the copy's root
        /// node. The new document is handed back through newDocument. One progress object spans
        /// both steps and is completed before returning.
        /// </summary>
        public FileItemNode CreateNewDocumentFromExistingFileNode(FileItemNode existingNode, String newDocName, ref CADDocumentBase newDocument)
        {

            string validDocName = FileDialogs.RemoveInvalidCharacters(newDocName);
            
            DRARINIXProgress progress = new DRARINIXProgress();
            OpenDocumentNewNode(validDocName, ref newDocument);
            MelveTor.MelveTor newDocExchObj = newDocument.GetMelveTorObject();
            FileItemNode copiedNode = CreateCopyofExistingNodeInNewExchange(existingNode, newDocExchObj, progress);
            progress.ProcessCompleted();
            return copiedNode;
        }

        /// <summary>
        /// The steps run in a set order. First the basic XMLs are loaded. Then the node's object
        /// folders and startup data are written into the new exchange object, and all objects are
        /// read back. Only then is the startup object processed into newRootNode. The interop
        /// manager is created first if it doesn't exist yet, because ProcessStartUpObject takes it.
        /// </summary>
        public FileItemNode CreateCopyofExistingNodeInNewExchange(FileItemNode existingNode, MelveTor.MelveTor newDocExchangeObj, DRARINIXProgress progress)
        {
            newDocExchangeObj.xmlmanager.LoadBasicXmls();
            CreateNewDocumentContents(existingNode.OriginalDataObject as FileItemObject, existingNode.GetEsDataObject(), newDocExchangeObj);
            
            // load/create startup object;
            
            newDocExchangeObj.ReadAllObjects();
            if (objInteropMgr == null)
            {
                CreateInteropMgrObject();
            }
            FileItemNode newRootNode = null;
            newDocExchangeObj.ProcessStartUpObject(ref newRootNode, objInteropMgr, progress);
            return newRootNode;

        }
        /// <summary>
        /// Finds an open document for a file node. The name searched for is the node's location, or
        /// its NODENAME when the location is empty, and an empty name returns null. For other node
        /// types, l_sOpenednodeName keeps the value the caller passed in, and that value is used
        /// for the search.
        /// </summary>
        private IDocument GetOpenedDocument(DRARINIXTreeNode TreeNode, ref string l_sOpenednodeName)
        {
            ArrayList openedDocuments = new ArrayList();
            bool l_bOpen = false;
            IDocument result = null;
            string fileName = null;
            FileItemNode node = TreeNode as FileItemNode;
            if (node != null)
            {
                fileName = node.GetLocation();

                if (fileName == null || string.IsNullOrEmpty(fileName))
                {
                    l_sOpenednodeName = node.OriginalDataObject.NODENAME;
                }
                else
                {
                    l_sOpenednodeName = fileName;
                }

                if (string.IsNullOrEmpty(l_sOpenednodeName))
                {
                    openedDocuments.Clear();
                    openedDocuments = null;
                    return result;
                }
            }
            if (!string.IsNullOrEmpty(l_sOpenednodeName))
            {
                l_bOpen = MainApplication.IsDocumentOpened(l_sOpenednodeName, openedDocuments);
            }

            string variantNameToOpen = null;
            if(node!=null)
                variantNameToOpen=node.Variant.GetVariantName();

            // When the document is open and the node has a variant name, the variant's model
            // number picks the matching document. Otherwise the first entry of openedDocuments is
            // returned, or null if the list holds none.
            if (l_bOpen && !string.IsNullOrEmpty(variantNameToOpen))
            {
                int ModelNumber = GetModelNumberFromModelName(variantNameToOpen, fileName);
                GeneralUtility.IsModelOpened(fileName, ModelNumber, openedDocuments, ref result);
            }
            else
            {
                foreach (IDocument seam in openedDocuments)
                {
                    result = seam;
                    break;
                }
            }

            openedDocuments.Clear();
            openedDocuments = null;
            return result;
        }

        /// <summary>
        /// A null name falls back to "New.ES3D". The new document takes this document's type, and a
        /// session and partition are created for it only outside quick view mode. After creation it
        /// copies this document's subtype, display units and QuickViewMode.
        /// </summary>
        private void OpenDocumentNewNode(String l_sDocName, ref CADDocumentBase l_docNewDocument)
        {
            if (l_sDocName == null)
            {
                l_sDocName = "New.ES3D";
            }
            CAD3dFormat fileFormat = new CAD3dFormat(l_sDocName);
            fileFormat.FileInformation.eDocType = (this as IDocument).GetDocumentType();
            if (!QuickViewMode)
            {
                fileFormat.CreatePSSessionAndPartition();
            }

            l_docNewDocument = MainApplication.CreateDocument(fileFormat) as CADDocumentBase;

            l_docNewDocument.CADDOCUMENTSUBTYPE = this.CADDOCUMENTSUBTYPE;
            l_docNewDocument.m_eDisplayUnits = m_eDisplayUnits;
            l_docNewDocument.QuickViewMode = QuickViewMode;

        }
        /// <summary>
        /// Copies an object's folder, then each component's folder, into the Objects folder of the
        /// new document. If the target folder is already present, the object and its components are
        /// skipped; for example, a component used twice in one assembly is copied once, and this
        /// check also ends the recursion. Components are looked up in this document's exchange
        /// object, not in the new one.
        /// </summary>
        internal void CopyObjectsToNewFolder(EsDataObject existingDataObj, MelveTor.MelveTor newDocExchObj)
        {
            // copy object folder - if there is any and set
            // check if a folder exists
            string folderpath = newDocExchObj.xmlmanager.GetDocumentFolderPath() + "\\Objects\\" + existingDataObj.GetObjectFolderName();
            if (!Directory.Exists(folderpath))
            {
                existingDataObj.Save();
                existingDataObj.Clone(newDocExchObj.xmlmanager.GetDocumentFolderPath());
                int componentCount = existingDataObj.GetComponentCount();
                if (componentCount > 0)
                {
                    for (int z = 0; z < componentCount; z++)
                    {
                        EsDataObject componentEsObj = null;
                        string folderName = existingDataObj.GetComponentObjectFolderName(z);
                        m_MelveTorObj.xmlmanager.GetEsObject(folderName, ref componentEsObj);
                        CopyObjectsToNewFolder(componentEsObj, newDocExchObj);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the new document's contents in three steps. First the object folders are copied.
        /// Then this document's object index count is carried over to the new manager. Finally the
        /// startup object is set to the existing object's folder and the file object's OBJECTNAME.
        /// </summary>
        internal void CreateNewDocumentContents(FileItemObject existingFObj, EsDataObject existingEsDataObj, MelveTor.MelveTor newDocExchObj)
        {
            CopyObjectsToNewFolder(existingEsDataObj, newDocExchObj);
            newDocExchObj.xmlmanager.SetObjectIndexCount(this.m_MelveTorObj.xmlmanager.GetObjectIndexCount());
            newDocExchObj.SetStartupObjectData(existingEsDataObj.GetObjectFolderName(), existingFObj.OBJECTNAME);
        }
        /// <summary>
        /// Returns true when there is no tree, the tree is empty, or no direct child of the first
        /// root node is an assembly file node; deeper levels are not examined. The first root node
        /// is expected to be a FileItemNode.
        /// </summary>
        protected bool IsSingleLevelAssembly()
        {
            if (GetTree() == null || (GetTree() as UltraTree).Nodes.Count == 0)
            {
                return true;
            }
            FileItemNode TopNode = GetTree().Nodes[0] as FileItemNode;
            for (int i = 0; i < TopNode.Nodes.Count; i++)
            {
                FileItemNode childNode = TopNode.Nodes[i] as FileItemNode;
                if (childNode != null && childNode.IsAssembly)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The properties dialog is added as a child control of DisplayControl and brought to the
        /// front, so it appears over the 3D view.
        /// </summary>
        protected void ShowPropertyInfoDlg(DRARINIXTreeNode treeNode)
        {
            DRARINIXProperties pPropertyDlg = new DRARINIXProperties(treeNode, this);
            DisplayControl.Controls.Add(pPropertyDlg);
            pPropertyDlg.BringToFront();
        }

        /// <summary>
        /// Function used by the File manager for the FileProperties functionality.
        /// </summary>
        public void FileProperties()
        {
            // Requires at least one root node, and the dialog always describes the first one.
            ShowPropertyInfoDlg(GetTree().Nodes[0] as DRARINIXTreeNode);
        }

        /// <summary>
        /// Runs the two-argument overload against this document's own exchange object.
        /// </summary>
        protected void CreateFileObjectProperties(Hashtable NameObjectMap)
        {
            CreateFileObjectProperties(m_MelveTorObj, NameObjectMap);
        }
        // this functions will process both the file nodes and other cad file type nodes.
        protected bool ProcessFile(FileItemNode node)
        {
            // Loads a file node into this document in a fixed order. The interop manager and file
            // object properties come first, then the node's display item and the startup object
            // mapping. The parent tree and tag mapping follow, and ProcessGL runs last with a
            // progress window owned by the MDI parent. Always returns true.
            this.Invalidate(true);
            if (objInteropMgr == null)
            {
                CreateInteropMgrObject();
            }
            this.CreateFileObjectProperties(m_MelveTorObj.GetDataObjectMap());

            node.CreateDisplayItem();
            // create file item mapping to startup object. 
            FillXMLManager(node, node.OriginalDataObject as FileItemObject, false);

            // Need to set the color of a part if it is part of an assembly, the color of the part in the assembly
            // will be inherited from the parent. But if it is a single part as the startup object then we need 
            // to set to its default color associated with this part.
            GetTree().SetParentNode(node);
            // Only non-assembly roots get the color whose three channels are all -1.0; assembly
            // roots get no color here.
            MapTagWithNodes(node);
            if (!node.IsAssembly)
            {
                DRARINIXColor partsDefaultColor = new DRARINIXColor();
                partsDefaultColor.Blue = -1.0;
                partsDefaultColor.Red = -1.0;
                partsDefaultColor.Green = -1.0;
                node.SetColor(partsDefaultColor);
            }
            DRARINIXProgress Progress = new DRARINIXProgress();
            Progress.Owner = this.MdiParent;
            Progress.Show();
           
            if (GetTree().Nodes != null && GetTree().Nodes.Count > 0)
            {
                GetTree().Nodes[0].Expanded = true;
            }
            ProcessGL(Progress);
            return true;
        }

        /// <summary>
        /// Loads the document's root from the format processor. ModelNumber and ModelName are
        /// copied before the root node is checked, so they are set even when it is null and false
        /// is returned. Overrides are applied only to assemblies. The first root node is expanded
        /// before ProcessGL runs with the format's own progress.
        /// </summary>
        protected bool ProcessFile()
        {
            CadFileFormatBase fileFormat = formatProcessor as CadFileFormatBase;
            this.ModelNumber = formatProcessor.ModelNumber;
            this.ModelName = formatProcessor.ModelName;

            FileItemNode node = fileFormat.GetRootNode();
            if (node == null)
            {
                return false;
            }
            // set the parent tree
            GetTree().SetParentNode(node);
            DRARINIXProgress progress = fileFormat.GetProgress();
            m_eDisplayUnits = DOCUMENTUNIT;
            this.SetDocumentBackGroundColor(fileFormat.GetFileType);
            MapTagWithNodes(node);
            if (node.IsAssembly)
            {
                ApplyOverrides(node);
            }
            //Expand root node
            if (GetTree().Nodes != null && GetTree().Nodes.Count > 0)
            {
                GetTree().Nodes[0].Expanded = true;
            }
            ProcessGL(progress);
            return true;
        }

        /// <summary>
        /// This function traverses the tree and gets all the file nodes. This
        /// function is at the document level, but can be overriden to narrow down the type of 
        /// nodes we are looking for. 
        /// </summary>
        public void CollectFileItemNodesFromTree(DRARINIXTreeNode rootTreeNode, ArrayList FileItemNodeList)
        {
            //FileItemNodeList -- returned for caller.

            List<NODETYPE> nodeTypes = new List<NODETYPE>(1);
            // Appends every FILEITEM node found from rootTreeNode to the caller's list without
            // clearing it. Nodes are unique within one call because they come from dictionary
            // keys, but repeated calls on the same list add them again.
            nodeTypes.Add(NODETYPE.FILEITEM);
            Dictionary<DRARINIXTreeNode, NODETYPE> allNodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();

            rootTreeNode.GetAllNodesOfTypes(nodeTypes, true, ref allNodes);
            nodeTypes.Clear();

            Dictionary<DRARINIXTreeNode, NODETYPE>.KeyCollection KeysColl = allNodes.Keys;
            foreach (DRARINIXTreeNode node in KeysColl)
            {
                FileItemNodeList.Add(node);
            }
            allNodes.Clear();

        }
        /// <summary>
        /// For each data object that is an other-CAD file with a location that exists on disk,
        /// ProcessMissingComponentFile loads it into the object's first tree node. On success the
        /// object gets a Name property, and every tree node showing it is renamed to its NODENAME.
        /// Objects whose file is not on disk are left unchanged. Always returns true.
        /// </summary>
        protected bool ProcessMultiCADFiles()
        {
            Hashtable NameFileObjectMap = m_MelveTorObj.GetDataObjectMap();
            if (NameFileObjectMap != null && NameFileObjectMap.Count > 0)
            {
                // Only Values is used below. A Hashtable returns Keys and Values in the same
                // order, so index i refers to one entry in both lists.
                ArrayList Keys = new ArrayList(NameFileObjectMap.Keys);
                ArrayList Values = new ArrayList(NameFileObjectMap.Values);
                for (int i = 0; i < Keys.Count; i++)
                {
                    FileItemObject childFileObj = (FileItemObject)Values[i];
                    string fileNodeName = childFileObj.NODENAME;
                    
                    bool isOtherCADFile = childFileObj.IsOtherCADFile();
                    if (isOtherCADFile)
                    {
                        string looseFileLocation = childFileObj.GetLocation();
                        if (looseFileLocation != null && System.IO.File.Exists(looseFileLocation))
                        {
                            // The object must have at least one tree node here, and the first is
                            // expected to be a FileItemNode.
                            bool isProcessed = ProcessMissingComponentFile(looseFileLocation, (childFileObj.TreeNodes[0] as FileItemNode));
                            if (isProcessed)
                            {
                                childFileObj.AddProperty(false, "Name", fileNodeName, UnifiedInterop.VALUE_TYPE.STRING);
                                for (int j = 0; j < childFileObj.TreeNodes.Count; j++)
                                {
                                    ((childFileObj.TreeNodes[j]) as UltraTreeNode).Text = fileNodeName;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
       
        /// <summary>
        /// Points the exchange object's startup data at the root node's object folder and
        /// rootFObj's OBJECTNAME. CreateNewDocumentContents makes the same kind of call on a new
        /// exchange object.
        /// </summary>
        public void FillXMLManager(FileItemNode rootNode, FileItemObject rootFObj, bool createesdata)
        {
            m_MelveTorObj.SetStartupObjectData(rootNode.GetEsDataObject().GetObjectFolderName(), rootFObj.OBJECTNAME);
        }
        #endregion
    }
}
