/*
 * Holds the data behind a folder node. That data is a "Folder" XML element under
 * "FoldersCollection" in a file's detail-info document, with ID and ParentFolderID attributes and
 * an esMetaData child. CreateFolderDataNode builds and attaches the element, and SetFolderDataNode
 * adopts one loaded from a document. The ID getters return an empty string when the element or an
 * attribute is missing. RemoveFolderDataNode must be called before DeleteNodeObjectData, because
 * the second clears the element reference that the first looks for.
 */
using System;
using System.Xml;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;

using Box3D = DRARINIX.EnSuiteUIUtility.Box3D;
namespace DRARINIX.MelveTor
{
    public class FolderItemObject : DRARINIXItemObjects
    {
        /// <summary>
        /// Null until CreateFolderDataNode or SetFolderDataNode runs. It becomes null again after
        /// DeleteNodeObjectData.
        /// </summary>
        private XmlNode m_FolderDataNode = null;

        /// <summary>
        /// The document root must have a FoldersCollection child. ParentFolderID is always added
        /// but gets a value only when ParentNode is a FolderItemNode. The esMetaData node replaces
        /// any earlier one held by this object.
        /// </summary>
        public XmlNode CreateFolderDataNode(XmlDocument ParentDetailinfoXMLDoc, string NodeID, ITreeNode ParentNode)
        {
            XmlNode RootNode = ParentDetailinfoXMLDoc.DocumentElement.SelectSingleNode("FoldersCollection");

            m_FolderDataNode = ParentDetailinfoXMLDoc.CreateNode(XmlNodeType.Element, "Folder", null);

            XmlAttribute ID = ParentDetailinfoXMLDoc.CreateAttribute("ID");
            ID.Value = NodeID;
            m_FolderDataNode.Attributes.Append(ID);

            XmlAttribute ParentFolderID = ParentDetailinfoXMLDoc.CreateAttribute("ParentFolderID");
            FolderItemNode folderItemNode = ParentNode as FolderItemNode;
            if (folderItemNode != null)
            {
                string parentFolderID = folderItemNode.GetFolderID();
                ParentFolderID.Value = parentFolderID;
            }
            m_FolderDataNode.Attributes.Append(ParentFolderID);

            m_esMetadataNode = ParentDetailinfoXMLDoc.CreateNode(XmlNodeType.Element, "esMetaData", null);

            XmlNode esExternalMetaNode = ParentDetailinfoXMLDoc.CreateNode(XmlNodeType.Element, "esExternalMetaNode", null);
            m_esMetadataNode.AppendChild(esExternalMetaNode);

            m_FolderDataNode.AppendChild(m_esMetadataNode);

            RootNode.AppendChild(m_FolderDataNode);

            return m_FolderDataNode;
        }

        /// <summary>
        /// Creates a new element in the parent file's document with the same ID. The collection
        /// then holds two Folder elements that share an ID.
        /// </summary>
        public FolderItemObject CloneFolderdataObject(FileItemNode ParentFileNode)
        {
            EsDataObject ParentEsDataObject = ParentFileNode.GetEsDataObject();

            System.Xml.XmlDocument xmlParentDoc = ParentEsDataObject.GetDetailInfoXMLDocument();
            FolderItemObject CloneFolderdataObject = new FolderItemObject();
            CloneFolderdataObject.CreateFolderDataNode(xmlParentDoc, GetFolderID(), null);

            // A null parent node leaves ParentFolderID unset, so the value is copied over from
            // this object afterwards.
            CloneFolderdataObject.m_FolderDataNode.Attributes["ParentFolderID"].Value = GetParentFolderID();

            CopyMetaDataPropertiesTo(CloneFolderdataObject);

            return CloneFolderdataObject;
        }

        //Called for loading the XML Node of Elements after loading folder file
        internal void SetFolderDataNode(System.Xml.XmlNode folderDataNode)
        {
            m_FolderDataNode = folderDataNode;
            // Looks only for a direct child named esMetaData and gives null if none exists.
            m_esMetadataNode = m_FolderDataNode.SelectSingleNode("esMetaData");
        }

        internal XmlNode GetFolderDataNode()
        {
            return m_FolderDataNode;
        }

        /// <summary>
        /// Matches by object identity, not by ID. This removes only this object's element even when
        /// a clone shares the ID, and an empty ID returns without changes.
        /// </summary>
        internal void RemoveFolderDataNode(EsDataObject esDataObj)
        {
            string folderID = GetFolderID();
            if (String.IsNullOrEmpty(folderID))
            {
                return;
            }

            XmlDocument parentDetailInfo = esDataObj.GetDetailInfoXMLDocument();

            XmlNode FolderXmlNode = parentDetailInfo.DocumentElement.SelectSingleNode("FoldersCollection");
            if (FolderXmlNode != null)
            {
                XmlNodeList ChildFoldersList = FolderXmlNode.SelectNodes("Folder");
                for (int value = 0; value < ChildFoldersList.Count; value++)
                {
                    if (object.ReferenceEquals(m_FolderDataNode, ChildFoldersList[value]))
                    {
                        FolderXmlNode.RemoveChild(ChildFoldersList[value]);
                        break;
                    }
                }
            }
        }

        internal string GetFolderID()
        {
            string folderID = string.Empty;
            if (m_FolderDataNode != null && m_FolderDataNode.Attributes != null && m_FolderDataNode.Attributes["ID"] != null)
            {
                folderID = m_FolderDataNode.Attributes["ID"].Value;
            }

            return folderID;
        }

        internal string GetParentFolderID()
        {
            string parentfolderID = string.Empty;
            if (m_FolderDataNode != null && m_FolderDataNode.Attributes != null && m_FolderDataNode.Attributes["ParentFolderID"] != null)
            {
                parentfolderID = m_FolderDataNode.Attributes["ParentFolderID"].Value;
            }
            return parentfolderID;
        }

        internal void DeleteNodeObjectData()
        {
            ClearData();
            m_FolderDataNode = null;
        }

    }
}
