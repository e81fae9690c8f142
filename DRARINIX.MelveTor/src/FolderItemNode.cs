/*
 * Represents a folder in the node tree. Its FolderItemObject is shared by every copy of the node,
 * and almost every display, render, bounding-box, transparency and include/exclude call is passed
 * down to the child nodes. The copy constructor rebuilds a folder subtree: it registers the new
 * node in the shared object's TreeNodes list and recreates each child through ExchangeNodeTypeXML.
 * DeleteNodeData uses TreeNodes as a reference count. Only when the last node leaves does it
 * remove the folder's XML element from the parent file's detail document and clear the data
 * object. RenderNode and GetNodeBoundingBoxWithoutWire return early when the parent FileItemNode
 * is in excluded state.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using UnifiedInterop;
using System.Drawing;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.MelveTor
{
    public class FolderItemNode : DRARINIXTreeNode, UnifiedInterop.ITreeNode, ITreeNodeInterface, UnifiedInterop.IFolderItemNode
    {
        /// <summary>
        /// Gives a new folder node a closed-folder image for its normal state and an open-folder
        /// image for when it is expanded.
        /// </summary>
        public FolderItemNode()
        {
            Override.NodeAppearance.Image = DRARINIX.MelveTor.Properties.Resources.Folder;
            this.Override.ExpandedNodeAppearance.Image = DRARINIX.MelveTor.Properties.Resources.Folder_open;

        }

        /// <summary>
        /// Backing field for OriginalDataObject. The property setter casts with "as", so a value
        /// that is not a FolderItemObject is stored as null.
        /// </summary>
        FolderItemObject m_OrginalFolderItemObject = null;

        /// <summary>
        /// Builds a copy that shares the original's data object rather than duplicating it. A null
        /// original gives an empty node with no data object.
        /// </summary>
        public FolderItemNode(FolderItemNode OrginalFolderItemNode)
        {
            if (OrginalFolderItemNode != null)
            {
                this.Text = OrginalFolderItemNode.Text;
                Override.NodeAppearance.Image = OrginalFolderItemNode.Override.NodeAppearance.Image;
                Override.ExpandedNodeAppearance.Image = OrginalFolderItemNode.Override.ExpandedNodeAppearance.Image;
                this.OriginalDataObject = OrginalFolderItemNode.OriginalDataObject;
                this.Visible = OrginalFolderItemNode.Visible;

                // The original must carry a data object, because it is dereferenced here. Adding
                // the copy raises the shared TreeNodes count, so DeleteNodeData on one node leaves
                // the data in place for the others.
                this.OriginalDataObject.TreeNodes.Add(this);

                for (int ChildValue = 0; ChildValue < OrginalFolderItemNode.Nodes.Count; ChildValue++)
                {
                    DRARINIXTreeNode tempUltraTreeNode = null;
                    DRARINIXTreeNode tempOrignalNode = OrginalFolderItemNode.Nodes[ChildValue] as DRARINIXTreeNode;

                    // Only the listed node types are recreated. Uninitialized children and any
                    // type not listed are skipped without a copy.
                    switch (tempOrignalNode.GetNodeType())
                    {
                        case NODETYPE.NODETYPE_UNINITIALIZED:
                            continue;
                        case NODETYPE.NODETYPE_ENTITY:
                        case NODETYPE.NODETYPE_DESIGNNODE:
                        case NODETYPE.NODETYPE_PLACEHOLDER:
                        case NODETYPE.NODETYPE_NUMERIC_ITEM:
                        case NODETYPE.NODETYPE_STRING_ITEM:
                        case NODETYPE.NODETYPE_DATETIME_ITEM:
                        case NODETYPE.NODETYPE_LINK_ITEM:
                        case NODETYPE.NODETYPE_LOCATION_ITEM:
                        case NODETYPE.NODETYPE_ORIENTATION_ITEM:
                        case NODETYPE.NODETYPE_FILE_ITEM:
                        case NODETYPE.NODETYPE_FOLDER_ITEM:
                        case NODETYPE.NODETYPE_GROUP_ITEM:
                            break;
                        default:
                            continue;
                    }

                    // The child is recreated by type, with the original child passed as the only
                    // argument. A null result means no copy is added, so the copy may have fewer
                    // children than the original.
                    ExchangeNodeTypeXML eNXml = ExchangeNodeTypeXML.GetNodeXMLObj();
                    object[] arg = { tempOrignalNode };

                    tempUltraTreeNode = eNXml.GetExchangeNodeItem(tempOrignalNode.GetNodeType(), arg);

                    if (tempUltraTreeNode != null)
                    {
                        this.Nodes.Add(tempUltraTreeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches this node and its subtree from their data objects. Children go first, and a
        /// child whose data object is already null is skipped. Because of this order, every
        /// descendant releases its own data before this folder's data can be cleared.
        /// </summary>
        public void DeleteNodeData()
        {
            for (int ChildNode = 0; ChildNode < Nodes.Count; ChildNode++)
            {
                if ((Nodes[ChildNode] as ITreeNodeInterface).OriginalDataObject != null)
                {
                    (Nodes[ChildNode] as ITreeNodeInterface).DeleteNodeData();
                }
            }

            if (OriginalDataObject != null)
            {
                OriginalDataObject.TreeNodes.Remove(this);
                // TreeNodes acts as a reference count. Suppose a folder and one copy share the
                // object: deleting the first leaves a count of 1 and nothing is removed, and
                // deleting the second drops it to 0, which removes the XML element and clears the
                // data.
                if (OriginalDataObject.TreeNodes.Count == 0)
                {
                    // This must run before DeleteNodeObjectData. Removal finds the element through
                    // the folder ID and m_FolderDataNode, and DeleteNodeObjectData sets that node
                    // to null.
                    RemoveFolderInParentCollection();
                    (OriginalDataObject as FolderItemObject).DeleteNodeObjectData();
                }
                // Clearing the reference makes a second DeleteNodeData call skip this block.
                OriginalDataObject = null;
            }
        }

        /// <summary>
        /// Only acts when the direct parent is a FileItemNode that has a data object. The XML
        /// element is removed from that file's detail document.
        /// </summary>
        private void RemoveFolderInParentCollection()
        {
            FileItemNode FileNode = Parent as FileItemNode;

            if (FileNode != null && FileNode.OriginalDataObject != null)
            {
                EsDataObject ParentDataObj = FileNode.GetEsDataObject();
                (this.OriginalDataObject as FolderItemObject).RemoveFolderDataNode(ParentDataObj);
            }
        }

        /// <summary>
        /// Sets the node text from NODENAME when that name is non-empty; otherwise the current text
        /// is kept. It then passes the same RootColor to every child. The data object must be set,
        /// since it is read without a null check.
        /// </summary>
        public void CreateDisplayItem(UnifiedInterop.DRARINIXColor RootColor)
        {
            if (!String.IsNullOrEmpty(this.m_OrginalFolderItemObject.NODENAME))
            {
                this.Text = this.m_OrginalFolderItemObject.NODENAME;
                this.SetNodeTextColor();
            }

            for (int ChildNodeValue = 0; ChildNodeValue < Nodes.Count; ChildNodeValue++)
            {
                (Nodes[ChildNodeValue] as ITreeNodeInterface).CreateDisplayItem(RootColor);
            }
        }

        /// <summary>
        /// Forwards the call to every child. Each child must implement ITreeNodeInterface.
        /// </summary>
        public void DisplayBBoxComputationAlone()
        {
            for (int ChildNodeValue = 0; ChildNodeValue < Nodes.Count; ChildNodeValue++)
            {
                (Nodes[ChildNodeValue] as ITreeNodeInterface).DisplayBBoxComputationAlone();
            }
        }

        public UnifiedInterop.ESDATATYPE GetEsDataType()
        {
            return UnifiedInterop.ESDATATYPE.Folder;
        }

        public UnifiedInterop.NODETYPE GetNodeType()
        {
            return UnifiedInterop.NODETYPE.NODETYPE_FOLDER_ITEM;
        }

        /// <summary>
        /// Typed as the base DRARINIXItemObjects for the interface, but it always holds a
        /// FolderItemObject or null.
        /// </summary>
        public DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                return m_OrginalFolderItemObject;
            }
            set
            {
                m_OrginalFolderItemObject = value as FolderItemObject;
            }
        }

        /// <summary>
        /// Returns the union of the children's boxes, or an empty box when no child contributes.
        /// Entity children count only for the piping-network-system and proxy subtypes, and folder
        /// children and any type not listed contribute nothing.
        /// </summary>
        public DRARINIX.EnSuiteUIUtility.Box3D ComputeBoundingBox()
        {
            DRARINIX.EnSuiteUIUtility.Box3D ComputedBoundingBox = new DRARINIX.EnSuiteUIUtility.Box3D();

            for (int ChildValue = 0; ChildValue < Nodes.Count; ChildValue++)
            {
                DRARINIX.EnSuiteUIUtility.Box3D FileItemBoundingBox = new DRARINIX.EnSuiteUIUtility.Box3D();

                NODETYPE nNodeType = (Nodes[ChildValue] as ITreeNodeInterface).GetNodeType();

                switch (nNodeType)
                {
                    case NODETYPE.NODETYPE_ENTITY:
                        ESDATASUBTYPE esItemGroupType = ESDATASUBTYPE.ESDATASUBTYPE_NONE;
                        esItemGroupType = (Nodes[ChildValue] as IEntityItem).GetEsDataSubtype();
                        switch (esItemGroupType)
                        {
                            case ESDATASUBTYPE.ESDATASUBTYPE_PIPINGNETWORKSYSTEM:
                            case ESDATASUBTYPE.ESDATASUBTYPE_PROXYPIPINGNETWORKSYSTEM:
                                FileItemBoundingBox = ((ITreeNodeInterface)Nodes[ChildValue]).GetNodeBoundingBox();
                                break;
                        }
                        break;
                    case NODETYPE.NODETYPE_FILE_ITEM:
                    case NODETYPE.NODETYPE_GROUP_ITEM:
                    case NODETYPE.NODETYPE_DESIGNNODE:
                    case NODETYPE.NODETYPE_PLACEHOLDER:
                    case NODETYPE.NODETYPE_NUMERIC_ITEM:
                    case NODETYPE.NODETYPE_STRING_ITEM:
                    case NODETYPE.NODETYPE_DATETIME_ITEM:
                    case NODETYPE.NODETYPE_LINK_ITEM:
                        FileItemBoundingBox = ((ITreeNodeInterface)Nodes[ChildValue]).GetNodeBoundingBox();
                        break;
                    default:
                        break;
                }

                // The first non-empty child box is copied whole, and later ones widen it. For
                // example, child A with x from 0 to 5 and then child B with x from -2 to 3 gives x
                // from -2 to 5.
                if (!FileItemBoundingBox.IsEmpty)
                {
                    if (ComputedBoundingBox.IsEmpty == true)
                    {
                        ComputedBoundingBox.xmin = FileItemBoundingBox.xmin;
                        ComputedBoundingBox.xmax = FileItemBoundingBox.xmax;
                        ComputedBoundingBox.ymin = FileItemBoundingBox.ymin;
                        ComputedBoundingBox.ymax = FileItemBoundingBox.ymax;
                        ComputedBoundingBox.zmin = FileItemBoundingBox.zmin;
                        ComputedBoundingBox.zmax = FileItemBoundingBox.zmax;
                    }
                    else
                    {
                        UpDateComputedBoundingBox(FileItemBoundingBox, ref ComputedBoundingBox);
                    }

                }
            }

            return ComputedBoundingBox;
        }

        /// <summary>
        /// Widens each axis independently, so the result encloses both boxes. The first box is
        /// updated in place through ref.
        /// </summary>
        private void UpDateComputedBoundingBox(DRARINIX.EnSuiteUIUtility.Box3D FileItemBoundingBox, ref DRARINIX.EnSuiteUIUtility.Box3D ComputedBoundingBox)
        {
            if (FileItemBoundingBox.xmin < ComputedBoundingBox.xmin)
                ComputedBoundingBox.xmin = FileItemBoundingBox.xmin;

            if (FileItemBoundingBox.ymin < ComputedBoundingBox.ymin)
                ComputedBoundingBox.ymin = FileItemBoundingBox.ymin;

            if (FileItemBoundingBox.zmin < ComputedBoundingBox.zmin)
                ComputedBoundingBox.zmin = FileItemBoundingBox.zmin;

            if (FileItemBoundingBox.xmax > ComputedBoundingBox.xmax)
                ComputedBoundingBox.xmax = FileItemBoundingBox.xmax;

            if (FileItemBoundingBox.ymax > ComputedBoundingBox.ymax)
                ComputedBoundingBox.ymax = FileItemBoundingBox.ymax;

            if (FileItemBoundingBox.zmax > ComputedBoundingBox.zmax)
                ComputedBoundingBox.zmax = FileItemBoundingBox.zmax;
        }

        /// <summary>
        /// A hidden folder, or one under an excluded file, reports success without drawing
        /// anything. Only the listed child types are rendered, and they always get bPushNodeID true
        /// whatever value this call received.
        /// </summary>
        public bool RenderNode(DRARINIX.EnSuiteUIUtility.ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
        {
            if (ISVISIBILE == (short)VISIBILITY.HIDDEN)
                return true;         

            FileItemNode ParentFileNode = Parent as FileItemNode;
            if (ParentFileNode != null)
            {
                if (ParentFileNode.ExcludedState)
                {
                    return true;
                }
            }

            // Becomes false if any child fails, but the loop still renders the rest of the
            // children.
            bool returnValue = true;

            for (int ChildValue = 0; ChildValue < Nodes.Count; ChildValue++)
            {
                NODETYPE nNodeType = (Nodes[ChildValue] as DRARINIXTreeNode).GetNodeType();

                switch (nNodeType)
                {
                    case NODETYPE.NODETYPE_PLACEHOLDER:
                    case NODETYPE.NODETYPE_UNINITIALIZED:
                    case NODETYPE.NODETYPE_ENTITY:
                    case NODETYPE.NODETYPE_FILE_ITEM:
                    case NODETYPE.NODETYPE_FOLDER_ITEM:
                    case NODETYPE.NODETYPE_DESIGNNODE:
                        break;
                    default:
                        continue;
                }

                if ((Nodes[ChildValue] as ITreeNodeInterface).RenderNode(nEntityType, InstanceColor, true, bRenderTranspEnt) == false)
                    returnValue = false;

            }
            return returnValue;
        }

        /// <summary>
        /// Returns true if any child reported transparent content. Every child is still rendered,
        /// so the result does not cut the loop short. Uninitialized-type children get bPushNodeID
        /// false, and all others get true.
        /// </summary>
        public bool RenderTransparentEntities(DRARINIX.EnSuiteUIUtility.ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID)
        {
            if (ISVISIBILE == (short)VISIBILITY.HIDDEN)
                return true;

            bool HasTranparentEntity = false;

            for (int ChildValue = 0; ChildValue < Nodes.Count; ChildValue++)
            {
                bool bHasTransparency = false;
                DRARINIXTreeNode objTreeNode = (Nodes[ChildValue] as DRARINIXTreeNode);

                if (objTreeNode.GetNodeType() == NODETYPE.NODETYPE_UNINITIALIZED)
                {

                    if (InstanceColor == null)
                    {
                        // With no instance colour supplied, an RGBA colour with alpha 1.0 is built
                        // from the child's own colour. This happens only when all three components
                        // are above -1.
                        DRARINIXColor EntityColor = (Nodes[ChildValue] as FileItemNode).GetColor();

                        //Use transparency color only when its defined for the entity
                        if (EntityColor.Red > -1 && EntityColor.Green > -1 && EntityColor.Blue > -1)
                        {
                            InstanceColor = new float[4];
                            InstanceColor[0] = (float)EntityColor.Red;
                            InstanceColor[1] = (float)EntityColor.Green;
                            InstanceColor[2] = (float)EntityColor.Blue;
                            InstanceColor[3] = 1.0f;
                        }

                        bHasTransparency = (objTreeNode as ITreeNodeInterface).RenderTransparentEntities(nEntityType, InstanceColor, false);

                        if (InstanceColor != null)
                        {
                            // Resetting the colour stops a colour built for one child from being
                            // passed on to later children.
                            InstanceColor = null;
                        }
                    }
                    else
                    {
                        bHasTransparency = (objTreeNode as ITreeNodeInterface).RenderTransparentEntities(nEntityType, InstanceColor, false);
                    }
                }
                else
                {
                    bHasTransparency = (objTreeNode as ITreeNodeInterface).RenderTransparentEntities(nEntityType, InstanceColor, true);
                }

                // Acts as a logical OR: once true, later children cannot reset it.
                if (HasTranparentEntity == false)
                {
                    HasTranparentEntity = bHasTransparency;
                }
            }
            return HasTranparentEntity;
        }

        public DRARINIX.EnSuiteUIUtility.ENTITYTYPE GetEntityType(int nEntityID)
        {
            return ENTITYTYPE.ENT_ITEM_NODE;
        }

        /// <summary>
        /// Adds the children's boxes into the caller's box through ref. Under an excluded parent
        /// file, the box is left unchanged.
        /// </summary>
        public new void GetNodeBoundingBoxWithoutWire(ref DRARINIX.EnSuiteUIUtility.Box3D BBoxWithoutWire)
        {
            FileItemNode ParentFileNode = Parent as FileItemNode;
            if (ParentFileNode != null)
            {
                if (ParentFileNode.ExcludedState)
                {
                    return;
                }
            }

            for (int ChildValue = 0; ChildValue < Nodes.Count; ChildValue++)
            {
                (Nodes[ChildValue] as ITreeNodeInterface).GetNodeBoundingBoxWithoutWire(ref BBoxWithoutWire);
            }
        }

        /// <summary>
        /// Only passes the call on to the children. Unlike ProcessInclude, it does not change this
        /// node's Visible flag.
        /// </summary>
        public void ProcessExclude()
        {
            this.ProcessChildForExclude();
        }

        private void ProcessChildForExclude()
        {
            for (int ChildValue = 0; ChildValue < Nodes.Count; ChildValue++)
            {
                ITreeNodeInterface NodeInterface = Nodes[ChildValue] as ITreeNodeInterface;
                if (NodeInterface != null)
                {
                    NodeInterface.ProcessExclude();
                }
            }
        }

        public void ProcessInclude()
        {
            // Makes the folder visible again before its children are processed.
            Visible = true;
            ProcessChildForInclude();
        }

        private void ProcessChildForInclude()
        {
            for (int ChildValue = 0; ChildValue < Nodes.Count; ChildValue++)
            {
                ITreeNodeInterface NodeInterface = Nodes[ChildValue] as ITreeNodeInterface;
                if (NodeInterface != null)
                {
                    NodeInterface.ProcessInclude();
                }
            }
        }

        /// <summary>
        /// Reads the ID attribute through the data object, which must be set. The result is empty
        /// when the attribute is missing.
        /// </summary>
        internal string GetFolderID()
        {
            return this.m_OrginalFolderItemObject.GetFolderID();
        }

        internal string GetParentFolderID()
        {
            return this.m_OrginalFolderItemObject.GetParentFolderID();
        }

        public bool HasTransparency
        {
            get
            {
                return HasTransparentEntities();
            }
        }

        /// <summary>
        /// Stops at the first child that reports transparency. With no children it returns false.
        /// </summary>
        private bool HasTransparentEntities()
        {
            bool HasTransparentEntity = false;

            for (int ChildValue = 0; ChildValue < Nodes.Count; ChildValue++)
            {
                ITreeNodeInterface childNode = (Nodes[ChildValue] as ITreeNodeInterface);
                HasTransparentEntity = childNode.HasTransparency;
                if (HasTransparentEntity)
                {
                    return true;
                }
            }
            return HasTransparentEntity;
        }

        /// <summary>
        /// Searches depth-first and returns the first match, or null. Folder children are searched
        /// recursively but their own TAG is never compared. Any other child matches when its TAG
        /// equals dataId.
        /// </summary>
        internal DRARINIXTreeNode GetNodeFromDataId(string dataId)
        {
            DRARINIXTreeNode FoundNode = null;
            foreach (DRARINIXTreeNode itemnode in Nodes)
            {
                FolderItemNode folderItemNode = itemnode as FolderItemNode;

                if (folderItemNode != null)
                {
                    FoundNode = folderItemNode.GetNodeFromDataId(dataId);
                    if (FoundNode != null)
                    {
                        break;
                    }
                }
                else
                {
                    if (itemnode.TAG == dataId)
                    {
                        FoundNode = itemnode;
                        break;
                    }
                }
            }
            return FoundNode;
        }

        #region ITreeNode Members

        /// <summary>
        /// The explicit ITreeNode implementations below forward the raw pointer arguments to the
        /// members of the same name reached through the class. This way, interop callers holding an
        /// ITreeNode run the same code.
        /// </summary>
        unsafe void ITreeNode.AddMetaProperty(sbyte* name, sbyte* strvalue, UNITS units, VALUE_TYPE valuetype)
        {
            this.AddMetaProperty(name, strvalue, units, valuetype);
        }

        unsafe void ITreeNode.AddInternalProperty(PROPERTY internalpropertyname, sbyte* strvalue, UNITS units, VALUE_TYPE valuetype)
        {
            this.AddInternalProperty(internalpropertyname, strvalue, units, valuetype);
        }

        unsafe void ITreeNode.SetSourceID(sbyte* szDataSourceID)
        {
            this.SetSourceID(szDataSourceID);
        }

        #endregion
    }
}
