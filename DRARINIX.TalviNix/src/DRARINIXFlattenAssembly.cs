/*
 * Flattens a chosen assembly in the CAD tree, either into a single-level assembly whose leaf parts
 * sit directly under it, or into one part that holds the entities, PMI, reference geometry,
 * tessellation and folders of all its components, each moved into the assembly's frame.
 * Initialize, the combo box, tree clicks and graphic picks all set m_SelectedAssemblyFileItem, and
 * okButton_Click then runs either on a copied document (OpenFlattenDocument) or in place, through
 * FlattenAssembly or FlattenToPart. The traversal methods clone nodes through ProcessAChildNode,
 * which moves entities and tessellation at once but stores the matrix for PMI and reference nodes
 * in per-type dictionaries. ApplyTransformation reads those dictionaries after each node is
 * attached. CheckForNodesAndInitializemembers creates the dictionaries, so it must run before any
 * traversal, and the body id lists filled by Collectbodies are merged afterwards by
 * FlattenToSingleBody.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.MelveTor.PMI;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Pair = System.Web.UI.Pair;

namespace DRARINIX.TalviNix

{
    public partial class DRARINIXFlattenAssembly : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Number used in the "Entity N" name given to each cloned node when names are not carried.
        /// It is only incremented, never reset, so a second flatten from the same panel continues
        /// at the next number instead of starting again at 1.
        /// </summary>
        int iEntityCounter = 1;


        /// <summary>
        /// The assembly node all traversal works against. Initialize sets it to the tree root,
        /// DoComponentSelection to the picked component, and OpenFlattenDocument swaps it for the
        /// copy's node. closeButton_Click and End clear it.
        /// </summary>
        private DRARINIX.MelveTor.FileItemNode m_SelectedAssemblyFileItem;

        /// <summary>
        /// Each map holds a node made by ProcessAChildNode together with the cumulative matrix it
        /// was cloned with, so ApplyTransformation can move it once it has been attached to its new
        /// parent. CheckForNodesAndInitializemembers creates a map only when its node type occurs
        /// under the selected assembly, and an existing map is kept with its entries.
        /// </summary>
        Dictionary<DRARINIX.MelveTor.PMIItemNode, double[,]> pmiNodeWithTrnsf;
        Dictionary<DRARINIX.MelveTor.RefCoordSysNode, double[,]> refCsysNodewithTrnsf;
        Dictionary<DRARINIX.MelveTor.RefAxisNode, double[,]> refAxisNodewithTrnsf;
        Dictionary<DRARINIX.MelveTor.ReferencePointNode, double[,]> refPointNodewithTrnsf;
        Dictionary<DRARINIX.MelveTor.RefPlaneNode, double[,]> refPlaneNodewithTrnsf;
        Dictionary<DRARINIX.MelveTor.PMI.PMIGenericNonSemanticEntity, double[,]> pmiNonSemanticNodeWithTrnsf;
        /// <summary>
        /// Set in okButton_Click from whichever pair of check boxes belongs to the tab in use, and
        /// read by the traversal and by FlattenToPart.
        /// </summary>
        bool bFlattenToSingleBody;
        bool bCarryNames;


        /// <summary>
        /// Ids of bodies already moved into the assembly frame, sorted by subtype in Collectbodies.
        /// FlattenToSingleBody merges each list into one body and clears it, and each list is
        /// created only on its first use.
        /// </summary>
        List<int> SolidBodies;
        List<int> SheetBodies;
        List<int> WireBodies;

        public DRARINIXFlattenAssembly()
        {
            InitializeComponent();

            // Attached only after InitializeComponent has set the designer's starting CheckedIndex
            // of 0, so that initial value is in place before this handler is listening.
            FlattenOptionRadioBtn.ValueChanged += new EventHandler(FlattenOptionRadioBtn_ValueChanged);
        }

        /// <summary>
        /// Builds a copy of the selected assembly as a new document and flattens the copy, which
        /// leaves the open document untouched. The flatten mode is read from the original selection
        /// before the switch to the copy.
        /// </summary>
        private void OpenFlattenDocument()
        {
            // Example: a component named Gearbox gives the title "Gearbox_As Part.ES3D" when
            // flattening to a part, and "Gearbox_Flattened.ES3D" otherwise.
            string displayTitle = m_SelectedAssemblyFileItem.GetName();

            bool isFlattenAsPart = IsFlattenAsPart();

            if (isFlattenAsPart)
                displayTitle += "_As Part.ES3D";
            else
                displayTitle += "_Flattened.ES3D";

            CADDocumentBase newDoc = null;
            DRARINIXTreeNode newAssemblyNode = CADDocument.CreateNewDocumentFromExistingFileNode(m_SelectedAssemblyFileItem, displayTitle, ref newDoc);
            (newAssemblyNode as FileItemNode).ComputeCummulativeMatrix();
            MelveTor.MelveTor newDocExchange = newDoc.GetMelveTorObject();
            // From here on the feature works on the copy. FlattenToPart, FlattenAssembly and the
            // later code in okButton_Click all read this field, so it must be reassigned before
            // they run.
            m_SelectedAssemblyFileItem = newAssemblyNode as FileItemNode;

            if (isFlattenAsPart)
                FlattenToPart(newDocExchange);
            else
                FlattenAssembly(newDocExchange);

            // The flattened result is saved into the new document's project first. The tree node
            // is then attached and the state set to SAVED before the document is registered.
            newDoc.GetMelveTorObject().xmlmanager.SaveProject();
            newDoc.ChildNode = newAssemblyNode as FileItemNode;
            newDoc.DocumentState = DOCUMENTSTATE.SAVED;

            CADDocument.AddDocument(newDoc as IDocument);
        }

        /// <summary>
        /// Walks one component recursively and collects its leaf parts, each with its placement
        /// rewritten as one local transform relative to the selected assembly. Sub-assemblies found
        /// on the way are removed from the exchange data and the XML store because their children
        /// are lifted up. Excluded components are skipped, and so is their content. Non-component
        /// children such as entities, annotations, reference geometry and folders are either
        /// collected as they are or cloned with the cumulative transform; a deeper folder's items
        /// are walked the same way and stay in it.
        /// </summary>
        private void FindAllPartNode(DRARINIXTreeNode activenode, ref List<DRARINIX.MelveTor.DRARINIXTreeNode> PartNodeList, MelveTor.MelveTor newDocExchange)
        {
            // Loops by index over the current node's children. Only deeper lists, such as a
            // folder's children, are rebuilt during the walk, so this list does not shift while it
            // is read.
            for (int i = 0; i < activenode.Nodes.Count; i++)
            {
                FileItemNode child = activenode.Nodes[i] as FileItemNode;

                if (child != null && !child.ExcludedState)
                {
                    if (child.IsAssembly)
                    {
                        // Captured before the recursion and DeleteNodeData, so its TreeNodes and
                        // OBJECTNAME can still be checked after the node data is gone.
                        FileItemObject childObj = child.OriginalDataObject as FileItemObject;

                        // Recursion comes first. Leaf transforms are built by walking parent
                        // links, and those links still pass through this sub-assembly at that
                        // point. Its data is removed only afterwards.
                        FindAllPartNode(child, ref PartNodeList, newDocExchange);

                        //Delete the current assembly node also as it is grouped away
                        EsDataObject esDataObject = child.GetEsDataObject();
                        // A use count of 1 means only this node refers to the EsDataObject, so its
                        // folder can leave the XML store. A shared object stays for its other
                        // users. The same check is repeated in TraverseAssembly and
                        // FindAllNonFileItemNodes.
                        if (child.GetEsDataObjectUseCount(esDataObject) == 1)
                            newDocExchange.xmlmanager.RemoveESDataObject(esDataObject.GetObjectFolderName());
                        child.DeleteNodeData();
                        // If the data object has no tree-node list left, it is also removed from
                        // the exchange by its OBJECTNAME.
                        if (childObj.TreeNodes == null)
                            newDocExchange.RemoveDataObject(childObj.OBJECTNAME);

                    }
                    else
                    {
                        // XmlNode.Clone gives the part its own copy of the component XML before
                        // its transform is rewritten. Other instances that point at the original
                        // node keep their own placement.
                        XmlNode clone = child.GetComponentNode().Clone();
                        child.SetComponentNode(clone);

                        double[,] dCumTransf;
                        // With the tree root selected, the stored cumulative transform is already
                        // relative to the top. For a sub-assembly, the chain is built upward
                        // instead. Example: selected S holds A, which holds part P. The walk
                        // starts with L_P, multiplies by L_A because A is not S, then stops at S,
                        // giving L_A·L_P.
                        if (m_SelectedAssemblyFileItem == (CADDocument.GetTree().Nodes[0] as FileItemNode))
                        {
                            dCumTransf = child.GetTransformation_Cum();
                        }
                        else    // current component selected is subassembly
                        {
                            dCumTransf = child.LocalTransformMatrix;

                            FileItemNode intermediateParent = child;

                            // The stop test compares data objects, not tree nodes, so it ends at
                            // any node that shares the selected assembly's OriginalDataObject.
                            while ((intermediateParent.Parent as DRARINIX.MelveTor.DRARINIXTreeNode).OriginalDataObject != m_SelectedAssemblyFileItem.OriginalDataObject)
                            {
                                Matrix4X4.Product((intermediateParent.Parent as FileItemNode).LocalTransformMatrix, dCumTransf, ref dCumTransf);
                                intermediateParent = (intermediateParent.Parent as FileItemNode);
                            }
                        }

                        // Stored as the local transform because FlattenAssembly re-parents this
                        // part directly under the selected assembly's node.
                        child.SetTransformation_local(dCumTransf);




                        PartNodeList.Add(child);
                    }

                }
                else  // stated to carry non file item nodes
                {
                    // Only these node kinds are carried along. Other non-component children, and
                    // excluded components, add nothing to the list.
                    if ((activenode.Nodes[i] is EntityItemNode) || (activenode.Nodes[i] is PMIItemNode)
                      || (activenode.Nodes[i] is RefCoordSysNode) || (activenode.Nodes[i] is RefAxisNode)
                      || (activenode.Nodes[i] is ReferencePointNode) || (activenode.Nodes[i] is RefPlaneNode)
                      || (activenode.Nodes[i] is FolderItemNode))
                    {
                        DRARINIXTreeNode cNode = activenode.Nodes[i] as DRARINIXTreeNode;

                        EsTransfMatrix matrix = null;

                        // Nodes directly under the selected assembly already sit in its frame and
                        // are kept as they are. Deeper nodes are cloned with their parent's
                        // cumulative matrix, and a deeper folder is kept around its cloned items.
                        if (((cNode.Parent as DRARINIX.MelveTor.DRARINIXTreeNode).OriginalDataObject != m_SelectedAssemblyFileItem.OriginalDataObject))
                        {
                            // The folder is walked into a separate list, its children are swapped
                            // for the results, and the folder itself is added. The continue skips
                            // the cumulative-matrix step, which applies only to single nodes.
                            if (cNode is FolderItemNode)
                            {
                                List<DRARINIXTreeNode> folderNodes = new List<DRARINIXTreeNode>();
                                FindAllPartNode(cNode, ref folderNodes, newDocExchange);
                                cNode.Nodes.Clear();
                                foreach (DRARINIXTreeNode node in folderNodes)
                                    cNode.Nodes.Add(node);
                                PartNodeList.Add(cNode);
                                continue;
                            }
                            (cNode.Parent as FileItemNode).ComputeCummulativeMatrix(m_SelectedAssemblyFileItem, ref matrix);
                            double[,] dCumTransf = matrix.MATRIX;
                            // Setting the local to null only drops this reference. The same array
                            // may already be held in one of the per-type transform dictionaries
                            // for ApplyTransformation.
                            ProcessAChildNode(cNode, ref PartNodeList, dCumTransf);  //for unique processing
                            dCumTransf = null;
                        }
                        else
                        {
                            PartNodeList.Add(cNode);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// First pass of flattening to a part. Each direct child component has its contents
        /// gathered from every depth into NonFileItemNodeList, then its data is deleted and the
        /// node is queued for removal. Direct entities, PMI, reference nodes and folders stay where
        /// they are.
        /// </summary>
        private void TraverseAssembly(ref List<DRARINIXTreeNode> NonFileItemNodeList, MelveTor.MelveTor newDocExchange)
        {
            List<DRARINIXTreeNode> lTreeNodes = new List<DRARINIXTreeNode>();

            for (int i = 0; i < m_SelectedAssemblyFileItem.Nodes.Count; i++)
            {
                DRARINIXTreeNode cNode = m_SelectedAssemblyFileItem.Nodes[i] as DRARINIXTreeNode;

                switch (cNode.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.FILEITEM:
                        // Contents are gathered before the component's data is deleted, because
                        // FindAllNonFileItemNodes computes matrices through the component's parent
                        // links and reads its children.
                        FindAllNonFileItemNodes(cNode, ref NonFileItemNodeList, newDocExchange);

                        FileItemObject fileItemObject = cNode.OriginalDataObject as FileItemObject;

                        FileItemNode fitNode = cNode as FileItemNode;
                        EsDataObject esDataObject = fitNode.GetEsDataObject();
                        if (fitNode.GetEsDataObjectUseCount(esDataObject) == 1)
                            newDocExchange.xmlmanager.RemoveESDataObject(esDataObject.GetObjectFolderName());

                        fitNode.DeleteNodeData();

                        if (fileItemObject.TreeNodes == null)
                            newDocExchange.RemoveDataObject(fileItemObject.OBJECTNAME);

                        lTreeNodes.Add(cNode);
                        break;
                        
                    case UnifiedInterop.NODETYPE.TESSELATIONSETNODE:
                    case UnifiedInterop.NODETYPE.TESSELATIONPATCHNODE:
                    case UnifiedInterop.NODETYPE.TESSELATIONGLLISTNODE:
                        // Top-level tessellation nodes stay in place, but when working in the open
                        // document their GL list is deleted. With the new-copy option they are
                        // left alone.
                        if(IsNewDocumentOptionChecked()==false)
                            ((cNode as TesselationItemNode)).DeleteGlList();
                        break;
                      
                }
            }

            // Removal is done after the index loop. Removing a node inside that loop would shift
            // the Nodes collection and skip the sibling that follows it.
            foreach (DRARINIX.MelveTor.DRARINIXTreeNode child in lTreeNodes)
                child.Remove();
        }

        /// <summary>
        /// Recursive collector for flattening to a part. It gathers every non-component item below
        /// activenode into NonFileItemNodeList, cloned or moved into the selected assembly's frame,
        /// and deletes nested component data on the way. A node whose ISBLANK is -1 is skipped
        /// together with everything under it.
        /// </summary>
        private void FindAllNonFileItemNodes(DRARINIXTreeNode activenode, ref List<DRARINIX.MelveTor.DRARINIXTreeNode> NonFileItemNodeList, MelveTor.MelveTor newDocExchange)
        {
            if (activenode != null && (activenode.ISBLANK == -1))
                return;

            for (int i = 0; i < activenode.Nodes.Count; i++)
            {
                DRARINIXTreeNode child = activenode.Nodes[i] as DRARINIXTreeNode;
                switch (child.GetNodeType())
                {
                    // A nested component adds only its contents to the same list. Its own node is
                    // not added, so it disappears when TraverseAssembly removes the top-level
                    // component that contains it.
                    case UnifiedInterop.NODETYPE.FILEITEM:    // to flatten a subassembly , assuming its a single level sub assembly
                        FindAllNonFileItemNodes(child, ref NonFileItemNodeList, newDocExchange);

                        FileItemNode fitNode = child as FileItemNode;
                        EsDataObject esDataObject = fitNode.GetEsDataObject();
                        FileItemObject fileItemObject = child.OriginalDataObject as FileItemObject;

                        if (fitNode.GetEsDataObjectUseCount(esDataObject) == 1)
                            newDocExchange.xmlmanager.RemoveESDataObject(esDataObject.GetObjectFolderName());
                        fitNode.DeleteNodeData();

                        if (fileItemObject.TreeNodes == null)
                            newDocExchange.RemoveDataObject(fileItemObject.OBJECTNAME);


                        break;
                    case UnifiedInterop.NODETYPE.ENTITY:
                        // The matrix comes from the entity's parent component and runs up to the
                        // selected assembly, so it places the body in the final part's frame.
                        EsTransfMatrix entmatrix = null;
                        (child.Parent as DRARINIX.MelveTor.FileItemNode).ComputeCummulativeMatrix(m_SelectedAssemblyFileItem, ref entmatrix);
                        double[,] dsingleCumTransf = entmatrix.MATRIX;

                        // With single-body output, the entity is not added to any list. Its moved
                        // body goes into the subtype lists instead, and FlattenToSingleBody later
                        // replaces all of them with merged bodies.
                        if (bFlattenToSingleBody == true)   // accumulate the bodies to further combine them
                        {
                            EntityItemNode eNode = (activenode.Nodes[i] as EntityItemNode);

                            // Children that cannot be cast to EntityItemNode are skipped, so
                            // nothing is collected for them.
                            if (eNode == null)
                                continue;

                            Collectbodies(eNode, dsingleCumTransf);
                        }
                        else
                        {
                            ProcessAChildNode(child, ref NonFileItemNodeList, dsingleCumTransf);  //for unique processing
                            dsingleCumTransf = null;
                        }
                        break;
                    // Unlike the top level in TraverseAssembly, tessellation found inside a
                    // component is cloned and transformed here, together with PMI and reference
                    // geometry.
                    case UnifiedInterop.NODETYPE.PMINODE:
                    case UnifiedInterop.NODETYPE.TESSELATIONSETNODE:
                    case UnifiedInterop.NODETYPE.TESSELATIONPATCHNODE:
                    case UnifiedInterop.NODETYPE.TESSELATIONGLLISTNODE:
                    case UnifiedInterop.NODETYPE.NONSEMANTICPMI:
                    case UnifiedInterop.NODETYPE.REFCOORDSYSNODE:
                    case UnifiedInterop.NODETYPE.REFERENCEAXISNODE:
                    case UnifiedInterop.NODETYPE.REFERENCEPOINTNODE:
                    case UnifiedInterop.NODETYPE.REFERENCEPLANENODE:
                        EsTransfMatrix matrix = null;
                        (child.Parent as DRARINIX.MelveTor.FileItemNode).ComputeCummulativeMatrix(m_SelectedAssemblyFileItem, ref matrix);
                        double[,] dCumTransf = matrix.MATRIX;
                        ProcessAChildNode(child, ref NonFileItemNodeList, dCumTransf);  //for unique processing
                        dCumTransf = null;
                        break;
                    case UnifiedInterop.NODETYPE.DFOLDER_NODE:
                        List<DRARINIXTreeNode> list = new List<DRARINIXTreeNode>();
                        // A folder is walked into its own list first, so its items are cloned and
                        // transformed just like items that sit directly under a component.
                        FindAllNonFileItemNodes(child, ref list, newDocExchange);
                        // When flattening to a part, the folder is dissolved and its items are
                        // added straight to the output. Entities are left out when single-body
                        // output is on, because their bodies already sit in the subtype lists.
                        if (IsFlattenAsPart())
                        {
                            foreach (DRARINIXTreeNode node in list)
                            {
                                if (bFlattenToSingleBody == false || node.GetNodeType() != UnifiedInterop.NODETYPE.ENTITY)
                                    NonFileItemNodeList.Add(node);
                            }
                        }
                        else
                        {
                            // With the new-copy option, a fresh folder holds the collected items.
                            // It gets a cloned folder data object made against activenode's
                            // parent, and a TYPE property set to the original folder's NODENAME.
                            // When working in place, the original folder node is added as it is.
                            FolderItemNode folderItemNode = new FolderItemNode();
                            if (IsNewDocumentOptionChecked())
                            {
                                foreach (DRARINIXTreeNode node in list)
                                    folderItemNode.Nodes.Add(node);

                                FolderItemObject clone = (child.OriginalDataObject as FolderItemObject).CloneFolderdataObject(activenode.Parent as FileItemNode);
                                clone.TreeNodes.Add(folderItemNode);
                                folderItemNode.OriginalDataObject = clone;
                                folderItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.TYPE, child.OriginalDataObject.NODENAME, UnifiedInterop.UNITS.DISTANCE, UnifiedInterop.VALUE_TYPE.STRING); //to select the type as goup
                                list.Clear(); list = null;
                                NonFileItemNodeList.Add(folderItemNode);
                            }
                            else
                            {
                                NonFileItemNodeList.Add(child);
                            }

                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Moves one entity's body into the selected assembly's frame and files the moved body id
        /// by subtype, for FlattenToSingleBody. A subtype other than solid, sheet or wire records
        /// no id. In every case the node's own data is deleted afterwards.
        /// </summary>
        private void Collectbodies(EntityItemNode eNode, double[,] dCumTransf)
        {
            int movedBodyId = 0;
            PsUtility.TransformBody(dCumTransf, eNode.GetOriginalBody(), 0.01, ref movedBodyId);

            if (eNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
            {
                if (SolidBodies == null)
                    SolidBodies = new List<int>();

                SolidBodies.Add(movedBodyId);
            }

            else if (eNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets)
            {
                if (SheetBodies == null)
                    SheetBodies = new List<int>();

                SheetBodies.Add(movedBodyId);
            }
            else if (eNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.ES_ES_WIREBODY)
            {
                if (WireBodies == null)
                    WireBodies = new List<int>();

                WireBodies.Add(movedBodyId);
            }

            eNode.DeleteNodeData();
        }

        /// <summary>
        /// Clones one node's data object against the selected assembly, registers the copy under
        /// the next ES id, names it, and attaches it to either a new node (new-copy option) or the
        /// same node (in place). Entities and tessellation are transformed at once. PMI and
        /// reference nodes only have their matrix recorded, and ApplyTransformation moves them
        /// after they are attached. The dictionary for the node's type must already exist.
        /// </summary>
        private void ProcessAChildNode(DRARINIXTreeNode tNode, ref List<DRARINIX.MelveTor.DRARINIXTreeNode> PartNodeList, double[,] dCumTransf)
        {

            EsDataObject esobject = m_SelectedAssemblyFileItem.GetEsDataObject();
            int esID = esobject.GetNextID();
            DRARINIXDataObjects copyObject = (tNode.OriginalDataObject as DRARINIX.MelveTor.IDataObject).CloneDataObject(m_SelectedAssemblyFileItem);

            // Carried name example: parent component native name "Housing" and child native name
            // "Body1" give "Housing\Body1". An empty native name falls back to NODENAME. If the
            // node has no parent, no name is added. Without carrying names, the copies are named
            // "Entity 1", "Entity 2" and so on.
            if (bCarryNames == true)
            {
                if (tNode.GetParent() != null)
                {
                    FileItemNode parentNode = tNode.Parent as FileItemNode;

                    string fileName = parentNode.GetNativeCADName(parentNode);
                    if (string.IsNullOrEmpty(fileName))
                        fileName = parentNode.OriginalDataObject.NODENAME;

                    string internalCADDataName = null;
                    internalCADDataName = tNode.GetNativeCADName(tNode);
                    if (string.IsNullOrEmpty(internalCADDataName))
                        internalCADDataName = tNode.OriginalDataObject.NODENAME;

                    copyObject.AddProperty(false, "NativeCAD_Name", fileName + "\\" + internalCADDataName, UnifiedInterop.VALUE_TYPE.STRING);
                }
            }
            else
            {
                copyObject.AddProperty(false, "NativeCAD_Name", "Entity " + iEntityCounter++, UnifiedInterop.VALUE_TYPE.STRING);
            }
            esobject.AddToEsIdDatObjectsMap(esID, copyObject);

            DRARINIXTreeNode newNode = null;
            EntityItemNode eNode = null; PMIItemNode pmiNode = null; PMIGenericNonSemanticEntity pmiNonSemantic = null; RefCoordSysNode refCsysNode = null; RefAxisNode refAxisNode = null; ReferencePointNode refPointNode = null; RefPlaneNode refPlaneNode = null;

            bool bCreateNewDocOption = IsNewDocumentOptionChecked();

            // When working in place, the existing node is reused, and each case below only points
            // its OriginalDataObject at the copy.
            if (bCreateNewDocOption == false)
                newNode = tNode;

            switch (tNode.GetNodeType())
            {
                case UnifiedInterop.NODETYPE.ENTITY:
                    if (bCreateNewDocOption == true)
                        newNode = new EntityItemNode();

                    // The data object is set before GetOriginalBody is called, so the body is read
                    // through the copy that was just assigned.
                    newNode.OriginalDataObject = copyObject;
                    eNode = newNode as EntityItemNode;

                    int movedBodyId = 0;
                    PsUtility.TransformBody(dCumTransf, eNode.GetOriginalBody(), 0.01, ref movedBodyId);
                    eNode.AddEntity((uint)movedBodyId);
                    break;

                case UnifiedInterop.NODETYPE.PMINODE:
                    if (bCreateNewDocOption == true)
                        newNode = new PMIItemNode();

                    newNode.OriginalDataObject = copyObject;
                    pmiNode = newNode as PMIItemNode;
                    pmiNodeWithTrnsf.Add(pmiNode, dCumTransf);
                    break;

                case UnifiedInterop.NODETYPE.NONSEMANTICPMI:
                    if (bCreateNewDocOption == true)
                        newNode = new PMIGenericNonSemanticEntity();

                    newNode.OriginalDataObject = copyObject;
                    pmiNonSemantic = newNode as PMIGenericNonSemanticEntity;
                    pmiNonSemanticNodeWithTrnsf.Add(pmiNonSemantic, dCumTransf);
                    break;

                case UnifiedInterop.NODETYPE.REFCOORDSYSNODE:
                    if (bCreateNewDocOption == true)
                        newNode = new RefCoordSysNode();

                    newNode.OriginalDataObject = copyObject;
                    refCsysNode = newNode as RefCoordSysNode;
                    refCsysNodewithTrnsf.Add(refCsysNode, dCumTransf);
                    break;

                case UnifiedInterop.NODETYPE.REFERENCEAXISNODE:
                    if (bCreateNewDocOption == true)
                        newNode = new RefAxisNode();

                    newNode.OriginalDataObject = copyObject;
                    refAxisNode = newNode as RefAxisNode;
                    refAxisNodewithTrnsf.Add(refAxisNode, dCumTransf);
                    break;

                case UnifiedInterop.NODETYPE.REFERENCEPOINTNODE:
                    if (bCreateNewDocOption == true)
                        newNode = new ReferencePointNode();

                    newNode.OriginalDataObject = copyObject;
                    refPointNode = newNode as ReferencePointNode;
                    refPointNodewithTrnsf.Add(refPointNode, dCumTransf);
                    break;

                case UnifiedInterop.NODETYPE.REFERENCEPLANENODE:
                    if (bCreateNewDocOption == true)
                        newNode = new RefPlaneNode();

                    newNode.OriginalDataObject = copyObject;
                    refPlaneNode = newNode as RefPlaneNode;
                    refPlaneNodewithTrnsf.Add(refPlaneNode, dCumTransf);
                    break;

                case UnifiedInterop.NODETYPE.TESSELATIONSETNODE:
                case UnifiedInterop.NODETYPE.TESSELATIONPATCHNODE:
                case UnifiedInterop.NODETYPE.TESSELATIONGLLISTNODE:
                    // With the new-copy option, any of the three tessellation kinds becomes a
                    // TesselationFaceSetNode. In place, the node's GL list is deleted instead. In
                    // both cases the copied data is transformed directly.
                    if (bCreateNewDocOption == true)
                        newNode = new TesselationFaceSetNode();
                    else
                        (newNode as TesselationItemNode).DeleteGlList();

                    newNode.OriginalDataObject = copyObject;
                    TesselationItemNode tschild = newNode as TesselationItemNode;

                    EsTransfMatrix transfMatrix = new EsTransfMatrix(dCumTransf);
                    (tschild.OriginalDataObject as TesselationItemObject).TransformData(transfMatrix);

                    break;


            }

            // In place, newNode and tNode are the same object, so both branches record the node
            // that now carries copyObject.
            if (bCreateNewDocOption == true)
            {
                copyObject.TreeNodes.Add(newNode);
                PartNodeList.Add(newNode);
            }
            else
            {
                copyObject.TreeNodes.Add(tNode);
                PartNodeList.Add(tNode);
            }
        }

        /// <summary>
        /// Chooses the check box from the tab that matches the selected item's root. A single-level
        /// root uses the second tab's box, and any other root uses the first tab's.
        /// </summary>
        private bool IsNewDocumentOptionChecked()
        {
            if (IsSingleLevelAssembly(m_SelectedAssemblyFileItem.RootNode as FileItemNode))
                return (SinglelevelCreateNewDocCheckBox.Checked == true);
            else
                return (CreateNewDocCheckBox.Checked == true);
        }

        /// <summary>
        /// A single-level selection can only become a part. Otherwise the radio's second item ("as
        /// a part", index 1) decides, and index 0 flattens into a single-level assembly.
        /// </summary>
        private bool IsFlattenAsPart()
        {
            bool isFlattenaspart = false;

            if (IsSingleLevelAssembly(m_SelectedAssemblyFileItem) == true) //for single level the piece part is converted to part
                isFlattenaspart = true;
            else if (FlattenOptionRadioBtn.CheckedIndex == 1)
                isFlattenaspart = true;

            return isFlattenaspart;
        }

        /// <summary>
        /// Rebuilds each tree node that shows the selected assembly's data object, so every
        /// instance ends up with the same flat list of leaf parts and carried items. Each instance
        /// is walked, its children are cleared and the collected items added back.
        /// ApplyTransformation then moves the PMI and reference nodes.
        /// </summary>
        private void FlattenAssembly(MelveTor.MelveTor newDocExchange)
        {
            List<DRARINIXTreeNode> PartList = new List<DRARINIXTreeNode>();

            FileItemObject assemblyObject = m_SelectedAssemblyFileItem.OriginalDataObject as FileItemObject;

            EsDataObject folderDataObj = m_SelectedAssemblyFileItem.GetEsDataObject();

            for (int count = 0; count < assemblyObject.TreeNodes.Count; count++)
            {
                FileItemNode ftNode = assemblyObject.TreeNodes[count] as FileItemNode;
                FindAllPartNode(ftNode, ref PartList, newDocExchange);

                // Children are cleared only when something was collected. An instance with an
                // empty result keeps its children and its component list.
                if (PartList.Count >= 1)
                {
                    ftNode.Nodes.Clear();

                    // The component list belongs to the EsDataObject that all instances share, so
                    // it is rebuilt only while the first instance is processed.
                    if (count == 0)
                    {
                        folderDataObj.RemoveComponentListNode();  //remove componentlist node from previous parent id as flat document
                    }
                }

                for (int i = 0; i < PartList.Count; i++)
                {
                    ftNode.Nodes.Add(PartList[i]);

                    DRARINIXTreeNode temp = PartList[i];

                    if (count == 0 && PartList[i] is FileItemNode)  // the component list inside component info is to be redone for all partlists.
                    {
                        // Each part's component XML is deep-imported into the shared
                        // component-info document, and the part is then pointed at the imported
                        // node, so edits made through the part land in that document.
                        XmlNode impNode = folderDataObj.GetComponentInfoXMLDocument().ImportNode((PartList[i] as FileItemNode).GetComponentNode(), true);

                        XmlNode componentID = impNode.SelectSingleNode("esComponentID");
                        if (componentID != null)
                            componentID.InnerText = (i + 1).ToString();    //since count  variable is already used hence have to use i


                        folderDataObj.AddComponentNodeToComponentListNode(impNode);

                        (PartList[i] as FileItemNode).SetComponentNode(impNode);
                    }
                    //Transform each part to its cummulative assembly transformation.
                    //Add it to the current assembly node
                    ApplyTransformation(temp);
                }

                PartList.Clear();
            }

            PartList = null;
        }

        /// <summary>
        /// The "as a part" option enables the body and name check boxes, with single-body limited
        /// to 3D CAD documents, and adds every assembly in the tree, including single-level ones,
        /// whose name is not listed yet. Switching back disables both boxes and refills the combo
        /// with multi-level assemblies only.
        /// </summary>
        private void FlattenOptionRadioBtn_ValueChanged(object sender, EventArgs e)
        {

            if (FlattenOptionRadioBtn.CheckedIndex == 1)
            {

                if (Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
                    this.SingleBodyCheckBox.Enabled = true;

                this.CarryNamesCheckBox.Enabled = true;

                DRARINIX.MelveTor.DRARINIXTreeNode root = CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
                List<UnifiedInterop.NODETYPE> nTypeList = new List<UnifiedInterop.NODETYPE>();
                nTypeList.Add(UnifiedInterop.NODETYPE.FILEITEM);

                Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> foundNodes = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
                root.GetNodesOfTypes(nTypeList, true, ref foundNodes);
                nTypeList.Clear();

                foreach (KeyValuePair<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> nodeWithPath in foundNodes)
                {

                    DRARINIX.MelveTor.FileItemNode node = nodeWithPath.Key as DRARINIX.MelveTor.FileItemNode;

                    if (node != null && node.IsAssembly == true && !IsAlreadyAddedToCombo(node))
                        this.SubAssCombobox.Items.Add(this.GetComboItem(node));
                }


            }
            else
            {
                this.SingleBodyCheckBox.Enabled = false;
                this.CarryNamesCheckBox.Enabled = false;

                this.SubAssCombobox.Items.Clear();

                // Detached during the refill, because FillComboBoxes sets SelectedIndex. Without
                // this, that change would run DoComponentSelection and move the current selection.
                this.SubAssCombobox.ValueChanged -= new EventHandler(SubAssCombobox_ValueChanged);

                FillComboBoxes();

                this.SubAssCombobox.ValueChanged += new EventHandler(SubAssCombobox_ValueChanged);
            }


        }

        /// <summary>
        /// Second half of flattening to a part. Collected content is attached directly under the
        /// selected node, which loses its component list and local bounding box and is marked as
        /// not an assembly. Each item is then moved into place.
        /// </summary>
        private void FlattenToPart(MelveTor.MelveTor newDocExchange)
        {
            List<DRARINIXTreeNode> PartNodeList = new List<DRARINIXTreeNode>();
            TraverseAssembly(ref PartNodeList, newDocExchange);


            EsDataObject esComponentInfoDataObject = m_SelectedAssemblyFileItem.GetEsDataObject();
            esComponentInfoDataObject.RemoveComponentListNode();
            esComponentInfoDataObject.ClearLocalBoundingBox();
            m_SelectedAssemblyFileItem.IsAssembly = false;

            //Add the part to the current assembly node
            //Transform each part to its cummulative assembly transformation.
            //Add it to the current assembly node
            for (int i = 0; i < PartNodeList.Count; i++)
            {
                DRARINIXTreeNode temp = PartNodeList[i];
                m_SelectedAssemblyFileItem.Nodes.Add(temp);
                ApplyTransformation(temp);
            }

            // Runs after the loop because it needs the body lists that TraverseAssembly filled.
            // The merged bodies appear as new nodes after the re-attached content.
            if (bFlattenToSingleBody == true)
                FlattenToSingleBody(newDocExchange);

            PartNodeList.Clear(); PartNodeList = null;
        }

        /// <summary>
        /// Searches the selected assembly's subtree for the six PMI and reference types and creates
        /// a transform dictionary for each type found. ProcessAChildNode and ApplyTransformation
        /// use these dictionaries without null checks, so okButton_Click calls this first.
        /// </summary>
        private void CheckForNodesAndInitializemembers()
        {
            List<UnifiedInterop.NODETYPE> nTypeList = new List<UnifiedInterop.NODETYPE>();
            nTypeList.Add(UnifiedInterop.NODETYPE.PMINODE);
            nTypeList.Add(UnifiedInterop.NODETYPE.NONSEMANTICPMI);
            nTypeList.Add(UnifiedInterop.NODETYPE.REFCOORDSYSNODE);
            nTypeList.Add(UnifiedInterop.NODETYPE.REFERENCEAXISNODE);
            nTypeList.Add(UnifiedInterop.NODETYPE.REFERENCEPOINTNODE);
            nTypeList.Add(UnifiedInterop.NODETYPE.REFERENCEPLANENODE);

            Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> foundNodes = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>();

            (m_SelectedAssemblyFileItem as DRARINIX.MelveTor.DRARINIXTreeNode).GetNodesOfTypes(nTypeList, true, ref foundNodes);

            foreach (var ktype in foundNodes)
            {
                switch (ktype.Value)
                {
                    case UnifiedInterop.NODETYPE.REFERENCEPOINTNODE:
                        if (refPointNodewithTrnsf == null) refPointNodewithTrnsf = new Dictionary<DRARINIX.MelveTor.ReferencePointNode, double[,]>();
                        break;

                    case UnifiedInterop.NODETYPE.REFERENCEAXISNODE:
                        if (refAxisNodewithTrnsf == null) refAxisNodewithTrnsf = new Dictionary<DRARINIX.MelveTor.RefAxisNode, double[,]>();
                        break;
                    case UnifiedInterop.NODETYPE.REFCOORDSYSNODE:
                        if (refCsysNodewithTrnsf == null) refCsysNodewithTrnsf = new Dictionary<DRARINIX.MelveTor.RefCoordSysNode, double[,]>();
                        break;
                    case UnifiedInterop.NODETYPE.REFERENCEPLANENODE:
                        if (refPlaneNodewithTrnsf == null) refPlaneNodewithTrnsf = new Dictionary<DRARINIX.MelveTor.RefPlaneNode, double[,]>();
                        break;


                    case UnifiedInterop.NODETYPE.PMINODE:
                        if (pmiNodeWithTrnsf == null) pmiNodeWithTrnsf = new Dictionary<DRARINIX.MelveTor.PMIItemNode, double[,]>();
                        break;

                    case UnifiedInterop.NODETYPE.NONSEMANTICPMI:
                        if (pmiNonSemanticNodeWithTrnsf == null) pmiNonSemanticNodeWithTrnsf = new Dictionary<PMIGenericNonSemanticEntity, double[,]>();
                        break;
                    // Only the six types above are searched for, so these remaining cases leave
                    // every dictionary as it is.
                    case UnifiedInterop.NODETYPE.MATERIAL:

                        break;
                    case UnifiedInterop.NODETYPE.AUXCURVENODE:

                        break;
                    case UnifiedInterop.NODETYPE.DELETEDNODE:
                        break;
                    case UnifiedInterop.NODETYPE.LOD_NODE:
                        break;


                }
            }

            nTypeList.Clear(); nTypeList = null;
            foundNodes.Clear(); foundNodes = null;
        }

        /// <summary>
        /// Moves nodes whose matrix was recorded by ProcessAChildNode. Folders pass the call on to
        /// each child. A node that is not in its dictionary, such as one kept as it was directly
        /// under the selected assembly, is left in place. Tessellation, and entities (which have no
        /// case), were already transformed when cloned.
        /// </summary>
        private void ApplyTransformation(DRARINIXTreeNode treeNode)
        {
            UnifiedInterop.NODETYPE nodeType = treeNode.GetNodeType();

            switch (nodeType)
            {

                case UnifiedInterop.NODETYPE.PMINODE:
                    PMIItemNode pNode = treeNode as PMIItemNode;
                    if (pNode != null && pmiNodeWithTrnsf.ContainsKey(pNode))
                    {
                        double[,] dCumTransform = pmiNodeWithTrnsf[pNode];

                        pNode.MovePMIReferenceEntities(dCumTransform);
                    }
                    break;
                case UnifiedInterop.NODETYPE.NONSEMANTICPMI:
                    PMIGenericNonSemanticEntity pNonSemantic = treeNode as PMIGenericNonSemanticEntity;
                    if (pNonSemantic != null && pmiNonSemanticNodeWithTrnsf.ContainsKey(pNonSemantic))
                    {
                        double[,] dCumTransform = pmiNonSemanticNodeWithTrnsf[pNonSemantic];

                        pNonSemantic.MovePMIGenericNonSemanticEntity(dCumTransform);
                    }
                    break;
                case UnifiedInterop.NODETYPE.DFOLDER_NODE:
                    foreach (DRARINIXTreeNode child in (treeNode as FolderItemNode).Nodes)
                        ApplyTransformation(child);
                    break;
                case UnifiedInterop.NODETYPE.REFCOORDSYSNODE:
                    RefCoordSysNode cNode = treeNode as RefCoordSysNode;
                    if (cNode != null && refCsysNodewithTrnsf.ContainsKey(cNode))
                    {
                        double[,] dCumTransform = refCsysNodewithTrnsf[cNode];

                        (cNode.OriginalDataObject as RefCoordSysObject).MoveCoordSysNode(dCumTransform);
                    }

                    break;
                case UnifiedInterop.NODETYPE.REFERENCEAXISNODE:
                    RefAxisNode rNode = treeNode as RefAxisNode;
                    if (rNode != null && refAxisNodewithTrnsf.ContainsKey(rNode))
                    {
                        double[,] dCumTransform = refAxisNodewithTrnsf[rNode];

                        (rNode.OriginalDataObject as RefAxisObject).MoveRefAxisNode(dCumTransform);
                    }
                    break;
                case UnifiedInterop.NODETYPE.REFERENCEPOINTNODE:
                    ReferencePointNode rpNode = treeNode as ReferencePointNode;
                    if (rpNode != null && refPointNodewithTrnsf.ContainsKey(rpNode))
                    {
                        double[,] dCumTransform = refPointNodewithTrnsf[rpNode];

                        (rpNode.OriginalDataObject as ReferencePointObject).MoveRefPointNode(dCumTransform);
                    }
                    break;
                case UnifiedInterop.NODETYPE.REFERENCEPLANENODE:
                    RefPlaneNode refplaneNode = treeNode as RefPlaneNode;
                    if (refplaneNode != null && refPlaneNodewithTrnsf.ContainsKey(refplaneNode))
                    {
                        double[,] dCumTransform = refPlaneNodewithTrnsf[refplaneNode];

                        (refplaneNode.OriginalDataObject as RefPlaneObject).MovePlaneNode(dCumTransform);
                    }
                    break;

                case UnifiedInterop.NODETYPE.TESSELATIONSETNODE:
                case UnifiedInterop.NODETYPE.TESSELATIONPATCHNODE:
                case UnifiedInterop.NODETYPE.TESSELATIONGLLISTNODE:
                    break;
            }
        }

        /// <summary>
        /// Lists the tree root first, then each component that has a sub-assembly among its
        /// non-excluded children. Leaf parts count as single-level, so they are left out as well.
        /// Names are compared, so several instances of one sub-assembly show up once, as the first
        /// one found. Index 0 (the root) ends up selected.
        /// </summary>
        private void FillComboBoxes()
        {
            DRARINIX.MelveTor.DRARINIXTreeNode root = CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;

            this.SubAssCombobox.Items.Add(this.GetComboItem(root));

            List<UnifiedInterop.NODETYPE> nTypeList = new List<UnifiedInterop.NODETYPE>();
            nTypeList.Add(UnifiedInterop.NODETYPE.FILEITEM);

            Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> foundNodes = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>();

            root.GetNodesOfTypes(nTypeList, true, ref foundNodes);
            nTypeList.Clear();

            foreach (KeyValuePair<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> nodeWithPath in foundNodes)
            {
                DRARINIX.MelveTor.DRARINIXTreeNode node = nodeWithPath.Key;
                DRARINIX.MelveTor.FileItemNode fNode = node as DRARINIX.MelveTor.FileItemNode;

                if (fNode != null && !(IsSingleLevelAssembly(node)) && !IsAlreadyAddedToCombo(fNode))
                    this.SubAssCombobox.Items.Add(this.GetComboItem(fNode));
            }

            this.SubAssCombobox.SelectedIndex = 0;
        }

        private ValueListItem GetComboItem(DRARINIXTreeNode node)
        {
            string itemname = node.OriginalDataObject.NODENAME;
            // The tree node is the item's DataValue, and SubAssCombobox_ValueChanged and
            // SetPickedEntityInCombobox read it back from there.
            ValueListItem item = new ValueListItem(node, itemname);

            return item;
        }
        /// <summary>
        /// Compares by display name only, so two different components with the same NODENAME count
        /// as one entry.
        /// </summary>
        private bool IsAlreadyAddedToCombo(FileItemNode fNode)
        {
            string filename = fNode.OriginalDataObject.NODENAME;

            foreach (ValueListItem item in this.SubAssCombobox.Items)
            {
                if (item.DisplayText == filename)
                    return true;
            }

            return false;
        }

        #region
        /// <summary>
        /// Returns true for null, for a node without children, and when no non-excluded child
        /// component is itself an assembly. Non-component children are ignored. Example: a root
        /// holding parts P1 and P2 and an excluded sub-assembly A is single-level.
        /// </summary>
        private bool IsSingleLevelAssembly(DRARINIXTreeNode treeNode)
        {
            if (treeNode == null || treeNode.Nodes.Count == 0)
                return true;

            FileItemNode fNode = treeNode as FileItemNode;


            for (int i = 0; i < fNode.Nodes.Count; i++)
            {
                FileItemNode childNode = fNode.Nodes[i] as FileItemNode;

                if (childNode != null && childNode.ExcludedState == true)
                    continue;

                if (childNode != null && childNode.OriginalDataObject != null)
                {
                    if (childNode.IsAssembly == true)
                        return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Makes the node the flatten target and highlights it as the only selected entity. With
        /// null, the selection is cleared, but the previous target stays in the field.
        /// </summary>
        private void DoComponentSelection(FileItemNode selNode)
        {
            CADDocument.GetTree().SelectedNodes.Clear();
            CADDocument.ClearSelectedEntities();

            if (selNode != null)
            {
                m_SelectedAssemblyFileItem = selNode;
                this.CADDocument.AddSelectedEntity(new Pair(-1, selNode));
            }

            base.Document.RefreshDisplay();
        }

        /// <summary>
        /// Syncs the combo to a node picked elsewhere, matching either its name or the stored node.
        /// The handler is detached while the index changes, because the callers run
        /// DoComponentSelection themselves. With no match, the combo is left as it is.
        /// </summary>
        private void SetPickedEntityInCombobox(DRARINIXTreeNode treeNode)
        {
            int count = this.SubAssCombobox.Items.Count;
            string itemname = "";

            if (treeNode is FileItemNode)
                itemname = (treeNode as FileItemNode).OriginalDataObject.NODENAME;

            for (int i = 0; i < count; i++)
            {
                if (this.SubAssCombobox.Items[i].DisplayText == itemname || (this.SubAssCombobox.Items[i].DataValue).Equals(treeNode))
                {
                    this.SubAssCombobox.ValueChanged -= new EventHandler(SubAssCombobox_ValueChanged);
                    this.SubAssCombobox.SelectedIndex = i;
                    this.SubAssCombobox.ValueChanged += new EventHandler(SubAssCombobox_ValueChanged);
                    return;
                }
            }

        }


        private void okButton_Click(object sender, EventArgs e)
        {
            // Must come first. It creates the transform dictionaries that the flatten paths below
            // fill and read.
            CheckForNodesAndInitializemembers();

            // Read before OpenFlattenDocument, which replaces the selected node with the copy's
            // node.
            bool bCreateNewDoc = IsNewDocumentOptionChecked();

            // Which check-box pair is read depends on whether the tree root is single-level. This
            // matches the tab that Initialize opens.
            if (IsSingleLevelAssembly(CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode))
            {
                bFlattenToSingleBody = this.SolidBodyCheckBox_dup.Checked;
                bCarryNames = this.CarryNamesCheckBox_dup.Checked;
            }
            else
            {
                bFlattenToSingleBody = this.SingleBodyCheckBox.Checked;
                bCarryNames = this.CarryNamesCheckBox.Checked;

            }
            bool isflattenAsPart = false;
            if (bCreateNewDoc == true)
                OpenFlattenDocument();
            else
            {
                isflattenAsPart = IsFlattenAsPart();

                if (isflattenAsPart == true)
                    FlattenToPart(CADDocument.GetMelveTorObject());
                else
                    FlattenAssembly(CADDocument.GetMelveTorObject());

                // Only the in-place path marks the document and the selected data object as
                // modified. A new copy is saved and marked SAVED in OpenFlattenDocument.
                if (this.CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED)
                    this.CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;

                m_SelectedAssemblyFileItem.OriginalDataObject.ISMODIFIED = true;
            }

            // Kept in a local, so the display rebuild below does not depend on the field after the
            // feature has been reset.
            FileItemNode assemblyNode = m_SelectedAssemblyFileItem;
            this.CADDocument.ResetFeature();

            // Only an in-place flatten to a part changes what the open document shows, so its
            // display data is rebuilt: display nodes, PMI tessellation, entity tessellation, GL
            // data and then a regeneration of the listed entity types.
            if (!bCreateNewDoc && isflattenAsPart)
            {
                this.CADDocument.DisplayControl.m_DisplayNodes.Clear();

                assemblyNode.CreateDisplayItem();

                List<UnifiedInterop.NODETYPE> list = new List<UnifiedInterop.NODETYPE>(5);
                list.Add(UnifiedInterop.NODETYPE.PMINODE);
                list.Add(UnifiedInterop.NODETYPE.NONSEMANTICPMI);
                list.Add(UnifiedInterop.NODETYPE.REFCOORDSYSNODE);
                list.Add(UnifiedInterop.NODETYPE.REFERENCEAXISNODE);
                list.Add(UnifiedInterop.NODETYPE.REFERENCEPOINTNODE);
                list.Add(UnifiedInterop.NODETYPE.REFERENCEPLANENODE);
                Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> foundNodes = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
                assemblyNode.GetAllNodesOfTypes(list, true, ref foundNodes);
                list.Clear();

                foreach (DRARINIXTreeNode node in foundNodes.Keys)
                {
                    this.CADDocument.DisplayControl.m_DisplayNodes.Add(node);
                }

                foundNodes.Clear();

                CADDocument.TessellatePMINode(CADDocument.DisplayControl);

                List<UnifiedInterop.IEntityItemNode> entityNodeList = null;


                // Entities are tessellated only when CollectEntityNodes reports that it found any,
                // and the call is given no progress object.
                if (assemblyNode.CollectEntityNodes(ref entityNodeList))
                {
                    DRARINIXProgress progress = null;
                    List<EntityItemNode> lEntityNode = new List<EntityItemNode>(entityNodeList.Count);
                    foreach (UnifiedInterop.IEntityItemNode node in entityNodeList)
                    {
                        lEntityNode.Add(node as EntityItemNode);

                    }

                    DRARINIXNodeGLTools.TessellateDocument(lEntityNode, progress);
                }

                // GL data is appended only when the renderer supports ICADGL4Operations.
                if (CADDocument.CADRenderer is ICADGL4Operations)
                    (CADDocument.CADRenderer as ICADGL4Operations).AppendGLData(null, assemblyNode);



                ArrayList updateList = new ArrayList { ENTITYTYPE.ENTITY, ENTITYTYPE.TESSELATIONNODE, ENTITYTYPE.TESSELATIONPATCHNODE, ENTITYTYPE.NONSEMANTICPMI };

                CADDocument.RegenerateDocument(updateList);
                (CADDocument as IFormatDocument).UpdateDocumentTools();
            }

            /*for alll cases*/
            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Merges each collected body list into one result and adds it as a new ENTITY node named
        /// Solid, Sheet or Wire under the selected item, with a matching TYPE property. Solids are
        /// united, while sheets and wires are combined. A list that is empty or null adds nothing,
        /// and every list is cleared after use.
        /// </summary>
        private void FlattenToSingleBody(MelveTor.MelveTor newDocExchange)
        {

            int soldbodyCount = 0; int sheetbodyCount = 0; int wirebodyCount = 0;
            if (this.SolidBodies != null && this.SolidBodies.Count > 0)
            {
                // SMP is switched on only for a thread count above 1 and switched off again right
                // after the union, so the other merges run with it off.
                int th = DRARINIX.EnSuiteUIUtility.GeneralUtility.GetOptimumThreadCountForSMP();  // to enable SMP
                if (th > 1)
                    DRARINIX.Drivers.PsUtility.EnableSMP(th);

                soldbodyCount = PsUtility.UniteBodies(this.SolidBodies);

                if (th > 1)
                    DRARINIX.Drivers.PsUtility.DisableSMP();

                this.SolidBodies.Clear();
                // A result of 0 creates no node. Otherwise the returned value is added as the new
                // node's entity.
                if (soldbodyCount > 0)
                {
                    bool bNewNode = false;
                    EntityItemNode soldbodyNode = newDocExchange.CreateNewNode(m_SelectedAssemblyFileItem, UnifiedInterop.NODETYPE.ENTITY, "Solid", ref bNewNode) as EntityItemNode;
                    soldbodyNode.AddEntity((uint)soldbodyCount);
                    soldbodyNode.AddInternalProperty(UnifiedInterop.PROPERTY.TYPE, "Solid", UnifiedInterop.UNITS.DISTANCE, UnifiedInterop.VALUE_TYPE.STRING);
                }
            }

            if (this.SheetBodies != null && this.SheetBodies.Count > 0)
            {
                sheetbodyCount = PsUtility.CombineBodies(SheetBodies);
                this.SheetBodies.Clear();
                if (sheetbodyCount > 0)
                {
                    bool bNewNode = false;
                    EntityItemNode sheetbodyNode = newDocExchange.CreateNewNode(m_SelectedAssemblyFileItem, UnifiedInterop.NODETYPE.ENTITY, "Sheet", ref bNewNode) as EntityItemNode;
                    sheetbodyNode.AddEntity((uint)sheetbodyCount);
                    sheetbodyNode.AddInternalProperty(UnifiedInterop.PROPERTY.TYPE, "Sheet", UnifiedInterop.UNITS.DISTANCE, UnifiedInterop.VALUE_TYPE.STRING);
                }
            }

            if (this.WireBodies != null && this.WireBodies.Count > 0)
            {
                wirebodyCount = PsUtility.CombineBodies(this.WireBodies);
                this.WireBodies.Clear();
                if (wirebodyCount > 0)
                {
                    bool bNewNode = false;
                    EntityItemNode wirebodyNode = newDocExchange.CreateNewNode(m_SelectedAssemblyFileItem, UnifiedInterop.NODETYPE.ENTITY, "Wire", ref bNewNode) as EntityItemNode;
                    wirebodyNode.AddEntity((uint)wirebodyCount);
                    wirebodyNode.AddInternalProperty(UnifiedInterop.PROPERTY.TYPE, "Wire", UnifiedInterop.UNITS.DISTANCE, UnifiedInterop.VALUE_TYPE.STRING);
                }
            }
        }

        private void SubAssCombobox_ValueChanged(object sender, EventArgs e)
        {
            // A cleared selection passes null, which clears the highlight and leaves the current
            // target as it was.
            ValueListItem selectedItem = (sender as DRARINIXComboBox).SelectedItem;
            FileItemNode node = selectedItem != null ? selectedItem.DataValue as FileItemNode : null;

            DoComponentSelection(node);
        }

        /// <summary>
        /// Shared by the header close button and both Cancel buttons. It drops the target and
        /// resets the feature without changing the tree.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            m_SelectedAssemblyFileItem = null;
            this.CADDocument.ResetFeature();
        }

        #region IFEatureUI Members

        public bool IsTreeFeatureTool()
        {
            return true;
        }

        public void ReDraw()
        {

        }

        /// <summary>
        /// Prepares the panel. It sets the pick filter, clears any current selection, targets the
        /// tree root, fills the combo and opens the single-level tab when the root is single-level.
        /// The new-copy option is disabled for documents that have a parent document.
        /// </summary>
        public void Initialize()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SetPickFilter((int)PICKFILTER.PART);
            DRARINIXTree tree = CADDocument.GetTree();

            if (tree.SelectedNodes.Count > 0)
            {
                tree.SelectedNodes.Clear();

                if (tree.ActiveNode != null)
                {
                    tree.ActiveNode = null;
                }
                this.CADDocument.ClearSelectedEntities();
                CADDocument.RefreshDisplay();
            }

            DRARINIXTreeNode node = tree.Nodes[0] as DRARINIXTreeNode;

            if (node != null)
                m_SelectedAssemblyFileItem = node as FileItemNode;

            // Detached because FillComboBoxes sets SelectedIndex, and selecting the root here
            // would otherwise run DoComponentSelection.
            this.SubAssCombobox.ValueChanged -= new EventHandler(SubAssCombobox_ValueChanged);
            FillComboBoxes();
            this.SubAssCombobox.ValueChanged += new EventHandler(SubAssCombobox_ValueChanged);

            if (IsSingleLevelAssembly(node) == true)
            {
                this.FlattenAssTabCtrl.SelectedTab = this.FlattenAssTabCtrl.Tabs["SingleLevelAssembly"];

                // Single-body output is offered only for 3D CAD documents. Keeping names is
                // offered for all documents.
                if (Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
                    this.SolidBodyCheckBox_dup.Enabled = true;

                this.CarryNamesCheckBox_dup.Enabled = true;
            }

            if (SubAssCombobox.Items.Count > 0 || IsSingleLevelAssembly(node) == true)
                this.okButton.Enabled = true;



            SingleLevelokButton.Enabled = true;
            if (CADDocument.ParentDocument != null)
            {
                this.CreateNewDocCheckBox.Enabled = false;
                this.SinglelevelCreateNewDocCheckBox.Enabled = false;
            }

            (Document as CADDocumentBase).IsUnitsDropDownBtnVisible = false;

        }

        public void End()
        {
            if (m_SelectedAssemblyFileItem != null)
            {

                m_SelectedAssemblyFileItem = null;
            }
        }

        public string GetFeatureName()
        {
            return "Flatten Assembly";
        }

        public string GetDisplayTitle()
        {
            return "Flatten Assembly";
        }

        public int GetFeatureUIHeight()
        {
            return 145;
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        #endregion

        #region ITreeEvents Members

        /// <summary>
        /// Accepts a clicked component as the target. Multi-level assemblies are always accepted.
        /// Single-level ones are accepted only when they are assemblies and the "as a part" option
        /// is on, which is the only mode that lists them in the combo. Returns true when the click
        /// was taken.
        /// </summary>
        public bool OnTreeNodeSelected(Object sender, ITreeItem node)
        {
            DRARINIX.MelveTor.DRARINIXTreeNode treeNode = node as DRARINIX.MelveTor.DRARINIXTreeNode;

            if (treeNode == null || treeNode.OriginalDataObject == null)
                return false;

            DRARINIX.MelveTor.FileItemNode selectedComp = treeNode as DRARINIX.MelveTor.FileItemNode;

            if (selectedComp == null)
                return false;

            if (!IsSingleLevelAssembly(treeNode))
            {
                SetPickedEntityInCombobox(treeNode);
                DoComponentSelection(selectedComp);
                return true;
            }
            else if (selectedComp.IsAssembly == true && FlattenOptionRadioBtn.CheckedIndex == 1)
            {
                SetPickedEntityInCombobox(treeNode);
                DoComponentSelection(selectedComp);
                return true;
            }
            return false;
        }

        #endregion

        #region ITreeEvents Members


        public void OnTreeLostFocus()
        {
        }

        #endregion

        #region ICADFeature Members

        /// <summary>
        /// Hands the pick pipeline the PickedEntity method as its selection callback.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.OnPickSelected DRARINIX.EnSuiteUIUtility.ICADFeature.pickProperty
        {
            get { return PickedEntity; }
        }

        /// <summary>
        /// Hands the pick pipeline the PickedEntityValidate method as its filter.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.OnPickValidate DRARINIX.EnSuiteUIUtility.ICADFeature.PickValidate
        {
            get { return PickedEntityValidate; }
        }

        /// <summary>
        /// Uses the first pick, a Pair whose Second is the tree node, as the new target after
        /// clearing the tree selection. Returns false in every case.
        /// </summary>
        public bool PickedEntity(DRARINIX.EnSuiteUIUtility.PickEventArgs e)
        {
            DRARINIX.LorlaLio.DRARINIXTree tree = CADDocument.GetTree();
            tree.SelectedNodes.Clear();

            if (tree.ActiveNode != null)
            {
                tree.ActiveNode.Selected = false;
            }

            if (e.PsIDs.Count > 0)
            {
                DRARINIXTreeNode tNode = (e.PsIDs[0] as Pair).Second as DRARINIX.MelveTor.DRARINIXTreeNode;

                SetPickedEntityInCombobox(tNode);

                DoComponentSelection(tNode as FileItemNode);
            }

            return false;
        }

        /// <summary>
        /// Keeps only picks whose node is a component that contains a sub-assembly. The caller's
        /// list is cleared and refilled, so its reference now holds only the picks that passed.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            ArrayList validEntities = new ArrayList();

            for (int i = 0; i < pickedents.Count; i++)
            {
                DRARINIXTreeNode tNode = ((Pair)pickedents[i]).Second as DRARINIXTreeNode;

                if (tNode != null)
                    if (tNode.GetNodeType() == UnifiedInterop.NODETYPE.FILEITEM)
                        if (!IsSingleLevelAssembly(tNode))
                            validEntities.Add(pickedents[i]);
            }

            pickedents.Clear();
            pickedents.AddRange(validEntities.Clone() as ICollection);
        }
        #endregion

        private void FlattenAssTabCtrl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Key == "SingleLevelAssembly")
            {
                // The background panel sizes itself to its content, so on the single-level tab the
                // tab control takes its height. No resize is done for the other tab.
                this.FlattenAssTabCtrl.Size = new System.Drawing.Size(this.FlattenAssTabCtrl.Width, this.TabCtrlBGPanel.Height);
            }
        }
    }
}
