/*
 * Runs the UI side of a measuring feature for CAD, tessellated and point-cloud documents.
 * Initialize sets the pick filter, the label text size, colours, unit strings and the material
 * file path. While one entity is picked, PickMouseMoveEntities previews the point-to-point
 * distance to the cursor and discards the feature's GL list. ReDraw then recompiles that list,
 * first letting ChangeUnitsDynamically rebuild the dimension strings and grid rows if precision or
 * unit factors changed, and draws by sub-option. End clears the drawn and selected entities,
 * restores the GL text size and drops the per-measurement state.
 */
using DRARINIX.MelveTor;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using static DRARINIX.CybeLor.CommonUtil;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
		/// <summary>
		/// The root tree node serves two purposes: for point clouds it becomes the mass-selection
		/// node, and for every document type its bounding box sizes the dimension text.
		/// </summary>
		public void Initialize()
		{
			Dock = DockStyle.Fill;

			if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
            {
				this.SetPickFilter((Int32)PickFilters.PointCloud);
				// The "as" cast leaves the mass-selection node null when the root node is of
				// another type.
				this.m_MassSelectedNode = CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode;
			}
            if (Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
            {
				this.SetPickFilter((Int32)PickFilters.Mesh3d);
            }
			// Saved so Draw3DText, ChangeUnitsDynamically and End can restore the GL text width
			// after drawing labels at the scaled size.
			m_dOriginalTextWidth = GlUtility.GL3DTextWidth;
			Box3D modelBoundingbox = new Box3D();
			if (CADDocument.GetTree().Nodes[0] is DRARINIXTreeNode)
			{
				modelBoundingbox = (CADDocument.GetTree().Nodes[0] as DRARINIXTreeNode).GetNodeBoundingBox();
				// Dimension text is scaled to one hundredth of the model's bounding-box diagonal.
				// For example, a box from (0,0,0) to (300,400,0) has a diagonal of 500, so the
				// text size is 5. If the root node is not a DRARINIXTreeNode, the size stays at
				// its current value, and labels are drawn at the default size while it is not
				// positive.
				m_dDimTextSize = Vector.Distance(new double[] { modelBoundingbox.xmax, modelBoundingbox.ymax, modelBoundingbox.zmax }, new double[] { modelBoundingbox.xmin, modelBoundingbox.ymin, modelBoundingbox.zmin }) / (100);
			}
			mColorPt2Pt = Color.Red;
			mColorCntrDist = Color.Yellow;
			mColorShrtDist = Color.Lime;
			mColorAngle = Color.Blue;
			mColorNormalDist = Color.WhiteSmoke;
			if (CADDocument != null)
			{
				// These strings are later compared against "0 " + unit to spot zero-valued
				// messages that must be reformatted after a unit change.
				mLinearDimString = CADDocument.GetDocumentDisplayUnitAsString();
				mAngleDimString = CADDocument.GetDocumentDisplayAngularUnitAsString();
			}

			// The same file path goes to both the materials utility and the material explorer
			// tree, so both read one per-application material list.
			m_myMaterialXmlPath = GeneralUtility.GetApplicationDataPath(CADDocument.MainApplication.GetApplicationName(), "MyMaterialTypes.xml");
			MaterialsUtility.SetMyMaterialTypesXmlPath(m_myMaterialXmlPath);
			DRARINIXApplyMaterial.MaterialExplorerTree.SetMyMaterialsXmlPath(m_myMaterialXmlPath);
			ValidateFeatureControls();
		}

		/// <summary>
		/// Only acts for documents with a parent document, and hides the create-dimension button of
		/// whichever sub-option is active. For Length/Radius it also sets the edge prompt and
		/// switches to the fourth tab.
		/// </summary>
		private void ValidateFeatureControls()
		{
			if (CADDocument.ParentDocument != null)
			{
				if ((bool)FeatureSubOption["Distance/Angle"])
				{
					distInfoCreatDimBtn.Visible = false;
				}
				else if ((bool)FeatureSubOption["Length/Radius"])
				{
					edgeInfoCreatDimBtn.Visible = false;
					UserActionLabel.Text = "Select an edge";
					this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs[3];
				}
			}
		}

		/// <summary>
		/// Clears all four dimension arrows, removes each picked entity from the document
		/// selection, and nulls its slot while keeping the array length. The display node is
		/// cleared only when a GL entity was created; highlights and selections are cleared in
		/// every case.
		/// </summary>
		private void ClearGLEntity()
		{
			ClearDimArrow(m_dimArrow);
			ClearDimArrow(m_dimPt2PtArrow);
			ClearDimArrow(m_dimShrtDistArrow);
			ClearDimArrow(m_dimCntrArrow);
			for (Int32 i = 0; i < m_Measure2PntEnty.GetLength(0); i++)
			{
				if (m_Measure2PntEnty[i] != null)
				{
					CADDocument.RemoveSelectedEntity(m_Measure2PntEnty[i]);
					m_Measure2PntEnty[i] = null;
				}
			}
			if (m_isGlEntityCreated)
			{
				ClearFeatureDisplayNode();
			}

			CADDocument.ClearHighLightedEntities();
			CADDocument.ClearSelectedEntities();
		}

		/// <summary>
		/// Copies the first three coordinates of each point into reused extension-line arrays, so
		/// later changes to the caller's arrays do not move the drawn line. It then stores the unit
		/// direction between the two points.
		/// </summary>
		private void DoMeasureGlStuff(double[] FirstEntity, double[] SecondEntity, double dRefDistance)
		{

			if (m_ExtLine1_StartPnt == null)
			{
				m_ExtLine1_StartPnt = new double[3];
			}
			if (m_ExtLine2_StartPnt == null)
			{
				m_ExtLine2_StartPnt = new double[3];
			}

			for (Int32 i = 0; i < 3; i++)
			{
				m_ExtLine1_StartPnt[i] = FirstEntity[i];
				m_ExtLine2_StartPnt[i] = SecondEntity[i];
			}

			if (m_DimLineDirection == null)
			{
				m_DimLineDirection = new double[3];
			}

			Vector.FindUnitVector(m_ExtLine1_StartPnt, m_ExtLine2_StartPnt, m_DimLineDirection);
		}

		/// <summary>
		/// The value must already be multiplied by the display conversion factor; every call site
		/// does so. Only rounding and the unit suffix are added here.
		/// </summary>
		private void GetDimInStringFormat(double MeasureValue, ref string MeasureString)
		{
			MeasureString = UnitConvert.GetRoundedValueAsString(MeasureValue, this.CADDocument.GetDocumentPrecession()) + " " + this.CADDocument.GetDocumentDisplayUnitAsString();
		}
		private void GetAngDimInStringFormat(double MeasureValue, ref string MeasureString)
		{
			MeasureString = UnitConvert.GetRoundedValueAsString(MeasureValue, this.CADDocument.GetDocumentPrecession()) + " " + this.CADDocument.GetDocumentDisplayAngularUnitAsString();
		}
		/// <summary>
		/// Unlike the scalar overloads, this one applies the conversion factor itself. An empty
		/// label yields an empty string even when values are given, and null values give just
		/// "label : ". Example: label "Point", values (1,2,3) and factor 10 give "Point : "
		/// followed by 10, 20 and 30, each rounded to the document precision.
		/// </summary>
		private void GetDimInStringFormat(double[] MeasureValue, string l_sDisplayMsg, ref string MeasureString)
		{
			MeasureString = "";
			if (l_sDisplayMsg.Length == 0)
			{
				return;
			}
			MeasureString = l_sDisplayMsg;
			MeasureString += " : ";
			if (MeasureValue != null)
			{
				double dConv = CADDocument.GetDisplayConverFactor();
				MeasureString += UnitConvert.GetRoundedValueAsString(MeasureValue[0] * dConv, CADDocument.GetDocumentPrecession());
				MeasureString += " , ";
				MeasureString += UnitConvert.GetRoundedValueAsString(MeasureValue[1] * dConv, CADDocument.GetDocumentPrecession());
				MeasureString += " , ";
				MeasureString += UnitConvert.GetRoundedValueAsString(MeasureValue[2] * dConv, CADDocument.GetDocumentPrecession());
			}
		}

		/// <summary>
		/// Returns a toolbar name only for CAD3D, tessellation and point-cloud documents, and null
		/// for any other type.
		/// </summary>
		public string GetSubToolbar()
		{
			if (Document.GetDocumentType() == DOCUMENTTYPE.CAD3D || Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION || Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
			{
				return "Measure SubToolbar";
			}
			return null;
		}

		public bool ShowSubToolbar()
		{
			return false;
		}

		public string GetDisplayTitle()
		{
			return "Measure";
		}

		/// <summary>
		/// Returns the panel height for the active sub-option, checking in this order. The
		/// "Distance" key is tested with ContainsKey before it is read; the other keys are read
		/// directly. Example: a tessellation document with Distance false and Volume/Weight true
		/// returns 195. Any case not matched returns 0.
		/// </summary>
		public int GetFeatureUIHeight()
		{
			short docType = Document.GetDocumentType();
			if (docType == DOCUMENTTYPE.CAD3D || docType == DOCUMENTTYPE.TESSELATION)
			{
				if (docType == DOCUMENTTYPE.CAD3D && (bool)FeatureSubOption["Distance/Angle"])
				{
					return 170;
				}
				if (docType == DOCUMENTTYPE.TESSELATION && FeatureSubOption.ContainsKey("Distance") && (bool)FeatureSubOption["Distance"])
				{
					return 170;
				}
				if ((bool)FeatureSubOption["Length/Radius"])
				{
					return 100;
				}
				if ((bool)FeatureSubOption["Volume/Weight"])
				{
					return 195;
				}
			}
			else if (docType == DOCUMENTTYPE.POINTCLOUD)
			{
				if (FeatureSubOption.ContainsKey("Distance") && (bool)FeatureSubOption["Distance"])
				{
					return 170;
				}
			}
			return 0;
		}

		public string GetFeatureName()
		{
			return "DRARINIXMeasure";
		}

		public string GetFeatureType()
		{
			return "DRARINIXMeasure";
		}

		public bool HasUI()
		{
			return true;
		}

        /// <summary>
        /// ClearGLEntity has to run first because it reads the arrows and m_Measure2PntEnty before
        /// they are nulled below. Zeroing m_dOriginalTextWidth after the restore makes
        /// ChangeUnitsDynamically skip its final text-size reset until Initialize runs again.
        /// </summary>
        public void End()
		{
			ClearGLEntity();
			m_isGlEntityCreated = false;
			m_EntityCnt = 0;
			m_Measure2PntEnty = null;
			m_DimLineDirection = null;
			m_ExtLine1_StartPnt = null;
			m_ExtLine2_StartPnt = null;
			DRARINIX.DisplayUtility.GlUtility.SetGlTextSize(m_dOriginalTextWidth);
			m_dOriginalTextWidth = 0;
			m_DimAngLineStatPoint = null;
			m_DimAngLineEndPoint = null;
			m_AngExtLine1_StartPnt = null;
			m_AngExtLine1_EndPnt = null;
			m_AngExtLine2_StartPnt = null;
			m_AngExtLine2_EndPnt = null;
			m_FirstEntTransf = null;
			m_SecondEntTransf = null;
			if (mCtrDistParams != null)
			{
				mCtrDistParams.ReleaseMemory();
				mCtrDistParams = null;
			}
			colorDlg = null;
			m_DimMsg = "";
			m_ShtDistDimMsg = "";
			m_AngleDimMsg = "";
			mLinearDimString = "";
			mAngleDimString = "";
			// The centre-axis list is deleted only when GL reports it as an existing list.
			if (GlUtility.IsGLList((UInt32)m_glCntrAxisList))
			{
				GlUtility.DeleteGLList((UInt32)m_glCntrAxisList);
			}
			m_MousePicked3DPoint = null;
			m_aPointList.Clear();
		}

        /// <summary>
        /// Draws the line between the two extension-line points, an X mark at each end, and the
        /// distance label. The current line width is saved and restored around the thin line.
        /// </summary>
        private void EntityPickMeasureRedraw()
		{
			
			gl.Color4d(0, 0, 1, 1);
			double[] LW = new double[1];
			gl.GetDoublev(gl.GL_LINE_WIDTH, LW);
			gl.LineWidth(0.5f);
			float[] l_fColor = new float[3];
			l_fColor[0] = 1.0f; // RED
			l_fColor[1] = 0;
			l_fColor[2] = 0;
			if (m_ExtLine1_StartPnt == null && m_ExtLine2_StartPnt == null)
				return;

			GlUtility.DrawLine(m_ExtLine1_StartPnt, m_ExtLine2_StartPnt);
			// For CAD3D the marks come from DrawXMarkForPS. For other types a point is marked only
			// when its slot holds a picked entity.
			if (this.Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
			{
				DrawXMarkForPS(l_fColor);
			}
			else
			{
				if (m_Measure2PntEnty[0] != null)
					GlUtility.DrawXMark(m_ExtLine1_StartPnt, l_fColor);
				if (m_Measure2PntEnty[1] != null)
					GlUtility.DrawXMark(m_ExtLine2_StartPnt, l_fColor);
			}

			// The second point is moved 6 units right and up in screen space and converted back,
			// so the label keeps the same on-screen offset at any zoom.
			double[] l_dScreenPnt = new double[3];
			GlUtility.ConvertGlPntToScreenPnt(m_ExtLine2_StartPnt, l_dScreenPnt);
			l_dScreenPnt[0] = l_dScreenPnt[0] + (6);
			l_dScreenPnt[1] = l_dScreenPnt[1] + (6);
			double[] pntToBeModified = new double[3];
			GlUtility.ConvertScreenPntToGlPnt(l_dScreenPnt, pntToBeModified);

			float[] l_dNoteColor = { 0.0F, 0.0F, 0.0F, 1.0F };
			Draw3DText(pntToBeModified, this.m_DimMsg, l_dNoteColor);
			l_dNoteColor = null;
			gl.LineWidth((float)LW[0]);
			LW = null;
			l_dScreenPnt = null;
			pntToBeModified = null;
			l_fColor = null;
		}

		/// <summary>
		/// An empty message draws nothing. The text is oriented by the current view axes and drawn
		/// at m_dDimTextSize when that is positive. The saved width is restored afterwards so other
		/// GL text keeps its size.
		/// </summary>
		private void Draw3DText(double[] GlTextPoint, string sDimMsg, float[] fColor)
		{
			if (sDimMsg == "")
			{
				return;
			}
			double[] vVectorX = new double[3];
			double[] vVectorY = new double[3];
			double[] vVectorZ = new double[3];
			double[] opRorateMat = null;
			GlUtility.GetCurrentTransformation(ref vVectorX, ref vVectorY, ref vVectorZ);
			GlUtility.Set3DTextTransfMatrix(GlTextPoint, vVectorX, vVectorY, vVectorZ, ref opRorateMat);
			if (m_dDimTextSize > 0)
			{
				GlUtility.SetGlTextSize(m_dDimTextSize);
			}
			GlUtility.Draw3DAnnotationNotes(GlTextPoint, fColor, sDimMsg, opRorateMat, vVectorX);
			GlUtility.SetGlTextSize(m_dOriginalTextWidth);
			vVectorX = null;
			vVectorY = null;
			vVectorZ = null;
			opRorateMat = null;
		}
		/// <summary>
		/// The old list is always deleted first, so when no measurement exists the node draws
		/// nothing. Units are refreshed before recording because that step can change dimension
		/// strings and message nodes. All drawing is compiled between CreateNewList and EndList.
		/// </summary>
		public void ReDraw()
		{
			if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
			{
				GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
			}
			if (m_isGlEntityCreated == false)
			{
				return;
			}
			ChangeUnitsDynamically(eMeasureFeatureRedrawOption);

			GlUtility.CreateNewList(m_featureDisplayNode.m_NodeID);
			GlUtility.GlSettingsON();

			switch (m_nSubOption)
			{
				case MeasureSubOption.None:
					// Without a sub-option, only point-cloud and tessellation documents draw
					// anything.
					if (this.Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD || this.Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
					{
						if (isEntityPickMeasure)
						{
							EntityPickMeasureRedraw();
						}
						else
						{
							if (m_dimPt2PtArrow != null)
								m_dimPt2PtArrow.ShowDimensionArrow();
						}
					}
					break;
                case MeasureSubOption.TwoEntities:
					if (this.isEntityPickMeasure)
					{
						EntityPickMeasureRedraw();
						break;
					}
					// m_nMeasureSelection is a set of bit flags, so angle, centre, point-to-point
					// and shortest-distance dimensions can all be drawn in one pass.
					if ((m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle)
					{
						switch (eMeasureFeatureRedrawOption)
						{
						case MeasureAngleType.None:
							break;
						case MeasureAngleType.Anglular:
							AngularRedraw();
							break;
						case MeasureAngleType.FaceAngle:
							FaceAngularRedraw();
							break;
						default:
							break;
						}
					}
					if ((m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter)
					{
						// With an AXIS_ONLY centre measurement, the axis list is called even
						// though no centre arrow exists.
						if (m_dimCntrArrow != null || (mCtrDistParams != null && mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.AXIS_ONLY))
						{
							if (GlUtility.IsGLList((UInt32)m_glCntrAxisList))
								GlUtility.CallList((UInt32)m_glCntrAxisList);
							if (m_dimCntrArrow != null)
								m_dimCntrArrow.ShowDimensionArrow();
						}
                    }
					if ((m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint)
					{
					  if (m_dimPt2PtArrow != null)
						m_dimPt2PtArrow.ShowDimensionArrow();
					}
					if ((m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance)
					{
						if (m_dimShrtDistArrow != null)
							m_dimShrtDistArrow.ShowDimensionArrow();
					}
					break;
				case MeasureSubOption.EdgeMeasure:
					if (m_dimArrow != null)
					{
						m_dimArrow.ShowDimensionArrow();
					}
					break;
				case MeasureSubOption.Mass:
					break;
			}

			GlUtility.GLSettingsOFF();
			GlUtility.EndList();
		}

		/// <summary>
		/// Results stay in internal units and are multiplied by the current factors. All strings
		/// and grid rows are rebuilt only when the precision, linear factor or angular factor
		/// differs from the cached value. Otherwise the call just sets the text size and restores
		/// it.
		/// </summary>
		private void ChangeUnitsDynamically(MeasureAngleType MeasuretypeOption)
		{
			double dConv = 0;
			double dAngConv = 0;
			Int32 iPrecs = 3;
			dAngConv = this.CADDocument.GetAngularDisplayConverFactor();
			dConv = this.CADDocument.GetDisplayConverFactor();
			iPrecs = CADDocument.GetDocumentPrecession();
			double Distance = m_dPtToPtDist;
			if (m_dDimTextSize > 0)
			{
				GlUtility.SetGlTextSize(m_dDimTextSize);
			}
			if ((((this.m_iDocumentPrecession != iPrecs) || (m_dConversionFactor != dConv)) || (dAngConv != this.m_dAngleConversionFactor)))
			{
				// The grid rows are cleared so each measurement below can re-add its row with the
				// new format.
				this.measureInfoList.Clear();
				switch (m_nSubOption)
				{
					case MeasureSubOption.None:
						if (this.Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD || this.Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
						{
							if (this.m_dPtToPtDist > 0 && m_dimPt2PtArrow != null)
							{
								string Msg = "";
								this.GetDimInStringFormat(m_dPtToPtDist * dConv, ref Msg);
								m_dimPt2PtArrow.UpdateDimensionString(Msg);
							}
							if (isEntityPickMeasure == true)
							{
								m_dConversionFactor = dConv;
								GetDimInStringFormat(Distance * m_dConversionFactor, ref m_DimMsg);
								CreateMeasureDisplayItemNode(Distance);
								return;
							}
						}
						break;
                    case MeasureSubOption.TwoEntities:
						if (this.m_dPtToPtDist > 0 && m_dimPt2PtArrow != null)
						{
							string PointToPointDimMsg = "";
							this.GetDimInStringFormat(m_dPtToPtDist * dConv, ref PointToPointDimMsg);
							m_dimPt2PtArrow.UpdateDimensionString(PointToPointDimMsg);
							// A row is added only when m_EntityCnt is 0, that is, when no pick is
							// half finished. The row's check state follows the measurement's bit
							// flag.
							if (this.m_EntityCnt == 0)
							{
								Boolean select = (m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint ? true : false;
								SetValueToRow(select, "Point to Point", PointToPointDimMsg, mColorPt2Pt);
							}
						}
						if (this.m_dCenterDist > 0 && m_dimCntrArrow != null)
						{
							String CenterDistDimMsg = "";
							this.GetDimInStringFormat((m_dCenterDist * dConv), ref CenterDistDimMsg);
							m_dimCntrArrow.UpdateDimensionString(CenterDistDimMsg);
							if (m_EntityCnt == 0)
							{
								Boolean select = (m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter ? true : false;
								SetValueToRow(select, "Center Distance", CenterDistDimMsg, mColorCntrDist);
							}
						}
						else if (this.m_dCenterDist == 0 && mCtrDistParams != null && mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.AXIS_ONLY)
						{
							string CenterDistDimMsg = "";
							this.GetDimInStringFormat((m_dCenterDist * dConv), ref CenterDistDimMsg);
							if (m_EntityCnt == 0)
							{
								Boolean select = (m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter ? true : false;
								SetValueToRow(select, "Center Distance", CenterDistDimMsg, mColorCntrDist);
							}
						}
						if (this.m_dNormalDistance > 0)
						{
							string NormalDistDimMsg = "";
							this.GetDimInStringFormat((m_dNormalDistance * dConv), ref NormalDistDimMsg);
							if (m_EntityCnt == 0)
							{
								// The normal distance has no arrow, so its row is always added
								// unchecked.
								SetValueToRow(false, "Normal Distance", NormalDistDimMsg, mColorNormalDist);
							}
						}
						if (this.m_dShortDist > 0 && m_dimShrtDistArrow != null)
						{
							String ShrtDistDimMsg = "";
							this.GetDimInStringFormat((m_dShortDist * dConv), ref ShrtDistDimMsg);
							m_dimShrtDistArrow.UpdateDimensionString(ShrtDistDimMsg);
							if (m_EntityCnt == 0)
							{
								Boolean select = (m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance ? true : false;
								SetValueToRow(select, "Shortest Distance", ShrtDistDimMsg, mColorShrtDist);
							}
						}
						else if (this.m_ShtDistDimMsg != "")
						{
							// mLinearDimString still holds the previous unit here, so only a
							// stored message of exactly "0 " plus the old unit is reformatted. Any
							// other stored message is reused as it is.
							if (this.m_ShtDistDimMsg == ("0 " + this.mLinearDimString))
							{
								this.GetDimInStringFormat((m_dShortDist * dConv), ref this.m_ShtDistDimMsg);
							}
							if (m_EntityCnt == 0)
							{
								Boolean select = (m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance ? true : false;
								SetValueToRow(select, "Shortest Distance", this.m_ShtDistDimMsg, mColorShrtDist);
							}
						}
						if (this.m_dAngle != 0)
						{
							this.GetAngDimInStringFormat((((double)m_dAngle) * dAngConv), ref this.m_AngleDimMsg);
							if (m_EntityCnt == 0)
							{
								Boolean select = (m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle ? true : false;
								SetValueToRow(select, "Angle", this.m_AngleDimMsg, mColorAngle);
							}
						}
						else if (this.m_AngleDimMsg != "")
						{
							if (this.m_AngleDimMsg == ("0 " + this.mAngleDimString))
							{
								this.GetAngDimInStringFormat((((double)m_dAngle) * dAngConv), ref this.m_AngleDimMsg);
							}
							if (m_EntityCnt == 0)
							{
								Boolean select = (m_nMeasureSelection & MeasureType.Angle) == MeasureType.Angle ? true : false;
								SetValueToRow(select, "Angle", this.m_AngleDimMsg, mColorAngle);
							}
						}
						// The grid is filled only after every row has been added.
						Set_Info_to_Grid();
						if (isEntityPickMeasure == true)
						{
							m_dConversionFactor = dConv;
							GetDimInStringFormat(Distance * m_dConversionFactor, ref m_DimMsg);
							CreateMeasureDisplayItemNode(Distance);
							return;
						}
                        break;
					case MeasureSubOption.EdgeMeasure:
						if (this.m_dDistance > 0 && this.m_dimArrow != null)
						{
							string EdgeDimMsg = "";
							this.GetDimInStringFormat((m_dDistance * dConv), ref EdgeDimMsg);
							m_dimArrow.UpdateDimensionString(EdgeDimMsg);
							// Reaching this branch marks the edge dimension as drawable for
							// ReDraw.
							Distance = m_dDistance;
							m_isGlEntityCreated = true;
						}
						break;
					case MeasureSubOption.Mass:
						ComputeMassProperties();
						break;
				}
				// Caching the new factors stops the next call from rebuilding. The unit strings
				// are refreshed last so the "0 " comparisons above still saw the old units.
				m_dConversionFactor = dConv;
				m_iDocumentPrecession = iPrecs;
				m_dAngleConversionFactor = dAngConv;
				if (CADDocument != null)
					{
						mLinearDimString = CADDocument.GetDocumentDisplayUnitAsString();
						mAngleDimString = CADDocument.GetDocumentDisplayAngularUnitAsString();
					}
			}
			if (m_dOriginalTextWidth > 0)
			{
				GlUtility.SetGlTextSize(m_dOriginalTextWidth);
			}
		}

		/// <summary>
		/// Each get wraps the handler in a new delegate instance.
		/// </summary>
		public OnPickSelected pickProperty
		{
			get { return new OnPickSelected(this.PickedEntity); }
		}

		public OnPickMouseMove pickMouseMoveProperty
		{
			get { return new OnPickMouseMove(this.PickMouseMoveEntities); }
		}

		/// <summary>
		/// Acts only while exactly one entity is picked under the TwoEntities or None sub-option,
		/// and only with a pick ID under the cursor. m_MousePicked3DPoint holds the first picked
		/// point. A zero distance, such as the cursor over that same point, returns false and
		/// changes nothing.
		/// </summary>
		public Boolean PickMouseMoveEntities(PickEventArgs e)
		{
			if (m_EntityCnt == 1)
			{
				if (m_nSubOption == MeasureSubOption.TwoEntities || m_nSubOption == MeasureSubOption.None)
				{
					if (e.PsIDs.Count <= 0)
						return false;

					m_dPtToPtDist = Vector.Distance(m_MousePicked3DPoint, e.Mouse3DPoint);

					if (m_dPtToPtDist > 0)
					{
						// The hovered entity takes the second slot, so EntityPickMeasureRedraw
						// marks it.
						m_Measure2PntEnty[1] = e.PsIDs[0];
						this.DoMeasureGlStuff(m_MousePicked3DPoint, e.Mouse3DPoint, m_dPtToPtDist);
						GetDimInStringFormat((m_dPtToPtDist * CADDocument.GetDisplayConverFactor()), ref m_DimMsg);
						m_isGlEntityCreated = true;

						// Deleting the list makes the next ReDraw compile the new preview.
						if (GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
							GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
						return true;
					}
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Picks the prompt from the first sub-option that is set, checked in this order, and
		/// always switches to the fourth tab. "Distance" is read only if present.
		/// </summary>
		private void UpdateUserActionLabelText()
		{
			if ((bool)FeatureSubOption["Distance/Angle"])
			{
				UserActionLabel.Text = "Select first entity";
			}
			else if (FeatureSubOption.ContainsKey("Distance") && (bool)FeatureSubOption["Distance"])
			{
				UserActionLabel.Text = "Select first entity";
			}
			else if ((bool)FeatureSubOption["Length/Radius"])
			{
				UserActionLabel.Text = "Select an edge";
			}
			else if ((bool)FeatureSubOption["Volume/Weight"])
			{
				UserActionLabel.Width = massGrid.Width;
				UserActionLabel.Text = "Select a body";
			}
			this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs[3];
		}

		private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// Sizes the tab control to the panel of the selected tab. Unknown keys leave the size
			// unchanged.
			switch (e.Tab.Key)
			{
				case "Distance":
					ultraTabControl1.Size = new System.Drawing.Size(measureDistanceBGPanel.Width, measureDistanceBGPanel.Height);
					break;
				case "Edge":
					ultraTabControl1.Size = new System.Drawing.Size(EdgeInfoBGPanel.Width, EdgeInfoBGPanel.Height);
					break;
				case "Mass":
					ultraTabControl1.Size = new System.Drawing.Size(massGrid.Width, massGrid.Height);
					break;
				case "UserActionLabelTab":
					ultraTabControl1.Size = new System.Drawing.Size(UserActionLblBGPanel.Width, UserActionLblBGPanel.Height);
					break;
				default:
					break;
			}
		}

    }
}
