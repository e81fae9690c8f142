/*
 * Keeps a reference coordinate system, which is a location plus a normal direction and a reference
 * direction, as text children of a ReferenceCo-OrdinateSystem element in a detail-info XML
 * document, accessed through m_CoordSysNode. CreateESDataNode builds a new element with empty
 * children, and SetEsDataXMLNode binds to an existing one. One of the two must run before the
 * accessors are used. The pointer overloads convert the location by the parent file's unit factor
 * and normalize directions, then hand the values to array overloads that store text unchanged.
 * Moves and clones work on the owning file's document, found through the first registered tree
 * node, and DeleteNodeObjectData runs when the last node detaches.
 */
using System;
using System.Xml;

namespace DRARINIX.MelveTor
{
	/// <summary>
	/// Summary description for RefCoordSysObject.
	/// </summary>
	public class RefCoordSysObject : DRARINIXDataObjects,INodeDataObject, IDataObject
	{
		/// <summary>
		/// Null until CreateESDataNode or SetEsDataXMLNode runs, and null again after
		/// DeleteNodeObjectData.
		/// </summary>
		private XmlNode m_CoordSysNode = null;
		#region INodeDataObject Members

		public UnifiedInterop.NODETYPE GetNodeType()
		{
			return UnifiedInterop.NODETYPE.ESC_REF_COORD_SYS;
		}

		public UnifiedInterop.ESDATATYPE GetEsDataType()
		{
			return UnifiedInterop.ESDATATYPE.ESDatum;
		}

		public UnifiedInterop.ESDATASUBTYPE GetEsDataSubtype()
		{
			return UnifiedInterop.ESDATASUBTYPE.CSys;
		}

		/// <summary>
		/// Creates a new object with the file's next ID and copies the three text values from this
		/// one unchanged, so nothing is converted or normalized again. The new element is added to
		/// the file's data, and the modified flag and metadata properties are copied.
		/// </summary>
		public DRARINIXDataObjects CloneDataObject(FileItemNode ParentFileNode)
		{
			EsDataObject esDataObject = ParentFileNode.GetEsDataObject();
			XmlDocument detailinfoDoc = esDataObject.GetDetailInfoXMLDocument();
			RefCoordSysObject refCoordSysDataObj = new RefCoordSysObject();
			int strNextId = Convert.ToInt32(esDataObject.GetNextID());
			XmlNode newnode = refCoordSysDataObj.CreateESDataNode(detailinfoDoc, strNextId);
			XmlNode RefCoordSysNode = newnode.SelectSingleNode("ReferenceCo-OrdinateSystem");
			XmlNode CloneLocationNode = RefCoordSysNode.SelectSingleNode("Location");
			CloneLocationNode.InnerText = m_CoordSysNode.SelectSingleNode("Location").InnerText;
			XmlNode CloneNormalDirectionNode = RefCoordSysNode.SelectSingleNode("NormalDirection");
			CloneNormalDirectionNode.InnerText = m_CoordSysNode.SelectSingleNode("NormalDirection").InnerText;
			XmlNode CloneRefDirectionNode = RefCoordSysNode.SelectSingleNode("ReferenceDirection");
			CloneRefDirectionNode.InnerText = m_CoordSysNode.SelectSingleNode("ReferenceDirection").InnerText;

			esDataObject.AddesData(newnode);
			refCoordSysDataObj.ISMODIFIED = ISMODIFIED;
			CopyMetaDataPropertiesTo(refCoordSysDataObj);
			return refCoordSysDataObj;
		}
		#endregion
	
