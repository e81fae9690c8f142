/*
 * Keeps a reference axis, which is a location point and a direction vector, as text inside a
 * ReferenceAxis element of a detail-info XML document, and reads and writes it through
 * m_RefAxisNode. CreateESDataNode builds a new element with empty Location and Direction children,
 * and SetEsDataXMLNode binds the object to an element that already exists. One of the two must run
 * before any accessor is used. The pointer overloads convert the location by the parent file's
 * unit factor and normalize the direction, then hand the values to the array overloads, which
 * store text unchanged. CloneDataObject and MoveRefAxisNode both reach the document through the
 * owning file node, found as the parent of the first tree node.
 */
using System;
using System.Xml;

namespace DRARINIX.MelveTor
{
	/// <summary>
	/// Summary description for RefAxisObject.
	/// </summary>
	public class RefAxisObject : DRARINIXDataObjects, INodeDataObject, IDataObject
	{
		/// <summary>
		/// Points at the ReferenceAxis element under m_esDataNode. CreateReferenceAxisNode and
		/// SetEsDataXMLNode set it, and DeleteNodeObjectData clears it. Every accessor reads or
		/// writes through it, so it must be set before they are called.
		/// </summary>
		private XmlNode m_RefAxisNode = null;
		#region INodeDataObject Members

		/// <summary>
		/// Get NODETYPE
		/// </summary>
		/// <returns></returns>
		public UnifiedInterop.NODETYPE GetNodeType()
		{
			return UnifiedInterop.NODETYPE.ESC_REFERENCE_AXIS;
		}

		/// <summary>
		/// Gets ESDATATYPE
		/// </summary>
		/// <returns></returns>
		public UnifiedInterop.ESDATATYPE GetEsDataType()
		{
			return UnifiedInterop.ESDATATYPE.ESDatum;
		}

		/// <summary>
		/// Gets ESDATASUBTYPE
		/// </summary>
		/// <returns></returns>
		public UnifiedInterop.ESDATASUBTYPE GetEsDataSubtype()
		{
			return UnifiedInterop.ESDATASUBTYPE.Axis;
		}

		/// <summary>
		/// Builds a second axis in the same file. A new esData element is made with the next ID,
		/// the Location and Direction text is copied from this axis, and the element is added to
		/// the file's data. The modified flag and metadata properties are carried over as well.
		/// </summary>
		public DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
		{
			EsDataObject esDataObject = ParentFileNode.GetEsDataObject();
			XmlDocument detailinfoDoc = esDataObject.GetDetailInfoXMLDocument();
			RefAxisObject refaxisDataObj = new RefAxisObject();
			int strNextId = Convert.ToInt32(esDataObject.GetNextID());
			XmlNode newnode = refaxisDataObj.CreateESDataNode(detailinfoDoc, strNextId);
			XmlNode refaxisNode = newnode.SelectSingleNode("ReferenceAxis");
			XmlNode CloneLocationNode = refaxisNode.SelectSingleNode("Location");
			// The text is copied as is, so the copy is not converted or normalized a second time.
			CloneLocationNode.InnerText = m_RefAxisNode.SelectSingleNode("Location").InnerText;

			XmlNode CloneDirectionNode = refaxisNode.SelectSingleNode("Direction");
			CloneDirectionNode.InnerText = m_RefAxisNode.SelectSingleNode("Direction").InnerText;

			esDataObject.AddesData(newnode);
			refaxisDataObj.ISMODIFIED = ISMODIFIED;
			CopyMetaDataPropertiesTo(refaxisDataObj);
			return refaxisDataObj;
		}

		/// <summary>
		/// Stores a location given in the parent file's unit by dividing each coordinate by that
		/// unit's conversion factor before the array overload writes it. With a factor of 25.4, an
		/// input of 254 0 0 is stored as 10 0 0. Only the first three values behind the pointer are
		/// read.
		/// </summary>
		public unsafe void SetLocation(double* Location_in)
		{
			double[] Location = new double[3];
			// The owning file is the parent of the first tree node, so at least one RefAxisNode
			// must be attached or the index fails.
			FileItemNode fileNode = (FileItemNode)((RefAxisNode)TreeNodes[0]).Parent;
			EnSuiteUIUtility.CCEUNITS eUnit = fileNode.GetFileUnit();
			double fUnitConvFactor = EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(eUnit);
			for (int indexCount = 0; indexCount < 3; indexCount++)
			{
				Location[indexCount] = Location_in[indexCount] / fUnitConvFactor; 
			}
			this.SetLocation(Location);
		}

