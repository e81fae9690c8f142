using System;
using System.Collections.Generic;
using System.Xml;
using UnifiedInterop;
using Box3D = DRARINIX.EnSuiteUIUtility.Box3D;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinTree;
namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Hidden tree node for a group. The group stores its members in the file's detail XML as
    /// GroupID entries holding a PathId and DataId pair, and it rebuilds membership from those
    /// entries when a model is loaded.
    /// </summary>
    public class GroupItemNode : DRARINIXTreeNode, UnifiedInterop.ITreeNode, ITreeNodeInterface, UnifiedInterop.IGroupItem
    {
        private GroupItemObject m_OriginalGroupItemObj = null;
        private System.Xml.XmlNode	m_GroupNode = null;
        public GroupItemNode()
        {
            m_OriginalGroupItemObj = null;
            ISBLANK = 0;
            this.Visible = false;
        }
        /// <summary>
        /// The copy shares the original's group object and registers itself in that object's
        /// TreeNodes list. It stays hidden, like every group node.
        /// </summary>
        public GroupItemNode(GroupItemNode groupItemNode)
        {
            if (groupItemNode != null)
            {
                this.Visible = false;
                this.Text = groupItemNode.Text;
                this.m_OriginalGroupItemObj = groupItemNode.m_OriginalGroupItemObj;
                this.m_OriginalGroupItemObj.TreeNodes.Add(this);
            }
        }

        // for a GroupItemNode - Visibility is always hidden
        public override short ISVISIBILE
        {
            get
            {
                return (short)VISIBILITY.HIDDEN;
            }
            set
            {
                return;
            }
        }

        public void SetGroupNode(ref XmlNode GroupNode)
		{
			m_GroupNode = GroupNode;
		}

        public XmlNode GetGroupNode()
		{
			return m_GroupNode;
		}

        #region ITreeNodeInterface Members

        public DRARINIXItemObjects OriginalDataObject
        {
            get
            {
                return m_OriginalGroupItemObj;
            }
            set
            {
                m_OriginalGroupItemObj = value as GroupItemObject;
            }
        }

        /// <summary>
        /// The group data is cleared only when the last tree node that uses it is released. This
        /// assumes a group object is set.
        /// </summary>
        public void DeleteNodeData()
        {
            this.m_OriginalGroupItemObj.TreeNodes.Remove(this);
            if (this.m_OriginalGroupItemObj.TreeNodes.Count == 0)
            {
                this.m_OriginalGroupItemObj.DeleteNodeObjectData();
            }
        }

        #endregion

        #region ITreeNode Members

        /// <summary>
        /// The node must sit directly under a file node. Once m_GroupNode is set, later calls
        /// return early, so members are written to XML only once.
        /// </summary>
        public void CreateDisplayItem(UnifiedInterop.DRARINIXColor RootColor)
        {
            uint ItemCnt = 0;

            EsDataObject		objparentEsDataObject;
			XmlDocument			detailinfodoc;
			FileItemNode		parentFileNode;
			string				strPathId;
		    string				strDataId;

            parentFileNode = this.Parent as FileItemNode;

			// get the esDataObject from the FileItemNode that the node is held under.
            objparentEsDataObject = parentFileNode.GetEsDataObject();

            // get the detailinfoXMLDoc from the DRARINIX object that contains the node
            detailinfodoc = objparentEsDataObject.GetDetailInfoXMLDocument();

            if (m_GroupNode != null)
            {
                // if we have already processed this node, get out ( should only happen if we called createDisplayItem() 
                // twice for the same node.
                return;
            }

            // for each group item, get the path id and data id pair and add it to the groupnodecollection

            // get the group item.
            GroupItemObject objgroupItemObject = this.OriginalDataObject as GroupItemObject;
 
 
            // find out how many items there are in this group - for each child item...
            objgroupItemObject.GetChildCount(ref ItemCnt);

            for (int i = 0; i < ItemCnt ; i++)
            {
                // get the child item from the group
                ITreeNode member = (this.OriginalDataObject as GroupItemObject).GetChildAt(i);

				strPathId = null;
			   strDataId = null;
               // A file item member is stored by its path with no DataId. Any other member is
               // stored by its parent file's path plus its own TAG.
               if ((member) is FileItemNode)        // if the item is a file item node then 
               {
                   strPathId = (member as FileItemNode).GetFileItemPathID(parentFileNode);
               }
               else
               {
                   strPathId = ((member as DRARINIXTreeNode).Parent as FileItemNode).GetFileItemPathID(parentFileNode);
                   if ((member as DRARINIXTreeNode).TAG != null)
                   {
                       strDataId = (member as DRARINIXTreeNode).TAG;
                   }
               }

               // create a new GroupID xmlnode  
               XmlNode GroupIdNode = this.CreateChildGroupNode(detailinfodoc, strPathId, strDataId);
               
               // if there is not an existing groupnodecollection create a new one 
               if (m_GroupNode == null)
               {
                   m_GroupNode = detailinfodoc.CreateNode(XmlNodeType.Element, "GroupNodeCollection", null);
               }

               // add the newly created GroupID xmlnode to the groupnodecollection node 
               m_GroupNode.AppendChild(GroupIdNode);
            }

            // store the groupnodecollection node in the detail info file
            objparentEsDataObject.AddGroupNodeCollection(this.TAG, m_GroupNode);
       }

        /// <summary>
        ///	create a child node of the GroupNodeCollection. 
        ///		<GroupID>
        ///			<PathId>50011.25</PathId>
        ///			<DataId>50011.30</DataId>
        ///		</GroupID>
        /// </summary>
        /// <param name="detailinfodoc"></param>
        /// <param name="PathID"></param>
        /// <param name="DataID"></param>
        /// <returns></returns>
          private System.Xml.XmlNode CreateChildGroupNode(System.Xml.XmlDocument detailinfodoc, string PathID, string DataID)
		{
			XmlNode	GroupIdNode = null;			// a GroupID node
			XmlNode	pathIDNode = null;			// a PathID node
			XmlNode	dataIDNode = null;			// a DataID node

            // create a new GroupID node. 
			GroupIdNode = detailinfodoc.CreateNode(XmlNodeType.Element, "GroupID", null);

			if (GroupIdNode != null)
			{
				// create a new PathID node. 
				pathIDNode = detailinfodoc.CreateNode(XmlNodeType.Element, "PathId", null);
                if (PathID != null)
                {
                    pathIDNode.InnerText = PathID;
                }
                else
                {
                    pathIDNode.InnerText = "";
                }
				
				// append the new pathIDNode child under the GroupIDNode.
                GroupIdNode.AppendChild(pathIDNode);
				
				// create a new DataID node.
				dataIDNode = detailinfodoc.CreateNode(XmlNodeType.Element, "DataId", null);
                if (DataID != null)
                {
                    dataIDNode.InnerText = DataID;
                }
                else
                {
                    dataIDNode.InnerText = "";
                }
				
				// append the new dataIDNode child under the GroupIDNode
				GroupIdNode.AppendChild(dataIDNode);
			}
			
			return GroupIdNode;
		}


        public void DisplayBBoxComputationAlone()
        {
        }

        private void DrawGroupItem()
        {
            switch (ISVISIBILE)
            {
                case (short)VISIBILITY.AUTO:
                    break;
                case (short)VISIBILITY.HIDDEN:
                    break;
            }
        }

        public void SetEsDataSubtype(UnifiedInterop.ESDATASUBTYPE esDataType)
        {
            this.m_OriginalGroupItemObj.SetEsDataSubtype(esDataType);
        }

        public UnifiedInterop.NODETYPE GetNodeType()
        {
            return (this.m_OriginalGroupItemObj.GetNodeType());
        }

        public UnifiedInterop.ESDATATYPE GetEsDataType()
        {
            return (this.m_OriginalGroupItemObj.GetEsDataType());
        }

        public UnifiedInterop.ESDATASUBTYPE GetEsDataSubType()
        {
            return (this.m_OriginalGroupItemObj.GetEsDataSubtype());
        }

        public void GetChildCount(ref UInt32 noChild)
        {
            this.m_OriginalGroupItemObj.GetChildCount(ref noChild);  
        }

		public UnifiedInterop.ITreeNode GetChildAt(int Index)
		{
			return(this.m_OriginalGroupItemObj.GetChildAt(Index));
		}

        #endregion

        #region IGroupItem Members

        public UnifiedInterop.ESDATASUBTYPE GetGroupType()
        {
            return this.m_OriginalGroupItemObj.GetEsDataSubtype();
        }

        public void SetGroupType(UnifiedInterop.ESDATASUBTYPE GroupType)
        {
            this.m_OriginalGroupItemObj.SetEsDataSubtype(GroupType);
        }

        public string GetName()
        {
            return this.m_OriginalGroupItemObj.GetName();
        }

        public void put_ChildItem(ref ITreeNode pVal)
        {
            if (this != null)
            {
                this.m_OriginalGroupItemObj.AddChildNode(pVal);
            }
        }

        #endregion

        #region AddGroupNodeChildStructure

        /// <summary>
        /// Rebuilds membership from the stored GroupID entries. An empty PathId matches direct
        /// children of the parent file by TAG. An empty DataId adds the node found by the path.
        /// When both are present, children of the node found by the path are matched by TAG.
        /// </summary>
        public void AddGroupNodeChildItem()
        {
            XmlNode ParentDataNode = null;
            m_OriginalGroupItemObj.GetEsDataXMLNode(ref ParentDataNode);

            if (ParentDataNode != null)
            {
                string PathId = null;
                string DataId = null;

                m_GroupNode = ParentDataNode.SelectSingleNode("GroupNodeCollection");
                XmlNodeList GroupMemberNodeList = ParentDataNode.SelectNodes("GroupNodeCollection/GroupID");
                for (int GroupCount = 0; GroupCount < GroupMemberNodeList.Count; GroupCount++)
				{                   
					XmlNode GroupMemberNode = GroupMemberNodeList[GroupCount];
                    XmlNode ChildPathNode = GroupMemberNode.SelectSingleNode("PathId");
					// This assumes every GroupID entry has both a PathId and a DataId element, as
					// CreateChildGroupNode always writes them.
					PathId = ChildPathNode.InnerText.ToString();

					XmlNode ChildDataNode = GroupMemberNode.SelectSingleNode("DataId");
                    DataId = ChildDataNode.InnerText.ToString();

                    if (String.IsNullOrEmpty(PathId))
                    {
                        for (int FileItemChildNodeCount = 0; FileItemChildNodeCount < (Parent as FileItemNode).Nodes.Count; FileItemChildNodeCount++)
                        {
                            DRARINIXTreeNode childNode = (Parent as FileItemNode).Nodes[FileItemChildNodeCount] as DRARINIXTreeNode;
                            if (String.Compare(childNode.TAG, DataId) == 0)
                            {
                                m_OriginalGroupItemObj.AddChildNode(childNode as ITreeNode);
                            }
                        }
	                }
                    else if (String.IsNullOrEmpty(DataId))
                    {
                        // If the DataID is empty than we found the group item
                        ITreeNode childNode = GetGroupChildItemNode(PathId);
						if (childNode != null)
						{
							m_OriginalGroupItemObj.AddChildNode(childNode);
						}
	                }
                    else if (!String.IsNullOrEmpty (PathId)&& !String.IsNullOrEmpty(DataId))
                    {
                        // If Pathid and Data ID are not empty than we found the Data Node Items
                        // Get the Group Node item from the path ID 
                        ITreeNode GroupItem = GetGroupChildItemNode(PathId);
                        
                        // Get the child node from the Group Item and if the Data id of Childnode is equal to 
                        // data id of the Groupmembernode got it so that it can be added back in the group
                        if (GroupItem != null)
                        {
                            for (int ChildItemCount = 0; ChildItemCount < (GroupItem as FileItemNode).Nodes.Count; ChildItemCount++)
                            {
                                DRARINIXTreeNode childnode = ((GroupItem as FileItemNode).Nodes[ChildItemCount]) as DRARINIXTreeNode ;
                                if (childnode.TAG != null && String.Compare(childnode.TAG,DataId) == 0 )
                                {
                                    m_OriginalGroupItemObj.AddChildNode(childnode as ITreeNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops the first dot-separated segment before the path lookup, so "50011.25" is looked up
        /// as "25". A path with no dot returns the parent node itself.
        /// </summary>
        private ITreeNode GetGroupChildItemNode(string PathValue)
        {
            GroupItemNode groupitem = this;
            ITreeNode FoundTreeNode = groupitem.Parent as ITreeNode;
            if (FoundTreeNode == null)
            {
                return FoundTreeNode;
            }

            int index = PathValue.IndexOf(".");
            if (index == -1)
            {
                return FoundTreeNode;
            }
            PathValue = PathValue.Remove(0, index + 1);
            
            FoundTreeNode = (FoundTreeNode as FileItemNode).GetGroupedNode(PathValue);

            return FoundTreeNode;
        }

    #endregion

        #region ITreeNode Members

        /// <summary>
        /// Groups draw nothing and always report success.
        /// </summary>
        public bool RenderNode(EnSuiteUIUtility.ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
        {
            return true;
        }

        public DRARINIX.EnSuiteUIUtility.ENTITYTYPE GetEntityType(int nEntityID)
        {
            return ENTITYTYPE.ENT_ITEM_NODE; ;
        }

        public new void GetNodeBoundingBoxWithoutWire(ref Box3D BBoxWithoutWire)
        {
        }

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
            this.ProcessChildForInclude();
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

        #region ITreeNode Members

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

        #endregion
    }
}
