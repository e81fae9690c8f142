using System;
using System.Collections.Generic;
using System.Xml;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Data of a group: its members, shared by every GroupItemNode of the group, and its esData
    /// entry (esDataType ESGroup) in the file's detail XML.
    /// </summary>
    public class GroupItemObject : DRARINIXDataObjects, INodeDataObject, IDataObject
    {
        private List<ITreeNode> m_ChildNodes = new List<ITreeNode>();
        private ESDATASUBTYPE m_EsDataSubType = ESDATASUBTYPE.Group;

        public NODETYPE GetNodeType()
        {
            return NODETYPE.ESGROUPDATA;
        }

        public ESDATATYPE GetEsDataType()
        {
            return ESDATATYPE.ESGroup;
        }

        public ESDATASUBTYPE GetEsDataSubtype()
        {
            return m_EsDataSubType;
        }

        public void SetEsDataSubtype(ESDATASUBTYPE esDataSubType)
        {
            m_EsDataSubType = esDataSubType;
            if (m_esDataNode != null)
                m_esDataNode.Attributes[XMLUtil.ATTRIB_ES_D_SUBTYPE].Value = esDataSubType.ToString();
        }

        public string GetName()
        {
            return NODENAME;
        }

        /// <summary>
        /// A member is held once, however often it is added.
        /// </summary>
        public void AddChildNode(ITreeNode childNode)
        {
            if (childNode != null && !m_ChildNodes.Contains(childNode))
                m_ChildNodes.Add(childNode);
        }

        public void GetChildCount(ref uint noChild)
        {
            noChild = (uint)m_ChildNodes.Count;
        }

        public ITreeNode GetChildAt(int index)
        {
            return m_ChildNodes[index];
        }

        public void DeleteNodeObjectData()
        {
            m_ChildNodes.Clear();
            this.ClearData();
        }

        public new XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue)
        {
            base.CreateESDataNode(detailinfoDoc, nextvalue);
            m_esDataNode.Attributes[XMLUtil.ATTRIB_ES_D_TYPE].Value = GetEsDataType().ToString();
            m_esDataNode.Attributes[XMLUtil.ATTRIB_ES_D_SUBTYPE].Value = m_EsDataSubType.ToString();
            return m_esDataNode;
        }

        public new void SetEsDataXMLNode(XmlNode esdatanode)
        {
            base.SetEsDataXMLNode(esdatanode);
            XmlAttribute subType = esdatanode.Attributes[XMLUtil.ATTRIB_ES_D_SUBTYPE];
            if (subType != null)
                Enum.TryParse(subType.Value, out m_EsDataSubType);
        }

        /// <summary>
        /// The copy goes into the parent file's detail XML under its next id; the members are
        /// rebuilt from the group's entries when the tree is read again.
        /// </summary>
        public DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
        {
            EsDataObject parentEsDataObject = ParentFileNode.GetEsDataObject();
            GroupItemObject clonedDataObject = new GroupItemObject();
            clonedDataObject.m_EsDataSubType = m_EsDataSubType;
            XmlNode esDataNode = clonedDataObject.CreateESDataNode(parentEsDataObject.GetDetailInfoXMLDocument(), parentEsDataObject.GetNextID());
            parentEsDataObject.AddesData(esDataNode);
            clonedDataObject.ISMODIFIED = this.ISMODIFIED;
            this.CopyMetaDataPropertiesTo(clonedDataObject);
            return clonedDataObject;
        }
    }
}
