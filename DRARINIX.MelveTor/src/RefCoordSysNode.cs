/*
 * Shows a reference coordinate system as a tree node and draws it with OpenGL, while its geometry
 * lives in a RefCoordSysObject that several nodes can share. The copy constructor registers the
 * new node in the object's TreeNodes list. DeleteNodeData removes the node from that list and
 * clears the object's data only when the last node leaves. Geometry getters and setters pass
 * straight through to the object, while the GetTransformed methods and the drawing code apply the
 * parent file's cumulative transformation on top. Drawing is cached in an OpenGL display list:
 * CreateDisplayItem discards it, and ReDraw rebuilds it through Draw only when it is missing.
 */
using System;
using System.Collections.Specialized;
using UnifiedInterop;
using DRARINIX.OpenGL;
using System.Web.UI;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;

namespace DRARINIX.MelveTor
{
	/// <summary>
	/// Represent RefCoordSys data of DRARINIX.
	/// </summary>
	public class RefCoordSysNode: DisplayItemNode, IDisplayTreeNode, UnifiedInterop.IReferenceEntity,IReferenceEntityCoordSys, ITreeNodeInterface, UnifiedInterop.ITreeNode1
	{
		/// <summary>
		/// Data object that holds the geometry. It may be shared with other nodes and is null after
		/// DeleteNodeData.
		/// </summary>
		private RefCoordSysObject m_OrginalCSysItemObject = null;
		/// <summary>
		/// ID of the display list that caches this node's drawing. It stays fixed for the node's
		/// lifetime.
		/// </summary>
		private uint m_RedrawGLId = 0;
		
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public RefCoordSysNode()
		{
			// Takes two separate unique tags. m_NodeID is pushed as a pick name in Draw, and
			// m_RedrawGLId names the display list.
			m_NodeID = (uint)DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTag();
			m_RedrawGLId = (uint)DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTag();
		}

		/// <summary>
		/// Clone, coping from the existing RefCoordSysNode to a new one.
		/// </summary>
		/// <param name="refCSysItemNode"></param>
		public RefCoordSysNode(RefCoordSysNode refCSysItemNode)
		{
			if (refCSysItemNode != null)
			{
				
				this.Text = refCSysItemNode.Text;
				// The copy shares the same data object rather than cloning it, so a change through
				// either node affects both. The copy gets its own IDs.
				m_OrginalCSysItemObject = refCSysItemNode.m_OrginalCSysItemObject;
				m_OrginalCSysItemObject.TreeNodes.Add(this);
				m_NodeID = (uint)DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTag();
				m_RedrawGLId = (uint)DRARINIX.EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTag(); 
			}
		}

		#endregion // Constructor

		#region Properties in Interface
	
		/// <summary>
		/// Gets or sets OriginalDataObject.
		/// </summary>
		public DRARINIXItemObjects OriginalDataObject
		{
			get { return m_OrginalCSysItemObject; }
			// The as cast stores null when the value is not a RefCoordSysObject.
			set { m_OrginalCSysItemObject = value as RefCoordSysObject; }
		}
		
		#endregion // Properties

		#region IReferenceEntity Members

		/// <summary>
		/// SetLocation
		/// </summary>
		/// <param name="Location_in"></param>
		public unsafe void SetLocation(double* Location_in)
		{
			// The location is in the parent file's unit, and the object does the conversion.
			m_OrginalCSysItemObject.SetLocation(Location_in);
		}

		/// <summary>
		/// GetLocation
		/// </summary>
		/// <param name="Location_out"></param>
		public unsafe void GetLocation(ref double* Location_out)
		{
			m_OrginalCSysItemObject.GetLocation(ref Location_out);
		}
		/// <summary>
		/// GetTransformedLocation
		/// </summary>
		/// <returns>DRARINIX.MathUtil.EsPoint</returns>
		public DRARINIX.MathUtil.EsPoint GetTransformedLocation()
		{
			// Starts from the stored location and applies the parent file's cumulative matrix.
			// With no parent, the stored point is returned unchanged. The cast throws if the
			// parent is some other node type.
			DRARINIX.MathUtil.EsPoint point = new DRARINIX.MathUtil.EsPoint(m_OrginalCSysItemObject.GetLocation());
			if ((FileItemNode)Parent == null)
				return point;
			DRARINIX.MathUtil.EsTransfMatrix matrix = new DRARINIX.MathUtil.EsTransfMatrix(((FileItemNode)Parent).GetTransformation_Cum());
			return matrix.Transform(point);
		}

