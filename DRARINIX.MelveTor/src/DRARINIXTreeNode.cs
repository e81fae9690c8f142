/*
 * Implements a tree node for an Infragistics UltraTree that wraps a data object and adds a 3D
 * bounding box, a visibility flag, a blank flag and an override-present flag to it. Properties
 * flow into OriginalDataObject through AddInternalProperty and AddMetaProperty, using the names
 * that the nested PROPERTY_STR table maps to and from enum values. Bounding boxes grow or shrink
 * upward through the hidden Parent property, which resolves to the nearest FileItemNode ancestor
 * rather than the immediate tree parent. Show and hide requests run in a fixed order:
 * ShowOrHideEntity pushes the state down the subtree, SetParentNodeVisibleState pushes visibility
 * up, the root FileItemNode records or clears Visibility overrides, and the override-present flags
 * are refreshed last. The static tessellation helpers walk file and folder nodes and render point,
 * line and curve children into a single OpenGL display list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using System.Xml;
using System.Xml.XPath;

using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;
using System.Windows.Forms;
using System.Drawing;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Implements UltraTreeNode class of Infragistics and other UI specific interfaces
    /// In addition, represents boundingbox of the object.
    /// </summary>
    public partial class DRARINIXTreeNode : UltraTreeNode, ITreeItem
    {
        /// <summary>
        /// Shared by every instance and incremented once per construction, so the first node gets
        /// key "1", the next "2", and so on for the life of the process.
        /// </summary>
        private static int KeyIndex = 1; //for generating unique key to the tree node

        /// <summary>
        /// Extended in place by the UpdateBoundingBox overloads, replaced by SetNodeBoundingBox,
        /// and read by GetNodeBoundingBox and GetBoundingBox. In the upward propagation, a file
        /// ancestor's box ends up holding the union of its descendants' boxes.
        /// </summary>
        private Box3D m_BoundingBox;  // BOX for current node
        private short isOverridePresent; //this is needed to check if override is present in some 
                                        // of the nodes at the parent or child nodes at any level


        short sIsVisible = -100;
        /// <summary>
        /// Uses -1 for visible and 0 for hidden. The backing field starts at -100, a sentinel
        /// meaning the state has not been read from the data object yet.
        /// </summary>
        public virtual short ISVISIBILE
        {
            get
            {
                // The first read resolves the sentinel from the Visibility property and caches the
                // result, so later reads do not consult the data object again.
                if (sIsVisible == -100)
                {
                    // The getter changes only the cached flag and leaves the text color alone;
                    // SetNodeTextColor or the setter must be called to recolor the node.
                    sIsVisible = GetVisibilityPropertyValue() == true ? (short)-1 : (short)0;
                }

                return sIsVisible;
            }
            set
            {
                // Any nonzero value is normalized to -1, so 1 and -1 both mean visible. The node
                // text is drawn dark gray when hidden and black when visible.
                if (value == 0)
                {
                    sIsVisible = 0;
                    this.Override.NodeAppearance.ForeColor = Color.DarkGray;
                }
                else
                {
                    sIsVisible = -1;
                    this.Override.NodeAppearance.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Defaults to visible. It returns false only when the data object exists and the first
        /// value of its Visibility property is exactly "Hidden". A null object, an empty collection
        /// or any other string such as "hidden" leaves the result true.
        /// </summary>
        public bool GetVisibilityPropertyValue()
        {
            bool bVi = true;

            if (OriginalDataObject != null)
            {
                StringCollection strCollectionVisibility = null;
                UnifiedInterop.VALUE_TYPE vT = UnifiedInterop.VALUE_TYPE.TYPE_STRING;
                OriginalDataObject.GetPropertyData(UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY, ref strCollectionVisibility, ref vT);
                if (strCollectionVisibility != null && strCollectionVisibility.Count > 0)
                {
                    // The comparison is ordinal and case-sensitive, and only the first entry of a
                    // multi-valued result is checked.
                    if (strCollectionVisibility[0].Equals("Hidden"))
                    {
                        bVi = false;
                    }
                }
            }
            return bVi;
        }

        /// <summary>
        /// Stores "Visible" or "Hidden" under the property name that PROPERTY_STR gives for
        /// PROPERTY_VISIBILITY, passing the same false flag that AddInternalProperty uses. The
        /// cached ISVISIBILE value is not changed here, so a later read still returns the
        /// previously cached state. OriginalDataObject must be set before this is called.
        /// </summary>
        public void SetVisibilityPropertyValue(bool bIsVisible)
        {
            string strPropVisibility = PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY);
            OriginalDataObject.AddProperty(false, strPropVisibility, bIsVisible == true ? "Visible" : "Hidden", UnifiedInterop.VALUE_TYPE.TYPE_STRING);
        }

        /// <summary>
        /// Reads ISVISIBILE, which may trigger the lazy lookup, and applies the same gray/black
        /// scheme as the ISVISIBILE setter.
        /// </summary>
        protected void SetNodeTextColor()
        {
            if (ISVISIBILE == 0)
            {
                this.Override.NodeAppearance.ForeColor = Color.DarkGray;
            }
            else
            {
                this.Override.NodeAppearance.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// To get the IsBlank status of the datanode.
        /// </summary>
        public short ISBLANK
        {
            get
            {
                // Reads and writes are routed through two virtual hooks, so derived node types
                // decide both where the blank state lives and how it is stored.
                return GetNodeBlankStatus();
            }
            set
            {
                UpdateBlankStatusInXML(value);
            }
        }
        /// <summary>
        /// The base node always reports 0. GetNodesOfTypes treats only -1 as blank, so base nodes
        /// are never filtered out as blank.
        /// </summary>
        protected virtual short GetNodeBlankStatus()
        {
            return 0;
        }
       
        /// <summary>
        /// Intentionally empty in the base node; only overrides in derived types persist the blank
        /// state.
        /// </summary>
        protected virtual void UpdateBlankStatusInXML(short sBlankState)
        {

        }
        
        /// <summary>
        /// Gets or sets the original data object of the node.
        /// </summary>
        public new DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                // Hides the inherited member and routes both get and set through the
                // ITreeNodeInterface implementation, so the class and that interface always see
                // the same object.
                return (this as ITreeNodeInterface).OriginalDataObject;
            }
            set
            {
                (this as ITreeNodeInterface).OriginalDataObject = value;
            }
        }
        /// <summary>
        /// Used by GetUniqueRef and GetNodeId as this node's identifier. A node of type TYPE_FILE
        /// must actually be a FileItemNode; otherwise the cast yields null and reading its TAG
        /// throws.
        /// </summary>
        public string TAG
        {
            get
            {
                string s = "";
                // File nodes take their tag from FileItemNode. Other nodes take it only from a
                // DRARINIXDataObjects, and otherwise it is empty.
                if (GetNodeType() == UnifiedInterop.NODETYPE.TYPE_FILE)
                {
                    s = (this as FileItemNode).TAG;
                }
                else if (OriginalDataObject != null && OriginalDataObject is DRARINIXDataObjects)
                {
                    s = (OriginalDataObject as DRARINIXDataObjects).GetEsId();
                }

                return s;
            }
        }

        //Original Infragistics method is overridden here, as the Parent can be null or
        //a non DRARINIXTreeNode, hence typecasting in the DRARINIXTreeNode object of the parent
        //is required and checking for null
        public UltraTreeNode OriginalParent
        {
            get
            {
                // Exposes Infragistics' real parent, which can be a folder or a non-DRARINIX node.
                // GetParent and SetParentNodeVisibleState use this, while the hidden Parent below
                // skips to file ancestors.
                return base.Parent;
            }
        }

        /// <summary>
        /// Returns the Parent of Original Node in ITreeTable
        /// </summary>
        /// <resulti>Returns the Parent of Original Node in ITreeTable</result>
        public new UltraTreeNode Parent
        {
            get
            {
                // Resolves to the nearest FileItemNode ancestor. If the immediate parent is a
                // file, it is returned; if it is a folder, the real ancestor chain is climbed
                // until a node whose parent is a file is found; every other case yields null.
                // Example: File F > Folder D1 > Folder D2 > N gives N.Parent == F.
                DRARINIXTreeNode parentNode = base.Parent as DRARINIXTreeNode;
                if (parentNode != null)
                {
                    if (parentNode is FileItemNode)
                    {
                        return (base.Parent as FileItemNode);
                    }
                    else if (parentNode is FolderItemNode)
                    {
                        FolderItemNode folderNode = parentNode as FolderItemNode;
                        
                        // The loop variable is typed UltraTreeNode, so node.Parent here binds to
                        // Infragistics' own Parent and not to this hiding property. This walks the
                        // real chain and cannot recurse into this getter.
                        for (UltraTreeNode node = folderNode; node != null; node = node.Parent)
                        {
                            if (node.Parent is FileItemNode)
                            {
                                return node.Parent;
                            }
                        }
                        //again the return null is needed at the end because even after loop execution
                        //it may reach here
                        return null;
                    }
                    else //in the rest of the cases it returns null
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Disposes each direct child before the base disposal runs. Each child's own OnDispose
        /// handles its descendants in the same way.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.Nodes.Count != 0)
            {
                for(int i = 0; i < this.Nodes.Count; ++i)
                {
                    this.Nodes[i].Dispose();
                }
            }
            base.OnDispose();
        }

        public DRARINIXTreeNode()
        {
            // Initialize sets the starting box that the min/max union steps in UpdateBoundingBox
            // and IncreaseTreeBox compare against.
            m_BoundingBox = new Box3D();
            m_BoundingBox.Initialize();

            // Assigns the key before incrementing, so no two nodes built in this process share a
            // key.
            this.Key = KeyIndex.ToString();
            KeyIndex++;
        }

        /// <summary>
        /// Method to get all nodes of type nodeType at a specified level of XMLTREENODE
        /// </summary>
        /// <param name="nodeType"></param>
        /// <param name="nodeList"></param>
        public void GetNodesOfTypes(List<UnifiedInterop.NODETYPE> typeList, bool recursive, ref Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> nodeList)
        {
            // Collects descendants whose type is in typeList into nodeList, keyed by node. Every
            // child must be a DRARINIXTreeNode. Dictionary.Add throws if nodeList already holds a
            // node it reaches, so callers should pass a fresh dictionary.
            for (int iIndex = 0; iIndex < Nodes.Count; ++iIndex)
            {
                DRARINIXTreeNode node = Nodes[iIndex] as DRARINIXTreeNode;
                // A child whose blank state is -1 is skipped together with its whole subtree,
                // because the recursion below is inside this check.
                if (node.ISBLANK != -1)
                {
                    // Excluded file nodes are pruned along with everything beneath them.
                    if (!(node is FileItemNode) || !(node as FileItemNode).ExcludedState) //do not display the excluded fileitemnodes, as they can't be exported
                    {
                        // Matching and descending are independent: a FILE or FOLDER node can be
                        // added and also searched when it appears in typeList.
                        if (typeList.Contains(node.GetNodeType()))
                        {
                            nodeList.Add(node, node.GetNodeType());
                        }

                        UnifiedInterop.NODETYPE nodeType = node.GetNodeType();
                        if (nodeType == UnifiedInterop.NODETYPE.TYPE_FILE ||
                            nodeType == UnifiedInterop.NODETYPE.TYPE_FOLDER)
                        {
                            // Only FILE and FOLDER nodes are descended into. Matching children of
                            // any other type are returned, but their own children are never
                            // visited, and recursive false limits the search to direct children.
                            if (recursive == true)
                            {
                                node.GetNodesOfTypes(typeList, recursive, ref nodeList);
                            }
                        }
                    }
                }
            }
        }
        public void GetAllNodesOfTypes(List<UnifiedInterop.NODETYPE> typeList, bool recursive, ref Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> nodeList)
        {
            // Same walk as GetNodesOfTypes but without the blank and excluded filters, so
            // hidden-blank and excluded nodes are collected too. SetParentNodeVisibleState calls
            // it non-recursively to list the direct FILE children of a parent.
            for (int iIndex = 0; iIndex < Nodes.Count; ++iIndex)
            {
                DRARINIXTreeNode node = Nodes[iIndex] as DRARINIXTreeNode;
                if (typeList.Contains(node.GetNodeType()))
                {
                    nodeList.Add(node, node.GetNodeType());
                }

                UnifiedInterop.NODETYPE nodeType = node.GetNodeType();
                if (nodeType == UnifiedInterop.NODETYPE.TYPE_FILE ||
                    nodeType == UnifiedInterop.NODETYPE.TYPE_FOLDER)
                {
                    if (recursive == true)
                    {
                        node.GetAllNodesOfTypes(typeList, recursive, ref nodeList);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns on the first child of the given type. Like the
        /// collectors, it descends only through FILE and FOLDER children, and only when bRecursive
        /// is true. Example: File &gt; Folder &gt; Curve returns true for TYPE_CURVE when recursive
        /// and false when not.
        /// </summary>
        public bool IsAnyNodeOfTypeAvailable(UnifiedInterop.NODETYPE nodeType, bool bRecursive)
        {
            for (int iIndex = 0; iIndex < Nodes.Count; ++iIndex)
            {
                DRARINIXTreeNode node = Nodes[iIndex] as DRARINIXTreeNode;
                if (nodeType == node.GetNodeType())
                {
                    return true;
                }

                UnifiedInterop.NODETYPE nodeType1 = node.GetNodeType();
                // A matching FILE or FOLDER child has already returned above, so this branch only
                // searches inside non-matching containers.
                if (nodeType1 == UnifiedInterop.NODETYPE.TYPE_FILE ||
                    nodeType1 == UnifiedInterop.NODETYPE.TYPE_FOLDER)
                {
                    if (bRecursive == true)
                    {
                        if (node.IsAnyNodeOfTypeAvailable(nodeType, bRecursive) == true)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool IsAnyNodeOfTypeAvailable(List<UnifiedInterop.NODETYPE> nodeTypeList, bool bRecursive)
        {
            // A null or empty type list can never match, so the method answers false without
            // touching the children.
            if (nodeTypeList == null || nodeTypeList.Count < 1)
            {
                return false;
            }

            for (int iIndex = 0; iIndex < Nodes.Count; ++iIndex)
            {
                DRARINIXTreeNode node = Nodes[iIndex] as DRARINIXTreeNode;
                if (nodeTypeList.Contains(node.GetNodeType()))
                {
                    return true;
                }

                UnifiedInterop.NODETYPE nodeType1 = node.GetNodeType();
                if (nodeType1 == UnifiedInterop.NODETYPE.TYPE_FILE ||
                    nodeType1 == UnifiedInterop.NODETYPE.TYPE_FOLDER)
                {
                    if (bRecursive == true)
                    {
                        if (node.IsAnyNodeOfTypeAvailable(nodeTypeList, bRecursive) == true)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// virtual function to set TreeNode bounding box. Viewer has separate implementation. 
        /// </summary>
        /// <resul</result>
        public virtual void SetNodeBoundingBox(Box3D box)
        {
            m_BoundingBox = box;
        }

        /// <summary>
        /// Gets the nodes bounding box.
        /// </summary>
        public Box3D GetNodeBoundingBox()
        {
            return m_BoundingBox;
        }

        /// <summary>
        /// Determines whether [is box increased] [the specified parent B box].
        /// Argument box of parent node is increased or not.
        /// Mostly for comparing boundign box of a node and the child node..
        /// </summary>
        /// <resul</param>
        /// <result>
        ///   <c>true</c> if [is box increased] [the specified parent B box]; otherwise, <c>false</c>.
        /// </result>
        private bool IsBoxIncreased(Box3D parentBBox)
        {
            // True when this node's box sticks out of parentBBox on at least one of the six faces.
            // Example: parent x [0,10] and this box x [2,12] gives true because 12 > 10.
            if (parentBBox.xmin > m_BoundingBox.xmin ||
                parentBBox.ymin > m_BoundingBox.ymin ||
                parentBBox.zmin > m_BoundingBox.zmin ||
                parentBBox.xmax < m_BoundingBox.xmax ||
                parentBBox.ymax < m_BoundingBox.ymax ||
                parentBBox.zmax < m_BoundingBox.zmax)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Determines whether [is box reduced] [the specified parent B box].
        ///  Argument box of parent node is reduced or not
        ///  Mostly for comparing boundign box of a node and the child node..
        /// </summary>
        /// <resul</param>
        /// <result>
        ///   <c>true</c> if [is box reduced] [the specified parent B box]; otherwise, <c>false</c>.
        /// </result>
        private bool IsBoxReduced(Box3D parentBBox)
        {
            // True when parentBBox extends past this node's box on at least one face, so the
            // parent may have been sized by something else. With parent x [0,10] and this box x
            // [2,12], 0 < 2 makes this true too, which means both checks can hold at once.
            if (parentBBox.xmin < m_BoundingBox.xmin ||
                parentBBox.ymin < m_BoundingBox.ymin ||
                parentBBox.zmin < m_BoundingBox.zmin ||
                parentBBox.xmax > m_BoundingBox.xmax ||
                parentBBox.ymax > m_BoundingBox.ymax ||
                parentBBox.zmax > m_BoundingBox.zmax)
                return true;
            return false;
        }


        private bool IsCompletelyInside(Box3D smallBox, Box3D largeBox)
        {
            // Returns false as soon as any of the six matching faces of the two boxes lie within
            // 1e-8 of each other, and true only when all six differ by at least that much. It
            // measures face distances only; it does not test whether smallBox actually lies within
            // largeBox.
            double tolerance = 0.00000001;
            double x1 = Math.Abs(smallBox.xmin - largeBox.xmin);
            double y1 = Math.Abs(smallBox.ymin - largeBox.ymin);
            double z1 = Math.Abs(smallBox.zmin - largeBox.zmin);
            double x2 = Math.Abs(smallBox.xmax - largeBox.xmax);
            double y2 = Math.Abs(smallBox.ymax - largeBox.ymax);
            double z2 = Math.Abs(smallBox.zmax - largeBox.zmax);

            // Debug.WriteLine is compiled only into builds that define DEBUG, so release builds
            // produce no output.
            System.Diagnostics.Debug.WriteLine(x1 + " " + y1 + " " + z1 + " " + x2 + " " + y2 + " " + z2);

            // Example: smallBox xmin 0 and largeBox xmin 0 give x1 = 0, below the tolerance, so
            // the method returns false because the boxes share that face.
            if (x1 < tolerance ||
                 y1 < tolerance ||
                 z1 < tolerance ||
                 x2 < tolerance ||
                 y2 < tolerance ||
                 z2 < tolerance)
                return false;

            return true;
        }

        /// <summary>
        /// Increases the tree box recurrsively.
        /// </summary>
        private void IncreaseTreeBox()
        {
            // Grows the box of the nearest file ancestor to include this box and repeats upward
            // while any face changes. Folders are skipped because Parent resolves to file
            // ancestors.
            DRARINIXTreeNode parentNode;
            if (Parent != null)
            {
                parentNode = Parent as DRARINIXTreeNode;
            }
            else
            {
                return; //as parent is null
            }

            Box3D nodeBBox = this.GetNodeBoundingBox();
            Box3D parentBBox = parentNode.GetNodeBoundingBox();
            bool boxUpdate = false;
            // Each face of the parent box is moved out only when this node's box lies beyond it,
            // and boxUpdate records whether anything changed. Example: parent xmin 0 and node xmin
            // -3 set the parent's xmin to -3.
            if (nodeBBox.xmin < parentBBox.xmin)
            {
                parentBBox.xmin = nodeBBox.xmin;
                boxUpdate = true;
            }
            if (nodeBBox.ymin < parentBBox.ymin)
            {
                parentBBox.ymin = nodeBBox.ymin;
                boxUpdate = true;
            }
            if (nodeBBox.zmin < parentBBox.zmin)
            {
                parentBBox.zmin = nodeBBox.zmin;
                boxUpdate = true;
            }
            if (nodeBBox.xmax > parentBBox.xmax)
            {
                parentBBox.xmax = nodeBBox.xmax;
                boxUpdate = true;
            }
            if (nodeBBox.ymax > parentBBox.ymax)
            {
                parentBBox.ymax = nodeBBox.ymax;
                boxUpdate = true;
            }
            if (nodeBBox.zmax > parentBBox.zmax)
            {
                parentBBox.zmax = nodeBBox.zmax;
                boxUpdate = true;
            }
            // Recursion stops at the first ancestor whose box already contains the grown box, or
            // at a node without a file parent.
            if (boxUpdate)
            {
                parentNode.SetNodeBoundingBox(parentBBox);
                parentNode.IncreaseTreeBox();
            }
        }

        /// <summary>
        /// Decreases the tree bounding box.
        /// </summary>
        private void DecreaseTreeBox()
        {
            // Shrinks the file ancestor's box after this node's box has shrunk. When this box
            // shares a face with the parent's box, the parent's box is rebuilt as the union of all
            // the parent's direct children.
            DRARINIXTreeNode parentNode;
            if (Parent != null)
            {
                parentNode = Parent as DRARINIXTreeNode;
            }
            else
            {
                return; //as the parent is null
            }

            Box3D parentBBox = parentNode.GetNodeBoundingBox();
            bool isBoxCompletelyInside = false;
            if (parentNode != null)
            {
                // A box with no face touching the parent's cannot have been defining the parent's
                // extent, so the rebuild below is skipped.
                isBoxCompletelyInside = IsCompletelyInside(GetNodeBoundingBox(), parentBBox);
            }

            // When the rebuild is skipped, the parent and its ancestors keep their current boxes.
            if (isBoxCompletelyInside == false) //it is not completely inside, means has not sibled who are larger.
            {
                Box3D newParentBBox = parentBBox;
                newParentBBox.Initialize();

                // Uses the file ancestor's direct children, which can include folders, so the
                // rebuild depends on those children's boxes already being up to date. Every child
                // must be a DRARINIXTreeNode.
                for (int iIndex = 0; iIndex < parentNode.Nodes.Count; ++iIndex)
                {
                    Box3D childNodesBox = (parentNode.Nodes[iIndex] as DRARINIXTreeNode).GetNodeBoundingBox();
                    if (childNodesBox.xmin < newParentBBox.xmin)
                    {
                        newParentBBox.xmin = childNodesBox.xmin;
                    }
                    if (childNodesBox.ymin < newParentBBox.ymin)
                    {
                        newParentBBox.ymin = childNodesBox.ymin;
                    }
                    if (childNodesBox.zmin < newParentBBox.zmin)
                    {
                        newParentBBox.zmin = childNodesBox.zmin;
                    }
                    if (childNodesBox.xmax > newParentBBox.xmax)
                    {
                        newParentBBox.xmax = childNodesBox.xmax;
                    }
                    if (childNodesBox.ymax > newParentBBox.ymax)
                    {
                        newParentBBox.ymax = childNodesBox.ymax;
                    }
                    if (childNodesBox.zmax > newParentBBox.zmax)
                    {
                        newParentBBox.zmax = childNodesBox.zmax;
                    }

                }
                // After the parent's box is replaced, UpdateTreeBoundingBox is called on the
                // parent, which compares it with its own file ancestor and can trigger another
                // grow or shrink step higher up.
                parentNode.SetNodeBoundingBox(newParentBBox);
                parentNode.UpdateTreeBoundingBox();
            }
        }

        /// <summary>
        /// Update Tree BoundingBox
        /// Parent node only update the boundingbox if any of the sibling has added anything
        /// </summary>
        public void UpdateTreeBoundingBox()
        {
            // Entry point after this node's box has changed. It compares the box with the nearest
            // file ancestor's box and runs a grow pass, a shrink pass or both. Nodes without a
            // file ancestor return immediately.
            DRARINIXTreeNode parentNode;
            if (Parent != null)
            {
                parentNode = Parent as DRARINIXTreeNode;
            }
            else
            {
                return;
            }

            Box3D nodeBBox = GetNodeBoundingBox();
            Box3D parentBBox = parentNode.GetNodeBoundingBox();

            // Both flags are computed against the same parent box before either pass changes it,
            // so an edit that both grows and shrinks the box runs both passes in that order.
            bool isBoxReduced = IsBoxReduced(parentBBox);
            bool isBoxIncreased = IsBoxIncreased(parentBBox);

                // Growing runs first. The shrink pass then rebuilds from the children, which also
                // covers the newly grown face.
                if (isBoxIncreased)
                {
                    IncreaseTreeBox();
                }
                if (isBoxReduced)
                {
                    DecreaseTreeBox();
                }
        }

        /// <summary>
        /// Updates the bounding box.
        /// </summary>
        /// <param name="entityBBox">The entity B box.</param>
        public void UpdateBoundingBox(Box3D entityBBox)
        {
            // Unions entityBBox into this node's box face by face, stores it, then passes the
            // merged box to a file parent's UpdateBoundingBox. That repeats the union up each file
            // ancestor. Example: box x [0,5] with entity x [-2,3] gives x [-2,5].
            Box3D box = GetNodeBoundingBox();
            if (entityBBox.xmin < box.xmin)
            {
                box.xmin = entityBBox.xmin;
            }
            if (entityBBox.ymin < box.ymin)
            {
                box.ymin = entityBBox.ymin;
            }
            if (entityBBox.zmin < box.zmin)
            {
                box.zmin = entityBBox.zmin;
            }
            if (entityBBox.xmax > box.xmax)
            {
                box.xmax = entityBBox.xmax;
            }
            if (entityBBox.ymax > box.ymax)
            {
                box.ymax = entityBBox.ymax;
            }
            if (entityBBox.zmax > box.zmax)
            {
                box.zmax = entityBBox.zmax;
            }
            SetNodeBoundingBox(box);

            // The is-check already fails for null. Only a file ancestor found through the hidden
            // Parent is updated, so intermediate folders keep their own boxes.
            if (Parent != null && Parent is FileItemNode)
            {
                (Parent as FileItemNode).UpdateBoundingBox(box);
            }
        }

        /// <summary>
        /// Updates the bounding box with the specified point.
        /// </summary>
        public void UpdateBoundingBox(double[] point)
        {
            // Expands the box to include one point given as x, y, z in indices 0 to 2, so the
            // array needs at least three elements. It writes the field directly, so
            // SetNodeBoundingBox overrides are not called and no ancestor is updated.
            if (m_BoundingBox.xmin > point[0])
            {
                m_BoundingBox.xmin = point[0];
            }
            if (m_BoundingBox.xmax < point[0])
            {
                m_BoundingBox.xmax = point[0];
            }
            if (m_BoundingBox.ymin > point[1])
            {
                m_BoundingBox.ymin = point[1];
            }
            if (m_BoundingBox.ymax < point[1])
            {
                m_BoundingBox.ymax = point[1];
            }
            if (m_BoundingBox.zmin > point[2])
            {
                m_BoundingBox.zmin = point[2];
            }
            if (m_BoundingBox.zmax < point[2])
            {
                m_BoundingBox.zmax = point[2];
            }
        }

        /// <summary>
        /// Flattens a 4x4 matrix row by row into 16 space-separated values with no trailing space.
        /// Example: the identity gives "1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1". Values use
        /// double.ToString with the current culture, so the decimal separator depends on it.
        /// </summary>
        public string GetStringForTransMatrixArray(double[,] trans)
        {
            string transString = "";
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // The last element, at row 3 and column 3, gets no trailing separator.
                    if (i == 3 && j == 3)
                    {
                        transString = transString + trans[i, j].ToString();

                    }
                    else
                    {
                        transString = transString + trans[i, j].ToString() + " ";
                    }
                }
            }

            return transString;
        }

        /// <summary>
        /// Determines whether [is tessellation document] [the specified l_ file item node].
        /// </summary>
        /// <resul</param>
        /// <result>
        ///   <c>true</c> if [is tessellation document] [the specified l_ file item node]; otherwise, <c>false</c>.
        /// </result>
        public static bool IsTesselationDocument(DRARINIXTreeNode l_FileItemNode)
        {
            // Searches the subtree depth-first through FILE and FOLDER children and returns true
            // on the first POINT, LINE or CURVE node it meets. Drawing, view and sheet branches,
            // and every other type, are skipped without being searched.
            bool actualTesselation = false;
            for (int i = 0; i < l_FileItemNode.Nodes.Count; i++)
            {
                DRARINIXTreeNode ccetreenode = l_FileItemNode.Nodes[i] as DRARINIXTreeNode;

                UnifiedInterop.NODETYPE nodeType = ccetreenode.GetNodeType();

                switch (nodeType)
                {
                    // continue skips both the recursion and the rest of the loop body for these
                    // types.
                    case UnifiedInterop.NODETYPE.TYPE_DRAWING:
                        continue;

                    case UnifiedInterop.NODETYPE.TYPE_VIEW:
                        continue;

                    case UnifiedInterop.NODETYPE.TYPE_SHEET:
                        continue;

                    // break only leaves the switch, so FILE and FOLDER children fall through to
                    // the recursive call below.
                    case UnifiedInterop.NODETYPE.TYPE_FILE:
                        break;
                    // Finding any one of these three types ends the whole search at once with
                    // true.
                    case UnifiedInterop.NODETYPE.TYPE_POINT:
                        //Point is the part of assembly not tess.
                        actualTesselation = true;
                        return actualTesselation;
                    case UnifiedInterop.NODETYPE.TYPE_LINE:
                        //Line is the part of assembly not tess.
                        actualTesselation = true;
                        return actualTesselation;
                    case UnifiedInterop.NODETYPE.TYPE_CURVE:
                        actualTesselation = true;
                        return actualTesselation;
                    case UnifiedInterop.NODETYPE.TYPE_FOLDER:
                        break;

                    default:
                        continue;
                }

                // A child subtree that finds nothing lets the loop continue with the next sibling.
                actualTesselation = IsTesselationDocument(ccetreenode);
                if (actualTesselation)
                {
                    return actualTesselation;
                }
            }

            return actualTesselation;
        }

        public static void GetTessNodeFaceGlList(DRARINIXTreeNode l_FileItemNode)
        {
            // Renders every POINT, LINE and CURVE node beneath the given node, descending through
            // FILE and FOLDER children. It must run while an OpenGL display list is open, as
            // GetTessDocComBineGlFaces arranges. Nodes of those three types must be
            // TesselationItemNode instances.
            for (int i = 0; i < l_FileItemNode.Nodes.Count; i++)
            {
                DRARINIXTreeNode ccetreenode = l_FileItemNode.Nodes[i] as DRARINIXTreeNode;
                double[] glTransformation = null;
                //If Root Node that is always FileItem Node, is visible trasformation has to be measured...
                //For others Root-SHEET, DRWING TransForm=Identity Not need of this.
                if (ccetreenode.Parent != null && ccetreenode.Parent is FileItemNode)
                {
                    // The transform is built only for children that have a file ancestor; other
                    // children keep a null array, which is what gets passed to
                    // SetGLTransformationMatrix for them.
                    glTransformation = new double[16];
                    ccetreenode.GetTransformationCum(ref glTransformation);
                }

                UnifiedInterop.NODETYPE nodeType = ccetreenode.GetNodeType();

                switch (nodeType)
                {
                    case UnifiedInterop.NODETYPE.TYPE_DRAWING:
                        continue;

                    case UnifiedInterop.NODETYPE.TYPE_VIEW:
                        continue;

                    case UnifiedInterop.NODETYPE.TYPE_SHEET:
                        continue;

                    case UnifiedInterop.NODETYPE.TYPE_FILE:
                        break;
                    // Each renderable child is drawn between setting its cumulative transform and
                    // calling SetGLCurrentMatrix, so one child's matrix does not carry over to the
                    // next.
                    case UnifiedInterop.NODETYPE.TYPE_POINT:
                    case UnifiedInterop.NODETYPE.TYPE_LINE:
                    case UnifiedInterop.NODETYPE.TYPE_CURVE:
                        TesselationItemNode tessNode = l_FileItemNode.Nodes[i] as TesselationItemNode;
                        GlUtility.SetGLTransformationMatrix(glTransformation);
                        tessNode.RenderAllTesselationFace(0, null);
                        GlUtility.SetGLCurrentMatrix();
                        continue;
                    case UnifiedInterop.NODETYPE.TYPE_FOLDER:
                        break;

                    default:
                        continue;
                }

                // Only FILE and FOLDER children reach this point, because every other case
                // continues above.
                GetTessNodeFaceGlList((DRARINIXTreeNode)l_FileItemNode.Nodes[i]);
            }
        }

        public static uint GetTessDocComBineGlFaces(DRARINIXTreeNode fileNode)
        {
            // Gets a new unique tag, opens a display list with that tag, records all point, line
            // and curve faces under fileNode, and closes the list. The tag is returned so the
            // caller can replay or delete the list. The open, render, close order is required
            // because gl.EndList closes the list that CreateNewList opened.
            uint uIsuTag = (uint)UniqueIDGenerator.GetUniqueTag();
            GlUtility.CreateNewList(uIsuTag);
            GetTessNodeFaceGlList(fileNode);
            gl.EndList();
            return uIsuTag;
        }

        #region "ITreeNode Interface methods"

        /// <summary>
        /// Gets the XML node.
        /// </summary>
        /// <resul</returns>
        public XmlNode GetMetaDataNode()
        {
            // Delegates to the data object, so OriginalDataObject must be set.
            return OriginalDataObject.GetMetaDataNode();
        }

        /// <summary>
        /// Gets the name of the native CAD.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        /// <resul</returns>
        public string GetNativeCADName(DRARINIXTreeNode treeNode)
        {
            // Returns the native CAD name of treeNode, or null when none is found. The Parent
            // check looks at this node rather than treeNode. Types not listed here, such as sheet,
            // model, surface and folder, always give null.
            string pStrOut = null;
            UnifiedInterop.UNITS pIn = UnifiedInterop.UNITS.UNIT_UNDEFINED;
            UnifiedInterop.VALUE_TYPE pPropType_in = UnifiedInterop.VALUE_TYPE.TYPE_STRING;
            switch (treeNode.GetNodeType())
            {
                case UnifiedInterop.NODETYPE.TYPE_FILE:
                    FileItemNode fileNode = treeNode as FileItemNode;
                    // File nodes read the name as an instance property of the FileItemNode rather
                    // than from the data object.
                    if (Parent != null)
                    {
                        fileNode.GetInstanceProperty(UnifiedInterop.PROPERTY.PROPERTY_NATIVE_CAD_NAME, out pStrOut, out pIn, out pPropType_in);
                    }
                    break;

                case UnifiedInterop.NODETYPE.TYPE_DRAWING:
                case UnifiedInterop.NODETYPE.TYPE_VIEW:
                case UnifiedInterop.NODETYPE.TYPE_MATERIALS:
                case UnifiedInterop.NODETYPE.TYPE_PMI:
                case UnifiedInterop.NODETYPE.TYPE_POINT:
                case UnifiedInterop.NODETYPE.TYPE_LINE:
                case UnifiedInterop.NODETYPE.TYPE_CURVE:
                case UnifiedInterop.NODETYPE.TYPE_FACE:
                case UnifiedInterop.NODETYPE.TYPE_METADATA:
                    StringCollection propValue = null;
                    if (Parent != null)
                    {
                        treeNode.OriginalDataObject.GetPropertyData(UnifiedInterop.PROPERTY.PROPERTY_NATIVE_CAD_NAME,
                                                                      ref propValue, ref pPropType_in);
                    }
                    // Only a non-empty first value is accepted; otherwise pStrOut stays null.
                    if (propValue != null && !String.IsNullOrEmpty(propValue[0]))
                    {
                        pStrOut = propValue[0];
                    }
                    break;
            }
            return pStrOut;
        }

        /// <summary>
        /// Adds the internal property.
        /// </summary>
        /// <resul<param name="property">The property.</param>
        /// <param name="value">The value.</param>
        /// <param name="1nit_in">The 1nit_in.</param>
        /// <param name="ValueType">Type of the value.</param>
        public void AddInternalProperty(UnifiedInterop.PROPERTY property, string value,
                                          UnifiedInterop.UNITS Unit_in = UnifiedInterop.UNITS.UNIT_NONE, UnifiedInterop.VALUE_TYPE ValueType = UnifiedInterop.VALUE_TYPE.TYPE_STRING)
        {
            // The enum is converted to its display name once through PROPERTY_STR. An enum with no
            // mapping produces an empty name. Node types not listed below, such as TYPE_MODEL,
            // store nothing.
            string propertyName = PROPERTY_STR.GetPropertyStr(property);
            switch (GetNodeType())
            {
                case UnifiedInterop.NODETYPE.TYPE_FILE:
                    // File nodes never store a null value; null is replaced with the literal "Not
                    // Set" before anything else runs.
                    if (value == null) { value = "Not Set"; }
                    // For a Location property, the location node is created on the FileItemObject
                    // before the property itself is added, with the same value. This requires the
                    // data object to be a FileItemObject.
                    if (propertyName == PROPERTY_STR.GetPropertyStr(UnifiedInterop.PROPERTY.PROPERTY_LOCATION))
                    {
                        (OriginalDataObject as FileItemObject).CreateLocationNode(value);
                    }
                    OriginalDataObject.AddProperty(false, propertyName, value, ValueType);
                    break;
                case UnifiedInterop.NODETYPE.TYPE_DRAWING:
                case UnifiedInterop.NODETYPE.TYPE_VIEW:
                case UnifiedInterop.NODETYPE.TYPE_SHEET:
                case UnifiedInterop.NODETYPE.TYPE_MATERIALS:
                case UnifiedInterop.NODETYPE.TYPE_PMI:
                case UnifiedInterop.NODETYPE.TYPE_POINT:
                case UnifiedInterop.NODETYPE.TYPE_LINE:
                case UnifiedInterop.NODETYPE.TYPE_CURVE:
                case UnifiedInterop.NODETYPE.TYPE_SURFACE:
                case UnifiedInterop.NODETYPE.TYPE_FACE:
                case UnifiedInterop.NODETYPE.TYPE_METADATA:
                case UnifiedInterop.NODETYPE.TYPE_FOLDER:
                    // Non-file nodes store the value unchanged, null included, with the same false
                    // flag used for file nodes.
                    OriginalDataObject.AddProperty(false, propertyName, value, ValueType);
                    break;
            }
        }


        /// <summary>
        /// Adds the internal property.
        /// </summary>
        /// <resul<param name="property">The property.</param>
        /// <param name="value">The value.</param>
        /// <param name="1nit_in">The 1nit_in.</param>
        /// <param name="ValueType">Type of the value.</param>
        public unsafe void AddInternalProperty(UnifiedInterop.PROPERTY property, sbyte* value,
                                            UnifiedInterop.UNITS Unit_in, UnifiedInterop.VALUE_TYPE ValueType)
        {
            // Decodes the native UTF-8 string and hands it to the string overload, so both paths
            // apply the same per-type rules.
            string valueString = GeneralUtility.GetStringFromUTF8EncodedBytes(value);
            AddInternalProperty(property, valueString, Unit_in, ValueType);
            valueString = null;
        }

        /// <summary>
        /// Gets the properties count.
        /// </summary>
        /// <resul</returns>
        public int GetPropertiesCount()
        {
            // Counts the values the data object holds through GetValuesCount; GetPropertyAt reads
            // them by index in the range 0 to count - 1.
            return (this as ITreeNodeInterface).OriginalDataObject.GetValuesCount();
        }

        /// <summary>
        /// Gets the property at.
        /// </summary>
        /// <resul<param name="PropertyAt">The PropertyAt index.</param>
        /// <param name="PropertyNames_out">The Property names_out.</param>
        /// <param name="PropertyValue_out">The Property value_out.</param>
        /// <param name="PropertyValuesUnit_out">The Property values unit_out.</param>
        /// <param name="PropertyValuesType_out">The Property values type_out.</param>
        public void GetPropertyAt(int PropertyAt, out string PropertyNames_out, out string PropertyValue_out,
                                   out UnifiedInterop.UNITS PropertyValuesUnit_out, out UnifiedInterop.VALUE_TYPE PropertyValuesType_out)
        {
            (this as ITreeNodeInterface).OriginalDataObject.GetValuesAt(PropertyAt,
                                                                    out PropertyNames_out, out PropertyValue_out, out PropertyValuesType_out);
            // The data object's GetValuesAt supplies no unit, so the unit out parameter is always
            // UNIT_UNDEFINED.
            PropertyValuesUnit_out = UnifiedInterop.UNITS.UNIT_UNDEFINED;
        }

        /// <summary>
        /// Adds the meta property.
        /// </summary>
        /// <resul<param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <param name="1nit_in">The 1nit_in.</param>
        /// <param name="ValueType">Type of the value.</param>
        public void AddMetaProperty(string key, string value,
                                       UnifiedInterop.UNITS Unit_in, UnifiedInterop.VALUE_TYPE ValueType)
        {
            // Stores a key and value with the true flag, unlike AddInternalProperty, which passes
            // false. Folder, model and any other unlisted types store nothing.
            switch (GetNodeType())
            {
                case UnifiedInterop.NODETYPE.TYPE_FILE:
                    // On file nodes only, a key equal to "created_by" in any letter case is
                    // renamed "CreatedBy", which matches the name PROPERTY_STR gives
                    // PROPERTY_CREATEDBY.
                    if (key.ToLower().Equals("created_by"))
                    {
                        key = "CreatedBy";
                    }
                    OriginalDataObject.AddProperty(true, key, value, ValueType);
                    break;
                case UnifiedInterop.NODETYPE.TYPE_DRAWING:
                case UnifiedInterop.NODETYPE.TYPE_VIEW:
                case UnifiedInterop.NODETYPE.TYPE_SHEET:
                case UnifiedInterop.NODETYPE.TYPE_MATERIALS:
                case UnifiedInterop.NODETYPE.TYPE_PMI:
                case UnifiedInterop.NODETYPE.TYPE_POINT:
                case UnifiedInterop.NODETYPE.TYPE_LINE:
                case UnifiedInterop.NODETYPE.TYPE_CURVE:
                case UnifiedInterop.NODETYPE.TYPE_SURFACE:
                case UnifiedInterop.NODETYPE.TYPE_FACE:
                case UnifiedInterop.NODETYPE.TYPE_METADATA:
                    // Keys on non-file nodes are stored exactly as given, with no renaming.
                    OriginalDataObject.AddProperty(true, key, value, ValueType);
                    break;
            }
        }

        /// <summary>
        /// Adds the meta property.
        /// </summary>
        /// <resul<param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <param name="1nit_in">The 1nit_in.</param>
        /// <param name="ValueType">Type of the value.</param>
        public unsafe void AddMetaProperty(sbyte* key, sbyte* value,
                                        UnifiedInterop.UNITS Unit_in, UnifiedInterop.VALUE_TYPE ValueType)
        {
            // Both the key and the value are decoded from UTF-8 before delegating, so the
            // created_by rename also applies to native callers.
            string keyString = GeneralUtility.GetStringFromUTF8EncodedBytes(key);
            string valString = GeneralUtility.GetStringFromUTF8EncodedBytes(value);

            AddMetaProperty(keyString, valString, Unit_in, ValueType);
            keyString = null;
            valString = null;
        }

        /// <summary>
        /// Gets the general properties count.
        /// </summary>
        /// <resul</returns>
        public int GetGeneralPropertiesCount()
        {
            // Counts the data object's internal properties. GetGeneralPropertyAt indexes the same
            // set.
            return (this as ITreeNodeInterface).OriginalDataObject.GetInternalPropertiesCount();
        }

        /// <summary>
        /// Gets the general property at.
        /// </summary>
        /// <resul<param name="PropertyAt">The PropertyAt index.</param>
        /// <param name="PropertyName_out">The Property name_out.</param>
        /// <param name="PropertyValue_out">The Property value_out.</param>
        /// <param name="PropertyValueUnit_out">The Property value unit_out.</param>
        /// <param name="PropertyValueType_out">The Property value type_out.</param>
        public void GetGeneralPropertyAt(int PropertyAt, out string PropertyName_out, out string PropertyValue_out,
                                      out UnifiedInterop.UNITS PropertyValueUnit_out, out UnifiedInterop.VALUE_TYPE PropertyValueType_out)
        {
            (this as ITreeNodeInterface).OriginalDataObject.GetInternalPropertyAt(PropertyAt, out PropertyName_out,
                                                                              out PropertyValue_out, out PropertyValueType_out);
            // As with GetPropertyAt, no unit is supplied, so UNIT_UNDEFINED is always returned.
            PropertyValueUnit_out = UnifiedInterop.UNITS.UNIT_UNDEFINED;
        }

        /// <summary>
        /// Gets the new node.
        /// </summary>
        /// <resul<param name="iNodeType">Type of the i node.</param>
        /// <param name="pszNodeName">Name of the psz node.</param>
        /// <param name="IsProcessed">The is processed.</param>
        /// <resul</returns>
        public UnifiedInterop.ITreeNode GetNewNode(UnifiedInterop.NODETYPE NodeType, string NodeName, ref bool IsProcessed)
        {
            return null;
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <resul<param name="boundingBox">The bounding box.</param>
        public void GetBoundingBox(ref UnifiedInterop.BoundingBox boundingBox)
        {
            // Copies the six extents of the stored box into the interop structure field by field.
            // The upper and lower case names differ between the two box types.
            boundingBox.XMax = m_BoundingBox.xmax;
            boundingBox.XMin = m_BoundingBox.xmin;
            boundingBox.YMax = m_BoundingBox.ymax;
            boundingBox.YMin = m_BoundingBox.ymin;
            boundingBox.ZMax = m_BoundingBox.zmax;
            boundingBox.ZMin = m_BoundingBox.zmin;
        }

        /// <summary>
        /// Puts the child item.
        /// </summary>
        /// <resul<param name="pVal">The pVal.</param>
        public void put_ChildItem(ref UnifiedInterop.ITreeNode pVal)
        {
            // Check if the node type exists, so that only to that level it can be added.
            switch (pVal.GetNodeType())
            {
                // Only the listed node types are attached as children. Any other type is silently
                // not added, though the PMI check below still runs. pVal must be an UltraTreeNode
                // for the cast to succeed.
                case UnifiedInterop.NODETYPE.TYPE_FILE:
                case UnifiedInterop.NODETYPE.TYPE_DRAWING:
                case UnifiedInterop.NODETYPE.TYPE_MODEL:
                case UnifiedInterop.NODETYPE.TYPE_VIEW:
                case UnifiedInterop.NODETYPE.TYPE_SHEET:
                case UnifiedInterop.NODETYPE.TYPE_MATERIALS:
                case UnifiedInterop.NODETYPE.TYPE_PMI:
                case UnifiedInterop.NODETYPE.TYPE_POINT:
                case UnifiedInterop.NODETYPE.TYPE_LINE:
                case UnifiedInterop.NODETYPE.TYPE_CURVE:
                case UnifiedInterop.NODETYPE.TYPE_SURFACE:
                case UnifiedInterop.NODETYPE.TYPE_FACE:
                case UnifiedInterop.NODETYPE.TYPE_METADATA:
                case UnifiedInterop.NODETYPE.TYPE_FOLDER:
                    // Adding here makes the child's real parent this node, which the hidden Parent
                    // property and the box propagation then rely on.
                    this.Nodes.Add((UltraTreeNode)pVal);
                    break;

            }

            // PMI nodes must be PMIItemNode. Those with the persistent-notes subtype are added but
            // hidden in the tree through Infragistics' Visible property, which is separate from
            // the ISVISIBILE flag.
            if (pVal.GetNodeType() == UnifiedInterop.NODETYPE.TYPE_PMI)
            {
                UnifiedInterop.ESDATASUBTYPE subType = (pVal as PMIItemNode).GetEsDataSubType();
                switch (subType)
                {
                    case UnifiedInterop.ESDATASUBTYPE.ESD_PMI_PERSISTENT_NOTES:
                        (pVal as DRARINIXTreeNode).Visible = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the number of child nodes.
        /// </summary>
        /// <resul</result>
        public int GetChildCount()
        {
            return this.Nodes.Count;
        }

        /// <summary>
        /// Gets the child node at the specified index.
        /// </summary>
        /// <resul</result>
        public UnifiedInterop.ITreeNode GetChild(int index)
        {
            // Returns null when the child at index is not a UnifiedInterop.ITreeNode. An index
            // outside 0 to Nodes.Count - 1 throws from the collection.
            return this.Nodes[index] as UnifiedInterop.ITreeNode;
        }

        /// <summary>
        /// Returns ITreeTable NodeType
        /// </summary>
        /// <resul</result>
        public UnifiedInterop.NODETYPE GetNodeType()
        {
            // Dispatches through the UnifiedInterop.ITreeNode interface, so the result comes from
            // whichever implementation of that interface the runtime type maps to. All the type
            // switches in this class depend on it.
            UnifiedInterop.ITreeNode node = this as UnifiedInterop.ITreeNode;
            return node.GetNodeType();
        }

        /// <summary>
        /// Returns ESDataObject info
        /// </summary>
        /// <resul</result>
        public INodeDataObject GetNodeObject()
        {
            // Gives the same object as OriginalDataObject, seen as INodeDataObject, or null if it
            // does not implement that interface.
            return (this as ITreeNodeInterface).OriginalDataObject as INodeDataObject;
        }

        /// <summary>
        /// Returns VALUES IF ITEM IS VISIBLE(1) OR NOT(0)
        /// </summary>
        /// <resul</result>
        public short IsVisible()
        {
            // Returns -1 for visible and 0 for hidden, as stored by ISVISIBILE; it never returns
            // 1.
            return this.ISVISIBILE;
        }

        /// <summary>
        /// Sets VALUES IF ITEM IS VISIBLE(1) OR NOT(0)
        /// </summary>
        /// <resul<param name="IsVisible">The is visible.</param>
        public void SetVisible(short IsVisible)
        {
            // Any nonzero argument counts as visible and 0 as hidden, and the node text color
            // changes to match.
            this.ISVISIBILE = IsVisible;
        }

        /// <summary>
        /// Returns TRUE IF ITEM IS BLANK(TRUE) OR NOT(FALSE)
        /// </summary>
        /// <resul</result>
        public short IsBlank()
        {
            // Goes through the virtual GetNodeBlankStatus, so base nodes always report 0.
            return this.ISBLANK;
        }

        /// <summary>
        /// Sets VALUES IF ITEM IS BLANK(TRUE) OR NOT(FALSE)
        /// </summary>
        /// <resul<param name="Blank">if set to <c>true</c> [blank].</param>
        public void SetBlank(short Blank)
        {
            // Goes through the virtual UpdateBlankStatusInXML, which does nothing in the base
            // node.
            this.ISBLANK = Blank;
        }


        /// <summary>
        /// Sets the source ID.
        /// </summary>
        /// <resul<param name="utf8Bytes_in">The utf8Bytes_in.</param>
        public unsafe void SetSourceID(sbyte* utf8Bytes_in)
        {
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <resul</returns>
        public UnifiedInterop.ITreeNode GetParent()
        {
            // Uses the real tree parent, not the file-seeking Parent, and returns null for a root
            // node or for a parent that is not a UnifiedInterop.ITreeNode.
            UnifiedInterop.ITreeNode pval = null;
            if (OriginalParent != null)
            {
                pval = OriginalParent as UnifiedInterop.ITreeNode;
            }

            return pval;
        }

        /// <summary>
        /// Checks if there is any override present.
        /// </summary>
        /// <resul</returns>
        public short IsOverridePresent()
        {
            // Returns -1 after a Hidden override has been applied to this node, an ancestor or a
            // descendant, and 0 after the flags were cleared by a show. Before either update it is
            // the field's default of 0.
            return isOverridePresent;
        }

        /// <summary>
        /// Maps the base geom id with instance geom id.
        /// </summary>
        /// <resul<param name="GlFaceID">The gl face ID.</param>
        /// <resul</returns>
        public int GetEquivalentGeomID(uint GlFaceID)
        {
            // Returns the face id unchanged as an int. In an unchecked context, values above
            // int.MaxValue wrap; for example, 4294967295 becomes -1.
            return (int)GlFaceID;
        }

        /// <summary>
        /// Gets the transformation cum.
        /// </summary>
        /// <resul</returns>
        public double[,] GetTransformation_Cum()
        {
            // Asks the nearest file ancestor for the cumulative transform. Nodes without a file
            // ancestor get null, which GetTransformationCum replaces with the identity.
            if (Parent is FileItemNode)
            {
                return (Parent as FileItemNode).GetTransformation_Cum();
            }
            return null;
        }

        /// <summary>
        /// Gets the transformation cum.
        /// </summary>
        /// <resul<param name="glTransformation">The gl transformation.</param>
        public void GetTransformationCum(ref double[] glTransformation)
        {
            // Produces the 16-element array in OpenGL's column-major order from the row-major 4x4
            // cumulative transform.
            double[,] transMat = GetTransformation_Cum();
            if (transMat == null)
            {
                // Builds the 4x4 identity when no cumulative transform exists, so rendering
                // proceeds untransformed.
                transMat = new double[4, 4];
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        transMat[i, j] = i == j ? 1.0 : 0.0;
                    }
                }
            }

            // A null array, or one whose length is not 16, is replaced by a new array. Because the
            // parameter is by ref, the caller receives the new array.
            if (glTransformation == null || glTransformation.Length != 16)
            {
                glTransformation = null;
                glTransformation = new double[16];
            }

            // Writing transMat[j, i] at position i*4 + j transposes the matrix. Example: a
            // translation of 5 in transMat[0,3] lands at index 12, where OpenGL expects the x
            // translation.
            int cnt = 0;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    glTransformation[cnt++] = transMat[j, i];
                }
            }
            transMat = null;
        }

        /// <summary>
        /// Adds the picked data to list.
        /// </summary>
        /// <resul<param name="pickFilter">The pick filter.</param>
        /// <param name="Entiy_PointTable">The Entiy_ point table.</param>
        /// <param name="EntityInterSecPoint">The Entity inter sec point.</param>
        /// <param name="IsSelectOther">if set to <c>true</c> [is select other].</param>
        public void AddPickedDataToList(int First, int pickFilter,  ref HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            // Keys the entry with a Pair of the caller's index and this node, mapped to the
            // intersection point. HybridDictionary.Add throws if an equal key is already present.
            Entiy_PointTable.Add(new Pair(First, this),EntityInterSecPoint);
        }

        protected void AddFileItemNodes(ref HybridDictionary pickEnts, DRARINIXTreeNode m_MouseOnNode, object Intersect)
        {
            // Walks up the file ancestors through the hidden Parent, adding each one keyed as
            // Pair(-1, ancestor) with the same intersection object, until a node has no file
            // parent.
            if (m_MouseOnNode.Parent != null)
            {
                pickEnts.Add(new Pair(-1, m_MouseOnNode.Parent), Intersect);
                AddFileItemNodes(ref pickEnts, m_MouseOnNode.Parent as DRARINIXTreeNode, Intersect);
            }
        }

        public bool GetOverridenPropertyValue(UnifiedInterop.PROPERTY propertyType, ref string propertyValue)
        {
            // Looks for an override recorded on the root file node whose path id equals this
            // node's unique reference and whose property matches. RootNode must be a FileItemNode.
            string nodeRef = GetUniqueRef();
            bool isPropertyOverriden = false;

            // Overrides for the whole tree are kept on the root file node's data object and
            // scanned linearly, so the cost grows with the number of overrides.
            FileItemNode rootNode = RootNode as FileItemNode;
            EsDataObject rootEsDataObject = rootNode.GetEsDataObject();
            int count = rootEsDataObject.GetOverridesCount();
            for (int index = 0; index < count; ++index)
            {
                string pathId = String.Empty;
                string dataId = String.Empty;
                UnifiedInterop.PROPERTY propertyName = UnifiedInterop.PROPERTY.DRARINIX_UNKNOWN;
                string value = null;
                UnifiedInterop.UNITS unit = UnifiedInterop.UNITS.DRARINIX_UNDEFINED;
                UnifiedInterop.VALUE_TYPE valueType = UnifiedInterop.VALUE_TYPE.UNKNOWN_TYPE;
                rootEsDataObject.GetOverrideAt(index, out pathId, out dataId, out propertyName, out value, out unit, out valueType);

                // The first match wins and stops the scan. When nothing matches, propertyValue is
                // left as the caller passed it and false is returned. The dataId output is not
                // used.
                if ((nodeRef == pathId) && (propertyName == propertyType))
                {
                    propertyValue = value;
                    isPropertyOverriden = true;
                    break;
                }
            }

            return isPropertyOverriden;
        }

        /// <summary>
        /// Gets the unique reference.
        /// For instance referencing, it returns FileItemID.Original node ID.Instance node ID
        /// For Base referencing it returns FileItemID.Node ID
        /// </summary>
        /// <resul</returns>
        public string GetUniqueRef()
        {
            // Builds the key under which overrides are stored. A file node uses its own path id
            // relative to the root file node; any other node uses its nearest file ancestor's path
            // id followed by "." and its TAG. Example: ancestor path "A" and TAG "17" give "A.17".
            bool activeAssemblyFile = false;
            FileItemNode fileNode = this as FileItemNode;
            if (fileNode == null)
            {
                // A non-file node with no file ancestor leaves fileNode null, and the path lookup
                // below requires one.
                fileNode = Parent as FileItemNode;
                activeAssemblyFile = true;
            }

            FileItemNode rootFileNode = RootNode as FileItemNode;
            string uniqueRef = fileNode.GetFileItemPathID(rootFileNode);
            if(activeAssemblyFile)
            {
                // Only non-file nodes get the TAG suffix, so a file node and its own entities
                // never share a reference.
                uniqueRef = uniqueRef + "." + TAG;
            }
           
            return uniqueRef;
        }
        #endregion

        public string GetNodeId()
        {
            // Same identifier as TAG: the FileItemNode tag for file nodes, the data object's id
            // for DRARINIXDataObjects, and empty otherwise.
            return TAG;
        }


        public bool RenderTransparentEntities(DRARINIX.EnSuiteUIUtility.ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID)
        {
            // The base node draws nothing and reports success; renderable node types are expected
            // to override this.
            return true;
        }

        public bool HasTransparency
        {
            // Base nodes never report transparency, so transparent rendering passes can skip them.
            get { return false; }
        }

        private void ShowOrHideEntity(DRARINIXTreeNode node, bool isVisible)
        {
            // Applies the visibility state to the node and then, depth-first, to every descendant.
            // The state is set only on the listed types; sheet, model and folder nodes keep their
            // own flag but their children are still visited. Every child must be a
            // DRARINIXTreeNode for the foreach cast.
            DRARINIXTreeNode child = node;

            UnifiedInterop.NODETYPE nodeType = child.GetNodeType();
            switch (nodeType)
            {
                case UnifiedInterop.NODETYPE.TYPE_FILE:
                case UnifiedInterop.NODETYPE.TYPE_DRAWING:
                case UnifiedInterop.NODETYPE.TYPE_VIEW:
                case UnifiedInterop.NODETYPE.TYPE_MATERIALS:
                case UnifiedInterop.NODETYPE.TYPE_PMI:
                case UnifiedInterop.NODETYPE.TYPE_POINT:
                case UnifiedInterop.NODETYPE.TYPE_LINE:
                case UnifiedInterop.NODETYPE.TYPE_CURVE:
                case UnifiedInterop.NODETYPE.TYPE_SURFACE:
                case UnifiedInterop.NODETYPE.TYPE_FACE:
                case UnifiedInterop.NODETYPE.TYPE_METADATA:
                    // Setting ISVISIBILE also recolors the node text gray or black.
                    child.ISVISIBILE = isVisible == true ? (short)-1 : (short)0;
                    break;
            }

            FileItemNode rootNode = RootNode as FileItemNode;

            // Each descendant file node loses any Visibility override on the root. This lets the
            // state just applied to the subtree replace earlier per-file overrides.
            foreach (DRARINIXTreeNode treeNode in node.Nodes)
            {
                FileItemNode fileNode = treeNode as FileItemNode;
                if (fileNode != null)
                {
                    string strPropertyValue = string.Empty;
                    // Only overrides recorded for this exact file node are found, because the
                    // lookup uses that node's own unique reference.
                    bool valueExisits = fileNode.GetOverridenPropertyValue(UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY, ref strPropertyValue);
                    
                    if (valueExisits == true)
                    {
                         rootNode.RemoveOverrides(fileNode, UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY);
                    }
                }    

                // The recursion runs after the override is cleared, so overrides on nested file
                // nodes are removed before their own children are visited.
                ShowOrHideEntity(treeNode, isVisible);
            }
        }


        private void SetParentNodeVisibleState(DRARINIXTreeNode node)
        {
            // Walks up the real parents, including folders, and makes each hidden ancestor
            // visible. It stops at the first ancestor that is already visible or disabled, or at
            // the root.
            DRARINIXTreeNode parentNode = node.OriginalParent as DRARINIXTreeNode;
            if (parentNode != null && parentNode.Enabled)
            {
                // An ancestor that is already visible ends the walk, because its own ancestors
                // were handled when it became visible.
                if (parentNode.ISVISIBILE == 0)
                {
                    parentNode.ISVISIBILE = -1;

                    FileItemNode rootNode = RootNode as FileItemNode;

                    // Lists only the direct FILE children of the newly shown parent;
                    // non-recursive, and including blank or excluded nodes.
                    List<UnifiedInterop.NODETYPE> nodeTypeInList = new List<UnifiedInterop.NODETYPE>(1);
                    nodeTypeInList.Add(UnifiedInterop.NODETYPE.TYPE_FILE);

                    Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> parentNodes = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
                    parentNode.GetAllNodesOfTypes(nodeTypeInList, false, ref parentNodes);

                    foreach (KeyValuePair<DRARINIXTreeNode, UnifiedInterop.NODETYPE> item in parentNodes)
                    {
                            if (item.Key.ISVISIBILE == 0) //means not visible
                            {

                                // Each of those siblings that is still hidden gets an explicit
                                // Hidden override on the root, so its hidden state stays recorded
                                // now that its parent is marked visible.
                                rootNode.SetOverrides(item.Key as FileItemNode, UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY, "Hidden", UnifiedInterop.UNITS.UNIT_UNDEFINED,
                                   UnifiedInterop.VALUE_TYPE.TYPE_STRING);
                            }
                    }
                    
                    // The parent itself no longer needs a Visibility override once it is shown.
                    rootNode.RemoveOverrides(parentNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY); //as it is visible, it need not have an override

                    // Repeats one level higher, so showing a deep node can make every hidden
                    // ancestor up to the root visible.
                    SetParentNodeVisibleState(parentNode);
                }
            }
        }

        public void OnInvokeShowOrHideMenuItem(bool isVisible, bool writeOverridesToXML)
        {
            // Defaults to "Hidden"; the same string is written as the override value and tested
            // later to choose the show or hide path.
            string propertyValue = "Hidden";

            if (isVisible) //the menu item is there or not, is decided in advance.
            {
                propertyValue = "Visible";
            }

            FileItemNode rootNode = RootNode as FileItemNode;
            
            // With writeOverridesToXML false, the override list on the root is left as it is and
            // only the in-memory state changes.
            if (writeOverridesToXML == true)
            {
                // Showing removes this node's override instead of recording "Visible", so visible
                // is represented by the absence of an override.
                if (propertyValue == "Visible")
                {
                    rootNode.RemoveOverrides(this as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY);
                }
                else
                {
                    rootNode.SetOverrides(this as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY, propertyValue, UnifiedInterop.UNITS.UNIT_UNDEFINED, 
                        UnifiedInterop.VALUE_TYPE.TYPE_STRING);
                }
            }
            
            // The subtree's flags are applied after this node's own override is handled. This also
            // clears the overrides of descendant file nodes.
            ShowOrHideEntity(this, isVisible);

            // Part documents stop here. Ancestor visibility and override-present flags are updated
            // only for assemblies, and RootNode must be a FileItemNode.
            bool isAssembly = rootNode.IsAssembly;
            if (isAssembly)
            {
                if (isVisible)
                {
                    // Only showing propagates upward; hiding a node never hides its ancestors.
                    SetParentNodeVisibleState(this);
                }

                // Runs last so the flags reflect the overrides as they stand after the steps
                // above.
                InformParentNodesAndChildNodesAboutOverridePresence(propertyValue, rootNode);
            } //not an assembly means a part document, so no need to update the visibility status to proper place in xml.
        }

        public void InformParentNodesAndChildNodesAboutOverridePresence(string propertyValue, FileItemNode parentNode)
        {
            // -1 marks that an override is present and 0 that none is. Hiding sets -1; showing
            // sets 0 and then restores -1 where other Hidden overrides remain.
            short isOverridePresent = -1;
            if (propertyValue == "Visible") //the menu item is there or not, is decided in advance.
            {
                isOverridePresent = 0;
            }

            // Updates this node and its file ancestors up to, but not including, parentNode, which
            // the caller passes as the root.
            SetIsOverridePresentToParentNodes(parentNode, isOverridePresent);//the immediate active assembly nodes have to update
            // Updates this node and every real descendant, folders included.
            SetIsOveridePresentToChildNodes(isOverridePresent);//all the tree nodes of parent active assembly file node have to update the isoverridepresent.

            // The blanket reset to 0 above can clear flags that other Hidden overrides still
            // justify, so on show those overrides are re-read and reapplied. This step must come
            // after the reset.
            if (propertyValue == "Visible") //the menu item is there or not, is decided in advance.
            {
                EsDataObject esRootDataObject = parentNode.GetEsDataObject();
                for (int iIndex = 0, iCount = esRootDataObject.GetOverridesCount(); iIndex < iCount; ++iIndex)
                {
                    UnifiedInterop.ITreeNode node = null;
                    UnifiedInterop.PROPERTY property;
                    string value;
                    UnifiedInterop.UNITS unit;
                    UnifiedInterop.VALUE_TYPE propType;
                    // The root resolves each stored override back to its tree node; that node must
                    // be a DRARINIXTreeNode for the calls below.
                    parentNode.GetOverrideAt(iIndex, ref node, out property, out value, out unit, out propType);
                    if (property == UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY && value == "Hidden")
                    {
                        // Every node with a Hidden visibility override marks its file ancestors
                        // and its whole subtree as having an override again.
                        short newIsOverriddenState = -1;
                        
                        (node as DRARINIXTreeNode).SetIsOverridePresentToParentNodes(parentNode, newIsOverriddenState);
                        (node as DRARINIXTreeNode).SetIsOveridePresentToChildNodes(newIsOverriddenState);
                    }
                }
            }
        }

        public void SetIsOverridePresentToParentNodes(DRARINIXTreeNode parentNode, short IsOverridePresent)
        {
            // Sets the flag on this node, then on each file ancestor reached through the hidden
            // Parent. It stops before the node equal to parentNode, which is not changed, or at a
            // node without a file parent. Folders between file levels are skipped.
            if (Parent != null && this != parentNode)
            {
                isOverridePresent = IsOverridePresent;

                (Parent as DRARINIXTreeNode).SetIsOverridePresentToParentNodes(parentNode, IsOverridePresent);
            }
        }

        public void SetIsOveridePresentToChildNodes(short IsOverridePresent)
        {
            // Sets the flag on this node and then on every real descendant, depth-first. Every
            // child must be a DRARINIXTreeNode for the foreach cast.
            isOverridePresent = IsOverridePresent;

            foreach (DRARINIXTreeNode child in Nodes)
            {
                child.SetIsOveridePresentToChildNodes(IsOverridePresent);
            }
        }

        /// <summary>
        /// Maps property enums and value types to the display strings stored on data objects and
        /// back again. All lookups are exact, case-sensitive string matches.
        /// </summary>
        public static class PROPERTY_STR
        {
            /// <summary>
            /// Determines whether [is defined property] [the specified property].
            /// </summary>
            /// <param name="property">The property.</param>
            /// <resul</returns>
            public static bool IsDefinedProperty(string property)
            {
                // True only for the exact, case-sensitive names listed. "Uuid" is accepted here,
                // while GetPropertyStr produces "Identifier" for PROPERTY_UUID and
                // GetPropertyEnumFromStr maps only "Identifier" back.
                bool ret = false;
                switch (property)
                {
                    case "Name":
                    case "Version":
                    case "Units":
                    case "CreatedBy":
                    case "DocType":
                    case "Location":
                    case "Platform":
                    case "Size":
                    case "CAD Format":
                    case "Color":
                    case "Visibility":
                    case "Layer":
                    case "Status":
                    case "Pseudo":
                    case "_Part_Number_":
                    case "_Material_Type_":
                    case "Uuid":
                    case "Identifier":
                    case "Persistantid_Primary":
                    case "Document_UUID":
                    case "Transparency":
                    case "Isflexible":
                    case "Notes":
                    case "NativeCAD_Name":
                    ret = true;
                        break;
                }
                return ret;
            }
            /// <summary>
            /// Gets the property STR.
            /// </summary>
            /// <param name="propertyenum">The propertyenum.</param>
            /// <resul</returns>
            public static string GetPropertyStr(UnifiedInterop.PROPERTY properenum)
            {
                // Each mapped enum gets a fixed display name; GetPropertyEnumFromStr performs the
                // reverse mapping. Example: PROPERTY_VISIBILITY gives "Visibility", which
                // GetVisibilityPropertyValue and SetVisibilityPropertyValue rely on.
                string Prop_Str;
                switch (properenum)
                {
                    case UnifiedInterop.PROPERTY.PROPERTY_NAME:
                        Prop_Str = "Name";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_VERSION:
                        Prop_Str = "Version";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_UNITS:
                        Prop_Str = "Units";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_CREATEDBY:
                        Prop_Str = "CreatedBy";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_DOCTYPE:
                        Prop_Str = "DocType";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_LOCATION:
                        Prop_Str = "Location";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_PLATFORM:
                        Prop_Str = "Platform";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_SIZE:
                        Prop_Str = "Size";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_CAD_FORMAT:
                        Prop_Str = "CAD Format";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_COLOR:
                        Prop_Str = "Color";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY:
                        Prop_Str = "Visibility";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_LAYER:
                        Prop_Str = "Layer";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_STATUS:
                        Prop_Str = "Status";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_PSEUDO:
                        Prop_Str = "Pseudo";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_PART_NUMBER:
                        Prop_Str = "_Part_Number_";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_MATERIAL_TYPE:
                        Prop_Str = "_Material_Type_";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_UUID:
                        Prop_Str = "Identifier";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_PERSISTANT_ID_PRIMARY:
                        Prop_Str = "Persistantid_Primary";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_DOCUMENT_UUID:
                        Prop_Str = "Document_UUID";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_TRANSPARENCY:
                        Prop_Str = "Transparency";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_IS_FLEXIBLE:
                        Prop_Str = "Isflexible";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_NOTES:
                        Prop_Str = "Notes";
                        break;
                    case UnifiedInterop.PROPERTY.PROPERTY_NATIVE_CAD_NAME:
                        Prop_Str = "NativeCAD_Name";
                        break;
                    // Unmapped enums give an empty string. AddInternalProperty would then store a
                    // property with an empty name.
                    default:
                        Prop_Str = "";
                        break;
                }
                return Prop_Str;
            }

            /// <summary>
            /// Gets the property value type as string.
            /// </summary>
            /// <param name="valueType">Type of the value.</param>
            /// <resul</returns>
            public static string GetPropertyValueTypeAsString(UnifiedInterop.VALUE_TYPE valueType)
            {
                // Unlisted value types give an empty string. Listed ones round-trip through
                // GetPropertyValueType; for example, TYPE_MASS becomes "Mass" and "Mass" becomes
                // TYPE_MASS again.
                string valueString = string.Empty;

                switch (valueType)
                {
                    case UnifiedInterop.VALUE_TYPE.TYPE_BOOL:
                        valueString = "Bool";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_CHARACTER:
                        valueString = "Character";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INTEGER:
                        valueString = "Integer";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_DOUBLE:
                        valueString = "Double";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_STRING:
                        valueString = "String";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_REAL:
                        valueString = "Real";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_DATETIME:
                        valueString = "DateTime";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_MASS:
                        valueString = "Mass";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_MASSX:
                        valueString = "MassX";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_MASSY:
                        valueString = "MassY";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_MASSZ:
                        valueString = "MassZ";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_LENGTH:
                        valueString = "Length";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_ANGLE:
                        valueString = "Angle";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_VOLUME:
                        valueString = "Volume";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_AREA:
                        valueString = "Area";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_DENSITY:
                        valueString = "Density";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALX:
                        valueString = "PrincipalX";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALY:
                        valueString = "PrincipalY";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALZ:
                        valueString = "PrincipalZ";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALAXISX:
                        valueString = "PrincipalAxisX";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALAXISY:
                        valueString = "PrincipalAxisY";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALAXISZ:
                        valueString = "PrincipalAxisZ";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIA:
                        valueString = "Inertia";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAXX:
                        valueString = "InertiaXX";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAXY:
                        valueString = "InertiaXY";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAXZ:
                        valueString = "InertiaXZ";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAYX:
                        valueString = "InertiaYX";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAYY:
                        valueString = "InertiaYY";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAYZ:
                        valueString = "InertiaYZ";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAZX:
                        valueString = "InertiaZX";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAZY:
                        valueString = "InertiaZY";
                        break;
                    case UnifiedInterop.VALUE_TYPE.TYPE_INERTIAZZ:
                        valueString = "InertiaZZ";
                        break;
                }

                return valueString;

            }

            /// <summary>
            /// Gets the type of the property value.
            /// </summary>
            /// <param name="ValueProperty">The value property.</param>
            /// <resul</returns>
            public static UnifiedInterop.VALUE_TYPE GetPropertyValueType(string ValueProperty)
            {
                // Unknown or differently cased strings fall back to TYPE_STRING rather than
                // failing; for example, "mass" gives TYPE_STRING.
                UnifiedInterop.VALUE_TYPE valueType = UnifiedInterop.VALUE_TYPE.TYPE_STRING;

                switch (ValueProperty)
                {
                    case "Bool":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_BOOL;
                        break;
                    case "Character":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_CHARACTER;
                        break;
                    case "Integer":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INTEGER;
                        break;
                    case "Double":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_DOUBLE;
                        break;
                    case "String":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_STRING;
                        break;
                    case "Real":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_REAL;
                        break;
                    case "DateTime":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_DATETIME;
                        break;
                    case "Mass":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_MASS;
                        break;
                    case "MassX":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_MASSX;
                        break;
                    case "MassY":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_MASSY;
                        break;
                    case "MassZ":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_MASSZ;
                        break;
                    case "Length":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_LENGTH;
                        break;
                    case "Angle":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_ANGLE;
                        break;
                    case "Volume":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_VOLUME;
                        break;
                    case "Area":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_AREA;
                        break;
                    case "Density":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_DENSITY;
                        break;
                    case "PrincipalX":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALX;
                        break;
                    case "PrincipalY":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALY;
                        break;
                    case "PrincipalZ":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALZ;
                        break;
                    case "PrincipalAxisX":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALAXISX;
                        break;
                    case "PrincipalAxisY":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALAXISY;
                        break;
                    case "PrincipalAxisZ":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_PRINCIPALAXISZ;
                        break;
                    case "Inertia":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIA;
                        break;
                    case "InertiaXX":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAXX;
                        break;
                    case "InertiaXY":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAXY;
                        break;
                    case "InertiaXZ":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAXZ;
                        break;
                    case "InertiaYX":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAYX;
                        break;
                    case "InertiaYY":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAYY;
                        break;
                    case "InertiaYZ":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAYZ;
                        break;
                    case "InertiaZX":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAZX;
                        break;
                    case "InertiaZY":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAZY;
                        break;
                    case "InertiaZZ":
                        valueType = UnifiedInterop.VALUE_TYPE.TYPE_INERTIAZZ;
                        break;
                }

                return valueType;

            }

            /// <summary>
            /// Determines whether the specified property is multi value property.
            /// Properties defined as "Layer" allow multiple values, hence special attention is required for these types of properties.
            /// </summary>
            /// <param name="property">The property.</param>
            /// <resul</returns>
            public static bool IsMultiValueProperty(string property)
            {
                // Only the exact string "Layer" counts as multi-valued; every other name,
                // including "layer", gives false.
                bool isMultiValueProperty = false;
                switch (property)
                {
                    case "Layer":
                        isMultiValueProperty = true;
                        break;
                }
                return isMultiValueProperty;
            }

            /// <summary>
            /// Function to return the property enum value from a specified string
            /// Returns -1 if the property as specified is unavailable.
            /// </summary>
            /// <param name="propertyStr"></param>
            /// <resul</returns>
            public static UnifiedInterop.PROPERTY GetPropertyEnumFromStr(string propertyStr)
            {
                // Starts from -1 cast to the enum and returns it unchanged when no case matches.
                // Callers must compare against that value, since it is not a named member.
                // Example: "Visibility" gives PROPERTY_VISIBILITY, while "visibility" gives -1.
                UnifiedInterop.PROPERTY properenum = (UnifiedInterop.PROPERTY)(unchecked(-1));
                switch (propertyStr)
                {
                    case "Name":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_NAME;
                        break;
                    case "Version":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_VERSION;
                        break;
                    case "Units":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_UNITS;
                        break;
                    case "CreatedBy":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_CREATEDBY;
                        break;
                    case "DocType":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_DOCTYPE;
                        break;
                    case "Location":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_LOCATION;
                        break;
                    case "Platform":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_PLATFORM;
                        break;
                    case "Size":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_SIZE;
                        break;
                    case "CAD Format":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_CAD_FORMAT;
                        break;
                    case "Color":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_COLOR;
                        break;
                    case "Visibility":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_VISIBILITY;
                        break;
                    case "Layer":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_LAYER;
                        break;
                    case "Status":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_STATUS;
                        break;
                    case "Pseudo":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_PSEUDO;
                        break;
                    case "_Part_Number_":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_PART_NUMBER;
                        break;
                    case "_Material_Type_":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_MATERIAL_TYPE;
                        break;
                    case "Identifier":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_UUID;
                        break;
                    case "Persistantid_Primary":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_PERSISTANT_ID_PRIMARY;
                        break;
                    case "Document_UUID":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_DOCUMENT_UUID;
                        break;
                    case "Transparency":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_TRANSPARENCY;
                        break;
                    case "Isflexible":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_IS_FLEXIBLE;
                        break;
                    case "Notes":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_NOTES;
                        break;
                    case "NativeCAD_Name":
                        properenum = UnifiedInterop.PROPERTY.PROPERTY_NATIVE_CAD_NAME;
                        break;
                }
                return properenum;
            }
        }
    }
}
