/*
 * Measures and draws the angle between a picked face and each face that meets it across one of its
 * edges. PickedEntityValidate narrows a pick list to faces. PickedEntity then walks the picked
 * face's edges, samples one point on each edge and stores the two face normals and their angle in
 * m_DraftInfo. ReDraw compiles those records into a cached OpenGL list, drawing each one as two
 * normal rays, an arc and a text label, and wraps that list in the display node's own list.
 * Initialize sets the model diagonal that scales rays and text, and End restores the text size and
 * clears all state.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PLMComponents.Parasolid.PK_.Unsafe;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.DisplayUtility;
using DRARINIX.OpenGL;

namespace DRARINIX.TalviNix
{
/// <summary>
/// Summary description for DRARINIXDraftAngle.
/// </summary>
public partial class DRARINIXDraftAngle : CADFeatureBase, IFeatureUI, ICADFeature
{
	/// <summary>
	/// Text width captured in Initialize; it is restored after every label and again in End.
	/// </summary>
	private double m_dOriginalTextWidth = 0;
	/// <summary>
	/// Length of the root node's bounding-box diagonal. Rays are diagonal/85*5 long and text is
	/// diagonal/85 high, so a diagonal of 170 gives rays of 10 and text of 2.
	/// </summary>
	private double m_dDiagonalLength = 0;

	/// <summary>
	/// Set to 1 when a single-face pick starts and back to 0 when no angle is found or fields are
	/// cleared. ChangeMeasureFeatureUnitsDynamically acts only while it is positive.
	/// </summary>
	private double m_Distance1 = 0;

	/// <summary>
	/// True once a pick has stored at least one record; ReDraw draws nothing while it is false.
	/// </summary>
	private bool m_isGlEntityCreated = false;

	/// <summary>
	/// Angular factor and precision used for the current labels. PickedEntity zeroes them so the
	/// next ReDraw sees a mismatch with the document and rebuilds the list.
	/// </summary>
	private double m_dAngularConversion=0;
	private int m_iDocumentPrecession=0;
	/// <summary>
	/// Id of the GL list that caches the drawing of all records; it is allocated once, together
	/// with the display node.
	/// </summary>
	private int m_3dListBaseData;

	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Boxed m_DraftStruct values, one for each edge whose angle could be evaluated.
	/// </summary>
	private ArrayList m_DraftInfo = new ArrayList();

	#region constructors and destructors

	/// <summary>
	/// Constructor 
	/// </summary>
	public DRARINIXDraftAngle()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	#endregion

	#region implementation of IFeatureUI and ICADFeature
	/// <summary>
	/// Initialize
	/// </summary>
	public void Initialize()
	{
		Dock=System.Windows.Forms.DockStyle.Fill;
		int mode = 4;		
		// ClearFields zeroes m_dOriginalTextWidth, so the current text width must be captured
		// after this call.
		ClearGLEntity();
		ClearFields();
		m_dOriginalTextWidth = GlUtility.GL3DTextWidth;

		// The display node and list id are created only once and are reused on later activations.
		if(m_featureDisplayNode == null)
		{
			CreateFeatureDisplayNode();
			m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
		}
				
		SetPickFilter(mode); 

		// The first tree node is cast to DRARINIXTreeNode; its bounding box covers the model used
		// for scaling.
		DRARINIXTreeNode rootNode = ((Infragistics.Win.UltraWinTree.UltraTree)CADDocument.GetTree()).Nodes[0] as DRARINIXTreeNode;
		Box3D extents = new Box3D();
		extents = rootNode.GetNodeBoundingBox();

		m_dDiagonalLength =Vector.Distance(new double[]{extents.xmax, 
														extents.ymax, 
														extents.zmax},
													 new double[]{extents.xmin,
														extents.ymin, 
														extents.zmin});
	
		Document.RefreshDisplay();
		m_isGlEntityCreated = false;
	}
	/// <summary>
	/// End
	/// </summary>
	public void End()
	{				
		// The text size is restored before ClearFields zeroes the saved width.
		GlUtility.SetGlTextSize(m_dOriginalTextWidth);
		ClearFields();
		ClearGLEntity();
	}
	/// <summary>
	/// ReDraw
	/// </summary>
	public void ReDraw()
	{		
		if(m_isGlEntityCreated)
		{
			// This may delete the cached list, which forces the rebuild below.
			ChangeMeasureFeatureUnitsDynamically();
			
			// The cached list is rebuilt only when it is missing, that is after a pick or a unit
			// or precision change.
			if(!GlUtility.IsGLList(((uint)m_3dListBaseData)))
			{
				GlUtility.CreateNewList((uint)m_3dListBaseData);
				GlUtility.GlSettingsON();
				DraftRedraw();
				GlUtility.GLSettingsOFF();
				GlUtility.EndList();
			}
			
			// The display node's list is recreated on every redraw as a wrapper that calls the
			// cached list.
			if (GlUtility.IsGLList((((DRARINIX.MelveTor.DisplayItemNode)m_featureDisplayNode).m_NodeID))) 
			{
				GlUtility.DeleteGLList((((DRARINIX.MelveTor.DisplayItemNode)m_featureDisplayNode).m_NodeID));
			}

			GlUtility.CreateNewList((((DRARINIX.MelveTor.DisplayItemNode)m_featureDisplayNode).m_NodeID));
			GlUtility.GlSettingsON();
			
			if (GlUtility.IsGLList(((uint)m_3dListBaseData)))
			{
				GlUtility.CallList(((uint)m_3dListBaseData));
			}
			GlUtility.GLSettingsOFF();
			GlUtility.EndList();
		}
	}
	
	/// <summary>
	/// ChangeMeasureFeatureUnitsDynamically
	/// </summary>
	private void ChangeMeasureFeatureUnitsDynamically()
	{
		if(m_Distance1 > 0)
		{
			// A change in either the document's precision or its angular factor invalidates the
			// labels already drawn.
			if(m_iDocumentPrecession != CADDocument.GetDocumentPrecession() ||
				m_dAngularConversion != CADDocument.GetAngularDisplayConverFactor())
			{
				m_dAngularConversion = CADDocument.GetAngularDisplayConverFactor();
				m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
				
				GlUtility.DeleteGLList(((uint)m_3dListBaseData));
			}
		}
	}
	/// <summary>
	/// GetFeatureName returns the name of the feature 
	/// </summary>
	/// <returns></returns>
	public string GetFeatureName()
	{
		return "DRARINIXDraftAngle";
	}
	/// <summary>
	/// HasUI determines whether DRARINIXDialog should be shown or not
	/// </summary>
	/// <returns></returns>
	public bool HasUI()
	{
		return true;
	}

	/// <summary>
	/// IsFeatureUIDocked 
	/// </summary>
	/// <returns></returns>
	public bool IsFeatureUIDocked()
	{
		return false;
	}
	public int GetFeatureUIHeight()
	{
		return 294;
	}

	/// <summary>
	/// Draws every stored record in list order; it is called only while the cached list is being
	/// recorded.
	/// </summary>
	private void DraftRedraw()
	{
		for(int i=0; i<m_DraftInfo.Count;i++)
		{
			m_DraftStruct m_Draftstruct = (m_DraftStruct)m_DraftInfo[i];
			FaceAngularRedraw(m_Draftstruct);
		}
	}
	/// <summary>
	/// Builds a local frame with X along the first normal, Z as the cross product of the two
	/// normals and Y as Z cross X. It then draws the two normal rays, an arc between them and the
	/// angle text.
	/// </summary>
	private void FaceAngularRedraw(m_DraftStruct draftStruct)
	{
		gl.Color4d (0, 0, 1, 1);

		double[] Z_Dir = new double[3];//cross product of direction1 and direction2
		double[] Y_Dir =new double[3];//cross product of Z direction and direction1
		double[] X_Dir = new double[3];

		Z_Dir = Vector.Cross(draftStruct.Direction_1,draftStruct.Direction_2);

		Vector.Normalize(ref Z_Dir);

		Y_Dir = Vector.Cross(Z_Dir,draftStruct.Direction_1);
		Vector.Normalize(ref Y_Dir);

		double[] CameraPosition = new double[3];
		double[] Position=new double[3];
		double[] ViewDirection = new double[3];
		GlUtility.GetCurrentTransformation(ref CameraPosition, ref Position, ref ViewDirection);

		// A negative dot product means Z points away from the view direction. In that case Z and Y
		// are negated below while X stays on the first normal.
		double DotprodZ = VectorMath.VectorDot(ViewDirection, Z_Dir);
		// Row-major 4x4 matrix: the axes fill columns 0 to 2, the sample position fills column 3
		// and the last row is 0 0 0 1.
		double[] m_Zm = new double[16];
		m_Zm[0] = draftStruct.Direction_1[0];
		m_Zm[4] = draftStruct.Direction_1[1];
		m_Zm[8] = draftStruct.Direction_1[2];
		m_Zm[1] = Y_Dir[0];
		m_Zm[5] = Y_Dir[1];
		m_Zm[9] = Y_Dir[2];
		m_Zm[2] = Z_Dir[0];
		m_Zm[6] = Z_Dir[1];
		m_Zm[10] = Z_Dir[2];
		if (DotprodZ < 0)
		{
			m_Zm[2] *= -1;
			m_Zm[6] *= -1;
			m_Zm[10] *= -1;
			m_Zm[1] *= -1;
			m_Zm[5] *= -1;
			m_Zm[9] *= -1;
		} 
		m_Zm[3] = draftStruct.Position[0];
		m_Zm[7] = draftStruct.Position[1];
		m_Zm[11] = draftStruct.Position[2];
		m_Zm[12] = 0;
		m_Zm[13] = 0;
		m_Zm[14] = 0;
		m_Zm[15] = 1;

		double[] Refdir=new double[3];
		double[] Refdir1 = new double[3];
		Vector.FindEndPoint(draftStruct.Position,m_dDiagonalLength /85*5 ,draftStruct.Direction_1,Refdir);
		Vector.FindEndPoint(draftStruct.Position,m_dDiagonalLength /85*5 ,draftStruct.Direction_2,Refdir1);
		
		GlUtility.Draw3DLine(draftStruct.Position, 0, Refdir, 1, m_Zm, new float[]{0,0,1,1});
		GlUtility.Draw3DLine(draftStruct.Position, 0, Refdir1, 1, m_Zm, new float[]{0,0,1,1});
			
		double[] StPos=new double[3];
		double[] EndPos=new double[3];
		GlUtility. ComputeArcStartEndPoint( draftStruct.Position, draftStruct.Direction_1,draftStruct.Direction_2,25, StPos,EndPos);
			
		// StPos is rotated by -20 degrees about Z through the sample point. The result is the
		// arc's polyline control point and the text anchor.
		double[,] PolygonCenter = MathUtility.CreateRotationAboutArbitraryAxis(draftStruct.Position,Z_Dir,-20*Math.PI/180);
		double[] xformpt = VectorMath.Point3DTran( PolygonCenter,StPos);
		ArrayList points = PsUtility.ArcComputePolyLine(draftStruct.Position,EndPos,xformpt);
		GlUtility.DrawDimensionArc(draftStruct.Position,StPos,EndPos,points, false);
		double[] VectorArc=new double[3];
		// The direction from the arc start toward the anchor orients the label text.
		Vector.FindUnitVector(StPos,xformpt,VectorArc);//find vector along line
		Vector.Normalize(ref VectorArc);

		// The stored angle is scaled by the document's angular factor, rounded to its precision
		// and then given the unit suffix.
		string s = UnitConvert.GetRoundedValueAsString(draftStruct.Angle * m_dAngularConversion, m_iDocumentPrecession);
		s = s + " "+CADDocument.GetDocumentDisplayAngularUnitAsString();
		double textWid = m_dOriginalTextWidth;
		// With a zero diagonal the original width is kept for the text.
		if(m_dDiagonalLength > 0)
			textWid = m_dDiagonalLength/85;
		GlUtility.SetGlTextSize(textWid);

		// The label is shifted along the first normal by a full text width when the frame was
		// flipped. Otherwise it moves against the normal by half a width.
		if(DotprodZ<0)
		{
			X_Dir[0]=draftStruct.Direction_1[0];
			X_Dir[1]=draftStruct.Direction_1[1];
			X_Dir[2]=draftStruct.Direction_1[2];
			Vector.FindEndPoint( xformpt,textWid,X_Dir,xformpt);
		}
		else
		{
			X_Dir[0]=draftStruct.Direction_1[0]*(-1);
			X_Dir[1]=draftStruct.Direction_1[1]*(-1);
			X_Dir[2]=draftStruct.Direction_1[2]*(-1);
			Vector.FindEndPoint( xformpt,textWid/2,X_Dir,xformpt);
		}


		GlUtility.Draw3DAnnotationNotes(xformpt, new float[]{0,0,0,1},
										 s,m_Zm, VectorArc);
		// The text size is restored after each label so that later text is drawn at the normal
		// size.
		GlUtility.SetGlTextSize(m_dOriginalTextWidth);

		xformpt=null;
		points.Clear();
		points = null;
		StPos=null;
		EndPos=null;
		Refdir=null;
		Refdir1=null;
		m_Zm=null;
		Z_Dir = null;
		CameraPosition=null;
		Position=null;
		ViewDirection=null;
	}

	
	#endregion


        /// <summary>
        /// The pick properties delegate is called by DRARINIXSelectFilter and its child objects
        /// when a face is selected.
        /// </summary>
	public OnPickSelected pickProperty
	{
		get
		{
			// Each get returns a new delegate bound to PickedEntity.
			return new OnPickSelected(this.PickedEntity);
		}

	}
	
	/// <summary>
	/// An empty pick clears everything and returns false. Only a single pick rebuilds the records
	/// from the first entry's face tag. With several picks the records are left as they are and
	/// only the display node's list is dropped.
	/// </summary>
	public bool PickedEntity(PickEventArgs pickEventArgs)
	{
		if(pickEventArgs.PsIDs.Count == 0)
		{
			ClearGLEntity();
			return false;	
		}
					
		if(m_featureDisplayNode == null)
		{
			CreateFeatureDisplayNode();
			m_3dListBaseData = UniqueIDGenerator.GetUniqueTag();
		}

		// Zeroing these forces ReDraw to refresh the unit values and rebuild the cached list.
		m_dAngularConversion = 0.0;
		m_iDocumentPrecession = 0;

		int FaceTag = (int)((Pair) pickEventArgs.PsIDs[0]).First;

		if(pickEventArgs.PsIDs.Count == 1)
		{
			m_DraftInfo.Clear();
			int n = 0;
			m_Distance1 = 1;

			unsafe
			{
				PLMComponents.Parasolid.PK_.Unsafe.EDGE_t* edg = null;
				// Parasolid allocates the edge array; it is freed after the loop.
				PLMComponents.Parasolid.PK_.Unsafe.FACE.ask_edges((PLMComponents.Parasolid.PK_.Unsafe.FACE_t)FaceTag, &n, &edg);
			
				for (int i = 0; i < n; i++)
				{
					m_DraftStruct m_Draftstructs = new m_DraftStruct();
					PLMComponents.Parasolid.PK_.Unsafe.FACE_t nextFace;

					nextFace = PsUtility.GetNextFace((PLMComponents.Parasolid.PK_.Unsafe.FACE_t)FaceTag, edg[i]);
					
					// Edges with no neighbouring face (a zero tag) produce no record.
					if(nextFace != (PLMComponents.Parasolid.PK_.Unsafe.FACE_t)0)
					{
						double parameter;
				
						// The fraction is (i+1)/(n+2), which always lies strictly between 0 and 1.
						// For 4 edges this gives 1/6, 2/6, 3/6 and 4/6.
						parameter = (((double)i+1)/((double)n+2));// to avoid end point of edge for calculating precise normals
						
						if(FindDraftAngle(( PLMComponents.Parasolid.PK_.Unsafe.FACE_t)FaceTag,  parameter,
							nextFace, edg[i], ref m_Draftstructs))
						{	
							m_DraftInfo.Add(m_Draftstructs);
						}
					}
				}

				m_isGlEntityCreated = true;
				PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(edg);
				// When no edge gave an angle, the display is cleared and the face is not added to
				// the selection.
				if(m_DraftInfo.Count == 0)
				{
					m_isGlEntityCreated = false;
					ClearGLEntity();
					m_Distance1 = 0;
					return false;
				}
			}
		
			CADDocument.AddSelectedEntity(pickEventArgs.PsIDs[0] as Pair);
		}
		
		if (GlUtility.IsGLList(((DRARINIX.MelveTor.DisplayItemNode)m_featureDisplayNode).m_NodeID)) 
		{
			GlUtility.DeleteGLList((((DRARINIX.MelveTor.DisplayItemNode)m_featureDisplayNode).m_NodeID));
		}

		return true;
	}

	public OnPickValidate PickValidate
	{
		get { return new OnPickValidate(this.PickedEntityValidate); }
	}

	/// <summary>
	/// Rewrites the caller's list in place, keeping only entries whose Second is an EntityItemNode
	/// that reports the tag as a face.
	/// </summary>
	public void PickedEntityValidate(ref ArrayList pickedents)
	{
		ArrayList validStems = new ArrayList();

		for(int i=0; i < pickedents.Count; i++)
		{
			Pair pair = pickedents[i] as Pair;
			EntityItemNode entityNode = pair.Second as EntityItemNode;
			if (entityNode != null)
			{
				int entitytag = Convert.ToInt32(pair.First);

				ENTITYTYPE entitytype = ENTITYTYPE.UNKNOWN;
				if(entityNode.IsFaceEdgeVertex(entitytag, ref entitytype))
				{
					if(entitytype == ENTITYTYPE.FACE)
					{
						validStems.Add(pickedents[i]);
					}
				}
			}
		}
		pickedents.Clear();
		pickedents.AddRange(validStems.Clone() as ArrayList);
		validStems.Clear();
	}
	
	
	/// <summary>
	/// ClearGLEntity
	/// </summary>
	/// <summary>
	/// The angle between the face and the next face across the edge: the two faces' normals at
	/// the point that lies the given fraction of the way along the edge's interval. False when the
	/// edge or a normal cannot be evaluated there.
	/// </summary>
	private unsafe bool FindDraftAngle(FACE_t face, double fraction, FACE_t nextFace, EDGE_t edge, ref m_DraftStruct draftStruct)
	{
		CURVE_t curve;
		CLASS_t curveClass;
		INTERVAL_t interval;
		LOGICAL_t sense;
		if (EDGE.ask_geometry(edge, LOGICAL_t.@true, &curve, &curveClass, null, &interval, &sense) != ERROR.code_t.no_errors)
			return false;
		VECTOR_t point;
		// The curve parameter is interpolated inside the edge's interval. An interval of [0, 2]
		// with fraction 0.5 gives t = 1.
		double t = interval.value[0] + fraction * (interval.value[1] - interval.value[0]);
		if (CURVE.eval(curve, t, 0, &point) != ERROR.code_t.no_errors)
			return false;
		double[] position = new double[] { point.coord[0], point.coord[1], point.coord[2] };
		double[] faceNormal = new double[3];
		double[] nextFaceNormal = new double[3];
		if (!PsUtility.FaceGetNormalAt(face.Value, position, faceNormal) || !PsUtility.FaceGetNormalAt(nextFace.Value, position, nextFaceNormal))
			return false;
		draftStruct.Position = position;
		draftStruct.Direction_1 = faceNormal;
		draftStruct.Direction_2 = nextFaceNormal;
		// The stored angle is the angle between the two normals at the sample point.
		draftStruct.Angle = Vector.FindAngleBtwn2Vect(faceNormal, nextFaceNormal);
		return true;
	}

	/// <summary>
	/// Drops the records, the cached list, the display node, highlights and selection, and marks
	/// that nothing is drawn.
	/// </summary>
	private void ClearGLEntity()
	{
		m_DraftInfo.Clear();

		if(GlUtility.IsGLList(((uint)m_3dListBaseData)))
		{
			GlUtility.DeleteGLList(((uint)m_3dListBaseData));
		}

		ClearFeatureDisplayNode();

		CADDocument.ClearHighLightedEntities();
		CADDocument.ClearSelectedEntities();

		m_isGlEntityCreated = false;
	}
	/// <summary>
	/// ClearFields
	/// </summary>
	private void ClearFields()
	{
		m_Distance1 = 0;
		m_dOriginalTextWidth = 0;
		m_dDiagonalLength = 0;
		if(m_DraftInfo.Count > 0)
			m_DraftInfo.Clear();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
            if (components != null)
            {
                components.Dispose();
            }
		}
		base.Dispose (disposing);
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXDraftAngle));
		this.label1 = new System.Windows.Forms.Label();
		this.myDialog.ClientArea.SuspendLayout();
		this.myDialog.SuspendLayout();
		this.SuspendLayout();
		// 
		// myDialog
		// 
		this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.myDialog.AutoSize = true;
		// 
		// myDialog.ClientArea
		// 
		this.myDialog.ClientArea.Controls.Add(this.label1);
		// 
		// Ok
		// 
		this.Ok.Visible = false;
		// 
		// Cancel
		// 
		this.Cancel.Visible = false;
		// 
		// helpButton
		// 
		this.helpButton.Visible = false;
		// 
		// label1
		// 
		this.label1.ForeColor = System.Drawing.Color.Gray;
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.label1.Location = new System.Drawing.Point(0, 0);
		this.label1.Name = "Label1";
		this.label1.Size = new System.Drawing.Size(202, 48);
		this.label1.Text = "Select a Face";
		// 
		// DRARINIXDraftAngle
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.Name = "DRARINIXDraftAngle";
		this.Size = new System.Drawing.Size(202, 48);
		this.Controls.SetChildIndex(this.myDialog, 0);
		this.myDialog.ClientArea.ResumeLayout(false);
		this.myDialog.ResumeLayout(false);
		this.myDialog.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion
	
	private System.Windows.Forms.Label label1;
	/// <summary>
	/// One record per edge: the sample point, the picked face's normal, the neighbouring face's
	/// normal and the angle between them.
	/// </summary>
	private struct m_DraftStruct
	{
		public double[] Position;
		public double[] Direction_1;
		public double[] Direction_2;
		public double Angle;
	}
	#region IFeatureUI Members

	/// <summary>
	/// These explicit interface members forward to the class's own members of the same name.
	/// </summary>
	string IFeatureUI.GetFeatureType()
	{
		return this.GetFeatureType();
	}

	void IFeatureUI.OkButtonClicked()
	{
		this.OkButtonClicked();
	}

	void IFeatureUI.CancelButtonClicked()
	{
		this.CancelButtonClicked();
	}

	void IFeatureUI.HelpButtonClicked()
	{
		this.HelpButtonClicked();
	}

	bool IFeatureUI.IsTreeFeatureTool()
	{
		return this.IsTreeFeatureTool();
	}

	int IFeatureUI.ValidateInput()
	{
		return this.ValidateInput();
	}

	IDocument IFeatureUI.Document
	{
		get
		{
			return this.Document;
		}
		set
		{
			this.Document = value;
		}
	}

	string IFeatureUI.GetSubToolbar()
	{
		return this.GetSubToolbar();
	}

	string IFeatureUI.GetDisplayTitle()
	{
		return this.GetDisplayTitle();
	}

	bool IFeatureUI.IsSubToolbarMultiSelect()
	{
		return this.IsSubToolbarMultiSelect();
	}

	bool IFeatureUI.ShowSubToolbar()
	{
		return this.ShowSubToolbar();
	}

	void IFeatureUI.SetSubOption(string subOption, bool checkedState)
	{
		this.SetSubOption(subOption, checkedState);
	}

	#endregion
	}
}
