/*
 * Flattens the component tree of a CAD document in one of two ways. The multi-level flatten lifts
 * the non-excluded part nodes found below sub-assemblies of the selected assembly up to it and
 * drops the sub-assembly nodes in between. Flatten as part turns the selected assembly into a part
 * that directly holds the entities, PMI, reference geometry and tessellation found under its
 * files, and can merge bodies into one solid, one sheet and one wire body. okButton_Click runs
 * everything: it prepares the transform maps, copies the check-box options into fields, then works
 * either on a copy made by OpenFlattenDocument or on the base document. The traversal methods
 * clone data and record a cumulative matrix for each cloned PMI or reference node in per-type
 * dictionaries, and ApplyTransformation moves those nodes once they are attached under the
 * selected assembly. m_SelectedAssemblyFileItem is the state all of these share: Initialize, the
 * combo box, tree picks and OpenFlattenDocument set it.
 */
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.MelveTor.PMI;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using Infragistics.Win.UltraWinTree;
using System;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UnifiedInterop;

namespace DRARINIX.TalviNix
{
    public partial class WPFFlattenAssembly : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// The assembly being flattened. Initialize sets it to the tree root, DoComponentSelection
        /// replaces it, OpenFlattenDocument swaps it for the root of the copied tree, and
        /// closeButton_Click and End clear it. Most methods dereference it without a null check, so
        /// it must be set before OK is pressed.
        /// </summary>
        private FileItemNode m_SelectedAssemblyFileItem = null;
        /// <summary>
        /// Per-type maps from a cloned node to the cumulative matrix computed for it during
        /// traversal. ProcessAChildNode fills them and ApplyTransformation reads them after the
        /// node is attached. CheckForNodesAndInitializemembers creates them lazily, only for types
        /// that occur under the selected assembly, so the map of an absent type stays null.
        /// </summary>
        private Dictionary<PMIItemNode, double[,]> pmiNodeWithTrnsf;
        private Dictionary<RefCoordSysNode, double[,]> refCsysNodewithTrnsf;
        private Dictionary<RefAxisNode, double[,]> refAxisNodewithTrnsf;
        private Dictionary<ReferencePointNode, double[,]> refPointNodewithTrnsf;
        private Dictionary<RefPlaneNode, double[,]> refPlaneNodewithTrnsf;
        private Dictionary<PMIGenericNonSemanticEntity, double[,]> pmiNonSemanticNodeWithTrnsf;
        /// <summary>
        /// Body ids gathered by Collectbodies when bodies are to be merged, kept apart by data
        /// subtype. FlattenToSingleBody unites or combines each list into one body and then clears
        /// it. Each list is created on first use.
        /// </summary>
        private List<int> SolidBodies = null;
        private List<int> SheetBodies = null;
        private List<int> WireBodies = null;
        /// <summary>
        /// Copied from the body-merge check box in okButton_Click. When true,
        /// FindAllNonFileItemNodes sends entity nodes to Collectbodies and does not clone them.
        /// </summary>
        private bool? bFlattenToSingleBody = false;
        /// <summary>
        /// Copied from the carry-names check box. When true, cloned data gets a "parent\child"
        /// native name; otherwise it gets a running "Entity N" name taken from iEntityCounter.
        /// </summary>
        private bool? bCarryNames = false;
        /// <summary>
        /// Next number for generated "Entity N" names. It starts at 1 and is not reset between runs
        /// on the same instance.
        /// </summary>
        private int iEntityCounter = 1;

        public WPFFlattenAssembly()
        {
            // InitializeComponent must run first because it assigns the radio button fields from
            // the WPF user control. Both radio buttons share one handler, so checking either one
            // refreshes the dependent controls.
            InitializeComponent();
            FlattenOptionRadioBtn1.Checked += new System.Windows.RoutedEventHandler(this.FlattenOptionRadioBtn_ValueChanged);
            FlattenOptionRadioBtn.Checked += new System.Windows.RoutedEventHandler(this.FlattenOptionRadioBtn_ValueChanged);
        }

        /// <summary>
        /// Copies the selected assembly into a new document, flattens the copy and registers it as
        /// unsaved. After the copy, m_SelectedAssemblyFileItem points at the new root, so the
        /// flatten methods, which all read that field, work on the copy and leave the base document
        /// alone.
        /// </summary>
        private void OpenFlattenDocument()
        {
            string createDocumentName = m_SelectedAssemblyFileItem.GetName();
            // Decided before the field is switched to the copy, so the choice rests on the
            // assembly the user picked.
            bool isFlattenAsPart = IsFlattenAsPart();
            if (isFlattenAsPart)
            {
                // The suffix follows the mode: an assembly named "Frame" gives "Frame_As
                // Part.ES3D" when flattened as part and "Frame_Flattened.ES3D" otherwise.
                createDocumentName += "_As Part.ES3D";
            }
            else
            {
                createDocumentName += "_Flattened.ES3D";
            }
            DRARINIX.CADDocuments.CADDocumentBase newDocument = null;
            // Returns the root of the copied tree and hands back the new document through the ref
            // parameter.
            DRARINIX.MelveTor.DRARINIXTreeNode newProjectRootNode = CADDocument.CreateNewDocumentFromExistingFileNode(m_SelectedAssemblyFileItem, createDocumentName, ref newDocument);

            (newProjectRootNode as DRARINIX.MelveTor.FileItemNode).ComputeCummulativeMatrix();

            DRARINIX.MelveTor.MelveTor newDocExchange = newDocument.GetMelveTorObject();
            // From here on every helper resolves ids, data objects and transforms against the
            // copy.
            this.m_SelectedAssemblyFileItem = newProjectRootNode as DRARINIX.MelveTor.FileItemNode;
            if (isFlattenAsPart)
            {
                FlattenToPart(newDocExchange);
            }
            else
            {
                FlattenAssembly(newDocExchange);
            }
            // The project XML of the copy is saved only after flattening, so it holds the
            // flattened structure.
            newDocument.GetMelveTorObject().xmlmanager.SaveProject();
            newDocument.ChildNode = newProjectRootNode as DRARINIX.MelveTor.FileItemNode;
            newDocument.DocumentState = DOCUMENTSTATE.UNSAVED;
            // The document is added only once its root node and unsaved state are set.
            CADDocument.AddDocument(newDocument as IDocument);

        }

