/*
 * Keeps a reference plane as an XML "ReferencePlane" element with three child elements, Location,
 * NormalDirection and ReferenceDirection, each holding three numbers separated by spaces. The
 * field m_RefPlaneNode is the state all accessors share, so it must be bound first, either by
 * CreateESDataNode (through CreateReferencePlaneNode) or by SetEsDataXMLNode. The pointer
 * overloads for location convert between the file's units and the stored units using the file's
 * conversion factor. The pointer setters for directions normalize before storing. CloneDataObject
 * and MovePlaneNode build new ReferencePlane elements in the parent file's detail-info document,
 * as a copy and as a transformed replacement.
 */
using System;

using DRARINIX;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using System.Xml;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    public class RefPlaneObject : DRARINIXDataObjects, INodeDataObject, IDataObject
    {
        /// <summary>
        /// The ReferencePlane element inside this object's ES data node. Every getter and setter
        /// dereferences it without a null check, and DeleteNodeObjectData sets it back to null.
        /// </summary>
        private XmlNode m_RefPlaneNode;

        public NODETYPE GetNodeType()
        {
            return NODETYPE.UNIT_REF_PLANE_NODE;
        }

        /// <summary>
        /// CreateESDataNode writes this value, and the subtype below, as strings into the
        /// esDataType and esDataSubType attributes.
        /// </summary>
        public ESDATATYPE GetEsDataType()
        {
            return ESDATATYPE.ESDatum;
        }

        public ESDATASUBTYPE GetEsDataSubtype()
        {
            return ESDATASUBTYPE.Planes;
        }

        /// <summary>
        /// Makes a new ES data node in the parent file's document, copies this plane's three child
        /// texts into it, registers it with the file and carries over the modified flag and
        /// metadata. The source values come from m_RefPlaneNode, so this object must already be
        /// bound.
        /// </summary>
        public DRARINIXDataObjects CloneDataObject( FileItemNode ParentFileNode )
        {
            EsDataObject esDataObj = ParentFileNode.GetEsDataObject();
            XmlDocument orgDetailInfoDoc = esDataObj.GetDetailInfoXMLDocument();

            RefPlaneObject newRefPlaneObj = new RefPlaneObject();
            int nextvalue = Convert.ToInt32(esDataObj.GetNextID());
            
            // Creates the ESData for the Transfered Plane (Creates XML Node in the detailinfodoc)
            XmlNode tranRefPlaneNode = newRefPlaneObj.CreateESDataNode(orgDetailInfoDoc, nextvalue);
            // CreateESDataNode returns the ES data node, which already has a ReferencePlane child
            // holding three empty elements, so this lookup and the three below find them.
            XmlNode tranRefPlane = tranRefPlaneNode.SelectSingleNode("ReferencePlane");

            //Clone all nodes
            XmlNode orgLocationNode = tranRefPlane.SelectSingleNode("Location");
            // The text is copied as-is, with no unit conversion or renormalization, so the copy
            // stores exactly what the source stores.
            orgLocationNode.InnerText = m_RefPlaneNode.SelectSingleNode("Location").InnerText;

            XmlNode orgNormalDirectionNode = tranRefPlane.SelectSingleNode("NormalDirection");
            orgNormalDirectionNode.InnerText = m_RefPlaneNode.SelectSingleNode("NormalDirection").InnerText;

            XmlNode orgReferenceDirectionNode = tranRefPlane.SelectSingleNode("ReferenceDirection");
            orgReferenceDirectionNode.InnerText = m_RefPlaneNode.SelectSingleNode("ReferenceDirection").InnerText;
            
            //add plane Data to obj
            esDataObj.AddesData(tranRefPlaneNode);
            // The new node is added to the file's data before the flag and metadata are copied
            // onto the new object.
            newRefPlaneObj.ISMODIFIED = this.ISMODIFIED;
            this.CopyMetaDataPropertiesTo(newRefPlaneObj);

            return newRefPlaneObj;
        }

        /// <summary>
        /// Reads exactly three doubles from the pointer and divides each by the file unit's
        /// conversion factor. With a factor of 2, input (4, 6, 8) is stored as "2 3 4".
        /// TreeNodes[0] must be a RefPlaneNode whose Parent is a FileItemNode, or a null reference
        /// is dereferenced.
        /// </summary>
        public unsafe void SetLocation( double* Location_in )
        {
            double[] iLocation = new double[3];

            // Get system units
            CCEUNITS unit = ((this.TreeNodes[0] as RefPlaneNode).Parent as FileItemNode).GetFileUnit();

            // Convert to XML units
            double conv = UnitConvert.GetUnitConversionFactor( unit );

            for ( int i = 0; i < 3; i++ )
            {
                iLocation[i] = Location_in[i] / conv;
            }

            SetLocation( iLocation );
        }

        public void SetLocation( double[] Location_In )
        {
            XmlNode xmlPlaneLocation = m_RefPlaneNode.SelectSingleNode( "Location" );

            if ( xmlPlaneLocation != null )
            {
                // Only elements 0 to 2 are written, and a shorter array throws
                // IndexOutOfRangeException. If there is no Location element, nothing is stored and
                // no error is raised.
                xmlPlaneLocation.InnerText = Location_In[0] + " " + Location_In[1] + " " + Location_In[2];
            }
        }

        /// <summary>
        /// The inverse of the pointer setter: it multiplies by the same factor, so a stored "2 3 4"
        /// with a factor of 2 comes back as (4, 6, 8). It writes as many values as the stored text
        /// parses to, so the caller's buffer must hold them. A missing Location element makes
        /// GetLocation return null, and .Length then throws.
        /// </summary>
        public unsafe void GetLocation( ref double* Location_out )
        {
            double[] iLocation = GetLocation();

            // Convert from XML units to system units
            CCEUNITS unit = ((this.TreeNodes[0] as RefPlaneNode).Parent as FileItemNode).GetFileUnit();
            double conv = UnitConvert.GetUnitConversionFactor( unit );

            for ( int i = 0; i < iLocation.Length; i++ )
            {
                Location_out[i] = iLocation[i] * conv;
            }
        }

        /// <summary>
        /// Returns null when the Location element is missing. Otherwise it returns the parsed
        /// stored values, without unit conversion.
        /// </summary>
        public double[] GetLocation()
        {
            double[] Location = null;

            XmlNode xmlPlaneLocation = m_RefPlaneNode.SelectSingleNode( "Location" );

            if ( xmlPlaneLocation != null )
            {
                Location = XMLUtil.GetDoublesFromString( xmlPlaneLocation.InnerText );
            }

            return Location;
        }

        /// <summary>
        /// Copies three values and normalizes them before storing, so (0, 3, 4) is stored as "0 0.6
        /// 0.8". The array overload stores its input as given, with no normalization.
        /// </summary>
        public unsafe void SetNormalDirection( double* direction_in )
        {
            double[] Normal_Direction = new double[3];

            for ( int i = 0; i < 3; i++ )
            {
                Normal_Direction[i] = direction_in[i];
            }

            Vector.Normalize( ref Normal_Direction );

            SetNormalDirection( Normal_Direction );
        }

        public void SetNormalDirection( double[] direction_in )
        {
            XmlNode xmlPlaneNormalDirection = m_RefPlaneNode.SelectSingleNode( "NormalDirection" );

            if ( xmlPlaneNormalDirection != null )
            {
                xmlPlaneNormalDirection.InnerText = direction_in[0] + " " + direction_in[1] + " " + direction_in[2];
            }
        }

        /// <summary>
        /// Directions get no unit conversion, unlike location. As with GetLocation, a missing
        /// element yields null and .Length throws.
        /// </summary>
        public unsafe void GetNormalDirection( ref double* direction_out )
        {
            double[] iDirection = GetNormalDirection();

            for ( int i = 0; i < iDirection.Length; i++ )
            {
                direction_out[i] = iDirection[i];
            }
        }

        public double[] GetNormalDirection()
        {
            double[] Normal_Direction = null;

            XmlNode xmlPlaneNormalDirection = m_RefPlaneNode.SelectSingleNode( "NormalDirection" );

            if ( xmlPlaneNormalDirection != null )
            {
                Normal_Direction = XMLUtil.GetDoublesFromString( xmlPlaneNormalDirection.InnerText );
            }

            return Normal_Direction;
        }

        /// <summary>
        /// Same steps as SetNormalDirection: copy three values, normalize, then store through the
        /// array overload.
        /// </summary>
        public unsafe void SetReferenceDirection( double* direction_in )
        {
            double[] refDirection = new double[3];

            for ( int i = 0; i < 3; i++ )
            {
                refDirection[i] = direction_in[i];
            }

            Vector.Normalize( ref refDirection );

            SetReferenceDirection( refDirection );
        }

        public void SetReferenceDirection( double[] direction_in )
        {
            XmlNode xmlPlaneReferenceDirection = m_RefPlaneNode.SelectSingleNode( "ReferenceDirection" );

            if ( xmlPlaneReferenceDirection != null )
            {
                xmlPlaneReferenceDirection.InnerText = direction_in[0] + " " + direction_in[1] + " " + direction_in[2];
            }
        }

        public unsafe void GetReferenceDirection( ref double* direction_out )
        {
            double[] iDirection = GetReferenceDirection();

            for ( int i = 0; i < iDirection.Length; i++ )
            {
                direction_out[i] = iDirection[i];
            }
        }

        public double[] GetReferenceDirection()
        {
            double[] Reference_Direction = null;

            XmlNode xmlPlaneReferenceDirection = m_RefPlaneNode.SelectSingleNode( "ReferenceDirection" );

            if ( xmlPlaneReferenceDirection != null )
            {
                Reference_Direction = XMLUtil.GetDoublesFromString( xmlPlaneReferenceDirection.InnerText );
            }

            return Reference_Direction;
        }

        /// <summary>
        /// Takes the color from the object's color property rather than from the plane's XML
        /// children. It is virtual, so subclasses may supply their own.
        /// </summary>
        public virtual DRARINIXColor GetColor()
        {
            // get color from xml file
            DRARINIXColor norColor = GetColorPropertyValue();

            // return DRARINIXColor
            return norColor;
        }

        /// <summary>
        /// Create the XML node for a ESdata based on the input parameters.
        /// </summary>
        public override XmlNode CreateESDataNode( XmlDocument detailinfoDoc, int nextvalue )
        {
            // Call base class to create the generic part of the ESData Node
            base.CreateESDataNode( detailinfoDoc, nextvalue );

            // set attributes for ESData node
            XmlAttributeCollection attribCollection = m_esDataNode.Attributes;
            // The indexer yields null if the base call did not create these attributes, so this
            // depends on the base node already having esDataType and esDataSubType.
            attribCollection["esDataType"].Value = this.GetEsDataType().ToString();
            attribCollection["esDataSubType"].Value = this.GetEsDataSubtype().ToString();

            XmlNode xmlRefPlane = detailinfoDoc.CreateNode( XmlNodeType.Element, "ReferencePlane", null );

            m_esDataNode.AppendChild( xmlRefPlane );
            // Adds the three empty children and binds m_RefPlaneNode, so the setters can be used
            // straight after creation.
            CreateReferencePlaneNode( xmlRefPlane, detailinfoDoc );
            return base.m_esDataNode;
        }

        public override void SetEsDataXMLNode( XmlNode esdatanode )
        {
            // Used when binding to an existing node. m_RefPlaneNode becomes null if the node has
            // no ReferencePlane child.
            base.SetEsDataXMLNode( esdatanode );
            m_RefPlaneNode = esdatanode.SelectSingleNode( "ReferencePlane" );
        }

        /// <summary>
        /// Create the empty child nodes of a reference plane node.
        /// </summary>
        private void CreateReferencePlaneNode( XmlNode ReferencePlaneNode, XmlDocument detailinfoDoc )
        {
            // The elements start empty, so a getter called before any setter parses empty text.
            XmlNode xmloneReferenceLocationNode = detailinfoDoc.CreateNode( XmlNodeType.Element, "Location", null );
            ReferencePlaneNode.AppendChild( xmloneReferenceLocationNode );

            XmlNode xmloneNormalDirectionNode = detailinfoDoc.CreateNode( XmlNodeType.Element, "NormalDirection", null );
            ReferencePlaneNode.AppendChild( xmloneNormalDirectionNode );

            XmlNode xmloneReferenceDirectionNode = detailinfoDoc.CreateNode( XmlNodeType.Element, "ReferenceDirection", null );
            ReferencePlaneNode.AppendChild( xmloneReferenceDirectionNode );

            m_RefPlaneNode = ReferencePlaneNode;
        }

        /// <summary>
        /// Fill a reference plane node with the current plane transformed by the given matrix.
        /// </summary>
        private void CreateReferencePlaneNode( XmlNode ReferencePlaneNode, XmlDocument detailinfoDoc, XmlNode CurrentRefPlaneNode, double[,] TransMatrix )
        {
            // Each source child must exist, since its InnerText is read without a check. The
            // location goes through TransformPoint, while the two directions go through
            // Vector3DTran.
            XmlNode currentLocation = CurrentRefPlaneNode.SelectSingleNode( "Location" );
            double[] currLocation = XMLUtil.GetDoublesFromString( currentLocation.InnerText );

            double[] newLocaion = Matrix4X4.TransformPoint( TransMatrix, currLocation );
            // If TransformPoint gives no result, the untransformed location is kept rather than
            // failing.
            if ( newLocaion == null )
                newLocaion = currLocation;

            XmlNode xmloneStartPointNode = detailinfoDoc.CreateNode( XmlNodeType.Element, "Location", null );
            xmloneStartPointNode.InnerText = newLocaion[0] + " " + newLocaion[1] + " " + newLocaion[2];
            ReferencePlaneNode.AppendChild( xmloneStartPointNode );

            XmlNode currentNormal = CurrentRefPlaneNode.SelectSingleNode( "NormalDirection" );
            double[] currNormalDirection = XMLUtil.GetDoublesFromString( currentNormal.InnerText );

            double[] newNormalDirection = VectorMath.Vector3DTran( TransMatrix, currNormalDirection );
            // Renormalizing keeps the direction at unit length even when the matrix scales. For
            // example, a uniform scale of 2 turns (0, 0, 1) into (0, 0, 2), which is stored again
            // as (0, 0, 1).
            Vector.Normalize( ref newNormalDirection );

            XmlNode xmloneEndPointNode = detailinfoDoc.CreateNode( XmlNodeType.Element, "NormalDirection", null );
            xmloneEndPointNode.InnerText = newNormalDirection[0] + " " + newNormalDirection[1] + " " + newNormalDirection[2];
            ReferencePlaneNode.AppendChild( xmloneEndPointNode );

            XmlNode currentRefDirection = CurrentRefPlaneNode.SelectSingleNode( "ReferenceDirection" );
            double[] currRefDirection = XMLUtil.GetDoublesFromString( currentRefDirection.InnerText );

            double[] newRefDirection = VectorMath.Vector3DTran( TransMatrix, currRefDirection );
            Vector.Normalize( ref newRefDirection );

            XmlNode xmloneReferenceDirectionNode = detailinfoDoc.CreateNode( XmlNodeType.Element, "ReferenceDirection", null );
            xmloneReferenceDirectionNode.InnerText = newRefDirection[0] + " " + newRefDirection[1] + " " + newRefDirection[2];
            ReferencePlaneNode.AppendChild( xmloneReferenceDirectionNode );

            // Rebinds to the new element before MovePlaneNode swaps it into the document, so
            // accessors then see the transformed values.
            m_RefPlaneNode = ReferencePlaneNode;
        }
 

        /// <summary>
        /// Looks up the ReferencePlane under m_esDataNode, builds a transformed copy and swaps it
        /// in. It returns true whether or not a ReferencePlane child was found.
        /// </summary>
        public bool MovePlaneNode( double[,] TransMatrix )
        {
            // build a transformed copy of the reference plane node and replace the current one with it.

            EsDataObject esDataObj = ((this.TreeNodes[0] as RefPlaneNode).Parent as FileItemNode).GetEsDataObject();
            XmlDocument orgDetailInfoDoc = esDataObj.GetDetailInfoXMLDocument();

            XmlNode orgRefPlaneNode = m_esDataNode.SelectSingleNode( "ReferencePlane" );
            if ( orgRefPlaneNode != null )
            {
                XmlNode tranRefPlaneNode = orgDetailInfoDoc.CreateNode( XmlNodeType.Element, "ReferencePlane", null );
                CreateReferencePlaneNode( tranRefPlaneNode, orgDetailInfoDoc, orgRefPlaneNode, TransMatrix );
                
                // ReplaceChild puts the new element at the old one's position among its siblings,
                // and the old element leaves the document.
                m_esDataNode.ReplaceChild( tranRefPlaneNode, orgRefPlaneNode );
            }

            return true;
        }
    
        /// <summary>
        /// Unbinds the plane before clearing the base data. Any accessor called afterward
        /// dereferences null.
        /// </summary>
        public void DeleteNodeObjectData()
        {
            m_RefPlaneNode = null;

            ClearData();
        }
    }
}