		#region Interface functions for Move and Transformations
		public bool MoveCoordSysNode(double [,]TransMatrix)
		{
			// The file node is used only to reach the detail-info document, and TreeNodes must
			// hold at least one node.
			FileItemNode ParentFileNode = (FileItemNode)((RefCoordSysNode)TreeNodes[0]).Parent;
			EsDataObject esDataObject = ParentFileNode.GetEsDataObject();
			XmlDocument detailinfoDoc = esDataObject.GetDetailInfoXMLDocument();			
			// Builds a transformed replacement and swaps it in. The method returns true even when
			// no element was found.
			XmlNode CurrentCoOrdinateSysNode =  m_esDataNode.SelectSingleNode("ReferenceCo-OrdinateSystem");
			if (CurrentCoOrdinateSysNode != null)
			{
				XmlNode newnode = detailinfoDoc.CreateNode(XmlNodeType.Element,"ReferenceCo-OrdinateSystem",null);
				this.CreateCoOrdinateSystemNode(newnode,detailinfoDoc,CurrentCoOrdinateSysNode,TransMatrix);
				m_esDataNode.ReplaceChild(newnode,CurrentCoOrdinateSysNode);
			}
			return true;
		}
		#endregion

		#region RefCoordSysObject Member functions

		/// <summary>
		/// The input is in the parent file's unit and is divided by that unit's conversion factor.
		/// With a factor of 10, 50 20 0 is stored as 5 2 0. Only three values are read.
		/// </summary>
		public unsafe void SetLocation(double* Location_in)
		{
			double[] Location = new double[3];

			FileItemNode fileNode = (FileItemNode)((RefCoordSysNode)TreeNodes[0]).Parent;
			EnSuiteUIUtility.CCEUNITS eUnit = fileNode.GetFileUnit();
			double fUnitConvFactor = EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(eUnit);

			for (int indexCount = 0; indexCount < 3; indexCount++)
			{
				Location[indexCount] = Location_in[indexCount] / fUnitConvFactor; 
			}

			this.SetLocation(Location);
		}

		/// <summary>
		/// Writes the first three entries as space-separated text with no conversion. Shorter
		/// arrays fail, and nothing is written if there is no Location child.
		/// </summary>
		public void SetLocation(double[] Location_In)
		{
			XmlNode locationnode = m_CoordSysNode.SelectSingleNode("Location");
			if (locationnode != null)
			{
				locationnode.InnerText = Location_In[0]+" "+Location_In[1]+" "+Location_In[2];
			}
		}

		/// <summary>
		/// Multiplies back by the same factor, so 5 2 0 with a factor of 10 returns 50 20 0. The
		/// destination needs room for every parsed value.
		/// </summary>
		public unsafe void GetLocation(ref double* Location_out)
		{
			double[] Location = this.GetLocation();
			FileItemNode fileNode = (FileItemNode)((RefCoordSysNode)TreeNodes[0]).Parent;
			EnSuiteUIUtility.CCEUNITS eUnit = fileNode.GetFileUnit();
			double fUnitConvFactor = EnSuiteUIUtility.UnitConvert.GetUnitConversionFactor(eUnit);
			for (int indexCount = 0; indexCount < Location.Length; indexCount++)
			{
				Location_out[indexCount] = Location[indexCount] * fUnitConvFactor;
			}
		}

		/// <summary>
		/// Returns null when no Location child exists.
		/// </summary>
		public double[] GetLocation()
		{
			double[] Location = null;
			XmlNode locationnode = m_CoordSysNode.SelectSingleNode("Location");
			if (locationnode != null)
			{
				Location = XMLUtil.GetDoublesFromString(locationnode.InnerText);
			}
			return Location;
		}
		#endregion

		#region RefCoordSysObject Member functions

		/// <summary>
		/// Normalizes the vector before storing it, so 3 4 0 becomes 0.6 0.8 0. Directions get no
		/// unit conversion.
		/// </summary>
		public unsafe void SetNormalDirection(double* direction_in)
		{
			double[] direction = new double[3];
			for (int indexCount = 0; indexCount < 3; indexCount++)
			{
				direction[indexCount] = direction_in[indexCount];
			}
			DRARINIX.MathUtil.Vector.Normalize(ref direction);
			this.SetNormalDirection(direction);
		}

		/// <summary>
		/// Stores the vector as given; only the pointer overload normalizes.
		/// </summary>
		public void SetNormalDirection(double[] direction_in)
		{
			XmlNode directionNode = m_CoordSysNode.SelectSingleNode("NormalDirection");
			if (directionNode != null)
			{
				directionNode.InnerText = direction_in[0]+" "+direction_in[1]+" "+direction_in[2];
			}
		}