		/// <summary>
		/// GetTransformedNormalDirection
		/// </summary>
		/// <returns>DRARINIX.MathUtil.EsVector</returns>
		public DRARINIX.MathUtil.EsVector GetTransformedNormalDirection()
		{
			// Follows the same pattern as GetTransformedLocation, but applies the matrix to the
			// stored normal as a vector.
			DRARINIX.MathUtil.EsVector vector = new DRARINIX.MathUtil.EsVector(m_OrginalCSysItemObject.GetNormalDirection());
			if ((FileItemNode)Parent == null)
				return vector;
			DRARINIX.MathUtil.EsTransfMatrix matrix = new DRARINIX.MathUtil.EsTransfMatrix(((FileItemNode)Parent).GetTransformation_Cum());
			return matrix.Transform(vector);
		}

		/// <summary>
		/// GetTransformedRefDirection
		/// </summary>
		/// <returns>DRARINIX.MathUtil.EsVector</returns>
		public DRARINIX.MathUtil.EsVector GetTransformedRefDirection()
		{
			// Applies the same transformation to the stored reference direction.
			DRARINIX.MathUtil.EsVector vector = new DRARINIX.MathUtil.EsVector(m_OrginalCSysItemObject.GetReferenceDirection());
			if ((FileItemNode)Parent == null)
				return vector;
			DRARINIX.MathUtil.EsTransfMatrix matrix = new DRARINIX.MathUtil.EsTransfMatrix(((FileItemNode)Parent).GetTransformation_Cum());
			return matrix.Transform(vector);
		}

		/// <summary>
		/// SetNormalDirection
		/// </summary>
		/// <param name="NormalDirection_in"></param>
		public unsafe void SetNormalDirection(double* NormalDirection_in)
		{
			m_OrginalCSysItemObject.SetNormalDirection(NormalDirection_in);
		}
		
		/// <summary>
		/// GetNormalDirection
		/// </summary>
		/// <param name="NormalDirection_out"></param>
		public unsafe void GetNormalDirection(ref double* NormalDirection_out)
		{
			m_OrginalCSysItemObject.GetNormalDirection(ref NormalDirection_out);
		}
		
		/// <summary>
		/// SetReferenceDirection
		/// </summary>
		/// <param name="ReferenceDirection_in"></param>
		public unsafe void SetReferenceDirection(double* ReferenceDirection_in)
		{
			m_OrginalCSysItemObject.SetReferenceDirection(ReferenceDirection_in);
		}

		/// <summary>
		/// GetReferenceDirection
		/// </summary>
		/// <param name="ReferenceDirection_out"></param>
		public unsafe void GetReferenceDirection(ref double* ReferenceDirection_out)
		{
			m_OrginalCSysItemObject.GetReferenceDirection(ref ReferenceDirection_out);
	   	}
		#endregion // IReferenceEntity Members

		#region Function for deleting and displaying data

		/// <summary>
		/// Delete TreeNodeData
		/// </summary>
		public void DeleteNodeData()
		{
			// Unregisters this node first. If it was the last node using the object, the object's
			// XML reference and data are cleared. Any later call on this node that goes through
			// m_OrginalCSysItemObject will fail.
			m_OrginalCSysItemObject.TreeNodes.Remove(this);
			if(m_OrginalCSysItemObject.TreeNodes.Count == 0)
			{
				this.m_OrginalCSysItemObject.DeleteNodeObjectData();
			}
			m_OrginalCSysItemObject = null;
		}

		#endregion

		#region CreateDisplayItem

		/// <summary>
		/// The root color is ignored, and the display item is built the same way either way.
		/// </summary>
		public void CreateDisplayItem(DRARINIXColor RootColor)
		{
			this.CreateDisplayItem();
		}

		/// <summary>
		/// CreateDisplayItem
		/// </summary>
		public void CreateDisplayItem()
		{
			this.LeftImages.Clear();
			this.LeftImages.Add(Properties.Resources.CSys);
			string name = string.Empty;
			// The native CAD name is used only when the tree-view setting asks for it and the name
			// is not empty. Otherwise the data object's node name is shown.
			if (DRARINIX.EnSuiteUIUtility.CADSettings.m_CADSettings.TreeViewOnOff.ShowNativeCADName)
			{
				name = GetNativeCADName(this);
			}
			if (string.IsNullOrEmpty(name))
			{
				name = this.m_OrginalCSysItemObject.NODENAME;
			}
			this.Text = name;
			this.SetNodeTextColor();
			// Refreshes the bounding box and discards the cached display list, so the next ReDraw
			// draws the current geometry.
			UpdateBBox();
			ClearGlList();
		}

		#endregion // CreateDisplayItem

		#region Redraw Functions

		private void ClearGlList()
		{
			// The list is deleted only if it exists, so this does nothing before the first draw.
			if (GlUtility.IsGLList(m_RedrawGLId))
			{
				GlUtility.DeleteGLList(m_RedrawGLId);
			}
		}

		public void DisplayBBoxComputationAlone()
		{
		}