        /// <summary>
        /// Recursive walk used by the multi-level flatten. It adds to PartNodeList every
        /// non-excluded part file node found at any depth, with its local transform replaced by the
        /// transform relative to the selected assembly. Sub-assembly nodes on the way are torn
        /// down, together with their cached data where nothing else uses it. Entities, PMI,
        /// reference geometry and folders met below a sub-assembly are cloned into the frame of the
        /// selected assembly; those directly under it are passed through as they are.
        /// </summary>
        private void FindAllPartNode(DRARINIXTreeNode activenode, ref List<DRARINIX.MelveTor.DRARINIXTreeNode> PartNodeList, DRARINIX.MelveTor.MelveTor newDocExchange)
        {
            for (Int32 count = 0; count < activenode.Nodes.Count; count++)
            {
                DRARINIX.MelveTor.FileItemNode chNode = activenode.Nodes[count] as DRARINIX.MelveTor.FileItemNode;
                // Excluded file nodes and nodes that are not file items take the else branch
                // below.
                if (chNode != null && !chNode.ExcludedState)
                {
                    if (chNode.IsAssembly)
                    {
                        // Read before the recursion and DeleteNodeData, so the data object can
                        // still be checked afterwards.
                        FileItemObject fiObj = chNode.OriginalDataObject as FileItemObject;

                        // Depth first: the descendants are collected while this sub-assembly is
                        // still in the tree, so their transforms can still be computed through it.
                        FindAllPartNode(chNode, ref PartNodeList, newDocExchange);

                        // Remove this file item and its data from useless cache
                        EsDataObject esDataObj = chNode.GetEsDataObject();
                        // A use count of 1 means only this node refers to the cached data, so its
                        // folder is removed from the project XML. Shared data is kept.
                        if (chNode.GetEsDataObjectUseCount(esDataObj) == 1)
                        {
                            newDocExchange.xmlmanager.RemoveESDataObject(esDataObj.GetObjectFolderName());
                        }
                        chNode.DeleteNodeData();
                        // When no tree node refers to the file item object any longer, it is also
                        // removed from the exchange object.
                        if (fiObj.TreeNodes == null)
                        {
                            newDocExchange.RemoveDataObject(fiObj.OBJECTNAME);
                        }
                    }
                    else
                    {
                        // Clone the comp_info to avoid modification of original node in Base document
                        // since the node traversal is based on the selected node only
                        XmlNode compNode = chNode.GetComponentNode().Clone();
                        // The cloned component XML replaces the node's own, so later changes, such
                        // as renumbering esComponentID, touch only this copy.
                        chNode.SetComponentNode(compNode);

                        // Keep track of the transformation of the will-be-deleted node
                        double[,] transMatrix;
                        // Check if its root comp node
                        if (this.m_SelectedAssemblyFileItem == (CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.FileItemNode))
                        {
                            // When the selected assembly is the tree root, the part's cumulative
                            // transform is already relative to it.
                            transMatrix = chNode.GetTransformation_Cum();
                        }
                        else
                        {
                            // Otherwise the walk starts from the local matrix and multiplies in
                            // each ancestor's local matrix up to the direct child of the
                            // selection. Example: part P under sub-assembly S under selected A.
                            // P's parent S is not A, so the matrix becomes L_S combined with L_P.
                            // Then parentnode is S, whose parent's data is A's, so the loop stops.
                            transMatrix = chNode.LocalTransformMatrix;
                            FileItemNode parentnode = chNode;
                            // The comparison is by data object, not by node, so the loop also
                            // stops at another tree node that shares the selected assembly's data.
                            while ((parentnode.Parent as DRARINIXTreeNode).OriginalDataObject != this.m_SelectedAssemblyFileItem.OriginalDataObject)
                            {
                                DRARINIX.MathUtil.Matrix4X4.Product((parentnode.Parent as FileItemNode).LocalTransformMatrix, transMatrix, ref transMatrix);
                                parentnode = (parentnode.Parent as FileItemNode);
                            }
                        }
                        // The part will be reattached directly under the selected assembly, so its
                        // local transform must now be relative to it.
                        chNode.SetTransformation_local(transMatrix);
                        PartNodeList.Add(chNode);
                    }
                }
                else
                {
                    // Only these item kinds are kept from non-file children. Anything else, for
                    // example tessellation here, is dropped from the flattened tree.
                    if (activenode.Nodes[count] is EntityItemNode ||
                        activenode.Nodes[count] is PMIItemNode ||
                        activenode.Nodes[count] is RefCoordSysNode ||
                        activenode.Nodes[count] is RefAxisNode ||
                        activenode.Nodes[count] is ReferencePointNode ||
                        activenode.Nodes[count] is RefPlaneNode ||
                        activenode.Nodes[count] is FolderItemNode)
                    {
                        DRARINIXTreeNode chTreeNode = activenode.Nodes[count] as DRARINIXTreeNode;
                        // Items that hang directly under the selection already sit in its frame
                        // and are kept as they are. Deeper items are cloned with the matrix from
                        // their parent file up to the selection, and a deeper folder is kept
                        // around its cloned items.
                        if ((chTreeNode.Parent as DRARINIXTreeNode).OriginalDataObject != this.m_SelectedAssemblyFileItem.OriginalDataObject)
                        {
                            // Deeper folders are rebuilt from their recursed contents and kept as
                            // one entry. The continue keeps the folder itself from reaching the
                            // matrix step and ProcessAChildNode below.
                            if (chTreeNode is FolderItemNode)
                            {
                                // A fresh list per folder, so the folder's items do not mix into
                                // the caller's PartNodeList.
                                List<DRARINIXTreeNode> folderNodes = new List<DRARINIXTreeNode>();
                                FindAllPartNode(chTreeNode, ref folderNodes, newDocExchange);
                                // The children are cleared before the refill because folderNodes
                                // can contain the very same nodes that are reused.
                                chTreeNode.Nodes.Clear();
                                for (int i = 0; i < folderNodes.Count; i++)
                                    chTreeNode.Nodes.Add(folderNodes[i]);
                                PartNodeList.Add(chTreeNode);
                                continue;
                            }

                            // ComputeCummulativeMatrix fills reqMatrix with the transform from the
                            // owning file node to the selected assembly.
                            EsTransfMatrix reqMatrix = null;
                            (chTreeNode.Parent as FileItemNode).ComputeCummulativeMatrix(this.m_SelectedAssemblyFileItem, ref reqMatrix);
                            double[,] dCumTrans = reqMatrix.MATRIX;

                            ProcessAChildNode(chTreeNode, ref PartNodeList, dCumTrans);

                            dCumTrans = null;
                        }
                        else
                        {
                            // Already in the frame of the selection, so neither cloned nor
                            // transformed.
                            PartNodeList.Add(chTreeNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First stage of flatten as part, for each direct child of the selected assembly. A file
        /// child is searched recursively by FindAllNonFileItemNodes for items to keep, its cached
        /// data is released, and it is queued for removal. A tessellation child stays in place, and
        /// its GPU lists are freed when the base document is changed in place. Other direct
        /// children match no case and stay where they are.
        /// </summary>
        private void TraverseAssembly(ref List<DRARINIXTreeNode> NonFileItemNodeList, DRARINIX.MelveTor.MelveTor newDocExchange)
        {
            // File children are removed only after the loop, because removing them inside it would
            // shift the indices into Nodes and skip siblings.
            List<DRARINIXTreeNode> subAsmNodesToDelete = new List<DRARINIXTreeNode>();
            // Only the root non-file-item node needs to be stored
            // Fill the 'NonFileItemNodeList' using FindallNonFileItemNodes
            for (Int32 count = 0; count < m_SelectedAssemblyFileItem.Nodes.Count; count++)
            {
                DRARINIX.MelveTor.DRARINIXTreeNode nonFileItemNode = m_SelectedAssemblyFileItem.Nodes[count] as DRARINIXTreeNode;
                NODETYPE nType = nonFileItemNode.GetNodeType();
                switch (nType)
                {
                    case NODETYPE.FILE:
                        {
                            FindAllNonFileItemNodes(nonFileItemNode, ref NonFileItemNodeList, newDocExchange);

                            // Remove this file item and its data from useless cache
                            FileItemObject fiObj = nonFileItemNode.OriginalDataObject as FileItemObject;

                            var fltNode = nonFileItemNode as FileItemNode;
                            EsDataObject esDataObj = fltNode.GetEsDataObject();

                            // Same rule as in FindAllPartNode: the cached data folder is removed
                            // only when this node is its sole user.
                            if (fltNode.GetEsDataObjectUseCount(esDataObj) == 1)
                            {
                                newDocExchange.xmlmanager.RemoveESDataObject(esDataObj.GetObjectFolderName());
                            }
                            fltNode.DeleteNodeData();

                            if (fiObj.TreeNodes == null)
                            {
                                newDocExchange.RemoveDataObject(fiObj.OBJECTNAME);
                            }

                            // Queued and not removed here, so the loop index stays valid.
                            subAsmNodesToDelete.Add(nonFileItemNode);

                        }
                        break;
                    case NODETYPE.TESSELLATION_VERTEXSET:
                    case NODETYPE.TESSELLATION_LINESET:
                    case NODETYPE.TESSELLATION_FACESET:
                        {
                            // Delete GPU memory allocated for Tessellation when the base document is modified.
                            bool? optFlattenToSingleBody = IsNewDocumentOptionChecked();
                            // A null check-box state does not equal false, so the GL lists are
                            // kept in that case as well.
                            if (optFlattenToSingleBody == false)
                                (nonFileItemNode as TesselationItemNode).DeleteGlList();
                        }
                        break;
                }
            }

            // The file subtrees are detached now; the items worth keeping are already in
            // NonFileItemNodeList.
            for (int i = 0; i < subAsmNodesToDelete.Count; i++)
            {
                subAsmNodesToDelete[i].Remove();
            }
        }
        /// <summary>
        /// Recursively gathers, under one file node, every item that will sit directly under the
        /// selected assembly after a flatten as part. Nested file nodes are descended into and
        /// their cached data released. Leaf items are cloned into the assembly's frame through
        /// ProcessAChildNode, except entities when bodies are merged, which go to Collectbodies and
        /// are not listed. Folders are either dissolved into their contents, rebuilt as a new
        /// folder, or passed through, depending on the mode.
        /// </summary>
        private void FindAllNonFileItemNodes(DRARINIX.MelveTor.DRARINIXTreeNode activenode, ref List<DRARINIX.MelveTor.DRARINIXTreeNode> NonFileItemNodeList, DRARINIX.MelveTor.MelveTor newDocExchange)
        {
            // A node whose ISBLANK is -1 is skipped together with its whole subtree.
            if (activenode != null)
                if (activenode.ISBLANK == -1)
                {
                    return;
                }

            for (Int32 count = 0; count < activenode.Nodes.Count; count++)
            {
                DRARINIX.MelveTor.DRARINIXTreeNode chTreeNode = activenode.Nodes[count] as DRARINIX.MelveTor.DRARINIXTreeNode;
                NODETYPE type = chTreeNode.GetNodeType();
                switch (type)
                {
                    case NODETYPE.FILE:
                        {
                            // Recursion comes first, so items below nested files are collected
                            // before that file's data is released.
                            FindAllNonFileItemNodes(chTreeNode, ref NonFileItemNodeList, newDocExchange);

                            // Remove this file item and its data from useless cache
                            FileItemObject fiObj = chTreeNode.OriginalDataObject as FileItemObject;
                            var fltNode = chTreeNode as FileItemNode;
                            EsDataObject esDataObj = fltNode.GetEsDataObject();
                            if (fltNode.GetEsDataObjectUseCount(esDataObj) == 1)
                            {
                                newDocExchange.xmlmanager.RemoveESDataObject(esDataObj.GetObjectFolderName());
                            }
                            fltNode.DeleteNodeData();

                            if (fiObj.TreeNodes == null)
                            {
                                newDocExchange.RemoveDataObject(fiObj.OBJECTNAME);
                            }
                        }
                        break;
                    case NODETYPE.ENTITY:
                    case NODETYPE.PMI:
                    case NODETYPE.TESSELLATION_VERTEXSET:
                    case NODETYPE.TESSELLATION_LINESET:
                    case NODETYPE.TESSELLATION_FACESET:
                    case NODETYPE.COORDSYS:
                    case NODETYPE.AXIS:
                    case NODETYPE.POINT:
                    case NODETYPE.PLANE:
                    case NODETYPE.NONSEMANTIC_GENERIC_PMI:
                        {
                            // Simply clone the child node and its data and add to the newDocument, pointing to the cloned data
                            EsTransfMatrix reqMatrix = null;
                            (chTreeNode.Parent as FileItemNode).ComputeCummulativeMatrix(this.m_SelectedAssemblyFileItem, ref reqMatrix);
                            // reqMatrix now holds the parent file's transform relative to the
                            // selected assembly.
                            double[,] dCumTrans = reqMatrix.MATRIX;

                            // When bodies are merged, entities are only transformed and collected;
                            // no node is produced for them.
                            if (bFlattenToSingleBody == true && type == NODETYPE.ENTITY)
                            {//Collect the entities and do union later and then don't add them to the list
                                EntityItemNode eNode = activenode.Nodes[count] as EntityItemNode;
                                if (eNode == null)
                                    continue;
                                Collectbodies(eNode, dCumTrans);
                                continue;
                            }

                            // Every other leaf kind is cloned or reused and added to the list with
                            // its matrix.
                            ProcessAChildNode(chTreeNode, ref NonFileItemNodeList, dCumTrans);

                            dCumTrans = null;
                        }
                        break;
                    case NODETYPE.FOLDER: //set of entities
                        {
                            List<DRARINIXTreeNode> setList = new List<DRARINIXTreeNode>();
                            FindAllNonFileItemNodes(chTreeNode, ref setList, newDocExchange);

                            // When flattening as part the folder itself is dropped and its items
                            // move up one level. Entities are added only when bodies are not
                            // merged; all other item kinds are always added.
                            if (this.IsFlattenAsPart())
                            {
                                for (Int32 i = 0; i < setList.Count; ++i)
                                {
                                    if ((bFlattenToSingleBody == false && setList[i].GetNodeType() == NODETYPE.ENTITY)
                                        || setList[i].GetNodeType() != NODETYPE.ENTITY)
                                        NonFileItemNodeList.Add(setList[i]);
                                }
                            }
                            else
                            {
                                // A new folder node, filled below only in new-document mode.
                                FolderItemNode fNode = new FolderItemNode();

                                bool? optionValue = IsNewDocumentOptionChecked();
                                // In new-document mode the collected items are moved into the new
                                // folder, which gets cloned folder data for the grandparent file
                                // node and the source folder's name as an internal property.
                                // Otherwise the original folder node is kept.
                                if (optionValue.GetValueOrDefault() == true)
                                {
                                    for (Int32 i = 0; i < setList.Count; ++i)
                                        fNode.Nodes.Add(setList[i]);

                                    //place cloned folder data
                                    FolderItemObject newFolderNodeDataObj = (chTreeNode.OriginalDataObject as FolderItemObject).CloneFolderdataObject(activenode.Parent as FileItemNode);
                                    // Links the cloned folder data back to its new tree node, as
                                    // ProcessAChildNode does for leaf items.
                                    newFolderNodeDataObj.TreeNodes.Add(fNode);
                                    fNode.OriginalDataObject = newFolderNodeDataObj;

                                    fNode.AddInternalProperty(UnifiedInterop.PROPERTY.ENCIDNAME, chTreeNode.OriginalDataObject.NODENAME);

                                    // The items now belong to fNode, so the temporary list is
                                    // released.
                                    setList.Clear();
                                    setList = null;

                                    NonFileItemNodeList.Add(fNode);
                                }
                                else
                                {
                                    NonFileItemNodeList.Add(chTreeNode);
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Transforms the entity's body into the selected assembly's frame, files the resulting
        /// body id from post under the entity's subtype for a later merge, and then deletes the
        /// node's data. A subtype other than solid, sheet or wire is transformed but its id is not
        /// kept.
        /// </summary>
        private void Collectbodies(EntityItemNode eNode, double[,] dCumTransf)
        {
            int post = 0;
            PsUtility.TransformBody(dCumTransf, eNode.GetOriginalBody(), 1.0e-2, ref post);
            if (eNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
            {
                if (SolidBodies == null)
                    SolidBodies = new List<int>();
                SolidBodies.Add(post);
            }
            else if (eNode.GetEsDataSubtype() == ESDATASUBTYPE.Sheets)
            {
                if (SheetBodies == null)
                    SheetBodies = new List<int>();
                SheetBodies.Add(post);
            }
            else if (eNode.GetEsDataSubtype() == ESDATASUBTYPE.WIRE_BODY)
            {
                if (WireBodies == null)
                    WireBodies = new List<int>();
                WireBodies.Add(post);
            }

            // The source node's data is dropped, because only the transformed body goes on into
            // the merge.
            eNode.DeleteNodeData();
        }
        /// <summary>
        /// Clones one leaf item's data into the selected assembly's data object under a new id and
        /// names it. In new-document mode it builds a new node of the matching kind; otherwise it
        /// reuses the original node and points it at the cloned data. Entity bodies and
        /// tessellation data are transformed right away, while PMI and reference geometry only
        /// record their matrix for ApplyTransformation to use after attachment. The node goes into
        /// PartNodeList and into the cloned data's TreeNodes.
        /// </summary>
        private void ProcessAChildNode(DRARINIXTreeNode tNode, ref List<DRARINIXTreeNode> PartNodeList, double[,] dCumTransf)
        {
            // Ids come from the target assembly's data object, so the cloned item gets an id
            // unique within it.
            EsDataObject targetEsDataObject = this.m_SelectedAssemblyFileItem.GetEsDataObject();
            // Get a new ID
            int newID = targetEsDataObject.GetNextID();
            // clone data
            DRARINIXDataObjects newDataObject = (tNode.OriginalDataObject as DRARINIX.MelveTor.IDataObject).CloneDataObject(this.m_SelectedAssemblyFileItem);
            // Naming example: with carry names on, a body "Bolt" under file "Hinge" becomes
            // "Hinge\Bolt", and an empty native CAD name falls back to the node name. With it off,
            // the names run "Entity 1", "Entity 2", and so on.
            if (this.bCarryNames == true)
            {
                if (tNode.GetParent() != null)
                {
                    var fItemNode = tNode.Parent as DRARINIX.MelveTor.FileItemNode;
                    var parentNodeName = fItemNode.GetNativeCADName(fItemNode);
                    if (string.IsNullOrEmpty(parentNodeName))
                    {
                        parentNodeName = fItemNode.OriginalDataObject.NODENAME;
                    }
                    String newNodeName = null;
                    newNodeName = tNode.GetNativeCADName(tNode);
                    if (string.IsNullOrEmpty(newNodeName))
                    {
                        newNodeName = tNode.OriginalDataObject.NODENAME;
                    }
                    newDataObject.AddProperty(false, "NativeCAD_Name", parentNodeName + "\\" + newNodeName);

                }
            }
            else
            {
                newDataObject.AddProperty(false, "NativeCAD_Name", "Entity " + this.iEntityCounter++.ToString());
            }
            // Registers the clone under its new id, so the assembly's data object can find it.
            targetEsDataObject.AddToEsIdDatObjectsMap(newID, newDataObject);
            DRARINIXTreeNode newTNode = null;
            EntityItemNode eNode = null;
            PMIItemNode pmiNode = null;
            PMIGenericNonSemanticEntity pmiNonSemanticNode = null;
            RefCoordSysNode rCsysNode = null;
            RefAxisNode rAxisNode = null;
            ReferencePointNode refPointNode = null;
            RefPlaneNode refPlaneNode = null;
            // False reuses tNode in place; true creates a fresh node of the same kind in the
            // switch below.
            bool? optionValue = IsNewDocumentOptionChecked();
            //clone lnode and add data
            if (optionValue == false)
            {
                newTNode = tNode;
            }

            //Handling cloned data
            NODETYPE nType = tNode.GetNodeType();
            switch (nType)
            {
                case NODETYPE.ENTITY:
                    if (optionValue.GetValueOrDefault() == true)
                    {
                        newTNode = new EntityItemNode();
                    }
                    newTNode.OriginalDataObject = newDataObject;
                    eNode = newTNode as EntityItemNode;
                    int post = 0;
                    // The entity's body is transformed now, and the new body id returned in post
                    // is attached to the node.
                    PsUtility.TransformBody(dCumTransf, eNode.GetOriginalBody(), 1.0e-2, ref post);
                    eNode.AddEntity((uint)post);
                    break;
                case NODETYPE.PMI:
                    if (optionValue.GetValueOrDefault() == true)
                    {
                        newTNode = new PMIItemNode();
                    }
                    newTNode.OriginalDataObject = newDataObject;
                    pmiNode = newTNode as PMIItemNode;
                    // Dictionary.Add throws if the same node is recorded twice, so each node must
                    // pass through here once per run. The map must already exist, which
                    // CheckForNodesAndInitializemembers ensures when such nodes are present.
                    pmiNodeWithTrnsf.Add(pmiNode, dCumTransf);
                    break;
                case NODETYPE.NONSEMANTIC_GENERIC_PMI:
                    if (optionValue.GetValueOrDefault() == true)
                    {
                        newTNode = new PMIGenericNonSemanticEntity();
                    }
                    newTNode.OriginalDataObject = newDataObject;
                    pmiNonSemanticNode = newTNode as PMIGenericNonSemanticEntity;
                    pmiNonSemanticNodeWithTrnsf.Add(pmiNonSemanticNode, dCumTransf);
                    break;
                case NODETYPE.COORDSYS:
                    if (optionValue.GetValueOrDefault() == true)
                    {
                        newTNode = new RefCoordSysNode();
                    }
                    newTNode.OriginalDataObject = newDataObject;
                    rCsysNode = newTNode as RefCoordSysNode;
                    refCsysNodewithTrnsf.Add(rCsysNode, dCumTransf);
                    break;
                case NODETYPE.AXIS:
                    if (optionValue.GetValueOrDefault() == true)
                    {
                        newTNode = new RefAxisNode();
                    }
                    newTNode.OriginalDataObject = newDataObject;
                    rAxisNode = newTNode as RefAxisNode;
                    refAxisNodewithTrnsf.Add(rAxisNode, dCumTransf);
                    break;
                case NODETYPE.POINT:
                    if (optionValue.GetValueOrDefault() == true)
                    {
                        newTNode = new ReferencePointNode();
                    }
                    newTNode.OriginalDataObject = newDataObject;
                    refPointNode = newTNode as ReferencePointNode;
                    refPointNodewithTrnsf.Add(refPointNode, dCumTransf);
                    break;
                case NODETYPE.PLANE:
                    if (optionValue.GetValueOrDefault() == true)
                    {
                        newTNode = new RefPlaneNode();
                    }
                    newTNode.OriginalDataObject = newDataObject;
                    refPlaneNode = newTNode as RefPlaneNode;
                    refPlaneNodewithTrnsf.Add(refPlaneNode, dCumTransf);
                    break;
                // In new-document mode every tessellation kind gets a TesselationFaceSetNode. When
                // a node is reused, its GPU lists are freed first. The tessellation data itself is
                // moved at once with the cumulative matrix.
                case NODETYPE.TESSELLATION_VERTEXSET:
                case NODETYPE.TESSELLATION_LINESET:
                case NODETYPE.TESSELLATION_FACESET:
                    {
                        if (optionValue.GetValueOrDefault() == true)
                        {
                            newTNode = new TesselationFaceSetNode();
                        }
                        else
                        {
                            // Delete GPU memory allocated for Tessellation of the reused node.
                            (newTNode as TesselationItemNode).DeleteGlList();
                        }

                        newTNode.OriginalDataObject = newDataObject;

                        var faceSetNode = newTNode as TesselationItemNode;
                        EsTransfMatrix eMtx = new EsTransfMatrix(dCumTransf);
                        (faceSetNode.OriginalDataObject as TesselationItemObject).TransformData(eMtx);
                    }
                    break;
                default:
                    break;
            }

            // The data object's TreeNodes and the result list must name the same node that ends up
            // in the tree.
            if (optionValue.GetValueOrDefault() == true)
            {
                (newDataObject as DRARINIXItemObjects).TreeNodes.Add(newTNode);
                PartNodeList.Add(newTNode);
            }
            else
            {
                (newDataObject as DRARINIXItemObjects).TreeNodes.Add(tNode);
                PartNodeList.Add(tNode);
            }
        }

        /// <summary>
        /// Reads the create-new-document box of the panel that applies: the single-level panel when
        /// the root of the selected assembly's tree is single level, the multi-level panel
        /// otherwise. It returns the WPF tri-state value, so null is possible.
        /// </summary>
        private bool? IsNewDocumentOptionChecked()
        {
            bool? returnValue = IsSingleLevelAssembly(this.m_SelectedAssemblyFileItem.RootNode as FileItemNode);
            bool? optValue = default(bool?);
            if (returnValue.GetValueOrDefault() == true)
            {
                optValue = this.SinglelevelCreateNewDocCheckBox.IsChecked;
            }
            else
            {
                optValue = this.CreateNewDocCheckBox.IsChecked;
            }
            return optValue;
        }
        /// <summary>
        /// A single-level assembly can only be flattened as part. Otherwise FlattenOptionRadioBtn1
        /// picks flatten as part and any other state keeps the multi-level flatten.
        /// </summary>
        private bool IsFlattenAsPart()
        {
            bool bFlattenAsPart = false;
            if (IsSingleLevelAssembly(m_SelectedAssemblyFileItem))
            {
                bFlattenAsPart = true;
            }
            else
            {
                if (this.FlattenOptionRadioBtn1.IsChecked.GetValueOrDefault())
                    bFlattenAsPart = true;
            }
            return bFlattenAsPart;
        }
        /// <summary>
        /// Multi-level flatten. The selected assembly's data object can be shown by several tree
        /// nodes, and each of them gets its children replaced by FindAllPartNode's result, with
        /// each added node moved by ApplyTransformation. The component list XML is rebuilt only for
        /// the first tree node (j == 0): the old list is removed, and each part's component node is
        /// imported with esComponentID set to its position plus one, so the part at index 2 in the
        /// list gets "3".
        /// </summary>
        private void FlattenAssembly(DRARINIX.MelveTor.MelveTor newDocExchange)
        {
            List<DRARINIX.MelveTor.DRARINIXTreeNode> NewNodeList = new List<DRARINIX.MelveTor.DRARINIXTreeNode>();
            FileItemObject fObj = m_SelectedAssemblyFileItem.OriginalDataObject as FileItemObject;
            EsDataObject oldFileItemNodeDataObj = m_SelectedAssemblyFileItem.GetEsDataObject();
            // For each of the original file-item node
            for (int j = 0; j < fObj.TreeNodes.Count; j++)
            {
                FileItemNode fileItemNode = fObj.TreeNodes[j] as FileItemNode;

                // Traverse the complete assembly and evaluate the 'NewNodeList'
                FindAllPartNode(fileItemNode, ref NewNodeList, newDocExchange);

                // Children are cleared only when something was found, so an assembly with nothing
                // to collect keeps its tree.
                if (NewNodeList.Count >= 1)
                {
                    // Remove all the original child nodes of the file-item node
                    fileItemNode.Nodes.Clear();
                    // The component list belongs to the shared data object, so it is reset only
                    // once.
                    if (j == 0)
                    {
                        oldFileItemNodeDataObj.RemoveComponentListNode();
                    }
                }

                // Add the child nodes to the file-item node
                for (int k = 0; k < NewNodeList.Count; k++)
                {
                    // Add the child node to the file-item node
                    fileItemNode.Nodes.Add(NewNodeList[k]);

                    DRARINIX.MelveTor.DRARINIXTreeNode addedNode = NewNodeList[k];

                    // if it is a node from component file, add component_node to the component_list_node
                    if (j == 0) //avoid repetations
                    {
                        if (NewNodeList[k] is FileItemNode)
                        {
                            // ImportNode copies the component XML into the assembly's
                            // component-info document so it can be appended there, and the part
                            // node is then pointed at the imported copy.
                            XmlNode newCompNode = oldFileItemNodeDataObj.GetComponentInfoXMLDocument().ImportNode((NewNodeList[k] as FileItemNode).GetComponentNode(), true);
                            XmlNode componentIDNode = newCompNode.SelectSingleNode("esComponentID");
                            if (componentIDNode != null)
                            {
                                componentIDNode.InnerText = (k + 1).ToString();
                            }
                            oldFileItemNodeDataObj.AddComponentNodeToComponentListNode(newCompNode);
                            (NewNodeList[k] as FileItemNode).SetComponentNode(newCompNode);
                        }
                    }

                    // Applied after attachment, as ApplyTransformation expects.
                    ApplyTransformation(addedNode);
                }
                // The list is reused for the next tree node that shows the same data.
                NewNodeList.Clear();
            }
            NewNodeList = null;
        }

        /// <summary>
        /// Handles Checked on either radio button. When flatten as part is chosen, the single-body
        /// box (only for 3D CAD documents) and the carry-names box are enabled, and the combo box
        /// gains every assembly file node not already listed by name. When the other option is
        /// chosen, both boxes are disabled and the combo box is refilled through FillComboBoxes.
        /// </summary>
        private void FlattenOptionRadioBtn_ValueChanged(object sender, EventArgs e)
        {
            if (this.FlattenOptionRadioBtn1.IsChecked.GetValueOrDefault())
            {
                if (this.Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
                {
                    this.SingleBodyCheckBox.IsEnabled = true;
                }
                this.CarryNamesCheckBox.IsEnabled = true;
                // The other button is unchecked here, so the two options stay exclusive.
                this.FlattenOptionRadioBtn.IsChecked = false;
                //Colors are changed since with new UI checkbox will be displayend on gray background.
                this.SingleBodyCheckBox.Foreground = System.Windows.Media.Brushes.RoyalBlue;
                this.CarryNamesCheckBox.Foreground = System.Windows.Media.Brushes.RoyalBlue;
                DRARINIX.MelveTor.DRARINIXTreeNode root = CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
                List<NODETYPE> nTypes = new List<NODETYPE> { NODETYPE.FILE };
                Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE> nodes = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE>();
                root.GetNodesOfTypes(nTypes, true, ref nodes);
                nTypes.Clear();
                IEnumerator<KeyValuePair<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE>> enumer = nodes.GetEnumerator();
                while (enumer.MoveNext())
                {
                    FileItemNode fNode = enumer.Current.Key as FileItemNode;

                    // Only assemblies are added, and names already listed are skipped.
                    if (fNode != null && fNode.IsAssembly && !IsAlreadyAddedToCombo(fNode))
                        this.SubAssCombobox.Items.Add(GetComboItem(fNode));
                }
            }
            else
            {
                this.SingleBodyCheckBox.IsEnabled = false;
                this.CarryNamesCheckBox.IsEnabled = false;
                //Colors are changed since with new UI checkbox will be displayend on gray background.
                this.SingleBodyCheckBox.Foreground = System.Windows.Media.Brushes.Gray;
                this.CarryNamesCheckBox.Foreground = System.Windows.Media.Brushes.Gray;
                this.SubAssCombobox.Items.Clear();
                // The selection handler is detached during the refill, so FillComboBoxes setting
                // SelectedIndex does not change the assembly to flatten.
                this.SubAssCombobox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(this.SubAssCombobox_ValueChanged);
                FillComboBoxes();
                this.SubAssCombobox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SubAssCombobox_ValueChanged);
            }
        }

        /// <summary>
        /// Collects the items to keep, then turns the selected file node into a part. Its component
        /// list and local bounding box are cleared and IsAssembly is set to false, each collected
        /// item is attached directly under it and moved by ApplyTransformation, and the gathered
        /// bodies are merged when requested. TraverseAssembly must run first because it fills the
        /// body lists and the transform maps used afterwards.
        /// </summary>
        private void FlattenToPart(DRARINIX.MelveTor.MelveTor newDocExchange)
        {
            List<DRARINIX.MelveTor.DRARINIXTreeNode> outParentList = new List<DRARINIX.MelveTor.DRARINIXTreeNode>();
            TraverseAssembly(ref outParentList, newDocExchange);

            //Remove components list node from asm object, if already exist
            DRARINIX.MelveTor.EsDataObject esDataObj = m_SelectedAssemblyFileItem.GetEsDataObject();
            esDataObj.RemoveComponentListNode();
            esDataObj.ClearLocalBoundingBox();
            m_SelectedAssemblyFileItem.IsAssembly = false;
            for (Int32 i = 0; i < outParentList.Count; ++i)
            {
                DRARINIX.MelveTor.DRARINIXTreeNode addedNode = outParentList[i];
                m_SelectedAssemblyFileItem.Nodes.Add(addedNode);
                ApplyTransformation(addedNode);
            }

            // The merge runs after attachment because FlattenToSingleBody creates new entity nodes
            // under the same assembly.
            if (bFlattenToSingleBody == true)
            {
                FlattenToSingleBody(newDocExchange);
            }
            outParentList.Clear();
            outParentList = null;
        }
        /// <summary>
        /// Creates, where missing, the transform map for each PMI and reference-geometry type found
        /// under the selected assembly. okButton_Click calls it before any traversal. The map of a
        /// type not found stays null; maps that exist are kept between runs.
        /// </summary>
        private void CheckForNodesAndInitializemembers()
        {
            List<NODETYPE> nTypes = new List<NODETYPE>();
            nTypes.Add(NODETYPE.PMI);
            nTypes.Add(NODETYPE.NONSEMANTIC_GENERIC_PMI);
            nTypes.Add(NODETYPE.COORDSYS);
            nTypes.Add(NODETYPE.AXIS);
            nTypes.Add(NODETYPE.POINT);
            nTypes.Add(NODETYPE.PLANE);

            Dictionary<DRARINIXTreeNode, NODETYPE> nodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
            this.m_SelectedAssemblyFileItem.GetNodesOfTypes(nTypes, true, ref nodes);
            IEnumerator<KeyValuePair<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE>> enumer = nodes.GetEnumerator();
            while (enumer.MoveNext())
            {
                switch (enumer.Current.Value)
                {
                    case NODETYPE.POINT:
                        if (this.refPointNodewithTrnsf == null)
                            this.refPointNodewithTrnsf = new Dictionary<ReferencePointNode, double[,]>();
                        break;
                    case NODETYPE.AXIS:
                        if (this.refAxisNodewithTrnsf == null)
                            this.refAxisNodewithTrnsf = new Dictionary<RefAxisNode, double[,]>();
                        break;
                    case NODETYPE.COORDSYS:
                        if (this.refCsysNodewithTrnsf == null)
                            this.refCsysNodewithTrnsf = new Dictionary<RefCoordSysNode, double[,]>();
                        break;
                    case NODETYPE.PLANE:
                        if (this.refPlaneNodewithTrnsf == null)
                            this.refPlaneNodewithTrnsf = new Dictionary<RefPlaneNode, double[,]>();
                        break;
                    case NODETYPE.PMI:
                        if (this.pmiNodeWithTrnsf == null)
                            this.pmiNodeWithTrnsf = new Dictionary<PMIItemNode, double[,]>();
                        break;
                    case NODETYPE.NONSEMANTIC_GENERIC_PMI:
                        if (this.pmiNonSemanticNodeWithTrnsf == null)
                            this.pmiNonSemanticNodeWithTrnsf = new Dictionary<PMIGenericNonSemanticEntity, double[,]>();
                        break;
                }
            }
            nTypes.Clear();
            nTypes = null;
            nodes.Clear();
            nodes = null;
        }

        /// <summary>
        /// Moves an attached node by the matrix recorded for it during traversal. Nodes with no
        /// recorded matrix, such as items that already sat directly under the selection, stay where
        /// they are. Folders recurse into their children. Entities and tessellation are not handled
        /// here, since ProcessAChildNode has already transformed them.
        /// </summary>
        private void ApplyTransformation(DRARINIXTreeNode treeNode)
        {
            switch (treeNode.GetNodeType())
            {
                case NODETYPE.PMI:
                    PMIItemNode pmiNode = treeNode as PMIItemNode;
                    if (pmiNode != null && pmiNodeWithTrnsf.ContainsKey(pmiNode))
                    {
                        // Move the vectors
                        double[,] transform = pmiNodeWithTrnsf[pmiNode];
                        pmiNode.MovePMIReferenceEntities(transform);
                    }
                    break;
                case NODETYPE.NONSEMANTIC_GENERIC_PMI:
                    PMIGenericNonSemanticEntity pmiNonSemanticNode = treeNode as PMIGenericNonSemanticEntity;
                    if (pmiNonSemanticNode != null && pmiNonSemanticNodeWithTrnsf.ContainsKey(pmiNonSemanticNode))
                    {
                        // Move the vectors
                        double[,] transform = pmiNonSemanticNodeWithTrnsf[pmiNonSemanticNode];
                        pmiNonSemanticNode.MovePMIGenericNonSemanticEntity(transform);
                    }
                    break;
                case NODETYPE.FOLDER:
                    // Folder children got their matrices when the folder's contents were
                    // processed, so each is looked up in turn.
                    foreach (DRARINIXTreeNode folChNode in (treeNode as FolderItemNode).Nodes)
                    {
                        ApplyTransformation(folChNode);
                    }
                    break;
                case NODETYPE.COORDSYS:
                    RefCoordSysNode csysNode = treeNode as RefCoordSysNode;
                    if (csysNode != null && refCsysNodewithTrnsf.ContainsKey(csysNode))
                    {
                        double[,] transform = refCsysNodewithTrnsf[csysNode];
                        (csysNode.OriginalDataObject as RefCoordSysObject).MoveCoordSysNode(transform);
                    }
                    break;
                case NODETYPE.AXIS:
                    RefAxisNode aNode = treeNode as RefAxisNode;
                    if (aNode != null && refAxisNodewithTrnsf.ContainsKey(aNode))
                    {
                        double[,] transform = refAxisNodewithTrnsf[aNode];
                        (aNode.OriginalDataObject as RefAxisObject).MoveRefAxisNode(transform);
                    }
                    break;
                case NODETYPE.POINT:
                    ReferencePointNode pNode = treeNode as ReferencePointNode;
                    if (pNode != null && refPointNodewithTrnsf.ContainsKey(pNode))
                    {
                        double[,] transform = refPointNodewithTrnsf[pNode];
                        (pNode.OriginalDataObject as ReferencePointObject).MoveRefPointNode(transform);
                    }
                    break;
                case NODETYPE.PLANE:
                    RefPlaneNode planeNode = treeNode as RefPlaneNode;
                    if (planeNode != null && refPlaneNodewithTrnsf.ContainsKey(planeNode))
                    {
                        double[,] transform = refPlaneNodewithTrnsf[planeNode];
                        (planeNode.OriginalDataObject as RefPlaneObject).MovePlaneNode(transform);
                    }
                    break;
            }
        }
        /// <summary>
        /// Lists the tree root first, then every file node that is not single level and whose name
        /// is not yet listed, and selects the first entry. Entries are matched by NODENAME, so two
        /// assemblies with the same name appear once. Callers detach SubAssCombobox_ValueChanged
        /// around this call.
        /// </summary>
        private void FillComboBoxes()
        {

            DRARINIX.MelveTor.DRARINIXTreeNode root = CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
            this.SubAssCombobox.Items.Add(GetComboItem(root));
            List<NODETYPE> nTypes = new List<NODETYPE>();
            nTypes.Add(NODETYPE.FILE);
            Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE> nodes = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE>();
            root.GetNodesOfTypes(nTypes, true, ref nodes);
            nTypes.Clear();
            IEnumerator<KeyValuePair<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE>> enumer = nodes.GetEnumerator();
            while (enumer.MoveNext())
            {
                DRARINIX.MelveTor.DRARINIXTreeNode chTNode = enumer.Current.Key;
                FileItemNode fNode = chTNode as FileItemNode;
                if (fNode != null && !IsSingleLevelAssembly(chTNode) && !IsAlreadyAddedToCombo(fNode))
                    this.SubAssCombobox.Items.Add(GetComboItem(fNode));
            }

            this.SubAssCombobox.SelectedIndex = 0;
        }
        /// <summary>
        /// The entry shows the node name and keeps the node itself in Tag for later matching.
        /// </summary>
        private WPFComboBoxItem GetComboItem(DRARINIXTreeNode node)
        {
            string nameForComboBox = node.OriginalDataObject.NODENAME;
            WPFComboBoxItem cmbItemForComp1 = new WPFComboBoxItem();
            cmbItemForComp1.Content = nameForComboBox;
            cmbItemForComp1.Tag = node;
            return cmbItemForComp1;
        }
        /// <summary>
        /// Matches by displayed name only, not by node identity.
        /// </summary>
        private bool IsAlreadyAddedToCombo(FileItemNode fNode)
        {
            string nameForComboBox = fNode.OriginalDataObject.NODENAME;

            for (int i = 0; i < this.SubAssCombobox.Items.Count; ++i)
            {
                string strvalue = ((this.SubAssCombobox.Items.GetItemAt(i) as WPFComboBoxItem)).Content.ToString();
                if (strvalue == nameForComboBox)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True when no non-excluded child file node is itself an assembly. A null node or one
        /// without children also counts as single level, and children that are not file items are
        /// ignored. For example, a root holding two parts and one excluded sub-assembly is single
        /// level.
        /// </summary>
        private bool IsSingleLevelAssembly(DRARINIXTreeNode treeNode)
        {
            if (treeNode == null || treeNode.Nodes.Count == 0) // To avoid loop code
                return true;

            FileItemNode fNode = treeNode as FileItemNode;
            Int32 nodeCount = fNode.Nodes.Count;

            for (Int32 i = 0; i < nodeCount; ++i)
            {
                FileItemNode cNode = fNode.Nodes[i] as FileItemNode;
                if (cNode != null && cNode.ExcludedState == true)
                    continue;

                // A child with no data object is not treated as an assembly.
                if (cNode != null && cNode.OriginalDataObject != null && cNode.IsAssembly)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Clears tree and entity selection, makes the given node the assembly to flatten and adds
        /// it as a selected entity so it is highlighted. With null only the selection is cleared,
        /// and the field keeps its previous value.
        /// </summary>
        private void DoComponentSelection(FileItemNode selNode)
        {
            CADDocument.GetTree().SelectedNodes.Clear();
            CADDocument.ClearSelectedEntities();
            if (selNode != null)
            {
                this.m_SelectedAssemblyFileItem = selNode;
                CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, selNode));
            }

            Document.RefreshDisplay();
        }
        /// <summary>
        /// Selects the combo entry whose text equals the node name or whose Tag is the node itself.
        /// The selection handler is detached meanwhile, because callers perform the component
        /// selection themselves. If nothing matches, the selection is unchanged. For nodes that are
        /// not file items, input stays empty, so only the Tag match applies.
        /// </summary>
        private void SetPickedEntityInCombobox(DRARINIXTreeNode treeNode)
        {
            int count = this.SubAssCombobox.Items.Count;
            String input = "";

            if (treeNode is FileItemNode)
            {
                input = (treeNode as FileItemNode).OriginalDataObject.NODENAME;
            }
            for (int i = 0; i < count; ++i)
            {
                WPFComboBoxItem item = (this.SubAssCombobox.Items.GetItemAt(i) as WPFComboBoxItem);
                if (item.Content.ToString() == input || item.Tag.Equals(treeNode))
                {
                    this.SubAssCombobox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(this.SubAssCombobox_ValueChanged);
                    this.SubAssCombobox.SelectedIndex = i;
                    this.SubAssCombobox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SubAssCombobox_ValueChanged);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the flatten. The body and name options come from the single-level panel's boxes
        /// when the document root is single level, otherwise from the multi-level panel's boxes.
        /// With the new-document option checked the work happens on a copy; otherwise the base
        /// document is changed and marked modified. After ResetFeature, an in-place flatten as part
        /// rebuilds the display: display nodes, PMI tessellation, entity tessellation, GL data,
        /// regeneration and document tools.
        /// </summary>
        private void okButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Must come before the traversal, because ProcessAChildNode adds to the maps created
            // here.
            CheckForNodesAndInitializemembers();

            bool? isNewDocument = IsNewDocumentOptionChecked();

            if (IsSingleLevelAssembly(CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode))
            {
                this.bFlattenToSingleBody = this.SolidBodyCheckBox_dup.IsChecked;
                this.bCarryNames = this.CarryNamesCheckBox_dup.IsChecked;
            }
            else
            {
                this.bFlattenToSingleBody = this.SingleBodyCheckBox.IsChecked;
                this.bCarryNames = this.CarryNamesCheckBox.IsChecked;
            }

            // Stays false in new-document mode, so the display rebuild below runs only for
            // in-place flatten as part.
            bool isFlattenAsPart = false;
            if (isNewDocument == true)
            {
                OpenFlattenDocument();
            }
            else
            {
                // If the Base document is to be modified
                isFlattenAsPart = IsFlattenAsPart();
                if (isFlattenAsPart == true)
                {
                    FlattenToPart(CADDocument.GetMelveTorObject());
                }
                else
                {
                    FlattenAssembly(CADDocument.GetMelveTorObject());
                }
                if (CADDocument.DocumentState != DOCUMENTSTATE.MODIFIED)
                    CADDocument.DocumentState = DOCUMENTSTATE.MODIFIED;

                // Flags the flattened assembly's data as changed, in addition to the document
                // state.
                m_SelectedAssemblyFileItem.OriginalDataObject.ISMODIFIED = true;
            }
            // Kept in a local before ResetFeature, so the rebuild below works on the flattened
            // node.
            FileItemNode curAsm = m_SelectedAssemblyFileItem;
            CADDocument.ResetFeature();

            if (isNewDocument == false && isFlattenAsPart == true)
            {
                // The display list is rebuilt from scratch for the flattened part.
                CADDocument.DisplayControl.m_DisplayNodes.Clear();
                //clear and create delta render items
                curAsm.CreateDisplayItem();

                List<NODETYPE> nTypes = new List<NODETYPE>(5);
                nTypes.Add(NODETYPE.PMI);
                nTypes.Add(NODETYPE.NONSEMANTIC_GENERIC_PMI);
                nTypes.Add(NODETYPE.COORDSYS);
                nTypes.Add(NODETYPE.AXIS);
                nTypes.Add(NODETYPE.POINT);
                nTypes.Add(NODETYPE.PLANE);
                Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE> dispnodes = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, NODETYPE>();
                // PMI and reference geometry under the part become display nodes, so
                // TessellatePMINode can build their graphics.
                curAsm.GetAllNodesOfTypes(nTypes, true, ref dispnodes);
                nTypes.Clear();
                foreach (DRARINIX.MelveTor.DRARINIXTreeNode chNode in dispnodes.Keys)
                {
                    CADDocument.DisplayControl.m_DisplayNodes.Add(chNode);
                }
                dispnodes.Clear();

                CADDocument.TessellatePMINode(CADDocument.DisplayControl);

                List<IEntityItemNode> tNodeList = null;
                // Entities are tessellated only when CollectEntityNodes reports that some were
                // found; no progress object is passed.
                if (curAsm.CollectEntityNodes(ref tNodeList) == true)
                {
                    DRARINIXProgress prog = null;
                    List<EntityItemNode> enList = new List<EntityItemNode>(tNodeList.Count);
                    foreach (IEntityItemNode en in tNodeList)
                    {
                        enList.Add(en as EntityItemNode);
                    }
                    DRARINIXNodeGLTools.TessellateDocument(enList, prog);
                }
                // GL data is appended only when the renderer supports ICADGL4Operations.
                if ((CADDocument.CADRenderer) is ICADGL4Operations)
                {
                    (CADDocument.CADRenderer as ICADGL4Operations).AppendGLData(null, curAsm);
                }
                // Regeneration is limited to the body and PMI entity types.
                ArrayList genTypes = new ArrayList() { ENTITYTYPE.ENTITY_SOLID_BODY, ENTITYTYPE.ENTITY_SHEET_BODY, ENTITYTYPE.ENTITY_WIRE_BODY, ENTITYTYPE.ENTITY_PMI };
                CADDocument.RegenerateDocument(genTypes);
                (CADDocument as IFormatDocument).UpdateDocumentTools();

            }
            CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Merges the collected bodies into at most one solid, one sheet and one wire body, each
        /// added under the selected assembly as a new entity node named "Solid", "Sheet" or "Wire".
        /// Solids are united, with SMP enabled around the call when the optimum thread count
        /// exceeds 1; sheets and wires are combined. A result id of 0 or less adds no node. Each
        /// list is cleared after use, so a later run starts empty.
        /// </summary>
        private void FlattenToSingleBody(DRARINIX.MelveTor.MelveTor newDocExchange)
        {
            int unitedSBdyId = 0;
            int unitedShBdyId = 0;
            int unitedWrBdyId = 0;
            if (this.SolidBodies != null && this.SolidBodies.Count > 0)
            {
                // SMP is switched on only for the solid union and switched off again right after
                // it.
                int optimumCount = GeneralUtility.GetOptimumThreadCountForSMP();
                if (optimumCount > 1)
                    PsUtility.EnableSMP(optimumCount);
                unitedSBdyId = PsUtility.UniteBodies(this.SolidBodies);
                if (optimumCount > 1)
                    PsUtility.DisableSMP();
                this.SolidBodies.Clear();
                if (unitedSBdyId > 0)
                {
                    bool isInitial = false;
                    EntityItemNode eNode = newDocExchange.CreateNewNode(m_SelectedAssemblyFileItem, NODETYPE.ENTITY, "Solid", ref isInitial) as EntityItemNode;
                    eNode.AddEntity((uint)unitedSBdyId);
                    eNode.AddInternalProperty(UnifiedInterop.PROPERTY.ENCIDNAME, "Solid");
                }
            }

            if (this.SheetBodies != null && this.SheetBodies.Count > 0)
            {
                unitedShBdyId = PsUtility.CombineBodies(this.SheetBodies);
                this.SheetBodies.Clear();
                if (unitedShBdyId > 0)
                {
                    bool isInitial = false;
                    EntityItemNode eNode = newDocExchange.CreateNewNode(m_SelectedAssemblyFileItem, NODETYPE.ENTITY, "Sheet", ref isInitial) as EntityItemNode;
                    eNode.AddEntity((uint)unitedShBdyId);
                    eNode.AddInternalProperty(UnifiedInterop.PROPERTY.ENCIDNAME, "Sheet");
                }
            }

            if (this.WireBodies != null && this.WireBodies.Count > 0)
            {
                unitedWrBdyId = PsUtility.CombineBodies(this.WireBodies);
                this.WireBodies.Clear();
                if (unitedWrBdyId > 0)
                {
                    bool isInitial = false;
                    EntityItemNode eNode = newDocExchange.CreateNewNode(m_SelectedAssemblyFileItem, NODETYPE.ENTITY, "Wire", ref isInitial) as EntityItemNode;
                    eNode.AddEntity((uint)unitedWrBdyId);
                    eNode.AddInternalProperty(UnifiedInterop.PROPERTY.ENCIDNAME, "Wire");
                }
            }
        }


        /// <summary>
        /// Makes the chosen combo entry the assembly to flatten. Marking the event handled stops it
        /// from routing further up the WPF tree.
        /// </summary>
        private void SubAssCombobox_ValueChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            FileItemNode selNode = (FileItemNode)(this.SubAssCombobox.SelectedValue);
            DoComponentSelection(selNode);
            e.Handled = true;
        }
        private void closeButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Leaves without flattening, dropping the selected assembly.
            this.m_SelectedAssemblyFileItem = null;
            this.CADDocument.ResetFeature();
        }

        #region ICADFeature Implementation
        /// <summary>
        /// This method identifies whether the feature works on the tree
        /// </summary>
        /// <returns>True</returns>
        public bool IsTreeFeatureTool()
        {
            return true;
        }

        public void ReDraw()
        {
        }

        /// <summary>
        /// This method initializes the properties of the ICADFeature
        /// </summary>
        public void Initialize()
        {
            // Restricts picks to component nodes, clears any earlier selection, starts with the
            // tree root as the assembly to flatten, and fills the combo box with the handler
            // detached. For a single-level root the single-level panel is shown instead of the
            // multi-level one, and the dialog, host and control shrink to 206 by 122. Creating a
            // new document is disabled when the document has a parent document, and the units
            // drop-down is hidden.
            SetPickFilter((Int32)PICKFILTER.COMPNODE);

            var compTree = (CADDocument.GetTree() as DRARINIX.LorlaLio.DRARINIXTree);
            if (compTree.SelectedNodes.Count > 0)
            {
                compTree.SelectedNodes.Clear();
                if (compTree.ActiveNode != null)
                    compTree.ActiveNode = null;

                CADDocument.ClearSelectedEntities();
                CADDocument.RefreshDisplay();
            }

            DRARINIX.MelveTor.DRARINIXTreeNode root = CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
            if (root != null)
            {
                this.m_SelectedAssemblyFileItem = root as FileItemNode;
            }

            this.SubAssCombobox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(this.SubAssCombobox_ValueChanged);

            FillComboBoxes();

            this.SubAssCombobox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SubAssCombobox_ValueChanged);

            // A single-level root can only be flattened as part, so the compact panel with its own
            // option boxes is used.
            if (IsSingleLevelAssembly(root) == true)
            {
                if (this.Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
                {
                    this.SolidBodyCheckBox_dup.IsEnabled = true;
                }
                this.CarryNamesCheckBox_dup.IsEnabled = true;
                
                //Changes done to adjust dialog size according to new layout of flatten panel as it was not showing propper data with generic screen.
                this.singleLevelAssemblyPanel.Visibility = System.Windows.Visibility.Visible;
                this.multiLevelAssemblyPanel.Visibility = System.Windows.Visibility.Hidden;
                this.myDialog.Size = new Size(206,122);
                this.elementHost1.Size = new Size(206, 122);
                this.Size = new Size(206, 122);
                this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                this.ResumeLayout(false);
            }

            // The multi-level OK button needs a combo entry or a single-level root; the
            // single-level OK button is always enabled.
            if (this.SubAssCombobox.Items.Count > 0 || IsSingleLevelAssembly(root) == true)
                this.okButton.IsEnabled = true;
            SingleLevelokButton.IsEnabled = true;

            // When a parent document exists, the result cannot go to a new document.
            if (this.CADDocument.ParentDocument != null)
            {
                this.CreateNewDocCheckBox.IsEnabled = false;
                this.SinglelevelCreateNewDocCheckBox.IsEnabled = false;
            }

            //disable unit selection dropdown
            var baseDoc = this.Document as DRARINIX.CADDocuments.CADDocumentBase;
            baseDoc.IsUnitsDropDownBtnVisible = false;
        }
        /// <summary>
        /// This method provides a way to cleanup
        /// </summary>
        public void End()
        {
            // Releases the assembly reference when the feature ends.
            if (this.m_SelectedAssemblyFileItem != null)
            {
                this.m_SelectedAssemblyFileItem = null;
            }
        }
        /// <summary>
        /// This method outputs the name of the feature
        /// </summary>
        /// <returns></returns>
        public string GetFeatureName()
        {
            return "Flatten Assembly";
        }
        /// <summary>
        /// This method outputs the display title of the feature
        /// </summary>
        /// <returns>Display Title of the Feature</returns>
        public string GetDisplayTitle()
        {
            return "Flatten Assembly";
        }

        /// <summary>
        /// Fixed height of the feature UI.
        /// </summary>
        public int GetFeatureUIHeight()
        {
            //Extra space from panel is removed. It was appearing in UG since UG call is back based.
            return 145;
        }

        /// <summary>
        /// This method identifies whether the feature needs a UI or not.
        /// </summary>
        /// <returns>True if it is needed, false otherwise</returns>
        public bool HasUI()
        {
            return true;
        }
        /// <summary>
        /// This method identifies whether the feature's UI is docked or not.
        /// </summary>
        /// <returns></returns>
        public bool IsFeatureUIDocked()
        {
            return false;
        }
        /// <summary>
        /// If the selected node is not a single level assembly, selects it in the combobox and as the component to flatten
        /// Else, does the same for an assembly node only when flatten as part is chosen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool OnTreeNodeSelected(Object sender, ITreeItem node)
        {
            // Accepts only file nodes that have data. A node with sub-assemblies becomes the
            // selection at once. A single-level node is accepted only when it is itself an
            // assembly and flatten as part is chosen. Returns true when the node was taken as the
            // selection.
            DRARINIXTreeNode nodeData = node as DRARINIXTreeNode;
            if (nodeData == null || nodeData.OriginalDataObject == null)
                return false;

            FileItemNode fNode = nodeData as FileItemNode;
            if (fNode == null)
                return false;

            NODETYPE type = nodeData.GetNodeType();
            if (IsSingleLevelAssembly(nodeData) == false)
            {
                SetPickedEntityInCombobox(nodeData);

                DoComponentSelection(fNode);
                return true;
            }
            else
            {
                if ((fNode).IsAssembly == true)
                {
                    if (this.FlattenOptionRadioBtn1.IsChecked.GetValueOrDefault())
                    {
                        SetPickedEntityInCombobox(nodeData);
                        DoComponentSelection(fNode);
                        return true;
                    }
                }
                return false;
            }
        }
        public void OnTreeLostFocus()
        {
        }
        OnPickSelected ICADFeature.pickProperty
        {
            // Handed to the pick system: PickedEntityValidate filters the candidates and
            // PickedEntity handles the result.
            get { return new OnPickSelected(PickedEntity); }
        }
        OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new OnPickValidate(this.PickedEntityValidate);
            }
        }
        /// <summary>
        /// For the node selected, finds and sets the respective name and the selected component in the sub_asm_tree. Called if UX is choosed.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool PickedEntity(PickEventArgs e)
        {
            // Clears the tree selection and selects the first picked component, whose tree node is
            // the second member of the pair. Always returns false.
            var compTree = (CADDocument.GetTree() as DRARINIX.LorlaLio.DRARINIXTree);
            compTree.SelectedNodes.Clear();
            if (compTree.ActiveNode != null)
                compTree.ActiveNode.Selected = false;

            if (e.PsIDs.Count > 0)
            {
                System.Web.UI.Pair ids = (e.PsIDs[0] as System.Web.UI.Pair);
                DRARINIXTreeNode tNode = ids.Second as DRARINIXTreeNode;
                SetPickedEntityInCombobox(tNode);
                DoComponentSelection(tNode as FileItemNode);
            }
            return false;
        }
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            // Keeps only picks whose node is a file node with sub-assemblies, so parts and
            // single-level assemblies cannot be picked in the view. The list passed by reference
            // is emptied and refilled with the picks that remain.
            ArrayList fEnts = new ArrayList();
            for (Int32 i = 0; i < pickedents.Count; ++i)
            {
                System.Web.UI.Pair ids = (System.Web.UI.Pair)pickedents[i];
                DRARINIXTreeNode tNode = ids.Second as DRARINIXTreeNode;
                if (tNode == null || tNode.GetNodeType() != NODETYPE.FILE)
                    continue;
                if (IsSingleLevelAssembly(tNode) == false)
                    fEnts.Add(pickedents[i]);
            }
            pickedents.Clear();
            pickedents.AddRange(fEnts.Clone() as ArrayList);
        }
        #endregion
    }
}