		/// <summary>
		/// Copies every parsed value out unchanged.
		/// </summary>
		public unsafe void GetNormalDirection(ref double* direction_out)
		{
			double[] direction = this.GetNormalDirection();
			for (int indexCount = 0; indexCount < direction.Length; indexCount ++)
			{
				direction_out[indexCount] = direction[indexCount];
			}
		}

		public double[] GetNormalDirection()
		{
			double[] Direction = null;
			XmlNode directionNode = m_CoordSysNode.SelectSingleNode("NormalDirection");
			if (directionNode != null)
			{
				Direction =XMLUtil.GetDoublesFromString(directionNode.InnerText);
			}
			return Direction;
		}
		#endregion

		#region RefCoordSysObject Member functions

		/// <summary>
		/// Works like the normal: 0 0 2 is stored as 0 0 1.
		/// </summary>
		public unsafe void SetReferenceDirection(double* direction_in)
		{
			double[] direction = new double[3];
			for (int indexCount = 0; indexCount < 3; indexCount++)
			{
				direction[indexCount] = direction_in[indexCount];
			}
			DRARINIX.MathUtil.Vector.Normalize(ref direction);
			this.SetReferenceDirection(direction);
		}

		/// <summary>
		/// Stores the vector without normalizing it and without checking it against the normal.
		/// </summary>
		public void SetReferenceDirection(double[] direction_in)
		{
			XmlNode directionNode = m_CoordSysNode.SelectSingleNode("ReferenceDirection");
			if (directionNode != null)
			{
				directionNode.InnerText = direction_in[0]+" "+direction_in[1]+" "+direction_in[2];
			}
		}

		public unsafe void GetReferenceDirection(ref double* direction_out)
		{
			double[] direction = this.GetReferenceDirection();
			for (int indexCount = 0; indexCount < direction.Length; indexCount ++)
			{
				direction_out[indexCount] = direction[indexCount];
			}
		}

		public double[] GetReferenceDirection()
		{
			double[] Direction = null;
			XmlNode directionNode = m_CoordSysNode.SelectSingleNode("ReferenceDirection");
			if (directionNode != null)
			{
				Direction =XMLUtil.GetDoublesFromString(directionNode.InnerText);
			}
			return Direction;
		}
		#endregion

		#region IDataObject Member functions

		/// <summary>
		/// gets the color of the RefCoordSys
		/// </summary>
		/// <returns>DRARINIXColor</returns>
		public UnifiedInterop.DRARINIXColor GetColor()
		{
			// The new color is replaced by the value of the color property.
			UnifiedInterop.DRARINIXColor color_out = new UnifiedInterop.DRARINIXColor();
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
			// The base call creates m_esDataNode, so it must come before the datum and
			// coordinate-system attributes are set.
			base.CreateESDataNode(detailinfoDoc,nextvalue);
			XmlAttributeCollection attriCollec = m_esDataNode.Attributes;
			attriCollec["esDataType"].Value = GetEsDataType().ToString();
			attriCollec["esDataSubType"].Value = GetEsDataSubtype().ToString();
			
			XmlNode subNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"ReferenceCo-OrdinateSystem",null);
			
			m_esDataNode.AppendChild(subNode);
			// Fills the attached element with empty children and points m_CoordSysNode at it.
			CreateCoOrdinateSystemNode(subNode,detailinfoDoc);
			return m_esDataNode;
		}

		/// <summary>
		/// SetEsDataXMLNode
		/// </summary>
		/// <param name="esdatanode"></param>
		public  void SetEsDataXMLNode(XmlNode esdatanode)
		{
			base.SetEsDataXMLNode(esdatanode);
			// This field becomes null when the element has no ReferenceCo-OrdinateSystem child.
			m_CoordSysNode = esdatanode.SelectSingleNode("ReferenceCo-OrdinateSystem");
		}
		#endregion