		/// <summary>
		/// Writes three coordinates as space-separated text with no conversion. The array needs at
		/// least three entries, and anything past index 2 is ignored. Nothing is written if the
		/// Location child is missing.
		/// </summary>
		public void SetLocation(double[] Location_In)
		{
			XmlNode locationnode = m_RefAxisNode.SelectSingleNode("Location");
			if (locationnode != null)
			{
				locationnode.InnerText = Location_In[0]+" "+Location_In[1]+" "+Location_In[2];
			}
		}

		/// <summary>
		/// Reverses the pointer setter by multiplying the stored values by the same file unit
		/// factor, so 10 0 0 with a factor of 25.4 comes back as 254 0 0. The destination must have
		/// room for as many values as the stored text parses to.
		/// </summary>
		public unsafe void GetLocation(ref double* Location_out)
		{
			double[] Location = this.GetLocation();
			FileItemNode fileNode = (FileItemNode)((RefAxisNode)TreeNodes[0]).Parent;
			EnSuiteUIUtility.CCEUNITS eUnit = fileNode.GetFileUnit();
			double fUnitConvFactor = EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(eUnit);
			for (int indexCount = 0; indexCount < Location.Length; indexCount++)
			{
				Location_out[indexCount] = Location[indexCount] * fUnitConvFactor;
			}
		}

		/// <summary>
		/// Parses the Location text into numbers and returns null when there is no Location child.
		/// </summary>
		public double[] GetLocation()
		{
			double[] Location = null;
			XmlNode locationnode = m_RefAxisNode.SelectSingleNode("Location");
			if (locationnode != null)
			{
				Location = XMLUtil.GetDoublesFromString(locationnode.InnerText);
			}
			return Location;
		}

		/// <summary>
		/// Copies three values and normalizes them to unit length before storing, so 0 0 5 is
		/// stored as 0 0 1. Directions get no unit conversion.
		/// </summary>
		public unsafe void SetDirection(double* Direction_in)
		{
			double[] Direction = new double[3];
			for (int indexCount = 0; indexCount < 3; indexCount++)
			{
				Direction[indexCount] = Direction_in[indexCount];
			}
			DRARINIX.MathUtil.Vector.Normalize(ref Direction);
			this.SetDirection(Direction);
		}

		/// <summary>
		/// Stores the vector exactly as given; only the pointer overload normalizes.
		/// </summary>
		public void SetDirection(double[] direction_in)
		{
			XmlNode directionNode = m_RefAxisNode.SelectSingleNode("Direction");
			if (directionNode != null)
			{
				directionNode.InnerText = direction_in[0]+" "+direction_in[1]+" "+direction_in[2];
			}
		}

		/// <summary>
		/// Copies the stored direction out unchanged, one value for each parsed entry.
		/// </summary>
		public unsafe void GetDirection(ref double* direction_out)
		{
			double[] direction = this.GetDirection();
			for (int indexCount = 0; indexCount < direction.Length; indexCount ++)
			{
				direction_out[indexCount] = direction[indexCount];
			}
		}

		public double[] GetDirection()
		{
			double[] Direction = null;
			XmlNode directionNode = m_RefAxisNode.SelectSingleNode("Direction");
			if (directionNode != null)
			{
				Direction =XMLUtil.GetDoublesFromString(directionNode.InnerText);
			}
			return Direction;
		}

		#endregion

	

		#region IDataObject Members

		/// <summary>
		/// Returns RefAxis acolor
		/// </summary>
		/// <returns>DRARINIXColor</returns>
		public UnifiedInterop.DRARINIXColor GetColor()
		{
			UnifiedInterop.DRARINIXColor color_out = new UnifiedInterop.DRARINIXColor();
			// The newly constructed color is replaced by the value of the color property.
			color_out = this.GetColorPropertyValue();
			return color_out;
		}
		#endregion

		#region XML nodes manipulation functions

		/// <summary>
		/// CreateESDataNode for crating xml nodes
		/// </summary>
		/// <param name="detailinfoDoc"></param>
		/// <param name="nextvalue"></param>
		/// <returns></returns>
		public XmlNode CreateESDataNode(XmlDocument detailinfoDoc,int nextvalue)
		{
			// The base call runs first because it creates m_esDataNode. Its esDataType and
			// esDataSubType attributes are then overwritten with the datum and axis values.
			base.CreateESDataNode(detailinfoDoc,nextvalue);
			XmlAttributeCollection attriCollec = m_esDataNode.Attributes;
			attriCollec["esDataType"].Value = GetEsDataType().ToString();
			attriCollec["esDataSubType"].Value = GetEsDataSubtype().ToString();
			
			XmlNode subNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"ReferenceAxis",null);

			// The ReferenceAxis element is attached before its children are added.
			// CreateReferenceAxisNode then points m_RefAxisNode at it.
			m_esDataNode.AppendChild(subNode);
			CreateReferenceAxisNode(subNode,detailinfoDoc);
			return m_esDataNode;
		}

