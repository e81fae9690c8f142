/*
 * Holds one point cloud as two parallel lists, coordinates and unique ids. SetPointCloudData fills
 * them one point at a time, so index i of each list describes the same point. GetEntityData maps a
 * picked id back to its coordinate. DeleteNodeObjectData returns every id to UniqueIDGenerator
 * before clearing. CloneDataObject registers a new XML data node with the parent file and then
 * copies the points, so the copy gets ids of its own.
 */
using System.Collections.Generic;
using System.Xml;
using DRARINIX.EnSuiteUIUtility;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// The points of a point cloud, shared by every PointcloudItemNode showing it. Each point
    /// has a unique id, the name under which it is drawn and picked.
    /// </summary>
    public class PointcloudItemObject : DRARINIXDataObjects, INodeDataObject, IDataObject
    {
        private List<Point_Coordinate> m_Points = new List<Point_Coordinate>();
        /// <summary>
        /// Parallel to m_Points: the two lists are only appended together and cleared together, so
        /// their counts stay equal and an index into one is valid in the other.
        /// </summary>
        private List<int> m_PointIds = new List<int>();

        public List<int> POINT_UNIQUE_IDS
        {
            get { return m_PointIds; }
        }

        public NODETYPE GetNodeType()
        {
            return NODETYPE.POINTCLOUDDATA;
        }

        public ESDATATYPE GetEsDataType()
        {
            return ESDATATYPE.PointCloud;
        }

        public void SetPointCloudData(Point_Coordinate point)
        {
            m_Points.Add(point);
            m_PointIds.Add(UniqueIDGenerator.GetUniqueTag());
        }

        public List<Point_Coordinate> GetPointCloudData()
        {
            return m_Points;
        }

        public void GetPointCloudData(int index, ref Point_Coordinate point)
        {
            point = m_Points[index];
        }

        public void GetPointCloudCount(ref uint count)
        {
            count = (uint)m_Points.Count;
        }

        /// <summary>
        /// The picked point whose id is dataTag, or null.
        /// </summary>
        public new IPickDataObject GetEntityData(int dataTag)
        {
            // Linear search over the ids. An id that is not in this cloud yields -1, and so null,
            // rather than an exception.
            int index = m_PointIds.IndexOf(dataTag);
            if (index < 0)
                return null;
            DRARINIX_CLDPointData data = new DRARINIX_CLDPointData();
            data.Pnt = m_Points[index];
            return data;
        }

        public void DeleteNodeObjectData()
        {
            // Ids go back to the generator before the lists are cleared; clearing first would
            // leave nothing to release.
            foreach (int id in m_PointIds)
                UniqueIDGenerator.DeleteUniqueId(id);
            m_PointIds.Clear();
            m_Points.Clear();
            this.ClearData();
        }

        public new XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue)
        {
            // The base call builds m_esDataNode, and the next two lines then overwrite its type
            // and subtype attributes; doing those first would write to the previous node or to
            // none.
            base.CreateESDataNode(detailinfoDoc, nextvalue);
            m_esDataNode.Attributes[XMLUtil.ATTRIB_ES_D_TYPE].Value = GetEsDataType().ToString();
            m_esDataNode.Attributes[XMLUtil.ATTRIB_ES_D_SUBTYPE].Value = ESDATASUBTYPE.Points.ToString();
            return m_esDataNode;
        }

        public new void SetEsDataXMLNode(XmlNode esdatanode)
        {
            base.SetEsDataXMLNode(esdatanode);
        }

        public DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
        {
            EsDataObject parentEsDataObject = ParentFileNode.GetEsDataObject();
            PointcloudItemObject clonedDataObject = new PointcloudItemObject();
            // The clone's data node is created in the parent file's detail document under the
            // parent's next id, and it is added there before any point is copied.
            XmlNode esDataNode = clonedDataObject.CreateESDataNode(parentEsDataObject.GetDetailInfoXMLDocument(), parentEsDataObject.GetNextID());
            parentEsDataObject.AddesData(esDataNode);
            foreach (Point_Coordinate point in m_Points)
                clonedDataObject.SetPointCloudData(point);
            clonedDataObject.ISMODIFIED = this.ISMODIFIED;
            this.CopyMetaDataPropertiesTo(clonedDataObject);
            return clonedDataObject;
        }
    }
}
