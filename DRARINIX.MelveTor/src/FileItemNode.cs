/*
 * Models one placed component of an assembly tree as a tree-view node. It holds a local 4x4 matrix
 * and an esComponent XML element that stores its transformation, blank flag, exclude flag and
 * instance properties, and it reaches a shared file object, an export data object and a design
 * variant for everything else. Display passes walk down from the root, multiplying each parent's
 * cumulative matrix by the child's local one, setting text, images and colours, and clearing
 * blanked subtrees. Exclude and include changes write the XML flag first and then spread to
 * matching instances under other copies of the parent. Rendering, bounding boxes, transparency
 * checks, lookups by path id or data id, and tessellation-tree building all recurse over the child
 * nodes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

using UnifiedInterop;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor.Properties;

namespace DRARINIX.MelveTor
{
    public partial class FileItemNode : DRARINIXTreeNode, IFileItemNode, ITreeNode, ITreeNodeInterface, ITreeNode1
    {
        #region ExcludePropeties
        #region Member variables
        /// <summary>
        /// The file object whose name, flags, colour, unit and TreeNodes list this node reads and
        /// writes. The copying constructor makes a new node share it with its source, so a change
        /// made through one node shows in every node that holds it.
        /// </summary>
        private FileItemObject m_OrginalFileItemObject;
        /// <summary>
        /// Export data object for this node. DeleteNodeData clears its contents only when no other
        /// tree node of the same file object still holds this same reference.
        /// </summary>
        private EsDataObject esDataObject;
        private DesignVariant variantObject;
        /// <summary>
        /// Cumulative matrix from the root down to this node, set by the display and matrix passes.
        /// Children read it through GetTransformation_Cum, so a parent must be processed before its
        /// children.
        /// </summary>
        private double[,] m_trans_cum;
        /// <summary>
        /// The esComponent element in the parent's component document, holding esComponentID,
        /// esTransformation, esBlank, esExclude and esMetaData. It stays null for the root and for
        /// nodes not yet added; the flag getters then fall back to defaults.
        /// </summary>
        private XmlNode m_ComponentNode;

        /// <summary>
        /// Instance name, but empty
        /// </summary>
        public string INSTANCENAME
        {
            // Always reports a single space, and the setter drops whatever is assigned;
            // GetInstanceName returns this same value.
            get
            {
                return " ";
            }
            set
            {
            }
        }

        /// <summary>
        /// Visibility flag where 0 means hidden; rendering and the transparency check skip hidden
        /// nodes.
        /// </summary>
        public override short ISVISIBILE
        {
            get
            {
                return sIsVisible;
            }

            set
            {
                // The label colour follows the flag at once. 0 greys the text, and any other
                // value, such as the -1 set by the naming constructor, makes it black.
                sIsVisible = value;
                if (sIsVisible == 0)
                    Override.NodeAppearance.ForeColor = System.Drawing.Color.DarkGray;
                else
                    Override.NodeAppearance.ForeColor = System.Drawing.Color.Black;
            }
        }
        
        /// <summary>
        /// Forwards to the shared file object, so setting it here changes the assembly flag for
        /// every node holding that object.
        /// </summary>
        public bool IsAssembly
        {
            set
            {
                m_OrginalFileItemObject.SetIsAssembly(value);
            }
            get
            {
                return m_OrginalFileItemObject.GetIsAssembly();
            }
        }
        public bool IsNodeProcessed
        {
            get
            {
                // True for an excluded node, or for an included node whose ISBLANK is 0. False
                // only for an included node that is blanked.
                if (this.ExcludedState == false)
                {
                    if (ISBLANK == 0)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
        }
        public bool ExcludedState
        {
            get
            {
                // A node is excluded if its own esExclude text is "true" or, checked recursively,
                // if any FileItemNode ancestor's is. The walk stops at the first parent that is
                // not a FileItemNode.
                bool sExcludeMode = GetNodeExcludeStatus();

                if (sExcludeMode == true)
                {
                    return true;
                }

                FileItemNode pFileItmParent = Parent as FileItemNode;

                if (pFileItmParent == null)
                    return false;

                if (pFileItmParent.ExcludedState == true)
                {
                    return true;
                }

                return pFileItmParent.ExcludedState;
            }
            set
            {
                // The comparison uses only this node's own XML flag. Excluding a node that is
                // excluded only through an ancestor still writes its flag and runs the exclude
                // pass.
                bool sExcludeMode = GetNodeExcludeStatus();

                if (value == sExcludeMode)
                    return;

                // The XML is written before the node passes run, because ProcessInclude re-reads
                // ExcludedState and returns early while the flag still says "true".
                this.UpdateExcludeStatusInXML(value);

                if (value == true)
                {
                    // ISBLANK is tied to the exclude flag here: -1 on exclude and 0 on include,
                    // which ISBLANK-based checks such as IsNodeProcessed then read.
                    ISBLANK = -1;

                    // exclude mode 
                    ProcessExludedNode();
                }
                else
                {
                    ISBLANK = 0;

                    //include mode
                    ProcessIncludedNode();
                }
            }
        }

        /// <summary>
        /// Cached answer used only on the root: -1 means not yet computed, 1 means transparent, 0
        /// means not transparent.
        /// </summary>
        private short sHasTransparency = -1;
        public bool HasTransparency
        {
            get
            {
                // Only the root caches the result; any other node recomputes it by walking its
                // children on every call.
                if (this.RootNode == this)
                {
                    bool bHasTransparentEnt = false;

                    if (sHasTransparency == -1)
                    {
                        bHasTransparentEnt = HasTransparentEntities();
                        sHasTransparency = (short)(bHasTransparentEnt ? 1 : 0);
                    }

                    bHasTransparentEnt = (sHasTransparency == 1) ? true : false;

                    return bHasTransparentEnt;
                }

                return HasTransparentEntities();
            }
        }

        /// <summary>
        /// Only the root has a cache to clear, so on any other node this does nothing; callers must
        /// call it on the root after transparency changes.
        /// </summary>
        public void ResetTransparencyStatusFlag()
        {
            if (this.RootNode == this)
            {
                sHasTransparency = -1;
            }
        }
        
        /// <summary>
        /// Backing field for ISVISIBILE; it holds 1 until something assigns the property.
        /// </summary>
        private short sIsVisible = 1;
 
        /// <summary>
        /// Local matrix relative to the parent. It starts as all zeros and becomes identity only
        /// through InitializeVariables or an explicit set.
        /// </summary>
        private double[,] m_localTransformationmatrix = new double[4, 4];

        #endregion

        #region Constructor

        /// <summary>
        /// With a non-null name the local matrix becomes identity and the label black. With null
        /// the matrix stays all zeros. No file object is set in either case, so OriginalDataObject
        /// must be assigned before most members work.
        /// </summary>
        public FileItemNode(string nodename)
        {
            if (nodename != null)
            {
                InitializeVariables();
                ISVISIBILE = -1;
            }

            m_OrginalFileItemObject = null;
        }

        public FileItemNode(FileItemNode OrginalFileItemNode)
        {
            if (OrginalFileItemNode != null)
            {
                // The new node shares its source's file object, export data object and variant. It
                // registers itself in the file object's TreeNodes and the variant's FileNodes, and
                // DeleteNodeData later undoes both registrations.
                m_OrginalFileItemObject = OrginalFileItemNode.m_OrginalFileItemObject;

                // Set transformation matrix into the instance node
                double[] TransMatrix = new double[16];
                // The matrix is copied through a flat 16-value array, so the new node gets its own
                // 4x4 array rather than the source's. m_ComponentNode is still null here, so no
                // XML is written.
                OrginalFileItemNode.GetTransformationMatrix(ref TransMatrix);
                SetTransformationMatrix(TransMatrix);

                TransMatrix = null;

                ISVISIBILE = OrginalFileItemNode.ISVISIBILE;

                // The size of TreeNodes is what ProcessExludedNode and GetEsDataObjectUseCount
                // rely on to find shared instances.
                this.m_OrginalFileItemObject.TreeNodes.Add(this);

                this.esDataObject = OrginalFileItemNode.esDataObject;

                this.variantObject = OrginalFileItemNode.variantObject;

                this.variantObject.FileNodes.Add(this);

            }
        }
        #endregion

        #region Instance related functions
        /// <summary>
        /// Created the new DRARINIX tree nodes for each instance.
        /// </summary>
        /// <param name="existingNode"></param>
        public void CreateInstance(FileItemNode existingNode, MelveTor exchangeObj )
        {
            // Rebuilds existingNode's children under this node, creating each through the node
            // factory with the existing child as its argument. File children recurse and are bound
            // to their component XML. Any new node that falls under an exclusion is put into the
            // excluded state.
            DRARINIXTreeNode ccenode = null;
            for (int numofChildren = 0; numofChildren < existingNode.Nodes.Count; numofChildren++)
            {
                ccenode = null;
                DRARINIXTreeNode existingChildNode = existingNode.Nodes[numofChildren] as DRARINIXTreeNode;
                object[] pnvargs = new object[1];
                pnvargs[0] = existingChildNode;

                NODETYPE Type = existingChildNode.GetNodeType();

                switch (Type)
                {
                    // The new file node is filled by recursing on the matching existing child. It
                    // is then bound to the component element that existingNode's EsDataObject
                    // holds for that child's TAG, so the copy shares the child's exclude and blank
                    // flags.
                    case NODETYPE.FILENODE:
                        // create the file item node
                        {
                            ExchangeNodeTypeXML pNodeTypeXMLObj = ExchangeNodeTypeXML.GetNodeXMLObj();
                            ccenode = pNodeTypeXMLObj.GetExchangeNodeItem(Type, pnvargs);
                            FileItemNode parentNode = existingChildNode as FileItemNode;
                            FileItemNode ChildNode = ccenode as FileItemNode;
                            ChildNode.CreateInstance(parentNode, exchangeObj);

                            EsDataObject esDataObject = existingNode.GetEsDataObject();

                            System.Xml.XmlNode comp = esDataObject.GetComponentNode(parentNode.TAG);
                            ChildNode.SetComponentNode(comp);
                        }
                        break;
                    case NODETYPE.GEOMETRY_ITEM:
                    case NODETYPE.PMI_ITEM:
                    case NODETYPE.TESSELATION_ITEM:
                    case NODETYPE.WIRE_FRAME_ITEM:
                    case NODETYPE.VIEW_ITEM:
                    case NODETYPE.NONGEOMENTITY_ITEM:
                    case NODETYPE.GROUPED_ITEM:
                    case NODETYPE.FOLDER_ITEM:
                    case NODETYPE.REF_POINT_ITEM:
                    case NODETYPE.REF_AXIS_ITEM:
                    case NODETYPE.REF_PLANE_ITEM:
                    case NODETYPE.REF_COORD_SYS_ITEM:
                        {
                            ExchangeNodeTypeXML pNodeTypeXMLObj = ExchangeNodeTypeXML.GetNodeXMLObj();
                            ccenode = pNodeTypeXMLObj.GetExchangeNodeItem(Type, pnvargs);
                        }
                        break;
                    // Types not listed, such as RULE_TEXT, are skipped before anything is added,
                    // so they get no copy.
                    default:
                        continue;

                }
                pnvargs = null;

                if (ccenode != null)
                {
                    // This must come before the exclusion check below, which reads ccenode.Parent
                    // to learn whether a non-file node is excluded.
                    Nodes.Add(ccenode);
                }

                bool bIsExcluded = false;
                // A file node answers from its own XML flag and its ancestors; any other node
                // takes its parent file node's state.
                if (ccenode.GetNodeType() == NODETYPE.FILENODE)
                {
                    FileItemNode newFileNode = ccenode as FileItemNode;
                    if (newFileNode.ExcludedState == true)
                    {
                        bIsExcluded = true;
                    }
                }
                else
                {
                    FileItemNode parentFileNode = ccenode.Parent as FileItemNode;
                    if (parentFileNode != null && parentFileNode.ExcludedState == true)
                    {
                        bIsExcluded = true;
                    }
                }

                if (bIsExcluded)
                {
                    (ccenode as ITreeNodeInterface).ProcessExclude();
                }
            }
        }
        #endregion

        #region Display related functions

        /// <summary>
        /// Creates Display of Instance and Group FileItems
        /// </summary>
        public void CreateDisplayItem()
        {
            // A colour with all three channels at -1 stands for "no colour set";
            // CreateDisplayItem(DRARINIXColor) checks for exactly that value before inheriting the
            // parent's colour.
            DRARINIXColor RootColor;
            RootColor = new DRARINIXColor();
            RootColor.Red = -1.0f;
            RootColor.Green = -1.0f;
            RootColor.Blue = -1.0f;

            CreateDisplayItem(RootColor);

            // Only the root runs this second pass. Grouped items are therefore handled after every
            // file node in the tree has its cumulative matrix; the first pass skips them.
            if (Parent == null)
            {
                CreateGroupDisplayItem(RootColor);
            }
        }

        /// <summary>
        /// Walks the file nodes recursively and calls CreateDisplayItem only on GROUPED_ITEM
        /// children, the inverse of the filter in UpdateChildDisplayItem.
        /// </summary>
        private void CreateGroupDisplayItem(DRARINIXColor RootColor)
        {
            for (int numberofchildrens = 0; numberofchildrens < Nodes.Count; numberofchildrens++)
            {
                FileItemNode FileNode = Nodes[numberofchildrens] as FileItemNode;
                ITreeNodeInterface prlTreeNode = Nodes[numberofchildrens] as ITreeNodeInterface;

                if (prlTreeNode == null)
                    continue;

                if (FileNode != null)
                {
                    FileNode.CreateGroupDisplayItem(RootColor);
                }
                else if ((Nodes[numberofchildrens] as DRARINIXTreeNode).GetNodeType() == NODETYPE.GROUPED_ITEM)
                {
                    prlTreeNode.CreateDisplayItem(RootColor);
                }
            }
        }

        public void CreateDisplayItem(DRARINIXColor RootColor)
        {
            // Images are refreshed first because they depend on the missing, excluded and blanked
            // state that the rest of this method acts on.
            UpdateNodeImages();

            // The incoming colour is replaced by this node's own, so the parameter only serves as
            // the slot that is passed on to children.
            RootColor = GetColor();

            if (Parent != null)
            {
                double[,] Trans_Parent;

                // Parent is assumed to be a FileItemNode with a cumulative matrix already
                // computed; the root's is its local matrix (see below).
                Trans_Parent = (Parent as FileItemNode).GetTransformation_Cum();

                double[,] Trans_Cum = null;

                // Cumulative = parent cumulative × local. GetTransformation_Cum returns a copy, so
                // the product never aliases the parent's stored array. The parent must already
                // have its cumulative matrix, or Trans_Parent is null.
                Matrix4X4.Product(Trans_Parent, m_localTransformationmatrix, ref Trans_Cum);

                SetTransformation_Cum(Trans_Cum);

                // An unset own colour inherits the parent's colour for the children. For example,
                // own (-1,-1,-1) with parent (0.5,0.5,0.5) passes (0.5,0.5,0.5) on.
                if ((RootColor.Red == -1.0f) && (RootColor.Green == -1.0f) && (RootColor.Blue == -1.0f))
                    RootColor = (Parent as FileItemNode).GetColor();
            }
            else
            {
                // The root's cumulative matrix is its local array itself, not a copy.
                SetTransformation_Cum(m_localTransformationmatrix);
            }

            // Set Node Text
            string sNodeText = string.Empty;
            // Prefers the native CAD name when that tree-view option is on, and falls back to
            // NODENAME when it is off or the name comes back null or empty.
            if (EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
            {
                sNodeText = GetNativeCADName(this);
            }

            // Set Node Text
            if (String.IsNullOrEmpty(sNodeText))
                sNodeText = m_OrginalFileItemObject.NODENAME;

            Text = sNodeText;

            // Excluded nodes keep their children and still update them. A blanked node that is not
            // excluded instead has its whole subtree's data deleted and its child list emptied.
            if (ExcludedState == true)
            {
                UpdateChildDisplayItem(RootColor);

            }
            else if (ISBLANK == -1)
            {
                ClearChildNodesFromParentandList(this);              
            }
            else
            {
                UpdateChildDisplayItem(RootColor);
            }
        }

        /// <summary>
        /// Recurses into file children and calls CreateDisplayItem on every other child except
        /// GROUPED_ITEM ones, which the root's group pass handles afterwards.
        /// </summary>
        private void UpdateChildDisplayItem(DRARINIXColor RootColor)
        {
            for (int numberofchildrens = 0; numberofchildrens < Nodes.Count; numberofchildrens++)
            {
                FileItemNode FileNode = Nodes[numberofchildrens] as FileItemNode;
                ITreeNodeInterface prlTreeNode = Nodes[numberofchildrens] as ITreeNodeInterface;

                if (prlTreeNode == null)
                    continue;

                if (FileNode != null)
                {
                    FileNode.CreateDisplayItem(RootColor);
                }
                else if ((Nodes[numberofchildrens] as DRARINIXTreeNode).GetNodeType() != NODETYPE.GROUPED_ITEM)
                {
                    prlTreeNode.CreateDisplayItem(RootColor);
                }
            }
        }

        /// <summary>
        /// Recomputes cumulative matrices the same way as the display pass, without text, images or
        /// colour, and forwards the call to every child, grouped ones included.
        /// </summary>
        public void DisplayBBoxComputationAlone()
        {
            if (Parent != null)
            {
                double[,] Trans_Parent;

                Trans_Parent = (Parent as FileItemNode).GetTransformation_Cum();

                double[,] Trans_Cum = null;

                Matrix4X4.Product(Trans_Parent, m_localTransformationmatrix, ref Trans_Cum);

                SetTransformation_Cum(Trans_Cum);
            }

            // Call the method on its childeren.
            for (int numberofchildrens = 0; numberofchildrens < Nodes.Count; numberofchildrens++)
            {
                FileItemNode FileNode = Nodes[numberofchildrens] as FileItemNode;
                ITreeNodeInterface prlTreeNode = Nodes[numberofchildrens] as ITreeNodeInterface;

                if (prlTreeNode == null)
                    continue;

                if (FileNode != null)
                {
                   FileNode.DisplayBBoxComputationAlone();
                }
                else
                {
                    prlTreeNode.DisplayBBoxComputationAlone();
                }
            }
        }

        /// <summary>
        /// Depth first: a file child's own children are cleared before that child's data is
        /// deleted, and then the whole child list of this node is emptied.
        /// </summary>
        private void ClearChildNodesFromParentandList(FileItemNode fileItemNode)
        {
            if (fileItemNode != null)
            {
                for (int numberofchildrens = 0; numberofchildrens < fileItemNode.Nodes.Count; numberofchildrens++)
                {
                    DRARINIXTreeNode childtreenode = fileItemNode.Nodes[numberofchildrens] as DRARINIXTreeNode;

                    if (childtreenode.GetNodeType() == NODETYPE.FILENODE)
                    {
                        ClearChildNodesFromParentandList(childtreenode as FileItemNode);
                    }

                    ITreeNodeInterface ccetreenode = childtreenode as ITreeNodeInterface;

                    if (ccetreenode != null)
                        ccetreenode.DeleteNodeData();
                }

                fileItemNode.Nodes.Clear();
            }
        }

        /// <summary>
        /// Like DisplayBBoxComputationAlone, but it recurses only into file children, so only
        /// cumulative matrices change.
        /// </summary>
        public void ComputeCummulativeMatrix()
        {
            if (Parent != null)
            {
                double[,] Trans_Parent;

                Trans_Parent = (Parent as FileItemNode).GetTransformation_Cum();

                double[,] Trans_Cum = null;

                Matrix4X4.Product(Trans_Parent, m_localTransformationmatrix, ref Trans_Cum);

                SetTransformation_Cum(Trans_Cum);
            }

            // Call the method on its childeren.
            for (int numberofchildrens = 0; numberofchildrens < Nodes.Count; numberofchildrens++)
            {
                if (Nodes[numberofchildrens] is FileItemNode)
                {
                    (Nodes[numberofchildrens] as FileItemNode).ComputeCummulativeMatrix();
                }
            }
        }
        #endregion

        #region XML Related Functions
        /// <summary>
        /// Add User defined Data child node to Parent node.
        /// </summary>
        public void AddCompToParentNode()
        {
            // if m_CompNode is already created. Do not create again
            if ((Parent != null) && (m_ComponentNode == null))
            {
                // Skipped for the root, which has no component element and answers TAG "1". Also
                // skipped for a node that already has one, so repeated calls never add a second
                // esComponent.
                m_ComponentNode = CreateESComponentXMLNode();
            }
        }

        /// <summary>
        /// Add User defined Data child node to Parent node.
        /// </summary>
        /// <param name="strVariantName"></param>
        public void AddCompToParentNode(string strVariantName)
        {
            // if m_CompNode is already created. Do not create again
            if ((Parent != null) && (m_ComponentNode == null))
            {
                // The variant form also records VariantName and VariantLocation. The location
                // comes from this node's own esDataObject, which must therefore be set already.
                m_ComponentNode = CreateESComponentXMLNode(strVariantName);
            }
        }

        /// <summary>
        /// Exact element-by-element equality against the current local matrix flattened to 16
        /// values. Shorter input compares only its own length; input longer than 16 runs past the
        /// temporary array.
        /// </summary>
        private bool CompareTransformationMatrix(double[] TransMatrix)
        {
            double[] tempTransMatrix = new double[16];

            GetTransformationMatrix(ref tempTransMatrix);

            // compare
            for (int numofelements = 0; numofelements < TransMatrix.Length; numofelements++)
            {
                if (TransMatrix[numofelements] != tempTransMatrix[numofelements])
                    return false;
            }
            return true;
        }
        #endregion

        #region Get DRARINIX Tree Node data in EnSuite
        public string GetNodeName()
        {
            return m_OrginalFileItemObject.NODENAME;
        }

        /// <summary>
        /// Builds the union of the children's boxes. The first box taken while the total is still
        /// empty is copied whole, and later ones widen it.
        /// </summary>
        public Box3D ComputeBoundingBox()
        {
            Box3D ComputedBoundingBox = new Box3D();

            for (int numberofchildrens = 0; numberofchildrens < Nodes.Count; numberofchildrens++)
            {
                Box3D FileItemBoundingBox = new Box3D();
                NODETYPE nodeType = (Nodes[numberofchildrens] as ITreeNodeInterface).GetNodeType();

                switch (nodeType)
                {
                    case NODETYPE.FILENODE:
                        FileItemBoundingBox = (Nodes[numberofchildrens] as FileItemNode).ComputeBoundingBox();
                        break;
                    case NODETYPE.FOLDER_ITEM:
                        FileItemBoundingBox = (Nodes[numberofchildrens] as FolderItemNode).ComputeBoundingBox();
                        break;
                    // Geometry counts only for the NURB, NONRATIONALBSPLSURFACE and SOLID_GEOM
                    // subtypes. Other subtypes, and node types not listed such as GROUPED_ITEM,
                    // contribute a fresh Box3D.
                    case NODETYPE.GEOMETRY_ITEM:

                        ESDATASUBTYPE entTypeesds = ESDATASUBTYPE.UNKNOWN;
                        entTypeesds = (Nodes[numberofchildrens] as IEntityItem).GetEsDataSubtype();

                        switch (entTypeesds)
                        {
                            case ESDATASUBTYPE.NURB:
                            case ESDATASUBTYPE.NONRATIONALBSPLSURFACE:
                            case ESDATASUBTYPE.SOLID_GEOM:
                                FileItemBoundingBox = (Nodes[numberofchildrens] as ITreeNodeInterface).GetNodeBoundingBox();
                                break;
                        }
                        break;

                    case NODETYPE.PMI_ITEM:
                    case NODETYPE.TESSELATION_ITEM:
                    case NODETYPE.WIRE_FRAME_ITEM:
                    case NODETYPE.VIEW_ITEM:
                    case NODETYPE.REF_POINT_ITEM:
                    case NODETYPE.REF_AXIS_ITEM:
                    case NODETYPE.REF_PLANE_ITEM:
                    case NODETYPE.REF_COORD_SYS_ITEM:
                        FileItemBoundingBox = (Nodes[numberofchildrens] as ITreeNodeInterface).GetNodeBoundingBox();
                        break;
                }

                // While the total is empty, any child's box is copied in whole, even an empty one,
                // so the first child sets the starting value.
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
                    UpDateComputedBoundingBox(FileItemBoundingBox, nodeType, ref ComputedBoundingBox);
            }

            return ComputedBoundingBox;
        }

        private void UpDateComputedBoundingBox(Box3D FileItemBoundingBox, NODETYPE nodeType, ref Box3D ComputedBoundingBox)
        {
            // Empty boxes are ignored, except from PMI items, whose bounds are merged even when
            // empty.
            if ((FileItemBoundingBox.IsEmpty == true) && (nodeType != NODETYPE.PMI_ITEM))
                return;

            // Each axis widens independently. For example, a total of x 0..10 with a child of x
            // -2..4 gives x -2..10.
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
        /// Rebuilds the parent's box from all its children, this node included, then repeats one
        /// level up until the root; every ancestor must be a FileItemNode.
        /// </summary>
        public void UpdateModifiedBoundingBox()
        {
            if (Parent != null)
            {
                // Reset the bounding box in the parent node
                Box3D ResetBoundingBox = new Box3D();
                // The parent box is reset first so the accumulation below starts from nothing,
                // which lets a shrunken child make the box smaller.
                ResetBoundingBox.Initialize();

                (Parent as DRARINIXTreeNode).SetNodeBoundingBox(ResetBoundingBox);

                // Look for Modified geometry nodes and call UpdateBoundingBox API on the parent to update the bBox
                for (int numberofchildrens = 0; numberofchildrens < Parent.Nodes.Count; numberofchildrens++)
                {
                    ITreeNodeInterface DRARINIXSubChildTreeNode = Parent.Nodes[numberofchildrens] as ITreeNodeInterface;

                    NODETYPE DRARINIXSubChildTreenodetype = DRARINIXSubChildTreeNode.GetNodeType();

                    Box3D DRARINIXSubChildTreenodeBox = DRARINIXSubChildTreeNode.GetNodeBoundingBox();

                    switch (DRARINIXSubChildTreenodetype)
                    {
                        // A file child's box is merged into the parent. For the reference and PMI
                        // types, the call goes to the child node itself with its own box.
                        case NODETYPE.FILENODE:
                            (Parent as FileItemNode).UpdateBoundingBox(DRARINIXSubChildTreenodeBox);
                            break;
                        case NODETYPE.PMI_ITEM:
                            (Parent.Nodes[numberofchildrens] as PMIItemNode).UpdateBoundingBox(DRARINIXSubChildTreenodeBox);
                            break;
                        case NODETYPE.REF_COORD_SYS_ITEM:
                            (Parent.Nodes[numberofchildrens] as RefCoordSysNode).UpdateBoundingBox(DRARINIXSubChildTreenodeBox);
                            break;
                        case NODETYPE.REF_AXIS_ITEM:
                            (Parent.Nodes[numberofchildrens] as RefAxisNode).UpdateBoundingBox(DRARINIXSubChildTreenodeBox);
                            break;
                        case NODETYPE.REF_POINT_ITEM:
                            (Parent.Nodes[numberofchildrens] as ReferencePointNode).UpdateBoundingBox(DRARINIXSubChildTreenodeBox);
                            break;
                        case NODETYPE.REF_PLANE_ITEM:
                            (Parent.Nodes[numberofchildrens] as RefPlaneNode).UpdateBoundingBox(DRARINIXSubChildTreenodeBox);
                            break;
                    }
                }

                // Up the modification in its parent (keep going on using recursion till the last parent)    
                (Parent as FileItemNode).UpdateModifiedBoundingBox();
            }

        }
        #endregion

        #region Get Node Data from DRARINIX Nodes
        public NODETYPE GetNodeType()
        {
            return m_OrginalFileItemObject.GetNodeType();
        }

        /// <summary>
        /// Read from the esComponentID element. The root without a component element answers "1";
        /// any other node without one answers an empty string.
        /// </summary>
        public string TAG
        {
            get
            {
                string m_Id = "";
                if (m_ComponentNode != null)
                {
                    m_Id = m_ComponentNode.SelectSingleNode("esComponentID").InnerText;
                }
                else if (Parent == null)
                {
                    m_Id = "1";
                }
                
                return m_Id;
            }
        }
        #endregion
        #endregion

        #region Delete ...

        protected override void OnDispose()
        {
            base.OnDispose();
        }
        
        /// <summary>
        /// Free the memory by deleting object and breaking reference
        /// </summary>
        public void DeleteNodeData()
        {
            // Order matters: the use count below walks the file object's TreeNodes, which still
            // contains this node, so it must run before the node is removed from that list.
            if(m_localTransformationmatrix != null)
            {
                m_localTransformationmatrix = null;
            }
            if(m_trans_cum != null)
            {
                m_trans_cum = null;
            }
            
            // A count of 1 means no other tree node shares this export data object, so its variant
            // folder and data are removed.
            if (GetEsDataObjectUseCount(esDataObject) == 1)
            {
                esDataObject.DeleteVariantFolderAndContents(true);
                esDataObject.ClearData();
            }

            esDataObject = null; 

            if (m_OrginalFileItemObject != null)
            {
                this.m_OrginalFileItemObject.TreeNodes.Remove(this);

                // When the last tree node is removed, the shared file object's data and folder are
                // deleted too.
                if (this.m_OrginalFileItemObject.TreeNodes.Count == 0)
                {
                    this.m_OrginalFileItemObject.DeleteNodeObjectData();
                    this.m_OrginalFileItemObject.DeleteFolderAndContents();
                }

                m_OrginalFileItemObject = null;
            }

            if (variantObject != null)
            {
                variantObject.DetachFileNode(this); 
            }

            variantObject = null;
            m_ComponentNode = null;
        }
        #endregion

        #region Getter functions
        /// <summary>
        /// The setter casts with as, so assigning anything that is not a FileItemObject clears the
        /// reference.
        /// </summary>
        public DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                return m_OrginalFileItemObject;
            }
            set
            {
                m_OrginalFileItemObject = (value as FileItemObject);
            }
        }

        /// <summary>
        /// Method to get path id of the filenode from the root. 
        /// Pathid is the id of nodes calculated by adding up child node from its root for eg. 1:1:2. Here "1" is the id of root node ,
        /// "1" is the id of the child node of root and "2" is the id of child node of child node of root.
        /// </summary>
        /// <returns></returns>
        internal string GetFileItemPathID(FileItemNode parentFileItem)
        {
            // Joins TAGs from parentFileItem down to this node with '.'. For example, root "1",
            // child "1" and grandchild "2" give "1.1.2". parentFileItem must be this node or an
            // ancestor reached through FileItemNode parents; otherwise the walk reaches a null
            // parent and throws.
            if (this == parentFileItem)
            {
                return parentFileItem.TAG;
            }

            FileItemNode pParent = Parent as FileItemNode;

            return pParent.GetFileItemPathID(parentFileItem) + '.' + TAG;
        }
        /// <summary>
        /// API to get the group node reference from input path
        /// </summary>
        /// <param name="PathValue"></param>
        /// <returns></returns>
        public ITreeNode GetGroupedNode(string PathValue)
        {
            if (PathValue == null)
            {
                return null;
            }

            // Segments are matched against this node's file children, so the first segment is a
            // child's TAG, not this node's. For example, "3.2" finds child "3", then that child's
            // child "2".
            int firstpos = PathValue.IndexOf('.');

            // With a single segment, only file children are compared, and an unmatched TAG gives
            // null.
            if (firstpos == -1)
            {
                for (int numofChildren = 0; numofChildren < Nodes.Count; numofChildren++)
                {
                    if ((Nodes[numofChildren] as DRARINIXTreeNode).GetNodeType() == NODETYPE.FILENODE)
                    {
                        string ChildPath = (Nodes[numofChildren] as FileItemNode).TAG;
                        if (ChildPath == PathValue)
                        {
                            return Nodes[numofChildren] as ITreeNode;
                        }
                    }
                }
                return null;
            }
            // The first segment names the child the rest of the path lies under.
            FileItemNode nextNode = GetGroupedNode(PathValue.Substring(0, firstpos)) as FileItemNode;
            if (nextNode == null)
            {
                return null;
            }
            //...remove the path till first '.' from the PathValue string...

            PathValue = PathValue.Remove(0, firstpos + 1);

            return nextNode.GetGroupedNode(PathValue);
        }


        #endregion

        #region Rendering Functions
        /// <summary>
        /// Hidden or excluded nodes report true without drawing anything, so a caller treats them
        /// as handled.
        /// </summary>
        public bool RenderNode(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
        {
            if (ISVISIBILE == 0)
                return true;

            if (ExcludedState == true)
                return true;

            bool bIsAnyRegionRendered = false;
            for (int numberofchildrens = 0; numberofchildrens < this.Nodes.Count; numberofchildrens++)
            {
                bool bRegRendered = false;
                DRARINIXTreeNode childtreenode = Nodes[numberofchildrens] as DRARINIXTreeNode;
                if (childtreenode.GetNodeType() == NODETYPE.FILENODE)
                {
                    // With no colour coming from above, a file child is drawn in its own colour
                    // when all three channels are above -1, with alpha 1. For example,
                    // (0.2,0.5,0.8) becomes [0.2,0.5,0.8,1.0].
                    if (InstanceColor == null)
                    {
                        DRARINIXColor pColor = (Nodes[numberofchildrens] as FileItemNode).GetColor();

                        if (pColor.Red > -1.0f && pColor.Green > -1.0f && pColor.Blue > -1.0f)
                        {
                            InstanceColor = new float[4];
                            InstanceColor[0] = (float)pColor.Red;
                            InstanceColor[1] = (float)pColor.Green;
                            InstanceColor[2] = (float)pColor.Blue;
                            InstanceColor[3] = 1.0f;
                        }

                        bRegRendered = (childtreenode as ITreeNodeInterface).RenderNode(nEntityType, InstanceColor, false, bRenderTranspEnt);

                        // The colour is cleared after each file child so the next sibling does not
                        // inherit it.
                        if (InstanceColor != null)
                            InstanceColor = null;
                    }
                    else
                    {
                        // A colour that came from above overrides every file child below.
                        bRegRendered = (childtreenode as ITreeNodeInterface).RenderNode(nEntityType, InstanceColor, false, bRenderTranspEnt);
                    }
                }
                else
                {
                    // Non-file children are told to push their node id; file children are not.
                    bRegRendered = (childtreenode as ITreeNodeInterface).RenderNode(nEntityType, InstanceColor, true, bRenderTranspEnt);
                }

                // Once any child reports that it rendered, the result stays true.
                if (!bIsAnyRegionRendered)
                    bIsAnyRegionRendered = bRegRendered;
            }
            return bIsAnyRegionRendered;
        }

        /// <summary>
        /// The same pass as RenderNode, limited to transparent entities and with the same colour
        /// handling.
        /// </summary>
        public bool RenderTransparentEntities(ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID)
        {
            if (ISVISIBILE == 0)
                return true;

            if (ExcludedState == true)
                return true;

            bool bIsAnyRegionRendered = false;
            for (int numberofchildrens = 0; numberofchildrens < this.Nodes.Count; numberofchildrens++)
            {
                bool bRegRendered = false;
                DRARINIXTreeNode childtreenode = Nodes[numberofchildrens] as DRARINIXTreeNode;
                if (childtreenode.GetNodeType() == NODETYPE.FILENODE)
                {
                    if (InstanceColor == null)
                    {
                        DRARINIXColor pColor = (Nodes[numberofchildrens] as FileItemNode).GetColor();

                        if (pColor.Red > -1.0f && pColor.Green > -1.0f && pColor.Blue > -1.0f)
                        {
                            InstanceColor = new float[4];
                            InstanceColor[0] = (float)pColor.Red;
                            InstanceColor[1] = (float)pColor.Green;
                            InstanceColor[2] = (float)pColor.Blue;
                            InstanceColor[3] = 1.0f;
                        }

                        bRegRendered = (childtreenode as ITreeNodeInterface).RenderTransparentEntities(nEntityType, InstanceColor, false);

                        if (InstanceColor != null)
                            InstanceColor = null;
                    }
                    else
                    {
                        bRegRendered = (childtreenode as ITreeNodeInterface).RenderTransparentEntities(nEntityType, InstanceColor, false);
                    }
                }
                else
                {
                    bRegRendered = (childtreenode as ITreeNodeInterface).RenderTransparentEntities(nEntityType, InstanceColor, true);
                }

                if (!bIsAnyRegionRendered)
                    bIsAnyRegionRendered = bRegRendered;
            }
            return bIsAnyRegionRendered;
        }

        /// <summary>
        /// Stops at the first child that reports transparency; hidden or excluded nodes count as
        /// having none.
        /// </summary>
        private bool HasTransparentEntities()
        {
            if (ISVISIBILE == 0)
                return false;

            if (ExcludedState == true)
                return false;

            bool bHasTransEnt = false;
            // Call the method on its childeren.
            for (int numberofchildrens = 0; numberofchildrens < this.Nodes.Count; numberofchildrens++)
            {
                DRARINIXTreeNode childtreenode = Nodes[numberofchildrens] as DRARINIXTreeNode;

                bHasTransEnt = (childtreenode as ITreeNodeInterface).HasTransparency;

                if (bHasTransEnt)
                {
                    return true;
                }
            }
            return bHasTransEnt;
        }
        #endregion

        #region Query functions
        /// <summary>
        /// Every id gets GROUPNODE, whatever is passed in.
        /// </summary>
        public ENTITYTYPE GetEntityType(int nEntityID)
        {
            return ENTITYTYPE.GROUPNODE;
        }

        /// <summary>
        /// Excluded subtrees add nothing; every child adds into the same ref box.
        /// </summary>
        public void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire)
        {
            if (ExcludedState == true)
                return;

            for (int numberofchildrens = 0; numberofchildrens < this.Nodes.Count; numberofchildrens++)
            {
                (Nodes[numberofchildrens] as ITreeNodeInterface).GetNodeBoundingBoxWithoutWire(ref BBoxWithoutWire);
            }
        }

        #endregion
        #region Exclude Utilities
        #region Exclude Dependencies
        /// <summary>
        /// Shows the excluded image, hides and greys the node, then excludes every child that
        /// implements ITreeNodeInterface.
        /// </summary>
        public void ProcessExclude()
        {
            SetExcludedImageTonode();

            Visible = false;

            Override.NodeAppearance.ForeColor = System.Drawing.Color.DarkGray;

            // Call the method on its childeren.
            ProcessChildForExclude();
        }

        /// <summary>
        /// The image depends on the shared file object's assembly flag.
        /// </summary>
        private void SetExcludedImageTonode()
        {
            LeftImages.Clear();

            if (IsAssembly)
            {
                LeftImages.Add(Resources.ExcludedAssembly);
            }
            else
            {
                LeftImages.Add(Resources.ExcludedPart);
            }
        }


        /// <summary>
        /// Returns at once while the node is still excluded, including through an ancestor.
        /// </summary>
        public  void ProcessInclude()
        {
            if (ExcludedState == true)
                return;

            Visible = true;

            // A hidden node (ISVISIBILE 0) stays grey even when included.
            if (ISVISIBILE != 0)
            {
                Override.NodeAppearance.ForeColor = System.Drawing.Color.Black;
            }

            // replace the missing file image or exclude image with regular image
            UpdateNodeImages();

            // A missing file stops here and leaves the children untouched.
            if (m_OrginalFileItemObject.IsFileMissing() == -1)
                return;


            // A blanked node loses its children. An assembly first has its whole subtree's data
            // deleted, and either way the child list is emptied.
            if (ISBLANK == -1)
            {
               if(IsAssembly)
                  ClearChildNodesFromParentandList(this);

               Nodes.Clear();
               return;
            }

           // Call the method on its childeren.
           ProcessChildForInclude();
        }
        private void ProcessChildForExclude()
        {
            for (int numberofchildrens = 0; numberofchildrens < this.Nodes.Count; numberofchildrens++)
            {
                ITreeNodeInterface child = Nodes[numberofchildrens] as ITreeNodeInterface;
                if (child != null)
                {
                    child.ProcessExclude();
                }
            }
        }

        private void ProcessChildForInclude()
        {
            for (int numberofchildrens = 0; numberofchildrens < this.Nodes.Count; numberofchildrens++)
            {
                ITreeNodeInterface child = Nodes[numberofchildrens] as ITreeNodeInterface;
                if (child != null)
                {
                    child.ProcessInclude();
                }

            }
        }


        #endregion

        #region XML Include and Exclude
        /// <summary>
        /// -1 writes "true" and any other value writes "false"; without a component element nothing
        /// is stored.
        /// </summary>
        protected override void UpdateBlankStatusInXML(short sBlankState)
        {
            if (m_ComponentNode != null)
            {
                XmlNode BlankNode = m_ComponentNode.SelectSingleNode("esBlank");
                if (sBlankState == -1)
                {
                    BlankNode.InnerText = "true";
                }
                else
                {
                    BlankNode.InnerText = "false";
                }
            }
        }

        /// <summary>
        /// Only the exact text "true" counts as blanked and returns -1. Anything else, or no
        /// component element, gives 0.
        /// </summary>
        protected override short GetNodeBlankStatus()
        {
            if (m_ComponentNode != null)
            {
                System.Xml.XmlNode compNode = m_ComponentNode.SelectSingleNode("esBlank");
                if (compNode.InnerText == "true")
                {
                    return -1;
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Writes "true" or "false" into esExclude; without a component element nothing is stored
        /// and GetNodeExcludeStatus keeps answering false.
        /// </summary>
        private void UpdateExcludeStatusInXML(bool bIsExcluded)
        {
            if (m_ComponentNode != null)
            {
                XmlNode ExcludeNode = m_ComponentNode.SelectSingleNode("esExclude");
                if (bIsExcluded)
                {
                    ExcludeNode.InnerText = "true";
                }
                else
                {
                    ExcludeNode.InnerText = "false";
                }
            }
        }

        /// <summary>
        /// Reads only this node's own flag; ExcludedState adds the ancestors on top.
        /// </summary>
        private bool GetNodeExcludeStatus()
        {
            if (m_ComponentNode != null)
            {
                XmlNode compNode = m_ComponentNode.SelectSingleNode("esExclude");
                if (compNode.InnerText == "true")
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Image priority: missing file, then own exclude flag, then blanked, then missing variant,
        /// then assembly or part. The last branch reads variantObject, so the node needs a variant
        /// by then.
        /// </summary>
        private void UpdateNodeImages()
        {
            LeftImages.Clear();
            if (m_OrginalFileItemObject.IsFileMissing() == -1)
            {
                LeftImages.Add(Resources.MissingPart); //pChildTreeNode.LeftImages   
            }
            else if (GetNodeExcludeStatus())
            {
                if (IsAssembly)
                {
                    LeftImages.Add(Resources.ExcludedAssembly); //pChildTreeNode.LeftImages   
                }
                else
                {
                    LeftImages.Add(Resources.ExcludedPart); //pChildTreeNode.LeftImages   
                }
            }
            else if (ISBLANK == -1)
            {
                if (IsAssembly)
                {
                    LeftImages.Add(Resources.BlankedAssembly); 
                }
                else
                {
                    LeftImages.Add(Resources.BlankedPart); 
                }
            }
            else
            {
                if (variantObject.Missing)
                {
                    LeftImages.Add(Resources.MissingPart);
                }
                else
                {
                    if (IsAssembly)
                    {
                        LeftImages.Add(Resources.Assembly);
                    }
                    else
                    {
                        LeftImages.Add(Resources.Part);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the space-separated numbers in esTransformation row by row. For example, "1 0 0 0
        /// 0 1 0 0 0 0 1 0 5 0 0 1" makes row 3 equal to 5 0 0 1. Fewer than 16 values make the
        /// indexing throw.
        /// </summary>
        public double[,] GetTransformationMatrixFromXmlNode(System.Xml.XmlNode TransNode)
        {
            System.Xml.XmlNode transInfo = TransNode.SelectSingleNode("esTransformation");

            ArrayList TransValues = XMLUtil.ParseStringToValues(transInfo.InnerText, ' ', TypeCode.Double);

            double[,] TransMat = new double[4, 4];

            int i, j;
            int arrayIter = 0;
            for (i = 0; i < 4; i++)
            {
                for (j = 0; j < 4; j++)
                {
                    TransMat[i, j] = (double)TransValues[arrayIter++];
                }
            }
            return TransMat;
        }
        #endregion
        #endregion


        #region Exclude Properstate
        /// <summary>
        /// Excludes the given node's subtree and marks its parent's file object modified; the
        /// parent must be a FileItemNode.
        /// </summary>
        private void DoExclude(FileItemNode SelectedNode)
        {
             SelectedNode.ProcessExclude();

             FileItemObject ParentFileItemObject = (SelectedNode.Parent as FileItemNode).m_OrginalFileItemObject;
             ParentFileItemObject.ISMODIFIED = true;
        }

        /// <summary>
        /// Includes the given node's subtree and marks its parent's file object modified; the
        /// parent must be a FileItemNode.
        /// </summary>
        private void DoInclude(FileItemNode SelectedNode)
        {
             SelectedNode.ProcessInclude();

             FileItemObject ParentFileItemObject = (SelectedNode.Parent as FileItemNode).m_OrginalFileItemObject;
             ParentFileItemObject.ISMODIFIED = true;
        }

        /// <summary>
        /// Exclude the entire subtree of the current node
        /// In case the subtree contains a geom instance then search the entire 
        /// assembly tree for the other instances. 
        /// </summary>
        private void ProcessExludedNode()
        {
            // When the file object backs more than one tree node, the change goes to every
            // instance under the same parent file object with the same TAG. This node is one of
            // those instances.
            if (OriginalDataObject.TreeNodes.Count > 1)
            {
                List<FileItemNode> nodeInstances = GetNodeInstances();

                if (nodeInstances.Count > 0)
                {
                    foreach (FileItemNode node in nodeInstances)
                    {
                        DoExclude(node);
                    }
                }
                nodeInstances.Clear();
                nodeInstances = null;
            }
            else
            {
                DoExclude(this);
            }
        }


        /// <summary>
        /// Include the entire subtree of the current node
        /// In case the subtree contains a geom instance then search the entire 
        /// assembly tree for the other instances. 
        /// </summary>
        private void ProcessIncludedNode()
        {
            // Mirrors the exclude case: a shared file object spreads the include to every matching
            // instance, otherwise only this node is included.
            if (OriginalDataObject.TreeNodes.Count > 1)
            {
                List<FileItemNode> nodeInstances = GetNodeInstances();

                if (nodeInstances.Count > 0)
                {
                    foreach (FileItemNode node in nodeInstances)
                    {
                        DoInclude(node);
                    }
                }
                nodeInstances.Clear();
                nodeInstances = null;
            }
            else
            {
                DoInclude(this);
            }
        }

        /// <summary>
        /// Get the nodes which are same as the current node
        /// </summary>
        /// <returns></returns>
        private List<FileItemNode> GetNodeInstances()
        {
            // Matches on the parent's data object and the TAG, which finds the same component
            // placed under other instances of the parent assembly; this node's parent must be a
            // FileItemNode.
            List<FileItemNode> nodeInstances = new List<FileItemNode>(OriginalDataObject.TreeNodes.Count);

            FileItemNode prtFileItemNode = Parent as FileItemNode;

            //...searching in the tree ...
            foreach (DRARINIXTreeNode curtreenode in OriginalDataObject.TreeNodes)
            {
                FileItemNode curfileItemNode = curtreenode as FileItemNode;
                if (curfileItemNode != null)
                {
                    FileItemNode curfilepFileItm = curfileItemNode.Parent as FileItemNode;
                    if (curfilepFileItm != null && curfilepFileItm.OriginalDataObject == prtFileItemNode.OriginalDataObject
                        && String.Compare(TAG, curfileItemNode.TAG) == 0)
                    {
                        nodeInstances.Add(curfileItemNode);
                    }
                }
            }
            return nodeInstances;
        }
        #endregion

        
        #region ForExport Utilities
        #region 
        /// <summary>
        /// Forwards to the export data object, which must have been created first through
        /// CreateEsDataObject or SetEsDataObject.
        /// </summary>
        internal void CreateAndAddESDataNode(DRARINIXTreeNode childNode)
        {
            esDataObject.CreateAndAddESDataNode(childNode);

            return;
        }

        internal void CreateAndAddFolderDataNode(DRARINIXTreeNode childNode, string NodeName, ITreeNode ParentNode)
        {
            esDataObject.CreateAndAddFolderDataNode(childNode, NodeName, ParentNode);
            return;
        }

        /// <summary>
        /// Counts the tree nodes of the shared file object that hold this exact export data object
        /// reference.
        /// </summary>
        public long GetEsDataObjectUseCount(
            EsDataObject myEsDataObject)
        {
            long result = 0;

            for (int nNode = 0; nNode < m_OrginalFileItemObject.TreeNodes.Count; nNode++)
            {
                FileItemNode treenode = m_OrginalFileItemObject.TreeNodes[nNode] as FileItemNode;
                if (myEsDataObject == treenode.esDataObject)
                    result++;
            }

            return result;
        }

        public unsafe IDesignVariant AddVariant(sbyte* variantName)
        {
            return null;
        }

        public IDesignVariant AddVariant(string variantName, string folder)
        {
            // The new variant becomes this node's variant and receives this node in its FileNodes.
            DesignVariant newVariant = m_OrginalFileItemObject.AddVariant(variantName, folder);
            variantObject = newVariant;
            variantObject.FileNodes.Add(this);
            return newVariant;
        }

        public IDesignVariant GetVariant()
        {
            return Variant;
        }

        public DesignVariant Variant
        {
            get
            {
                return variantObject;
            }
            set
            {
                variantObject = value;
            }
        }
        #endregion
        #endregion



        #region UserDefinedFunctions
        /// <summary>
        /// The explicit interface members below forward to the public overloads of the same name.
        /// </summary>
        unsafe void IFileItemNode.SetTransformationMatrix(int i, ref double* p)
        {
            SetTransformationMatrix(i, ref p);
        }

        unsafe void IFileItemNode.SetUnit(sbyte* i)
        {
            SetUnit(i);
        }
        unsafe void IFileItemNode.SetPreviewImage(sbyte* i)
        {
            SetPreviewImage(i);
        }

        void IFileItemNode.GetTransformationMatrixSize(ref int i)
        {
            GetTransformationMatrixSize(ref i);
        }

        unsafe void IFileItemNode.AddInstanceProperty(PROPERTY i, sbyte* p, UNITS r, VALUE_TYPE s)
        {
            AddInstanceProperty(i, p, r, s);
        }

        unsafe void IFileItemNode.SetOverrides(ITreeNode i, PROPERTY p, sbyte* r, UNITS s, VALUE_TYPE t)
        {
            SetOverrides(i, p, r, s, t);
        }

        unsafe void IFileItemNode.AddInstanceMetaProperty(sbyte* i, sbyte* p, UNITS r, VALUE_TYPE s, CAD_MODULE t)
        {
            AddInstanceMetaProperty(i, p, r, s, t);
        }

        unsafe IDesignVariant IFileItemNode.AddVariant(sbyte* i)
        {
            return AddVariant(i);
        }

        unsafe void ITreeNode.AddMetaProperty(sbyte* i, sbyte* p, UNITS r, VALUE_TYPE s)
        {
            AddMetaProperty(i, p, r, s);
        }

        unsafe void ITreeNode.AddInternalProperty(PROPERTY i, sbyte* p, UNITS r, VALUE_TYPE s)
        {
            AddInternalProperty(i, p, r, s);
        }

        unsafe void ITreeNode.SetSourceID(sbyte* i) 
        {          
            SetSourceID(i);
        }

		#endregion

        #region My_Functions

        /// <summary>
        /// API to get the value of preview image.
        /// </summary>
        public string GetPreviewImage()
        {
            return m_OrginalFileItemObject.GetPreviewImagePath();
        }

        /// <summary>
        /// API to set the value of preview image.
        /// </summary>
        public void SetPreviewImage(string PreviewImagePath)
        {
            m_OrginalFileItemObject.SetPreviewImagePath(PreviewImagePath);
        }

        /// <summary>
        /// Decodes the UTF-8 bytes to a string and stores it through the string overload.
        /// </summary>
        public unsafe void SetPreviewImage(sbyte* utf8Bytes_in)
        {
            string strImage = GeneralUtility.GetStringFromUTF8EncodedBytes(utf8Bytes_in);
            this.SetPreviewImage(strImage);
            strImage = null;
        }

        /// <summary>
        /// Copy preview image from parent component to new or existing component
        /// </summary>
        public void CopyPreviewImageFrom(FileItemNode existingFileNode)
        {
            // Copies the existing preview to a new randomly named file in the temp folder, so this
            // node gets a separate file. An empty path copies nothing, and File.Copy throws if the
            // source is gone.
            string strImage = existingFileNode.GetPreviewImage();

            if (string.IsNullOrEmpty(strImage))
                return;

            string tempFileFileName = System.IO.Path.GetRandomFileName();
            string tempDirecyoryPath = System.IO.Path.GetTempPath();

            // Adds a backslash only when the temp path lacks one.
            if (tempDirecyoryPath.EndsWith("\\"))
                tempFileFileName = tempDirecyoryPath + tempFileFileName;
            else
                tempFileFileName = tempDirecyoryPath + "\\" + tempFileFileName;

             System.IO.File.Copy(strImage, tempFileFileName);
            this.SetPreviewImage(tempFileFileName);
        }

        /// <summary>
        /// Set the value of IsAssembly.
        /// </summary>
        /// <param name="isassembly"></param>
        public void SetIsAssembly(short isassembly)
        {
            // -1 means assembly; any other value, 0 included, means part.
            if(isassembly == -1)
            {
                IsAssembly = true;
            }
            else
            {
                IsAssembly = false;
            }
        }

        /// <summary>
        /// API to get the value of IsAssembly.
        /// </summary>
        /// <returns></returns>
        public short GetIsAssembly()
        {
            // Convert.ToInt16 gives 1 for true and 0 for false, and negating yields -1 or 0, the
            // same encoding SetIsAssembly takes.
            short res = Convert.ToInt16(m_OrginalFileItemObject.GetIsAssembly());
            return Convert.ToInt16(res * -1);
        }
        /// <summary>
        /// API to get the doctype of FileItemNode.
        /// </summary>
        public string GetDocType()
        {
            return m_OrginalFileItemObject.GetDocType();
        }

        /// <summary>
        /// API to set the location of FileItemNode.
        /// </summary>
        public void SetLocation(string location)
        {
            m_OrginalFileItemObject.SetLocation(location);
        }

        /// <summary>
        /// API to get the location of FileItemNode.
        /// </summary>
        public string GetLocation()
        {
            return m_OrginalFileItemObject.GetLocation();
        }

        /// <summary>
        /// API to set the timestamp of FileItemNode.
        /// </summary>
        public void SetTimeStamp(string timestamp)
        {
            m_OrginalFileItemObject.SetTimeStamp(timestamp);
        }

        /// <summary>
        /// API to set the filesize of FileItemNode.
        /// </summary>
        private void SetSize(string filesize)
        {
            m_OrginalFileItemObject.SetSize(filesize);
        }

        public unsafe void SetOverrides(ITreeNode OverridenTreeNode_in, PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType)
        {
        }

        public int GetOverridesCount()
        {
            return esDataObject.GetOverridesCount();
        }

        public void GetOverrideAt(int Index_in, ref ITreeNode OverridenTreeNode_out, out PROPERTY OverridePropertyType_out, out string OverridePropertyValue_out, out UNITS OverridePropertyValueUnit_out, out VALUE_TYPE OverridePropertyValuesType_out)
        {
            OverridenTreeNode_out = null;

            string pathId;
            string dataId;
            esDataObject.GetOverrideAt(Index_in, out pathId, out dataId, out OverridePropertyType_out, out OverridePropertyValue_out, out OverridePropertyValueUnit_out, out OverridePropertyValuesType_out);

            OverridenTreeNode_out = GetNodeFromPathIdAndOrDataId(pathId, dataId) as ITreeNode; 
        }

        public unsafe void SetTransformationMatrix(int MatrixSize, ref double* transmatrix)
        {
            // A positive size with a non-null pointer copies that many values and stores them as
            // the local matrix; otherwise the local matrix is set to null.
            if (MatrixSize > 0 && (IntPtr)transmatrix != IntPtr.Zero)
            {
                double[] TransMatrix = new double[MatrixSize];

                for (int matrixIndex = 0; matrixIndex < MatrixSize; matrixIndex++)
                {
                    TransMatrix[matrixIndex] = transmatrix[matrixIndex];
                }

                // update the matrix in Local 'Transformation Matrix' in the component node  
                SetTransformationMatrix(TransMatrix);
            }
            else
            {
                m_localTransformationmatrix = null;
            }      
        }

        /// <summary>
        /// Expects 16 values, which GlUtility turns into a 4x4 matrix. Storing goes through
        /// LocalTransformMatrix, which also rewrites esTransformation when a component element
        /// exists.
        /// </summary>
        public void SetTransformationMatrix(double[] transmatrix)
        {
            // convert the 16-double-array matrix to double[,4][4] matrix
            double[,] TransformationMatrix = new double[4, 4];
            GlUtility.ConvertOneDimToTwoDim(transmatrix, ref TransformationMatrix);
            SetTransformation_local(TransformationMatrix);
        }

        public unsafe void GetTransformationMatrix(ref int MatrixSize, ref double* transmatrix)
        {
            double[] Trans1Dim = new double[16];
            GlUtility.ConvertTwoDimToOneDim(m_localTransformationmatrix, ref Trans1Dim);

            MatrixSize = Trans1Dim.Length;

            if ((IntPtr)transmatrix != IntPtr.Zero)
            {
                transmatrix = null;
            }

            // The buffer comes from Marshal.AllocHGlobal, so the caller owns it and must release
            // it with Marshal.FreeHGlobal.
            transmatrix = (double*)Marshal.AllocHGlobal(8 * Trans1Dim.Length).ToPointer();

            for (int i = 0; i < Trans1Dim.Length; i++)
            {
                transmatrix[i] = Trans1Dim[i];
            }

            Trans1Dim = null;
        }

        /// <summary>
        /// Always hands back a new 16-element array holding the flattened local matrix.
        /// </summary>
        public void GetTransformationMatrix(ref double[] transmatrix)
        {
            if (transmatrix != null)
            {
                transmatrix = null;
            }

            transmatrix = new double[16];
            GlUtility.ConvertTwoDimToOneDim(m_localTransformationmatrix, ref transmatrix);

        }

        public string GetName()
        {
            return m_OrginalFileItemObject.GetName();
        }

        /// <summary>
        /// API to set the name of FileItemNode.
        /// </summary>
        public void SetName(string name)
        {
            // Renaming always throws, whatever name is given.
            throw new Exception("Setting name is not allowed");
        }

        public CCEUNITS GetFileUnit()
        {
            return m_OrginalFileItemObject.GetFileUnit();
        }

        /// <summary>
        /// API to get the unit of FileItemNode.
        /// </summary>
        public string GetUnit()
        {
            return m_OrginalFileItemObject.GetUnit();
        }

        /// <summary>
        /// API to set the unit of FileItemNode.
        /// </summary>
        public void SetUnit(string unit)
        {
            // "NotSet" is replaced by the default unit from the CAD settings before it is stored.
            if (unit == "NotSet")
                unit = GeneralUtility.ConvertDRARINIXUnitToString((CCEUNITS)CADSettings.m_CADSettings.units.defaultUnitIdx);

            m_OrginalFileItemObject.SetUnit(unit);
        }
	
        /// <summary>
        /// Decodes the UTF-8 unit text and stores it through the string overload, so "NotSet" gets
        /// the same default substitution.
        /// </summary>
        public unsafe void SetUnit(sbyte* utf8Unit_in)
        {
            string Unit = GeneralUtility.GetStringFromUTF8EncodedBytes(utf8Unit_in);
            SetUnit(Unit);
            Unit = null;
        }

        public void SetUnit(CCEUNITS unit)
        {
            m_OrginalFileItemObject.SetUnit(unit);
        }

        /// <summary>
        /// API to get the 'file active state' that is whether the File is present or ismissing.
        /// </summary>
        public short IsFileMissing()
        {
            return m_OrginalFileItemObject.IsFileMissing();
        }

        public bool IsVisible()
        {
            return m_OrginalFileItemObject.IsVisible();
        }

        public void SetVisible(bool visiblity)
        {
            m_OrginalFileItemObject.SetVisible(visiblity);
        }

        /// <summary>
        /// Color refers to current color setting of FileItemNode. If the color has been overriden 
        /// this function will return the overriden value
        /// </summary>
        public DRARINIXColor GetColor()
        {
            return m_OrginalFileItemObject.GetColor();
        }

        /// <summary>
        /// The colour the node's design variant sets, else the document's own (GetColor); -1
        /// channels when neither sets one. isVariantColor tells that the variant's was given.
        /// </summary>
        public DRARINIXColor GetDocumentOrVariantColor(ref bool isVariantColor)
        {
            string value = null;
            UNITS unit;
            VALUE_TYPE type;
            if (variantObject != null)
                variantObject.GetVariantProperty(PROPERTY.PROP_COLOR, out value, out unit, out type);
            // A null or empty variant value, or a colour string that parses to null, falls back to
            // GetColor and sets isVariantColor to false.
            double[] rgb = string.IsNullOrEmpty(value) ? null : XMLUtil.GetDoublesForColorString(value);
            isVariantColor = rgb != null;
            if (rgb == null)
                return GetColor();
            DRARINIXColor color = new DRARINIXColor();
            color.Red = rgb[0];
            color.Green = rgb[1];
            color.Blue = rgb[2];
            return color;
        }

        public void SetColor(DRARINIXColor color)
        {
            m_OrginalFileItemObject.SetColor(color);
        }

        /// <summary>
        /// Returns the first stored value of the property, or null when there is none.
        /// </summary>
        public string GetValue(PROPERTY propertyname)
        {
            string propValue = null;

            VALUE_TYPE propValueTye = VALUE_TYPE.UNKNOWN_TYPE;
            StringCollection propValues = null;

            m_OrginalFileItemObject.GetPropertyData(propertyname, ref propValues, ref propValueTye);
           
            if(propValues != null && propValues.Count >0)
                propValue = propValues[0];

            return propValue;
        }

        public bool Equals(IFileItemNode node)
        {
            // Compares locations when this node has one, otherwise names. The argument is cast to
            // FileItemNode, so another IFileItemNode type throws.
            if (GetLocation() != null)
            {
                if (GetLocation().Equals(((FileItemNode)node).GetLocation()))
                {
                    return true;
                }
            }
            else
            {
                if (GetName().Equals(((FileItemNode)node).GetName()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a Property element with Name, Value and VALUE_TYPE attributes under esMetaData,
        /// replacing one with the same name or appending a new one. The unit is not stored, and
        /// nothing is written when esMetaData is missing. A component element is required.
        /// </summary>
        public unsafe void AddInstanceProperty(PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType)
        {
            XmlDocument myDoc = m_ComponentNode.OwnerDocument;
            string PropertyName = PROPERTY_STR.GetPropertyStr(Property_in);
            string PropertyValue = GeneralUtility.GetStringFromUTF8EncodedBytes(Value_in);

            XmlAttribute nameAtt = myDoc.CreateAttribute("Name");
            nameAtt.Value = PropertyName;
            XmlAttribute valueAtt = myDoc.CreateAttribute("Value");
            valueAtt.Value = PropertyValue;
            XmlAttribute valueTypeAtt = myDoc.CreateAttribute("VALUE_TYPE");
            valueTypeAtt.Value = PROPERTY_STR.GetPropertyValueTypeAsString(ValueType);

            XmlNode NewNode = myDoc.CreateNode(XmlNodeType.Element, "Property", null);
            NewNode.Attributes.Append(nameAtt);
            NewNode.Attributes.Append(valueAtt);
            NewNode.Attributes.Append(valueTypeAtt);

            XmlNode metaDataNode = m_ComponentNode.SelectSingleNode("esMetaData");
            if (metaDataNode != null)
            {
                XmlNodeList propertyNodes = metaDataNode.SelectNodes("Property");
                XmlNode propNode = GetPropertyNodeFromPropertyList(PropertyName, propertyNodes);
                if (propNode != null)
                {
                    metaDataNode.ReplaceChild(NewNode, propNode);
                }
                else
                {
                    metaDataNode.AppendChild(NewNode);
                }
            }
        }

        /// <summary>
        /// Units are not stored, so the unit always comes back undefined. A missing property leaves
        /// the value null and the type unknown.
        /// </summary>
        public void GetInstanceProperty(PROPERTY PropertyName_in, out string PropertyValue_out, out UNITS PropertyValuesUnit_out, out VALUE_TYPE PropertyValuesType_out)
        {
            PropertyValue_out = null;
            PropertyValuesType_out = VALUE_TYPE.UNKNOWN_TYPE;
            PropertyValuesUnit_out = UNITS.DRARINIX_UNDEFINED;

            XmlNode metaDataNode = m_ComponentNode.SelectSingleNode("esMetaData");
            if (metaDataNode != null)
            {
                XmlNodeList propNodes = metaDataNode.SelectNodes("Property");
                if (propNodes != null)
                {
                    string sPropName = PROPERTY_STR.GetPropertyStr(PropertyName_in);
                    XmlNode propNode = GetPropertyNodeFromPropertyList(sPropName, propNodes);
                    if (propNode != null)
                    {
                        XmlAttributeCollection propAttCollection = propNode.Attributes;
                         
                        PropertyValue_out = propAttCollection["Value"].Value;

                        string sValueType = propAttCollection["VALUE_TYPE"].Value;
                        PropertyValuesType_out = PROPERTY_STR.GetPropertyValueType(sValueType);
                            
                        PropertyValuesUnit_out = UNITS.DRARINIX_UNDEFINED;
                    }
                }
            }
        }

        /// <summary>AddInstanceProperty with the value as text.</summary>
        public unsafe void AddInstanceProperty(PROPERTY Property_in, string Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType)
        {
            // The trailing zero makes a null-terminated UTF-8 buffer that the pointer overload can
            // decode, and fixed pins it for the call. A null value is stored as an empty string.
            byte[] value = System.Text.Encoding.UTF8.GetBytes((Value_in ?? string.Empty) + "\0");
            fixed (byte* pValue = value)
                AddInstanceProperty(Property_in, (sbyte*)pValue, ValueUnits_in, ValueType);
        }

        /// <summary>Removes the property with the given name from esMetaData, when it is there.</summary>
        public void RemoveInstanceProperty(PROPERTY Property_in)
        {
            // Requires a component element. Without esMetaData, or without a matching Property,
            // nothing changes.
            XmlNode metaDataNode = m_ComponentNode.SelectSingleNode("esMetaData");
            if (metaDataNode == null)
                return;
            XmlNode propNode = GetPropertyNodeFromPropertyList(PROPERTY_STR.GetPropertyStr(Property_in), metaDataNode.SelectNodes("Property"));
            if (propNode != null)
                metaDataNode.RemoveChild(propNode);
        }

        /// <summary>
        /// Get property node (child of "MetaData" node) from the List of property node based on property name
        /// </summary>
        private XmlNode GetPropertyNodeFromPropertyList(string propertyName, XmlNodeList propNodes)
        {
            // Returns the first element whose Name attribute matches exactly, or null.
            XmlNode propNode = null;
            foreach (XmlNode propNod in propNodes)
            {
                string pName = propNod.Attributes["Name"].Value;
                if (pName == propertyName)
                {
                    propNode = propNod;
                    break;
                }
            }

            return propNode;
        }

        public string GetASCIIName()
        {
            return m_OrginalFileItemObject.GetASCIIName();
        }

        public string GetInstanceName()
        {
            return INSTANCENAME;
        }

        public string GetUniqueName()
        {
             return m_OrginalFileItemObject.OBJECTNAME;
        }

       
        /// <summary>
        /// Writes 1 on the diagonal and 0 elsewhere, making the local matrix identity.
        /// </summary>
        public void InitializeVariables()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (i == j)
                    {
                        m_localTransformationmatrix[i, j] = 1;
                    }
                    else
                    {
                        m_localTransformationmatrix[i, j] = 0;
                    }
                }
            }
        }


        
            #region Private methods

        /// <summary>
        /// Builds the component element in the parent's component document, with both flags set to
        /// "false", the next id from the parent's data object and the current local matrix, then
        /// adds it to the parent's component list. The element names used here are the ones the XML
        /// getters and setters look up. The parent must be a FileItemNode with an export data
        /// object.
        /// </summary>
        private XmlNode CreateESComponentXMLNode()
        {
            EsDataObject ParentEsData = (Parent as FileItemNode).GetEsDataObject();

            XmlDocument ComponentInfoXMLDoc = ParentEsData.GetComponentInfoXMLDocument();

            XmlNode NewComponentNode = ComponentInfoXMLDoc.CreateNode(XmlNodeType.Element, "esComponent", "");
            XmlAttribute esNameAtt = ComponentInfoXMLDoc.CreateAttribute("esName");
            esNameAtt.Value = m_OrginalFileItemObject.OBJECTNAME;
            XmlAttribute esDataLocation = ComponentInfoXMLDoc.CreateAttribute("esDataLocation");
            esDataLocation.Value = m_OrginalFileItemObject.GetObjectFolderName();
            NewComponentNode.Attributes.Append(esNameAtt);
            NewComponentNode.Attributes.Append(esDataLocation);

            XmlNode esCompID = ComponentInfoXMLDoc.CreateNode(XmlNodeType.Element, "esComponentID", "");
            esCompID.InnerText = ParentEsData.GetComponentNextID().ToString();
            NewComponentNode.AppendChild(esCompID);

            XmlNode TransInfo = ComponentInfoXMLDoc.CreateNode(XmlNodeType.Element, "esTransformation", "");
            TransInfo.InnerText = GetStringForTransMatrixArray(m_localTransformationmatrix);
            NewComponentNode.AppendChild(TransInfo);

            XmlNode BlankStatus = ComponentInfoXMLDoc.CreateNode(XmlNodeType.Element, "esBlank", "");
            BlankStatus.InnerText = "false";
            NewComponentNode.AppendChild(BlankStatus);

            XmlNode ExcludeStatus = ComponentInfoXMLDoc.CreateNode(XmlNodeType.Element, "esExclude", "");
            ExcludeStatus.InnerText = "false";
            NewComponentNode.AppendChild(ExcludeStatus);

            XmlNode MetaData = ComponentInfoXMLDoc.CreateNode(XmlNodeType.Element, "esMetaData", "");
            XmlNode esExternalMetaData = ComponentInfoXMLDoc.CreateNode(XmlNodeType.Element, "esExternalMetaNode", "");
            MetaData.AppendChild(esExternalMetaData); 

            NewComponentNode.AppendChild(MetaData);

            ParentEsData.AddComponentNodeToComponentListNode(NewComponentNode);

            return NewComponentNode;
        }

        /// <summary>
        /// Builds the plain component element first, then appends the variant attributes to it in
        /// the same document.
        /// </summary>
        private XmlNode CreateESComponentXMLNode(string VariantName)
        {
            XmlNode compNodeXMLNode = CreateESComponentXMLNode();

            EsDataObject ParentEsData = (Parent as FileItemNode).GetEsDataObject();
            XmlDocument ComponentInfoXMLDoc = ParentEsData.GetComponentInfoXMLDocument();

            XmlAttribute VarAttribute = ComponentInfoXMLDoc.CreateAttribute("VariantName");
            VarAttribute.Value = VariantName;
            compNodeXMLNode.Attributes.Append(VarAttribute);
             
            XmlAttribute VarLocation = ComponentInfoXMLDoc.CreateAttribute("VariantLocation");
            VarLocation.Value = esDataObject.GetVariantFolderName();
            compNodeXMLNode.Attributes.Append(VarLocation);

            return compNodeXMLNode;
        }
        #endregion

        /// <summary>
        /// Reports the length of the flattened local matrix.
        /// </summary>
        public void GetTransformationMatrixSize(ref int MatrixSize)
        {
            double[] Trans1Dim = new double[16];
            GlUtility.ConvertTwoDimToOneDim(m_localTransformationmatrix, ref Trans1Dim);

            MatrixSize = Trans1Dim.Length;
        }

        /// <summary>
        /// API to get the 'local transformation matrix'
        /// This matrix refers to the trasnformation that this FileItemNode undergoes wrt its parent node
        /// </summary>
        public unsafe void GetTransformationMatrixValue(ref double* transmatrix)
        {
            // The caller's buffer must hold 16 doubles; nothing is allocated here.
            double[] Trans1Dim = new double[16];
            GlUtility.ConvertTwoDimToOneDim(m_localTransformationmatrix, ref Trans1Dim);

            for (int i = 0; i < Trans1Dim.Length; i++)
            {
                transmatrix[i] = Trans1Dim[i];
            }

            Trans1Dim = null;
        }

        /// <summary>
        /// Builds a tessellation copy of this node's subtree and returns its root in
        /// TesselationTree. With no exchange supplied, it creates one, clones the file object and
        /// makes a new root the clone's only tree node. Otherwise it adds a new file node to the
        /// given exchange and records the original name as an internal property.
        /// </summary>
        public void GetAssociatedTessFileNode(short IsEdgeTesselationReq,
                                            IDataExchange CurrentDataExchange,
                                            ref IDataExchange TessDataExchange,
                                            ref IFileItemNode TesselationTree)
        {

            bool bIsEdgeTessReqd = false;
            // Only the value 1 requests edge tessellation.
            if (IsEdgeTesselationReq == 1)
            {
                bIsEdgeTessReqd = true;
            }

            // Get the root file item node of PS tree
            // this will be passed in FormTesselationTree function
            FileItemNode ParentFileItemNode = this;
            string sParentFileItemNodeName = ParentFileItemNode.OriginalDataObject.NODENAME;

            // Create tessellation tree and get it's root node for FormTesselationTree function
            FileItemNode TessTreeFileItemNode = null;
            string sParentFileItemObjectName = (ParentFileItemNode.OriginalDataObject as FileItemObject).OBJECTNAME;

            if (TessDataExchange == null)
            {
                // create a tesselation exchange
                TessDataExchange = new MelveTor(null);

                FileItemObject pFileItemObj = ParentFileItemNode.m_OrginalFileItemObject.Clone();

                TessTreeFileItemNode = new FileItemNode(sParentFileItemNodeName);

                pFileItemObj.TreeNodes.Clear();
                pFileItemObj.TreeNodes.Add(TessTreeFileItemNode);
                TessTreeFileItemNode.OriginalDataObject = pFileItemObj;

                (TessDataExchange as MelveTor).AddDataObject(sParentFileItemObjectName, pFileItemObj);
            }
            else
            {
                bool bIsAdded = false;
                TessTreeFileItemNode = (TessDataExchange as MelveTor).CreateNewFileNode(
                                               sParentFileItemObjectName,
                                               ParentFileItemNode.Variant.GetVariantName(),
                                                ref bIsAdded) as FileItemNode;

                TessTreeFileItemNode.AddInternalProperty(PROPERTY.PROPERTY_NAME,
                                                          sParentFileItemNodeName,
                                                          UNITS.DRARINIX_UNDEFINED,
                                                          VALUE_TYPE.UNKNOWN_TYPE);

            }
            // Form its geom and transformation matrix
            TessTreeFileItemNode.SetNodeBoundingBox(ParentFileItemNode.GetNodeBoundingBox());
            // The root copy takes this node's box, assembly flag and unit before the children are
            // formed.
            TessTreeFileItemNode.IsAssembly = ParentFileItemNode.IsAssembly;

            TessTreeFileItemNode.SetUnit((EnSuiteUIUtility.GeneralUtility.ConvertDRARINIXUnitToString(ParentFileItemNode.GetFileUnit())));
            // Call its childern to form its chilern.
            // recursion logic make sure that it does not add Folder node and first body node
            // folder node is handled and Body node creation is done in FileTreeNode.convertToTesselationData api

            FormTesselationTree(ParentFileItemNode, TessTreeFileItemNode, (TessDataExchange as MelveTor), bIsEdgeTessReqd);

            if (TessTreeFileItemNode != null)
            {
                TesselationTree = TessTreeFileItemNode;
            }
        }
        /// <summary>
        /// For each child, blanked ones are skipped, as are those with an empty box unless they are
        /// folders. File nodes get a matching node with component element, flags, unit, box,
        /// visibility and matrix copied. Geometry and tessellation items become "Body" tessellation
        /// nodes, and folders are recreated with a cloned folder data node. RULE_TEXT, PMI and
        /// unlisted types are dropped.
        /// </summary>
        private static int FormTesselationTree(DRARINIXTreeNode PSTreeNode,
                                                DRARINIXTreeNode TessTreeNode,
                                                MelveTor ExchangeObj,
                                                bool IsEdgeTessReqd_in)
        {
            // Starts at 1 and ends as the value from the last file-node recursion or geometry
            // conversion; results of folder recursion are not kept.
            int IsVisible = 1;
            for (int childIndex = 0;
                    childIndex < PSTreeNode.GetChildCount();
                    childIndex++)
            {
                DRARINIXTreeNode PSTreeChildNode = PSTreeNode.GetChild(childIndex) as DRARINIXTreeNode;
                if (PSTreeChildNode.IsBlank() == -1)
                    continue;

                NODETYPE PSTreeChildNodeType = PSTreeChildNode.GetNodeType();
                Box3D NodeBoundingBox = PSTreeChildNode.GetNodeBoundingBox();

                if (!NodeBoundingBox.IsEmpty || PSTreeChildNode.GetNodeType() == NODETYPE.FOLDER_ITEM)
                {
                    switch (PSTreeChildNodeType)
                    {
                        default:
                            {
                                continue;
                            }
                        case NODETYPE.RULE_TEXT:
                        case NODETYPE.PMI_ITEM:
                            {
                                continue;
                            }
                        case NODETYPE.FILENODE:
                            {
                                #region Get Child FileNode data
                                string OriginalPSChildFileItemObjectName = (PSTreeChildNode.OriginalDataObject as FileItemObject).OBJECTNAME;
                                double[] OriginalPSChildTransMat_FileItem = null;
                                string OriginalPSChildVariant = (PSTreeChildNode as FileItemNode).Variant.GetVariantName();
                                string PSChildNodeName = PSTreeChildNode.OriginalDataObject.NODENAME;
                                bool bIsCreated = false;
                                #endregion

                                #region Create a National CAD file node in Tesselation tree
                                // Get child FileNode reference of tesselation tree
                                FileItemNode ParentFileItemNode = ExchangeObj.CreateNewFileNode(TessTreeNode as ITreeNode,
                                                                        OriginalPSChildFileItemObjectName,
                                                                        OriginalPSChildVariant,
                                                                        ref bIsCreated) as FileItemNode;

                                ParentFileItemNode.AddInternalProperty(PROPERTY.PROPERTY_NAME,
                                                                         PSChildNodeName,
                                                                         UNITS.DRARINIX_UNDEFINED,
                                                                         VALUE_TYPE.UNKNOWN_TYPE);


                                // The same XmlNode object is assigned, not a clone, so nodes in
                                // both trees refer to one component element.
                                XmlNode CompNode = (PSTreeChildNode as FileItemNode).GetComponentNode();
                                ParentFileItemNode.SetComponentNode(CompNode);

                                // should be set before child file...
                                ParentFileItemNode.IsAssembly = (PSTreeChildNode as FileItemNode).IsAssembly;
                                ParentFileItemNode.SetUnit((EnSuiteUIUtility.GeneralUtility.ConvertDRARINIXUnitToString((PSTreeChildNode as FileItemNode).GetFileUnit())));
                                 
                                // Directly assign the bounding box.
                                // Won't be affected due to transformation since its parent node bounding box will be computed from its child nodes.
                                ParentFileItemNode.SetNodeBoundingBox(NodeBoundingBox);
                                // Set blank status to the child File Node
                                (ParentFileItemNode as DRARINIXTreeNode).SetVisible(PSTreeChildNode.IsVisible());
                                // Set transfomration matrix
                                (PSTreeChildNode as FileItemNode).GetTransformationMatrix(ref OriginalPSChildTransMat_FileItem);
                                SetUpdatedTransformtionMatrix(ParentFileItemNode, OriginalPSChildTransMat_FileItem);
                                #endregion

                                #region Call each child of the file node

                                // Children are recursed into only when CreateNewFileNode reports
                                // bIsCreated as false.
                                if (bIsCreated == false)
                                    IsVisible = FormTesselationTree(PSTreeChildNode, ParentFileItemNode, ExchangeObj, IsEdgeTessReqd_in);

                                OriginalPSChildTransMat_FileItem = null;
                                #endregion
                                break;
                            }
                        case NODETYPE.GEOMETRY_ITEM:
                            {
                                {
                                    ESDATASUBTYPE entTypeesds = ESDATASUBTYPE.UNKNOWN;
                                    IEntityItem entItem = PSTreeChildNode as IEntityItem;
                                    if (entItem != null)
                                    {
                                        entTypeesds = entItem.GetEsDataSubtype();
                                    }
                                    // NURB and SURFACE geometry gets no body node.
                                    if (entTypeesds == ESDATASUBTYPE.NURB || entTypeesds == ESDATASUBTYPE.SURFACE)
                                    {
                                        continue;
                                    }
                                }
                                bool IsBodyCreated = false;
                                TesselationItemNode TessellationTreeBodyNode = ExchangeObj.CreateNewNode(NODETYPE.TESSELATION_ITEM,
                                                                        "Body",
                                                                       ref IsBodyCreated) as TesselationItemNode;

                                TessTreeNode.Nodes.Add(TessellationTreeBodyNode);


                                TessellationTreeBodyNode.SetNodeBoundingBox(NodeBoundingBox);

                                IsVisible = (PSTreeChildNode as IEntityItem).ConvertToTesselationData(IsEdgeTessReqd_in, ref TessellationTreeBodyNode);

                                break;

                            }
                        case NODETYPE.TESSELATION_ITEM:
                            {
                                #region Create a new Body node - using copy constructor
                                bool IsBodyCreated = false;
                                TesselationItemNode TessellationTreeBodyNode = ExchangeObj.CreateNewNode(NODETYPE.TESSELATION_ITEM,
                                                                        "Body",
                                                                       ref IsBodyCreated) as TesselationItemNode;

                                TessTreeNode.Nodes.Add(TessellationTreeBodyNode);
                                TessellationTreeBodyNode.SetVisible((PSTreeChildNode as TesselationItemNode).IsVisible());
                                TessellationTreeBodyNode.SetNodeBoundingBox(NodeBoundingBox);
                                TesselationItemNode ChildTessellationTreeBodyNode = (PSTreeChildNode as TesselationItemNode);
                                TesselationItemObject OriginalChildTTNodeObject = ChildTessellationTreeBodyNode.OriginalDataObject
                                                                                          as TesselationItemObject;
                                TesselationItemObject TessellTreeBodyNodeObject = TessellationTreeBodyNode.OriginalDataObject
                                                                                          as TesselationItemObject;

                                // The tessellation data is copied from the original object into
                                // the new body's object.
                                OriginalChildTTNodeObject.CloneCommonCode(TessellTreeBodyNodeObject);

                                break;
                                #endregion
                            }
                        case NODETYPE.FOLDER_ITEM:
                            {
                                #region Get Folder Node specific data
                                // create the tesselation node
                                bool bIsForderNodeCreated = false;

                                FolderItemNode TessellationFolderNode = ExchangeObj.CreateNewNode(NODETYPE.FOLDER_ITEM,
                                                                                    PSTreeChildNode.Text,
                                                                                    ref bIsForderNodeCreated) as FolderItemNode;

                                TessTreeNode.Nodes.Add(TessellationFolderNode);
                                #endregion

                                #region Call its childern

                                // Get the child folder data from PS tree
                                XmlNode PSChildFolderDataNode = ((PSTreeChildNode as FolderItemNode).OriginalDataObject as FolderItemObject).GetFolderDataNode();
                                // Set folder node in Tesselation tree
                                (TessellationFolderNode.OriginalDataObject as FolderItemObject).SetFolderDataNode(PSChildFolderDataNode.Clone());

                                FormTesselationTree(PSTreeChildNode, TessellationFolderNode, ExchangeObj, IsEdgeTessReqd_in);

                                #endregion
                                break;
                            }
                    }

                }
            }

            return IsVisible;
        }

        /// <summary>
        /// Set the updated transalation matrix in the created tesselation node
        /// </summary>
        /// <param name="TessTreeFileItemNode">tesselation node</param>
        /// <param name="OriginalTransMatPSTag">transalation matrix</param>
        public static void SetUpdatedTransformtionMatrix(FileItemNode TessTreeFileItemNode, double[] OriginalTransMatPSTag)
        {
            // Scales the three translation entries [0,3], [1,3] and [2,3] by scaleFact and stores
            // the result as the node's local matrix.
            double[,] newTransMat = new double[4, 4];
            
            float scaleFact = 1.0f;
            GlUtility.ConvertOneDimToTwoDim(OriginalTransMatPSTag, ref newTransMat);

            //...update the translation.....

            for (int c = 0; c < 4; c++)
            {
                for (int r = 0; r < 4; r++)
                {
                    if ((3 == r) && (3 != c))
                    {
                        newTransMat[c, r] *= scaleFact;
                    }
                }
            }

            GlUtility.ConvertTwoDimToOneDim(newTransMat, ref OriginalTransMatPSTag);

            TessTreeFileItemNode.SetTransformationMatrix(OriginalTransMatPSTag);

            newTransMat = null;
        }

        public void GetMfgInfo(out string MfgInfoPath_out)
        {
            m_OrginalFileItemObject.GetMfgInfo(out MfgInfoPath_out);
        }

        public void SetMfgInfo(string MfgInfoPath_in)
        {
            m_OrginalFileItemObject.SetMfgInfo(MfgInfoPath_in);

        }

        /// <summary>
        /// Works like AddInstanceProperty but writes under esMetaData/esExternalMetaNode, with the
        /// name given as UTF-8 text. Neither the unit nor the CAD module is stored.
        /// </summary>
        public unsafe void AddInstanceMetaProperty(sbyte* Property_in, sbyte* Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType, CAD_MODULE ModuleType_in)
        {
            string PropertyName = GeneralUtility.GetStringFromUTF8EncodedBytes(Property_in);
            string PropertyValue = GeneralUtility.GetStringFromUTF8EncodedBytes(Value_in);

            XmlDocument myDoc = m_ComponentNode.OwnerDocument;

            XmlAttribute nameAtt = myDoc.CreateAttribute("Name");
            nameAtt.Value = PropertyName;
            XmlAttribute valueAtt = myDoc.CreateAttribute("Value");
            valueAtt.Value = PropertyValue;
            XmlAttribute valueTypeAtt = myDoc.CreateAttribute("VALUE_TYPE");
            valueTypeAtt.Value = PROPERTY_STR.GetPropertyValueTypeAsString(ValueType);

            XmlNode NewNode = myDoc.CreateNode(XmlNodeType.Element, "Property", null);
            NewNode.Attributes.Append(nameAtt);
            NewNode.Attributes.Append(valueAtt);
            NewNode.Attributes.Append(valueTypeAtt);

            XmlNode metaDataNode = m_ComponentNode.SelectSingleNode("esMetaData//esExternalMetaNode");
            if (metaDataNode != null)
            {
                XmlNodeList propertyNodes = metaDataNode.SelectNodes("Property");
                XmlNode propNode = GetPropertyNodeFromPropertyList(PropertyName, propertyNodes);
                if (propNode != null)
                {
                    metaDataNode.ReplaceChild(NewNode, propNode);
                }
                else
                {
                    metaDataNode.AppendChild(NewNode);
                }
            }
        }

        /// <summary>
        /// Counts the Property elements under esExternalMetaNode; the count is 0 when that element
        /// is missing.
        /// </summary>
        public int GetInstanceMetaPropertiesCount()
        {
            int nCount = 0;
            XmlNode metaDataNode = m_ComponentNode.SelectSingleNode("esMetaData//esExternalMetaNode");
            if (metaDataNode != null)
            {
                XmlNodeList propNodes = metaDataNode.SelectNodes("Property");
                if (propNodes != null)
                {
                    nCount = propNodes.Count;
                }
            }

            return nCount;
        }

        /// <summary>
        /// An index outside the list gets null from XmlNodeList, so the outputs keep their empty
        /// defaults. The unit and module always stay undefined.
        /// </summary>
        public void GetInstanceMetaPropertyAt(int Index_in,
                                                out string PropertyNames_out,
                                                out string PropertyValue_out,
                                                out UNITS PropertyValueUnit_out,
                                                out VALUE_TYPE PropertyValueType_out,
                                                out CAD_MODULE CADModuleType_out)
        {
            PropertyNames_out = string.Empty;
            PropertyValue_out = string.Empty;
            PropertyValueUnit_out = UNITS.DRARINIX_UNDEFINED;
            PropertyValueType_out = VALUE_TYPE.UNKNOWN_TYPE;
            CADModuleType_out = CAD_MODULE.UNDEFINED;

            XmlNode metaDataNode = m_ComponentNode.SelectSingleNode("esMetaData//esExternalMetaNode");
            if (metaDataNode != null)
            {
                XmlNodeList propNodes = metaDataNode.SelectNodes("Property");
                if (propNodes != null)
                {
                    XmlNode propNode = propNodes[Index_in];
                    if (propNode != null)
                    {
                        XmlAttributeCollection propAttCollection = propNode.Attributes;
                        PropertyNames_out = propAttCollection["Name"].Value;
                        PropertyValue_out = propAttCollection["Value"].Value;
                        string sValueType = propAttCollection["VALUE_TYPE"].Value;
                        PropertyValueType_out = PROPERTY_STR.GetPropertyValueType(sValueType);
                    }
                }
            }
        }


        /// <summary>
        /// Add override property node
        /// </summary>
        public void ApplyOverrides()
        {
            // The position of this node among the file object's tree nodes selects which
            // instance's overrides are applied.
            int instanceIndex = m_OrginalFileItemObject.TreeNodes.IndexOf(this);
            m_OrginalFileItemObject.ApplyOverrides(instanceIndex);
        }

        /// <summary>
        /// Get child node from path id/data id/combined 
        /// </summary>
        public DRARINIXTreeNode GetNodeFromPathIdAndOrDataId(string pathId, string dataId)
        {
            // An empty dataId searches by path only, and an empty pathId searches by data id among
            // this node's children. With both given, the data id is looked up under the node the
            // path reaches. With both empty, "".Split gives one segment, so this node itself is
            // returned.
            DRARINIXTreeNode node = null;
            if (String.IsNullOrEmpty(dataId))
            {
                node = GetNodeFromPathId(pathId);
            }
            else if (String.IsNullOrEmpty(pathId))
            {
                node = GetNodeFromDataId(dataId);
            }
            else if (!String.IsNullOrEmpty(pathId) && !String.IsNullOrEmpty(dataId))
            {
                FileItemNode fileitemNode = GetNodeFromPathId(pathId);
                if (fileitemNode != null)
                {
                    node = fileitemNode.GetNodeFromDataId(dataId);
                }
            }

            return node;
        }

        private FileItemNode GetNodeFromPathId(string pathId)
        {
            // The first segment stands for this node and is skipped. For example, "1.4.2" goes to
            // file child "4", then its child "2". A segment with no match leaves the current node
            // in place, so the result is the deepest node reached.
            String[] nodeIdArray = pathId.Split('.');

            if (nodeIdArray.Length == 0)
                return null;

            FileItemNode pFileItemNode = this;

            for (int i = 1; i < nodeIdArray.Length; ++i)
            {
                foreach (DRARINIXTreeNode curNode in pFileItemNode.Nodes)
                {
                    if (curNode is FileItemNode
                        && (String.Compare(curNode.TAG, nodeIdArray[i]) == 0))
                    {
                        pFileItemNode = (FileItemNode)curNode;
                        break;
                    }
                }
            }

            return pFileItemNode;
        }

        /// <summary>
        /// File children are skipped, folders are searched through their own lookup, and the first
        /// match ends the loop.
        /// </summary>
        private DRARINIXTreeNode GetNodeFromDataId(string dataId)
        {
            DRARINIXTreeNode node = null;

            foreach (DRARINIXTreeNode curNode in Nodes)
            {
                if (curNode is FileItemNode)
                {
                    continue;
                }

                if (curNode is FolderItemNode)
                {
                    FolderItemNode pFolderNode = curNode as FolderItemNode;
                    node = pFolderNode.GetNodeFromDataId(dataId);
                    if (node != null)
                    {
                        break;
                    }
                }
                else if (curNode.TAG == dataId)
                {
                    node = curNode;
                    break;
                }
            }


            return node;
        }

        #region Configurator
        /// <summary>
        /// A file node is keyed by its unique ref with no data id; any other node by its parent's
        /// unique ref plus its own TAG. The override is stored in this node's export data object.
        /// </summary>
        public void SetOverrides(ITreeNode OverridenTreeNode_in, PROPERTY Property_in, string Value_in, UNITS ValueUnits_in, VALUE_TYPE ValueType)
      {
            string pathId = String.Empty;
            string dataId = String.Empty;

            if (OverridenTreeNode_in is FileItemNode)
            {
                pathId = (OverridenTreeNode_in as DRARINIXTreeNode).GetUniqueRef();
            }
            else
            {
                DRARINIXTreeNode pDRARINIXNode = (OverridenTreeNode_in as DRARINIXTreeNode);
                pathId = (pDRARINIXNode.Parent as DRARINIXTreeNode).GetUniqueRef();
                dataId = pDRARINIXNode.TAG;
            }

            esDataObject.AddToOverriddenPropCollection(pathId, dataId, Property_in, Value_in, ValueType);
        }

        /// <summary>
        /// Uses the same key rule as SetOverrides, so a removal matches only an entry that was
        /// stored for the same node.
        /// </summary>
        public void RemoveOverrides(ITreeNode OverridenTreeNode_in, PROPERTY Property_in)
        {
            string pathId = String.Empty;
            string dataId = String.Empty;

            if (OverridenTreeNode_in is FileItemNode)
            {
                pathId = (OverridenTreeNode_in as DRARINIXTreeNode).GetUniqueRef();
            }
            else
            {
                DRARINIXTreeNode pDRARINIXNode = (OverridenTreeNode_in as DRARINIXTreeNode);
                pathId = (pDRARINIXNode.Parent as DRARINIXTreeNode).GetUniqueRef();
                dataId = pDRARINIXNode.TAG;
            }

            esDataObject.RemoveOverriddenPropFromOverridenCollection(pathId, dataId, Property_in);
        }


        
        #endregion

        #region added for export
        public void SetComponentNode(XmlNode compNode)
        {
            m_ComponentNode = compNode;
        }

        /// <summary>
        /// API to get the 'XmlNode' containing the custom properties of this FileItemNode
        /// </summary>
        public XmlNode GetComponentNode()
        {
            return m_ComponentNode;
        }
        #endregion
        /// <summary>
        /// Stores the reference itself; GetTransformation_Cum hands out copies.
        /// </summary>
        public void SetTransformation_Cum(double[,] trans)
        {
            m_trans_cum = trans;
        }

        public void SetTransformation_local(double[,] trans)
        {
            LocalTransformMatrix = trans;
        }
        /// <summary>
        /// New local = matrix × current local. It is stored through LocalTransformMatrix, so
        /// esTransformation follows.
        /// </summary>
        public void UpdateLocalMatrix(double[,] matrix)
        {
            double[,] result = null;
            Matrix4X4.Product(matrix, m_localTransformationmatrix, ref result);
            LocalTransformMatrix = result;
        }

        /// <summary>
        /// Multiplies local matrices from this node up to, but not including, refFileNode. For a
        /// chain R→A→B called on B with R, it returns A.local × B.local. Returns false when
        /// refFileNode is null or not an ancestor, leaving resultMatrix untouched.
        /// </summary>
        public bool ComputeCummulativeMatrix(FileItemNode refFileNode, 
            ref EsTransfMatrix resultMatrix)
        {
            if (refFileNode == null 
                || refFileNode.IsAncestorOf(this) == false)
            {
                return false;
            }

            FileItemNode pFileItemnode = Parent as FileItemNode;

            resultMatrix = new EsTransfMatrix(LocalTransformMatrix);

            while (pFileItemnode != null && pFileItemnode != refFileNode)
            {
                EsTransfMatrix mat = new EsTransfMatrix(pFileItemnode.LocalTransformMatrix);

                resultMatrix = mat * resultMatrix;

                mat = null;

                pFileItemnode = pFileItemnode.Parent as FileItemNode;
            }

            return true;
        }

        public double[,] GetTransformation_Cum()
        {
            if (m_trans_cum == null)
            {
                return null;
            }
            
            // A copy is returned, so callers cannot change the stored matrix; the result is null
            // until a pass has set it.
            return (double[,])m_trans_cum.Clone();
        }

        public double[,] LocalTransformMatrix
        {
            get
            {
                return m_localTransformationmatrix;
            }
            set
            {
                m_localTransformationmatrix = value;
                // Keeps esTransformation in sync with the matrix whenever a component element
                // exists.
                if (m_ComponentNode != null)
                {
                    System.Xml.XmlNode transInfo = m_ComponentNode.SelectSingleNode("esTransformation");
                    transInfo.InnerText = this.GetStringForTransMatrixArray(m_localTransformationmatrix);
                }
            }
        }

        #region SetData
       public void SetMaterialProperty(string appliedMaterial)
        {
            m_OrginalFileItemObject.SetMaterialProperty(appliedMaterial);
        }

       public string GetMaterialProperty()
       {
           return m_OrginalFileItemObject.GetMaterialProperty();
       }

       public void SetMaterialDensity(string appliedMaterial, string density)
       {
           m_OrginalFileItemObject.SetMaterialDensity(appliedMaterial, density);
       }

       public string GetMaterialDensity()
       {
           return m_OrginalFileItemObject.GetMaterialDensity();
       }
        #endregion
        #endregion

        #region Collect Entity Node
        //collects entity nodes
        public bool CollectEntityNodes(ref List<IEntityItemNode> EntityNodes)
        {
            // retrieve all maping intitity nodes
            List<NODETYPE> nodeTypeFilter = new List<NODETYPE>(1);
            // Collects GEOMETRY_ITEM nodes below this node, then keeps only those whose subtype is
            // Solids or Sheets.
            nodeTypeFilter.Add(NODETYPE.GEOMETRY_ITEM);

            Dictionary<DRARINIXTreeNode, NODETYPE> mygraphdata = new Dictionary<DRARINIXTreeNode, NODETYPE>();

            GetNodesOfTypes(nodeTypeFilter, true, ref mygraphdata);
            nodeTypeFilter.Clear();

            if (mygraphdata.Count < 1)
                return false;

            // The list is created only when null; an existing list is appended to.
            if (EntityNodes == null)
                EntityNodes = new List<IEntityItemNode>(mygraphdata.Count);

            //...collect all the 3D entities...
            Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator enumerator = mygraphdata.GetEnumerator();
            while (enumerator.MoveNext())
            {
                IEntityItemNode pEntityItem = enumerator.Current.Key as IEntityItemNode;

                ESDATASUBTYPE entityType = pEntityItem.GetEsDataSubtype();
                if (entityType == ESDATASUBTYPE.Solids
                    || entityType == ESDATASUBTYPE.Sheets)
                {
                    EntityNodes.Add(pEntityItem);
                }
            }

            mygraphdata.Clear();

            // The final check counts the whole list, including items passed in, so a non-empty
            // input list returns true even if nothing was added.
            if (EntityNodes.Count <= 0)
                return false;

            return true;
        }

        #endregion

        #region Create EsDataObject
        public void CreateEsDataObject(bool isVariant)
        {
            string sParentObjPath = m_OrginalFileItemObject.GetObjectFolderPath();
            XmlDocument prodInfoXMLDoc = m_OrginalFileItemObject.GetProductInfoXMLDoc();

            // A variant gets a new subfolder named from the current subfolder count plus one. For
            // example, two existing subfolders give "dv3".
            if (isVariant)
            {
                int iNumOfVariants = System.IO.Directory.GetDirectories(sParentObjPath).Length;
                iNumOfVariants++;

                string sFolderName = string.Format("dv{0}", iNumOfVariants++);     
                string sFolderPath = sParentObjPath + "\\" + sFolderName;
                System.IO.Directory.CreateDirectory(sFolderPath);

                esDataObject = new EsDataObject(prodInfoXMLDoc, sFolderName, sFolderPath, false);
                esDataObject.IsAVariant = true; 
            }
            else
            {
                // Create data object from file object
                // get file folder name
                string FileFolderName = m_OrginalFileItemObject.GetObjectFolderName();
                // Otherwise the data object uses the file object's own folder under the same
                // product info document.
                esDataObject = new EsDataObject(prodInfoXMLDoc, FileFolderName, sParentObjPath, false);
            }
        }

        public EsDataObject GetEsDataObject()
        {
            return esDataObject;
        }

        public void SetEsDataObject(EsDataObject esDataObj)
        {
            esDataObject = esDataObj;
        }
        #endregion       
    }  
}