		#region local functions
		/// <summary>
		/// CreateCoOrdinateSystemNode
		/// </summary>
		/// <param name="CoordinateSystemNode"></param>
		/// <param name="detailinfoDoc"></param>
		private void CreateCoOrdinateSystemNode(XmlNode CoordinateSystemNode,XmlDocument detailinfoDoc)
		{
			// Children are created in the order Location, NormalDirection, ReferenceDirection.
			XmlNode locationNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"Location",null);
			CoordinateSystemNode.AppendChild(locationNode);
			
			XmlNode NormalDirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"NormalDirection",null);
			CoordinateSystemNode.AppendChild(NormalDirectionNode);
			
			XmlNode RefDirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"ReferenceDirection",null);
			CoordinateSystemNode.AppendChild(RefDirectionNode);
			
			m_CoordSysNode = CoordinateSystemNode;
		}

		/// <summary>
		/// Creates a transformed coordinate system xml node
		/// </summary>
		/// <param name="CoordinateSystemNode"></param>
		/// <param name="detailinfoDoc"></param>
		/// <param name="CurrentCoordsysNode"></param>
		/// <param name="TransMatrix"></param>
		private void CreateCoOrdinateSystemNode(XmlNode CoordinateSystemNode,XmlDocument detailinfoDoc,XmlNode CurrentCoordsysNode, double[,] TransMatrix)
		{
			XmlNode locationnode = CurrentCoordsysNode.SelectSingleNode("Location");
			double[] Location = XMLUtil.GetDoublesFromString(locationnode.InnerText);
			// The location uses the point transform. A null result keeps the untransformed point.
			double[] newLocation = DRARINIX.MathUtil.Matrix4X4.TransformPoint(TransMatrix, Location);
			if (newLocation == null) { newLocation = Location; }
			XmlNode retLocationNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"Location",null);
			retLocationNode.InnerText = newLocation[0]+" "+newLocation[1]+" "+newLocation[2];
			CoordinateSystemNode.AppendChild(retLocationNode);
			
			XmlNode NormalDirectionNode = CurrentCoordsysNode.SelectSingleNode("NormalDirection");
			double[] NormalDirection = XMLUtil.GetDoublesFromString(NormalDirectionNode.InnerText);
			// The normal uses the vector transform and is renormalized.
			NormalDirection = DRARINIX.MathUtil.VectorMath.Vector3DTran(TransMatrix, NormalDirection);
			DRARINIX.MathUtil.Vector.Normalize(ref NormalDirection);	
			XmlNode retNormalDirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"NormalDirection",null);
			retNormalDirectionNode.InnerText = NormalDirection[0]+" "+NormalDirection[1]+" "+NormalDirection[2];
			CoordinateSystemNode.AppendChild(retNormalDirectionNode);
			
			XmlNode RefDirectionNode = CurrentCoordsysNode.SelectSingleNode("ReferenceDirection");
			// The reference direction reuses the same variable after the normal has been written.
			// It is transformed and normalized on its own, and nothing here keeps it perpendicular
			// to the normal.
			NormalDirection = XMLUtil.GetDoublesFromString(RefDirectionNode.InnerText);
			NormalDirection = DRARINIX.MathUtil.VectorMath.Vector3DTran(TransMatrix, NormalDirection);
			DRARINIX.MathUtil.Vector.Normalize(ref NormalDirection);	
			XmlNode retRefDirectionNode = detailinfoDoc.CreateNode(XmlNodeType.Element,"ReferenceDirection",null);
			retRefDirectionNode.InnerText = NormalDirection[0]+" "+NormalDirection[1]+" "+NormalDirection[2];
			CoordinateSystemNode.AppendChild(retRefDirectionNode);
			// The field points at the new element before the caller puts it into the tree with
			// ReplaceChild.
			m_CoordSysNode = CoordinateSystemNode;
		
			Location = null;
			newLocation = null;
			NormalDirection = null;
		}
		#endregion

		/// <summary>
		/// Called by RefCoordSysNode.DeleteNodeData once its last tree node is removed. It clears
		/// the element reference and the base data.
		/// </summary>
		public void DeleteNodeObjectData()
		{
			m_CoordSysNode = null;
			this.ClearData();
		}
	}
}