		/// <summary>
		/// SetEsDataXMLNode
		/// </summary>
		/// <param name="esdatanode"></param>
		public  void SetEsDataXMLNode(XmlNode esdatanode)
		{
			base.SetEsDataXMLNode(esdatanode);
			// This field becomes null if the element has no ReferenceAxis child.
			m_RefAxisNode = esdatanode.SelectSingleNode("ReferenceAxis");
		}
		#endregion

		#region local functions
	
		/// <summary>
		/// CreateReferenceAxisNode to create xml nodes
		/// </summary>
		/// <param name="ReferenceAxisNode"></param>
		/// <param name="detailinfoDoc"></param>
		private void CreateReferenceAxisNode(XmlNode ReferenceAxisNode,XmlDocument detailinfoDoc)
		{
			// Adds empty Location and Direction children, which the setters or CloneDataObject
			// fill later.
			XmlNode locationNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"Location",null);
			ReferenceAxisNode.AppendChild(locationNode);
			XmlNode directionNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"Direction",null);
			ReferenceAxisNode.AppendChild(directionNode);
			m_RefAxisNode = ReferenceAxisNode;
		}

		/// <summary>
		/// Creates a transformed reference axis xml node
		/// </summary>
		/// <param name="ReferenceAxisNode"></param>
		/// <param name="detailinfoDoc"></param>
		/// <param name="CurrentRefAxisNode"></param>
		/// <param name="TransMatrix"></param>
		private void CreateReferenceAxisNode(XmlNode ReferenceAxisNode,XmlDocument detailinfoDoc,XmlNode CurrentRefAxisNode, double[,] TransMatrix)
		{
			// Builds the moved copy from the current element. The location goes through
			// TransformPoint, and if that returns null the untransformed point is kept.
			XmlNode locationnode = CurrentRefAxisNode.SelectSingleNode("Location");
			double[] Location = XMLUtil.GetDoublesFromString(locationnode.InnerText);
			double[] newLocation = DRARINIX.MathUtil.Matrix4X4.TransformPoint(TransMatrix, Location);
			if (newLocation == null) { newLocation = Location; }
			XmlNode retLocationNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"Location",null);
			retLocationNode.InnerText = newLocation[0]+" "+newLocation[1]+" "+newLocation[2];
			ReferenceAxisNode.AppendChild(retLocationNode);
			
			XmlNode DirectionNode1 = CurrentRefAxisNode.SelectSingleNode("Direction");
			double[] Direction = XMLUtil.GetDoublesFromString(DirectionNode1.InnerText);
			// The direction goes through Vector3DTran, which is separate from the point transform,
			// and is then renormalized so it stays unit length.
			Direction = DRARINIX.MathUtil.VectorMath.Vector3DTran(TransMatrix, Direction);
			DRARINIX.MathUtil.Vector.Normalize(ref Direction);	
			XmlNode retDirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"Direction",null);
			retDirectionNode.InnerText = Direction[0]+" "+Direction[1]+" "+Direction[2];
			ReferenceAxisNode.AppendChild(retDirectionNode);
			// m_RefAxisNode now refers to the new element, which the caller swaps into the tree.
			m_RefAxisNode = ReferenceAxisNode;
			Location = null;
			newLocation = null;
			Direction = null;
		}
		#endregion
	
		#region Interface functions for Transformation
		/// <summary>
		/// Applies a transformation to the stored axis by building a transformed ReferenceAxis
		/// element and replacing the old one, rather than editing the text in place. It returns
		/// true whether or not a ReferenceAxis child was found.
		/// </summary>
		public bool MoveRefAxisNode(double [,]TransMatrix)
		{
			
			// The file node is needed only to reach the detail-info document that creates the
			// replacement element.
			FileItemNode ParentFileNode = (FileItemNode)((RefAxisNode)TreeNodes[0]).Parent;
			EsDataObject esDataObject = ParentFileNode.GetEsDataObject();
			XmlDocument detailinfoDoc = esDataObject.GetDetailInfoXMLDocument();
			
			XmlNode CurrentRefAxisNode =  m_esDataNode.SelectSingleNode("ReferenceAxis");
			if (CurrentRefAxisNode != null)
			{
				XmlNode newnode = detailinfoDoc.CreateNode(XmlNodeType.Element,"ReferenceAxis",null);
				this.CreateReferenceAxisNode(newnode,detailinfoDoc,CurrentRefAxisNode,TransMatrix);
				// ReplaceChild puts the new element in the old one's position.
				m_esDataNode.ReplaceChild(newnode,CurrentRefAxisNode);
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Drops the reference to the axis element and clears the base data, after which the
		/// accessors cannot be used.
		/// </summary>
		public void DeleteNodeObjectData()
		{
			m_RefAxisNode = null;
			this.ClearData();
			
		}
	}
}