		private void UpdateBBox()
		{
			// The bounding box is a single point at the transformed location. For example, a
			// location that transforms to 1 2 3 gives xmin=xmax=1, ymin=ymax=2 and zmin=zmax=3.
			// The array is overwritten in place with the transformed values.
			double[] Location = this.m_OrginalCSysItemObject.GetLocation();

			//transform the point
			double[] newLocation = new double[3];
			double[,] newMatrix = null;
			// With no parent, no matrix, or a null result from TransformPoint, the stored location
			// is used untransformed.
			if (this.Parent != null)
			{
				newMatrix = ((FileItemNode)this.Parent).GetTransformation_Cum();
				if (newMatrix != null)
				{
					newLocation = MathUtil.Matrix4X4.TransformPoint(newMatrix, Location);
					if (newLocation != null)
					{
						Location[0] = newLocation[0];
						Location[1] = newLocation[1];
						Location[2] = newLocation[2];
					}
				}
			}

			// If no Location is stored, the box keeps the Box3D defaults.
			DRARINIX.EnSuiteUIUtility.Box3D boundingBox = new DRARINIX.EnSuiteUIUtility.Box3D();

			//update the bounding box for COording system
			if (Location != null)
			{
				boundingBox.xmax = boundingBox.xmin = Location[0];
				boundingBox.ymax = boundingBox.ymin = Location[1];
				boundingBox.zmax = boundingBox.zmin = Location[2];
			}

			//set the node boundbox for pick test


			this.SetNodeBoundingBox(boundingBox);
			// This follows SetNodeBoundingBox, which stores the same box for pick tests.
			UpdateBoundingBox(boundingBox);

		}
		
