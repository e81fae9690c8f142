/*
 * Keeps a reference point as XML inside an esData node of a file's detail-info document.
 * CreateESDataNode builds a fresh esData with a ReferencePoint element and an empty Location
 * child, while SetEsDataXMLNode binds to one that already exists. Either call must come before any
 * location access. Location is held as space-separated text: the double[] overloads read and write
 * the stored numbers as they are, and the pointer overloads convert them with the unit factor of
 * the file that owns the first tree node. MoveRefPointNode swaps in a transformed copy of the
 * element, and CloneDataObject copies the point into another file's document.
 */
using System;
using System.Xml;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// Contains caf information about the reference Point
    /// </summary>
    public class ReferencePointObject : DRARINIXDataObjects, INodeDataObject, IDataObject
    {
        /// <summary>
        /// The ReferencePoint element that every location read and write goes through; it is null
        /// before creation or binding and after DeleteNodeObjectData.
        /// </summary>
        private XmlNode m_RefPointNode;

        public NODETYPE GetNodeType()
        {
            return NODETYPE.DISPLAY_NODETYPE_REFPOINT;
        }
        public ESDATATYPE GetEsDataType()
        {
            return ESDATATYPE.ESDatum;
        }
        public ESDATASUBTYPE GetEsDataSubtype()
        {
            return ESDATASUBTYPE.Points;
        }
        public DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
        {
            // Builds a new esData in the target file's document, using that document's next id,
            // and registers it with AddesData before copying the modified flag and metadata.
            EsDataObject ParentesDataObject = ParentFileNode.GetEsDataObject();
            XmlDocument detailinfoDoc = ParentesDataObject.GetDetailInfoXMLDocument();
            ReferencePointObject ClonedDataObject = new ReferencePointObject();
            int nextValueofesdataid = Convert.ToInt32(ParentesDataObject.GetNextID());
            XmlNode esDataNodeRef = ClonedDataObject.CreateESDataNode(detailinfoDoc, nextValueofesdataid);
            XmlNode referencePointNode = esDataNodeRef.SelectSingleNode("ReferencePoint");
            XmlNode referenceLocNode = referencePointNode.SelectSingleNode("Location");
            // The stored text is copied as it is, so the clone's values are neither transformed
            // nor unit-converted for the target file.
            referenceLocNode.InnerText = m_RefPointNode.SelectSingleNode("Location").InnerText;
            ParentesDataObject.AddesData(esDataNodeRef);

            ClonedDataObject.ISMODIFIED = this.ISMODIFIED;
            this.CopyMetaDataPropertiesTo(ClonedDataObject);
            return ClonedDataObject;
        }

        /// <summary>
        /// Sets the location of the reference point
        /// </summary>
        /// <param name="Location_in">location of the reference point</param>
        public unsafe void SetLocation(double* Location_in)
        {
            // Divides each of the three input components by the parent file's unit factor before
            // storing; for example, a factor of 25.4 and an input of 50.8 store 2. TreeNodes[0]
            // must be attached under a FileItemNode.
            double[] location = new double[3];
            CCEUNITS eSUnit = ((this.TreeNodes[0] as ReferencePointNode).Parent as FileItemNode).GetFileUnit();
            double convFactor = UnitConvert.GetUnitConversionFactor(eSUnit);
            for (int i = 0; i < 3; i++)
            {
                location[i] = (Location_in[i] / convFactor);
            }
            this.SetLocation(location);
        }

        public void SetLocation(double[] Location_In)
        {
            // If the element has no Location child, nothing is written.
            XmlNode refpointloc = this.m_RefPointNode.SelectSingleNode("Location");
            if (refpointloc != null)
            {
                refpointloc.InnerText = Location_In[0].ToString() + " " + Location_In[1].ToString() + " " + Location_In[2].ToString();
            }
        }
        /// <summary>
        /// Gets the current location of the reference point
        /// </summary>
        /// <param name="Location_out">address to the pre allocated array</param>
        public unsafe void GetLocation(ref double *Location_out)
        {
            // Multiplies each stored value by the same factor the setter divides by, so a stored 2
            // with factor 25.4 comes back as 50.8. The caller's buffer must hold as many values as
            // were parsed.
            double[] LocVal = GetLocation();
            CCEUNITS eSUnit = ((this.TreeNodes[0] as ReferencePointNode).Parent as FileItemNode).GetFileUnit();
            double convFactor = UnitConvert.GetUnitConversionFactor(eSUnit);
            for (int i = 0; i < LocVal.Length; i++)
            {
                Location_out[i] = LocVal[i] * convFactor;
            }
        }

        public double[] GetLocation()
        {
            // Returns null when there is no Location child; otherwise the values come from
            // XMLUtil.GetDoublesFromString on the element's text.
            double[] LocVal = null;
            XmlNode refpointloc = this.m_RefPointNode.SelectSingleNode("Location");
            if (refpointloc != null)
            {
                LocVal = XMLUtil.GetDoublesFromString(refpointloc.InnerText);
            }
            return LocVal;
        }
        /// <summary>
        /// This is used to create all the esdata to be added to the cache
        /// </summary>
        /// <param name="detailinfoDoc">reference to the detail info document</param>
        /// <param name="nextvalue">id of the new esdata</param>
        /// <returns>reference to esdata</returns>
        public XmlNode CreateESDataNode(XmlDocument detailinfoDoc, int nextvalue)
        {
            // The base call creates m_esDataNode, and the type and subtype attributes it carries
            // are then overwritten with this class's values.
            base.CreateESDataNode(detailinfoDoc, nextvalue);
            XmlAttributeCollection attribcollect = this.m_esDataNode.Attributes;
            attribcollect["esDataType"].Value = this.GetEsDataType().ToString();
            attribcollect["esDataSubType"].Value = this.GetEsDataSubtype().ToString();
            XmlNode ReferPointNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferencePoint", null);
            this.m_esDataNode.AppendChild(ReferPointNode);
            this.CreateReferencePointNode(ReferPointNode, detailinfoDoc);
            return this.m_esDataNode;
        }
        public void SetEsDataXMLNode(XmlNode esdatanode)
        {
            base.SetEsDataXMLNode(esdatanode);
            // Expects a ReferencePoint child; without one, the field is left null.
            this.m_RefPointNode = esdatanode.SelectSingleNode("ReferencePoint");
        }
        private void CreateReferencePointNode(XmlNode ReferPointNode, XmlDocument detailinfoDoc)
        {
            XmlNode LocationPointNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Location", null);
            ReferPointNode.AppendChild(LocationPointNode);
            this.m_RefPointNode = ReferPointNode;
        }
        private void CreateReferencePointNode(XmlNode ReferPointNode, XmlDocument detailinfoDoc, XmlNode CurrentRefPointNode, double[,] TransMatrix)
        {
            // Reads the current location, applies the matrix, and keeps the untransformed values
            // if TransformPoint returns null; the new element then becomes m_RefPointNode.
            XmlNode CurLocationPoint = CurrentRefPointNode.SelectSingleNode("Location");
            double[] locvalue = XMLUtil.GetDoublesFromString(CurLocationPoint.InnerText);
            double[] newlocvalue = Matrix4X4.TransformPoint(TransMatrix, locvalue);
            if (newlocvalue == null)
            {
                newlocvalue = locvalue;
            }
            XmlNode LocationPointNode = detailinfoDoc.CreateNode(XmlNodeType.Element, "Location", null);
            LocationPointNode.InnerText = newlocvalue[0].ToString() + " " + newlocvalue[1].ToString() + " " + newlocvalue[2].ToString();
            ReferPointNode.AppendChild(LocationPointNode);
            this.m_RefPointNode = ReferPointNode;

            locvalue = null;
            newlocvalue = null;
        }

        public bool MoveRefPointNode(double[,] TransMatrix)
        {
            // Uses the parent file of TreeNodes[0] to get the document that creates the new
            // element. The method returns true even when no ReferencePoint child exists and
            // nothing is replaced.
            EsDataObject ParentesData = ((this.TreeNodes[0] as ReferencePointNode).Parent as FileItemNode).GetEsDataObject();
            XmlDocument detailinfoDoc = ParentesData.GetDetailInfoXMLDocument();
            XmlNode CurRefPointNode = m_esDataNode.SelectSingleNode("ReferencePoint");
            if (CurRefPointNode != null)
            {
                XmlNode Newnode = detailinfoDoc.CreateNode(XmlNodeType.Element, "ReferencePoint", null);
                this.CreateReferencePointNode(Newnode, detailinfoDoc, CurRefPointNode, TransMatrix);
                // The field already points at Newnode, so after this swap the esData and
                // m_RefPointNode refer to the same element.
                m_esDataNode.ReplaceChild(Newnode, CurRefPointNode);
            }
            return true;
        }

        public void DeleteNodeObjectData()
        {
            // The owning nodes call this only once their last tree node has been removed; the
            // element reference is dropped before the base ClearData runs.
            this.m_RefPointNode = null;
            this.ClearData();
        }

        public DRARINIXColor GetColor()
        {
            return GetColorPropertyValue();
        }
    }
}