		/// <summary>
		/// RenderNode
		/// </summary>
		/// <returns></returns>
		public bool RenderNode(DRARINIX.EnSuiteUIUtility.ENTITYTYPE nEntityType, float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
		{
			// Draws nothing and reports success, because this node's graphics come from Draw and
			// ReDraw.
			return true;
		}
	
		public DRARINIX.EnSuiteUIUtility.ENTITYTYPE GetEntityType(int nEntityID)
		{
			// Reports no sub-entity for any ID.
			return DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_NONEEXIST;
		}

		public void GetNodeBoundingBoxWithoutWire(ref DRARINIX.EnSuiteUIUtility.Box3D BBoxWithoutWire)
		{
		}

		public void ProcessExclude()
		{
			// A hidden node gets an empty default box, so it stops counting for picking and
			// extents. ProcessInclude restores visibility and recomputes the box.
			this.Visible = false;
			SetNodeBoundingBox(new Box3D());
		}
		
		public void ProcessInclude()
		{
			this.Visible = true;
			this.UpdateBBox();
		}
		
		public NODETYPE GetDisplayNodeType()
		{
			return NODETYPE.ESC_REF_COORD_SYS;
		}
		
		/// <summary>
		/// ReDraw
		/// </summary>
		public void ReDraw()
		{
			// Hidden nodes draw nothing, and no list is built for them.
			if(this.ISVISIBILE == 0)
			{
				return;
			}
			// The list is compiled only when it is missing, so repeated redraws replay the cached
			// list until CreateDisplayItem or Draw deletes it.
			if (!GlUtility.IsGLList(m_RedrawGLId))
			{
				Draw();
			}

			GlUtility.GlSettingsON();
			GlUtility.CallList(m_RedrawGLId);
			GlUtility.GLSettingsOFF();
		}

		/// <summary>
		/// Draw
		/// </summary>
		public void Draw()
		{
			if(this.ISVISIBILE == 0)
			{
				return;
			}
			// Any old list is deleted so the new one replaces it under the same ID.
			if (GlUtility.IsGLList(m_RedrawGLId))
			{
				GlUtility.DeleteGLList(m_RedrawGLId);
			}
			
			GlUtility.GlSettingsON();
			float[] fLineWidth = new float[1];
			// Reads the current line width before the list is built, so the final step can set it
			// back.
			gl.GetFloatv(gl.GL_LINE_WIDTH, fLineWidth);
			// The node's Key must parse as an unsigned integer. It becomes the outer pick name and
			// m_NodeID the inner one, so a hit identifies both the parent and this entity.
			uint nParentNodeID = Convert.ToUInt32(this.Key);
			GlUtility.CreateNewList(m_RedrawGLId);
			
			

			float fLineWidthScale = 1.5f;

			GlUtility.GlPushName(nParentNodeID);
			GlUtility.GlPushName(m_NodeID);

			double[] Location = this.m_OrginalCSysItemObject.GetLocation();
			double[] NormalDirection = this.m_OrginalCSysItemObject.GetNormalDirection();
			double[] RefDirection = this.m_OrginalCSysItemObject.GetReferenceDirection();

			//transform the point
			double[] newLocation = new double[3];
			double[,] newMatrix = null;
			if (this.Parent != null)
			{
				newMatrix = ((FileItemNode)this.Parent).GetTransformation_Cum();
				if (newMatrix != null)
				{
					newLocation = DRARINIX.MathUtil.Matrix4X4.TransformPoint(newMatrix, Location);
					if (newLocation != null)
					{
						Location[0] = newLocation[0];
						Location[1] = newLocation[1];
						Location[2] = newLocation[2];
					}

					// Both direction vectors use the vector transform, while the location uses the
					// point transform.
					NormalDirection = DRARINIX.MathUtil.VectorMath.Vector3DTran(newMatrix,NormalDirection);
					RefDirection = DRARINIX.MathUtil.VectorMath.Vector3DTran(newMatrix, RefDirection);
				}
			}
			// Normalization runs whether or not a parent matrix was applied, so both drawn
			// directions have unit length.
			DRARINIX.MathUtil.Vector.Normalize(ref NormalDirection);
			DRARINIX.MathUtil.Vector.Normalize(ref RefDirection);
			// Passes 15, the colors red, green and blue as RGBA, and a line width scale of 1.5.
			DisplayUtility.GlUtility.DrawCoordinate(Location, NormalDirection, RefDirection,
				15, new float[]{1,0,0,1}, new float[]{0,1,0,1}, new float[]{0,0,1,1}, fLineWidthScale, true);

			Location = null;
			NormalDirection = null;
			RefDirection = null;
			newLocation = null;
			newMatrix = null;

			// Names are popped in the reverse of the order they were pushed.
			GlUtility.GlPopName();
			GlUtility.GlPopName();

			UpdateBoundingBox(GetNodeBoundingBox());
			
			// The saved line width is set back before the list is closed and the GL settings are
			// switched off.
			gl.LineWidth(fLineWidth[0]);
			GlUtility.EndList();

			GlUtility.GLSettingsOFF();
			

		}
		/// <summary>
		/// Read-only; the ID does not change after construction.
		/// </summary>
		public uint NODE_DRAW_GLLIST { get { return m_RedrawGLId; } }
		#endregion //Redraw Function

		#region Pick Functions


		/// <summary>
		/// Adds this coordinate system to the picked entity table
		/// </summary>
		/// <param name="First"></param>
		/// <param name="pickFilter"></param>
		/// <param name="Entiy_PointTable"></param>
		/// <param name="EntityInterSecPoint"></param>
		/// <param name="IsSelectOther"></param>
		public void AddPickedDataToList(int First,  int pickFilter, ref HybridDictionary Entiy_PointTable, DRARINIX.MathUtil.EsPoint EntityInterSecPoint, bool IsSelectOther)
		{
			// The value stored in the table is the transformed location of the origin.
			DRARINIX.MathUtil.EsPoint ptModelPickResult = GetTransformedLocation();

			// The node is added only when the filter includes the coordinate-system bit. If that
			// bit is set among others, the masked value equals the bit and the entry is added.
			// Without it, the masked value is 0 and nothing happens. The key pairs First with this
			// node.
			if ((pickFilter & (int) TREEENTITYTYPE.TREEENTITYTYPE_COORDSYS) == (int)TREEENTITYTYPE.TREEENTITYTYPE_COORDSYS)
			{
				Entiy_PointTable.Add(new Pair(First, this), ptModelPickResult);
			}
		}
		

		public bool IsPickable()
		{

			// Pickability depends on visibility alone.
			if (this.ISVISIBILE == 0)
			{
				return false;
			}
			return true;
		}

		#endregion //Pick Functions

		#region IDisplayTreeNode Members

	
		/// <summary>
		/// Gets the color associated with the RefCoordSys
		/// </summary>
		/// <returns>DRARINIXColor</returns>
		public DRARINIXColor GetColor()
		{
			// The color comes from the shared data object.
			return this.m_OrginalCSysItemObject.GetColor();
		}
		#endregion

		#region ITreeNodeInterface Members

		public string GetName()
		{
			return this.m_OrginalCSysItemObject.NODENAME;
		}

		#endregion

		#region IReferenceEntity Members

		public void SetColor(DRARINIXColor drarinixColor)
		{
			// Formats red 255, green 128 and blue 0 as RGB(255,128,0), for example, and stores it
			// on this node as an internal string property with no unit.
			string strColor = String.Format("RGB({0},{1},{2})",drarinixColor.Red.ToString(),drarinixColor.Green.ToString(),drarinixColor.Blue.ToString());
			AddInternalProperty(UnifiedInterop.PROPERTY.PROP_COLOR, strColor, UnifiedInterop.UNITS.TU_NONE, UnifiedInterop.VALUE_TYPE.PROP_STRING);
		}
		#endregion
	}
}
