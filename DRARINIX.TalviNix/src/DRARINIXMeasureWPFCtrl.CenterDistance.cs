/*
 * Measures the center-to-center distance between two picked CAD entities (circular or elliptical
 * edges, line edges, cylindrical, conical or toroidal faces, planar faces) and builds the
 * on-screen axis lines and dimension arrow for it. ComputeCenterToCenterDistance is the entry
 * point: it clears the previous center-axis display list and then tries each entity-pair
 * computation in turn until one succeeds. Each computation classifies the two entities, reads
 * their geometry in each entity's own coordinates, carries it into display space through
 * m_FirstEntTransf or m_SecondEntTransf, and requires the relevant axes to be parallel. The
 * successful computation stores the result in m_dCenterDist, may rebuild mCtrDistParams and its
 * display list, and draws the dimension arrow. Throughout, m_MousePicked3DPoint is paired with the
 * first entity and the MousePicked3DPoint argument with the second.
 */
namespace DRARINIX.TalviNix
{
	using System;
	using System.Windows.Forms;
	using System.Web.UI;

	using DRARINIX.Drivers;
	using DRARINIX.MathUtil;
	using DRARINIX.EnSuiteUIUtility;
	using DRARINIX.DisplayUtility;
	using PLMComponents.Parasolid.PK_.Unsafe;
	using DRARINIX.DisplayComponent;

	using PLMComponents.Parasolid;

	using Infragistics.Win.UltraWinTree;

	using System.Windows.Media.Media3D;
	using CSERegion2 = DRARINIX.MathUtil.Region2;

	using PKIDATA_2tag = System.IntPtr;
	using ENTITY_2tag = System.Int32;
	using EDGE_2tag = System.Int32;

	public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
	{
		/// <summary>
		/// Placeholder curve class that the class-type locals hold until an entity has been
		/// classified as an edge and its curve type read.
		/// </summary>
		private const int UnknownClassType = 500;

		#region Center Distance

		/// <summary>
		/// Computes the distance between two entities.
		/// </summary>
		/// <param name="MousePicked3DPoint"> point picked on the selected entity.</param>
		/// <returns>Returns true if success else returns false.</returns>
		private bool ComputeCenterToCenterDistance(double[] MousePicked3DPoint)
		{

			// Frees any center-axis display list left by an earlier measurement and resets the
			// handle to 0, so a failed measurement leaves no stale axis on screen.
			if (GlUtility.IsGLList((uint)m_glCntrAxisList))
			{
				GlUtility.DelGLListAndId((uint)m_glCntrAxisList, 1);
				m_glCntrAxisList = 0;
			}

			// Runs only when m_EntityCnt is 1 and both slots of m_Measure2PntEnty hold a Pair
			// whose First is the entity id; any other state returns false.
			if (m_EntityCnt == 1 && m_Measure2PntEnty[0] != null && m_Measure2PntEnty[1] != null)
			{
				int firstEntity = (int)((Pair)m_Measure2PntEnty[0]).First;
				int secondEntity = (int)((Pair)m_Measure2PntEnty[1]).First;

				// Picking the same entity twice under the same transform would measure against
				// itself, so it is rejected; the same entity seen through two different instance
				// transforms is allowed.
				if (firstEntity == secondEntity)
				{
					if (m_FirstEntTransf.IsEqual(m_SecondEntTransf))
					{
						return false;
					}
				}

				// The computations are tried in this fixed order and the first that returns true
				// wins, so later ones never run. Circle-circle must come before circle-line,
				// because both accept a pair of edges.
				if (ComputeCircleCenterDistance(firstEntity, secondEntity))
				{
					return true;
				}

				else if (ComputeCircleEdgeDistance(firstEntity, secondEntity))
				{
					return true;
				}
				else if (ComputeCirclePlaneCenterDistance(firstEntity, MousePicked3DPoint, secondEntity))
				{
					return true;
				}
				else if (ComputeCylFaceAxisDistance(firstEntity, MousePicked3DPoint, secondEntity))
				{
					return true;
				}
				else if (ComputeCylFacePlaneAxisDistance(firstEntity, MousePicked3DPoint, secondEntity))
				{
					return true;
				}
				else if (ComputeCylCircleAxisDistance(firstEntity, MousePicked3DPoint, secondEntity))
				{
					return true;
				}
				else if (ComputeCylEdgeDistance(firstEntity, MousePicked3DPoint, secondEntity))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Measures the distance between a circular or elliptical edge and the axis of a
		/// cylindrical, conical or toroidal face, in either pick order. Both axes must be parallel;
		/// DrawAxisLines produces the distance and the arrow endpoints.
		/// </summary>
		private bool ComputeCylCircleAxisDistance(int firstEntity, double[] MousePicked3DPoint, int secondEntity)
		{
			if (firstEntity == secondEntity)
			{
				if (m_FirstEntTransf.IsEqual(m_SecondEntTransf))
				{
					return false;
				}
			}

			if (PsUtility.IsValidEnty(firstEntity) == false || PsUtility.IsValidEnty(secondEntity) == false)
			{
				return false;
			}

			CLASS_t firstClsType = (CLASS_t)UnknownClassType;
			CLASS_t secondClsType = (CLASS_t)UnknownClassType;
			int edgeId = 0;
			int cylFace = 0;

			EsTransfMatrix edgeUCS = null;
			EsTransfMatrix cylFaceUCS = null;
			double[] tempPickPt = (double[])MousePicked3DPoint.Clone();

			if (PsUtility.IsEdge(firstEntity))
			{
				firstClsType = PsUtility.EdgeGetCurveType((EDGE_t)firstEntity);
				if (firstClsType == CLASS_t.CIRCLE ||
					firstClsType == CLASS_t.ELLIPSE)
				{
					edgeId = firstEntity;
					edgeUCS = m_FirstEntTransf;
				}
			}
			else if (PsUtility.IsCylindFace(firstEntity) ||
				PsUtility.IsTorusFace(firstEntity) ||
				PsUtility.IsConeFace(firstEntity))
			{
				// When the face is the first entity, its pick point is m_MousePicked3DPoint rather
				// than the argument, so the point used always lies on the face.
				cylFace = firstEntity;
				tempPickPt = null;
				tempPickPt = (double[])m_MousePicked3DPoint.Clone();
				cylFaceUCS = m_FirstEntTransf;
			}
			else
			{
				return false;
			}

			if (PsUtility.IsEdge(secondEntity))
			{
				secondClsType = PsUtility.EdgeGetCurveType((EDGE_t)secondEntity);
				if (secondClsType == CLASS_t.CIRCLE ||
					secondClsType == CLASS_t.ELLIPSE)
				{
					edgeId = secondEntity;
					edgeUCS = m_SecondEntTransf;
				}
			}
			else if (PsUtility.IsCylindFace(secondEntity) ||
				PsUtility.IsTorusFace(secondEntity) ||
				PsUtility.IsConeFace(secondEntity))
			{
				cylFace = secondEntity;
				cylFaceUCS = m_SecondEntTransf;
			}
			else
			{
				return false;
			}

			// Two edges, two faces, or an edge that is not a circle or ellipse leave one of these
			// ids at 0 and are rejected here.
			if (edgeId == 0 || cylFace == 0)
			{
				return false;
			}

			double[] cylAxis = new double[3];
			double[] cylAxisPt = new double[3];
			double[] cylRefDir = new double[3];
			double cylRadius1 = 0;

			// Face geometry is queried in the face's own coordinates, so the pick point is taken
			// back through the inverse transform; the returned axis and axis point are mapped
			// forward again below.
			double[] tempPt = cylFaceUCS.GetInverseMatrix().TransformPoint(tempPickPt);

			if (GetFaceParameters(cylFace, tempPt, ref cylAxis, ref cylRefDir, ref cylAxisPt, ref cylRadius1) == false)
			{
				return false;
			}

			tempPt = null;

			cylAxis = cylFaceUCS.TransformVector(cylAxis);
			cylAxisPt = cylFaceUCS.TransformPoint(cylAxisPt);
			cylRefDir = null;

			double[] circleAxis = new double[3];
			double[] circleCenterPt = new double[3];
			double circleRadius1 = 0;
			double[] edge_ax1 = null;
			double[] edge_ax0 = null;


			if (PsUtility.isCircularCurve(edgeId))
			{
				PsUtility.GetCircleParameters((ENTITY_t)edgeId, ref circleRadius1, circleCenterPt, null, circleAxis, null, null);
			}
			else if (PsUtility.isEllipticalCurve(edgeId))
			{
				double radiusRatio = 0;
				PsUtility.GetEllipseParameters((ENTITY_t)edgeId, ref circleRadius1, ref radiusRatio, circleCenterPt, null, circleAxis, null, null);
			}
			else
			{
				return false;
			}
			circleAxis = edgeUCS.TransformVector(circleAxis);
			circleCenterPt = edgeUCS.TransformPoint(circleCenterPt);
			// The measurement only makes sense for coaxial-style geometry: the circle normal and
			// the face axis must be parallel, otherwise another computation gets its turn.
			if (!Vector.IsParallel(cylAxis, circleAxis))
			{
				return false;
			}

			EsAxis1 esfaceAxis = new EsAxis1();

			esfaceAxis.axis.coord = cylAxis;
			esfaceAxis.location.coord = cylAxisPt;

			EsPoint pickPt = new EsPoint(tempPickPt);

			double param = 0;
			EsPoint esLnProj = new EsPoint();


			// Projects the pick onto the face axis so the axis line is drawn near where the user
			// clicked. If projection fails, the axis point from the face query is used instead.
			if (MathUtility.EsAxisProjectPoint(esfaceAxis, pickPt, ref param, ref esLnProj) != EsGeomError.INFO_NO_ERROR)
			{
				esLnProj.coord = cylAxisPt;
			}

			edge_ax1 = null;
			edge_ax0 = null;
			// DrawAxisLines writes the distance into m_dCenterDist and the two arrow endpoints
			// into edge_ax0 and edge_ax1; a false result aborts before any arrow is drawn.
			if (DrawAxisLines(cylAxis, esLnProj.coord,
				cylRadius1, circleAxis, circleCenterPt, circleRadius1, ref m_dCenterDist, ref edge_ax0, ref edge_ax1) == false)
			{
				return false;
			}

			DrawDimArrowForCenterDistance(edge_ax0, edge_ax1, m_dCenterDist);

			//Center Distance Display
			tempPickPt = null;
			cylAxis = null;
			circleAxis = null;
			circleCenterPt = null;
			cylAxisPt = null;
			edge_ax0 = null;
			edge_ax1 = null;
			return true;
		}

		/// <summary>
		/// Measures the distance between the axes of two cylindrical, conical or toroidal faces,
		/// which must be parallel. Each face is queried with its own pick point in its own
		/// coordinates.
		/// </summary>
		private bool ComputeCylFaceAxisDistance(int firstEntity, double[] MousePicked3DPoint, int secondEntity)
		{
			if (firstEntity == secondEntity)
			{
				if (m_FirstEntTransf.IsEqual(m_SecondEntTransf))
				{
					return false;
				}
			}
			if (PsUtility.IsValidEnty(firstEntity) == false || PsUtility.IsValidEnty(secondEntity) == false)
			{
				return false;
			}

			if (!PsUtility.IsCylindFace(firstEntity) &&
				!PsUtility.IsConeFace(firstEntity) &&
				!PsUtility.IsTorusFace(firstEntity))
			{
				return false;
			}
			if (!PsUtility.IsCylindFace(secondEntity) &&
				!PsUtility.IsConeFace(secondEntity) &&
				!PsUtility.IsTorusFace(secondEntity))
			{
				return false;
			}

			double[] iCylFaceAxis = new double[3];
			double[] firstCylAxisPt = new double[3];
			double[] firstCylRefDir = new double[3];
			double firstCylRadius1 = 0;
			double[] secondCylAxisPt = new double[3];
			double[] secondCylAxis = new double[3];
			double secondCylRadius1 = 0;

			// The first face's pick comes from m_MousePicked3DPoint and the second's from the
			// argument, each taken into its own entity's coordinates.
			EsPoint firstPckPt = new EsPoint(m_MousePicked3DPoint);
			firstPckPt = m_FirstEntTransf.GetInverseMatrix().Transform(firstPckPt);

			EsPoint secondPckPt = new EsPoint(MousePicked3DPoint);
			secondPckPt = m_SecondEntTransf.GetInverseMatrix().Transform(secondPckPt);

			if (GetFaceParameters(firstEntity, firstPckPt.coord, ref iCylFaceAxis, ref firstCylRefDir, ref firstCylAxisPt, ref firstCylRadius1) == false)
			{
				return false;
			}
			// The second face's reference direction is written into firstCylRefDir. It is
			// discarded right after, since only the axes, axis points and radii are needed.
			if (GetFaceParameters(secondEntity, secondPckPt.coord, ref secondCylAxis, ref firstCylRefDir, ref secondCylAxisPt, ref secondCylRadius1) == false)
			{
				return false;
			}

			firstCylRefDir = null;
			iCylFaceAxis = m_FirstEntTransf.TransformVector(iCylFaceAxis);
			secondCylAxis = m_SecondEntTransf.TransformVector(secondCylAxis);

			firstCylAxisPt = m_FirstEntTransf.TransformPoint(firstCylAxisPt);
			secondCylAxisPt = m_SecondEntTransf.TransformPoint(secondCylAxisPt);

			// Non-parallel axes have no single center distance, so the pair is left to the next
			// computation.
			if (Vector.IsParallel(iCylFaceAxis, secondCylAxis) == false)
			{
				return false;
			}

			double[] edge_ax1 = null;
			double[] edge_ax0 = null;

			EsAxis1 esfaceAxis = new EsAxis1();
			EsAxis1 edgeAxis = new EsAxis1();

			esfaceAxis.axis.coord = iCylFaceAxis;
			esfaceAxis.location.coord = firstCylAxisPt;

			EsPoint pickPt = new EsPoint(m_MousePicked3DPoint);
			double param = 0;
			EsPoint esFirstLnProj = new EsPoint();
			EsPoint esSecondLnProj = new EsPoint();

			// Each display-space pick is projected onto its own face axis. The two projected
			// points act as the centers passed to DrawAxisLines, placing the dimension near the
			// clicks.
			MathUtility.EsAxisProjectPoint(esfaceAxis, pickPt, ref param, ref esFirstLnProj);

			edgeAxis.axis.coord = secondCylAxis;
			edgeAxis.location.coord = secondCylAxisPt;

			pickPt = null;
			pickPt = new EsPoint(MousePicked3DPoint);
			EsPoint esEdgeLoc = new EsPoint(secondCylAxisPt);
			MathUtility.EsAxisProjectPoint(edgeAxis, pickPt, ref param, ref esSecondLnProj);

			if (DrawAxisLines(iCylFaceAxis, esFirstLnProj.coord,
				firstCylRadius1, secondCylAxis, esSecondLnProj.coord, secondCylRadius1, ref m_dCenterDist, ref edge_ax0, ref edge_ax1) == false)
			{
				return false;
			}
			//Center Distance Display
			DrawDimArrowForCenterDistance(edge_ax0, edge_ax1, m_dCenterDist);
			iCylFaceAxis = null;
			secondCylAxis = null;
			secondCylAxisPt = null;
			firstCylAxisPt = null;
			edge_ax0 = null;
			edge_ax1 = null;
			firstCylRefDir = null;
			return true;
		}
		/// <summary>
		/// Measures the distance from a cylindrical, conical or toroidal face's axis to a planar
		/// face, in either pick order. The validation step sorts out which entity is which, and
		/// DrawDimensionForCylPlaneCenterDistance does the geometry and drawing.
		/// </summary>
		private bool ComputeCylFacePlaneAxisDistance(int firstEntity, double[] MousePicked3DPoint, int secondEntity)
		{
			if (firstEntity == secondEntity)
			{
				if (m_FirstEntTransf.IsEqual(m_SecondEntTransf))
				{
					return false;
				}
			}
			//Cylinder face - Planar Face check
			int cylFace = 0;
			int planeFace = 0;
			EsPoint pickPtOnCyl = null;
			EsPoint pickPtOnPlane = null;
			EsTransfMatrix cylTransMtx = null;
			EsTransfMatrix planeTransMtx = null;
			// Fills cylFace, planeFace and their pick points regardless of which was picked first;
			// a false result means the pair is not a curved face plus a plane.
			if (!ValidateCylPlaneCtrDistEntities(firstEntity, MousePicked3DPoint, secondEntity, ref cylFace, ref planeFace, ref pickPtOnCyl, ref pickPtOnPlane))
			{
				pickPtOnCyl = null;
				pickPtOnPlane = null;
				return false;
			}
			// Each face keeps the transform of the slot it was picked in, so the matrices follow
			// the face, not the pick order.
			if (cylFace == firstEntity)
			{
				cylTransMtx = m_FirstEntTransf;
				planeTransMtx = m_SecondEntTransf;
			}
			else
			{
				cylTransMtx = m_SecondEntTransf;
				planeTransMtx = m_FirstEntTransf;
			}

			//Get the cylinder parameters
			double cylRadius1 = 0;
			double[] cylAxis = new double[3];
			double[] cylAxisPt = new double[3];
			double[] cylRefDir = new double[3];
			// Both picks are taken into their entity's own coordinates before the face queries.
			EsPoint pickPtOnCylUCS = cylTransMtx.GetInverseMatrix().Transform(pickPtOnCyl);
			EsPoint pickPtOnPlaneUCS = planeTransMtx.GetInverseMatrix().Transform(pickPtOnPlane);
			pickPtOnPlane = null;
			if (GetFaceParameters(cylFace, pickPtOnCylUCS.coord, ref cylAxis, ref cylRefDir, ref cylAxisPt, ref cylRadius1) == false)
			{
				pickPtOnCyl = null;
				pickPtOnCylUCS = null;
				pickPtOnPlane = null;
				pickPtOnPlaneUCS = null;
				cylAxis = null;
				cylRefDir = null;
				cylAxisPt = null;
				return false;
			}
			pickPtOnCylUCS = null;
			EsAxis2 firstAxis = new EsAxis2();
			firstAxis.axis.coord = cylAxis;
			firstAxis.location.coord = cylAxisPt;
			cylAxisPt = null;
			firstAxis.ref_direction.coord = cylRefDir;
			// The cylinder's axis, location and reference direction are moved into display space
			// together as one axis frame.
			firstAxis = cylTransMtx.Transform(firstAxis);

			//Get the plane parameters
			double planeRadius1 = 0;
			double[] planeNormal = new double[3];
			// The plane is queried with the same helper. Its axis and reference direction go into
			// the reused cylAxis and cylRefDir arrays and its point output into planeNormal; only
			// the axis and reference direction are kept, after normalizing.
			if (GetFaceParameters(planeFace, pickPtOnPlaneUCS.coord, ref cylAxis, ref cylRefDir, ref planeNormal, ref planeRadius1) == false)
			{
				pickPtOnCyl = null;
				pickPtOnPlane = null;
				cylAxis = null;
				cylRefDir = null;
				planeNormal = null;
				return false;
			}
			EsAxis2 secondAxis = new EsAxis2();
			Vector.Normalize(ref cylAxis);
			Vector.Normalize(ref cylRefDir);
			secondAxis.ref_direction.coord = cylRefDir;
			secondAxis.axis.coord = cylAxis;
			// The plane frame is anchored at the plane pick point (still in local coordinates) and
			// then moved into display space with the plane's transform.
			secondAxis.location.coord = pickPtOnPlaneUCS.coord;
			pickPtOnPlaneUCS = null;
			secondAxis = planeTransMtx.Transform(secondAxis);
			cylAxis = null;
			planeNormal = null;
			cylRefDir = null;

			// Any result other than INFO_NO_ERROR, including the non-parallel case, makes this
			// computation report failure.
			EsGeomError returnError = DrawDimensionForCylPlaneCenterDistance(firstAxis, secondAxis, pickPtOnCyl, cylRadius1);

			firstAxis = null;
			secondAxis = null;
			pickPtOnCyl = null;
			return (returnError == EsGeomError.INFO_NO_ERROR);
		}

		/// <summary>
		/// Computes and draws the distance from the cylinder axis to the plane. It projects points
		/// onto the axis and the plane, builds a LINE_CURVE mCtrDistParams for the axis display,
		/// and sets m_dCenterDist.
		/// </summary>
		private EsGeomError DrawDimensionForCylPlaneCenterDistance(EsAxis2 cylFace, EsAxis2 planeFace, EsPoint pickPtOnCyl, double radius1)
		{
			EsVector cylFaceAxis = cylFace.axis;
			EsVector planeFaceAxis = planeFace.axis;

			// The two frame axes, combined with %, must be zero within 1e-8; otherwise the faces
			// are reported as not parallel and nothing is drawn.
			if (MathUtility.EQ_0((cylFaceAxis % planeFaceAxis), 1.0e-8) == false)
			{
				pickPtOnCyl = null;
				cylFace = null;
				planeFace = null;
				return EsGeomError.ERR_FACES_ARE_NOT_PARALLEL;
			}
			//Project the picked point onto cylAxis and plane
			EsAxis1 cylAxis = new EsAxis1();
			cylAxis.axis.coord = cylFace.axis.coord;
			cylAxis.location.coord = cylFace.location.coord;
			double param = 0;
			EsPoint pickPtOnCylProj = new EsPoint();

			// Foot of the cylinder pick on the cylinder axis; this becomes one end of the drawn
			// axis line.
			if (MathUtility.EsAxisProjectPoint(cylAxis, pickPtOnCyl, ref param, ref pickPtOnCylProj) != EsGeomError.INFO_NO_ERROR)
			{
				pickPtOnCyl = null;
				cylFace = null;
				planeFace = null;
				cylAxis = null;
				pickPtOnCylProj = null;
				return EsGeomError.ERR_FACES_ARE_NOT_PARALLEL;
			}

			EsPoint planeFacePt = new EsPoint();
			// The plane's anchor point projected onto the cylinder axis gives the axis point
			// nearest the plane pick. The distance to the plane is measured from this point.
			if (MathUtility.EsAxisProjectPoint(cylAxis, planeFace.location, ref param, ref planeFacePt) != EsGeomError.INFO_NO_ERROR)
			{
				pickPtOnCyl = null;
				cylFace = null;
				planeFace = null;
				cylAxis = null;
				pickPtOnCylProj = null;
				planeFacePt = null;
				return EsGeomError.ERR_FACES_ARE_NOT_PARALLEL;
			}

			//Project the picked point onto Plane
			EsAxis1 planeAxis = new EsAxis1();
			planeAxis.axis.coord = planeFace.axis.coord;
			planeAxis.location.coord = planeFace.location.coord;
			EsPlane esPlane = new EsPlane();
			esPlane.basis_set = planeFace;
			double xPy = 0;
			double yPy = 0;
			EsPoint pickPtOnPlaneProj = new EsPoint();
			// Projecting that axis point onto the plane yields the foot of the perpendicular; xPy
			// and yPy receive its plane parameters and are not used further.
			EsGeomError retError = MathUtility.EsProjectPointToPlane(esPlane, planeFacePt, ref xPy, ref yPy, ref pickPtOnPlaneProj);
			if (retError == EsGeomError.INFO_NO_ERROR)
			{
				//find a line from the picked point on plane and find a intersection with cylinder
				EsVector cylEndPt = planeFacePt - pickPtOnCylProj;
				cylEndPt.Normalize();
				EsPoint cylDimLine1EndPt = MathUtility.FindEndPoint(pickPtOnCylProj, -radius1, cylEndPt);
				EsPoint cylDimLine2EndPt = MathUtility.FindEndPoint(planeFacePt, radius1, cylEndPt);

				// Any earlier parameter set is released and replaced, so only one center-distance
				// display exists at a time.
				if (mCtrDistParams != null)
				{
					mCtrDistParams.ReleaseMemory();
					mCtrDistParams = null;
				}
				mCtrDistParams = new CenterDistParams();
				mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.LINE_CURVE;
				mCtrDistParams.axis1StPt = cylDimLine1EndPt.coord;
				mCtrDistParams.axis1EndPt = cylDimLine2EndPt.coord;
				mCtrDistParams.lineStPt = pickPtOnCylProj.coord;
				mCtrDistParams.lineEndPt = planeFacePt.coord;
				DrawCenterDistanceGlList();

				// The reported distance is from the axis point to its perpendicular foot on the
				// plane, which is the axis-to-plane distance.
				m_dCenterDist = Vector.Distance(planeFacePt.coord, pickPtOnPlaneProj.coord);

				DrawDimArrowForCenterDistance(planeFacePt.coord, pickPtOnPlaneProj.coord, m_dCenterDist);
				cylDimLine1EndPt = null;
				cylDimLine2EndPt = null;
			}

			// When the plane projection fails, nothing is drawn and its error is returned to the
			// caller.
			return retError;
		}

		/// <summary>
		/// Sorts a curved-face plus planar-face pair into iSurf and iPlane in either pick order,
		/// giving each face the pick point from its own slot. Any other combination returns false.
		/// </summary>
		private bool ValidateCylPlaneCtrDistEntities(int firstEntity, double[] MousePicked3DPoint, int secondEntity, ref int iSurf, ref int iPlane, ref EsPoint pickPtOnCyl, ref EsPoint pickPtOnPlane)
		{
			if (PsUtility.IsValidEnty(firstEntity) == false || PsUtility.IsValidEnty(secondEntity) == false)
			{
				return false;
			}
			if (PsUtility.IsCylindFace(firstEntity) || PsUtility.IsConeFace(firstEntity) || PsUtility.IsTorusFace(firstEntity))
			{
				iSurf = firstEntity;
				if (PsUtility.IsPlanarFace(secondEntity))
				{
					iPlane = secondEntity;
				}
				else
				{
					return false;
				}
				// The first entity's pick is m_MousePicked3DPoint and the second's is the
				// argument, so each face gets the point picked on it.
				pickPtOnCyl = new EsPoint(m_MousePicked3DPoint);
				pickPtOnPlane = new EsPoint(MousePicked3DPoint);
			}
			else if (PsUtility.IsPlanarFace(firstEntity))
			{
				iPlane = firstEntity;
				if (PsUtility.IsCylindFace(secondEntity) || PsUtility.IsConeFace(secondEntity) || PsUtility.IsTorusFace(secondEntity))
				{
					iSurf = secondEntity;
				}
				else
				{
					return false;
				}
				pickPtOnCyl = new EsPoint(MousePicked3DPoint);
				pickPtOnPlane = new EsPoint(m_MousePicked3DPoint);
			}
			else
			{
				return false;
			}
			if (iSurf == 0 || iPlane == 0 || pickPtOnCyl == null || pickPtOnPlane == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Measures from a circular or elliptical edge's center to a line-segment edge, in either
		/// pick order. It returns false when the perpendicular foot misses the segment, unless the
		/// line runs parallel to the circle's axis.
		/// </summary>
		private bool ComputeCircleEdgeDistance(int firstEntity, int secondEntity)
		{
			if (firstEntity == secondEntity)
			{
				if (m_FirstEntTransf.IsEqual(m_SecondEntTransf))
				{
					return false;
				}
			}
			if (PsUtility.IsValidEnty(firstEntity) == false || PsUtility.IsValidEnty(secondEntity) == false)
			{
				return false;
			}

			CLASS_t firstClsType = (CLASS_t)UnknownClassType;
			CLASS_t secondClsType = (CLASS_t)UnknownClassType;

			if (PsUtility.IsEdge(firstEntity))
			{
				firstClsType = PsUtility.EdgeGetCurveType((EDGE_t)firstEntity);
			}
			else
			{
				return false;
			}
			if (PsUtility.IsEdge(secondEntity))
			{
				secondClsType = PsUtility.EdgeGetCurveType((EDGE_t)secondEntity);
			}
			else
			{
				return false;
			}

			int circleEdgeID = 0;
			int lineEdgeID = 0;

			EsTransfMatrix circleEdgetransfMtx = null;
			EsTransfMatrix lineEdgetransfMtx = null;

			// A circle paired with anything other than a line segment leaves both ids at 0. The
			// else branch only handles a line picked first and a circle second.
			if (firstClsType == CLASS_t.CIRCLE || firstClsType == CLASS_t.ELLIPSE)
			{
				if (secondClsType == CLASS_t.LINESEG)
				{
					circleEdgeID = firstEntity;
					lineEdgeID = secondEntity;
					circleEdgetransfMtx = m_FirstEntTransf;
					lineEdgetransfMtx = m_SecondEntTransf;
				}
			}
			else if (secondClsType == CLASS_t.CIRCLE || secondClsType == CLASS_t.ELLIPSE)
			{
				if (firstClsType == CLASS_t.LINESEG)
				{
					circleEdgeID = secondEntity;
					lineEdgeID = firstEntity;
					circleEdgetransfMtx = m_SecondEntTransf;
					lineEdgetransfMtx = m_FirstEntTransf;
				}
			}

			if (circleEdgeID == 0 || lineEdgeID == 0)
			{
				return false;
			}

			double circleRadius1 = 0;
			double[] circleAxis = new double[3];
			double[] circleCenterPt = new double[3];

			if (PsUtility.isCircularCurve(circleEdgeID))
			{
				PsUtility.GetCircleParameters((ENTITY_t)circleEdgeID, ref circleRadius1, circleCenterPt, null, circleAxis, null, null);
			}
			else if (PsUtility.isEllipticalCurve(circleEdgeID))
			{
				double radiusRatio = 0;
				PsUtility.GetEllipseParameters((ENTITY_t)circleEdgeID, ref circleRadius1, ref radiusRatio, circleCenterPt, null, circleAxis, null, null);
			}
			// Line endpoints are read in the edge's own coordinates and moved into display space
			// below; failure to read either end aborts.
			EsPoint linePtEdgeWrldVertex1 = new EsPoint();

			EsPoint linePtEdgeWrldVertex2 = new EsPoint();

			if(PsUtility.EdgeGetStartPoint((ENTITY_t)lineEdgeID, ref linePtEdgeWrldVertex1) == false)
			{
				circleAxis = null;
				circleCenterPt = null;
				linePtEdgeWrldVertex1 = null;
				linePtEdgeWrldVertex2 = null;
				return false;
			}
			if (PsUtility.EdgeGetEndPoint((ENTITY_t)lineEdgeID, ref linePtEdgeWrldVertex2) == false)
			{
				circleAxis = null;
				circleCenterPt = null;
				linePtEdgeWrldVertex1 = null;
				linePtEdgeWrldVertex2 = null;
				return false;
			}
			linePtEdgeWrldVertex1 = lineEdgetransfMtx.Transform(linePtEdgeWrldVertex1);
			linePtEdgeWrldVertex2 = lineEdgetransfMtx.Transform(linePtEdgeWrldVertex2);
			// Direction runs from the end vertex toward the start vertex and is normalized, with
			// the line anchored at the start vertex.
			EsVector lineAxis = (linePtEdgeWrldVertex1 - linePtEdgeWrldVertex2);
			lineAxis.Normalize();
			EsAxis1 edgeAxis = new EsAxis1();
			edgeAxis.axis.coord = lineAxis.coord;
			edgeAxis.location.coord = linePtEdgeWrldVertex1.coord;
			circleCenterPt = circleEdgetransfMtx.TransformPoint(circleCenterPt);

			EsPoint edgeLocProj = new EsPoint(circleCenterPt);

			circleAxis = circleEdgetransfMtx.TransformVector(circleAxis);
			EsPoint esLnProj = new EsPoint();
			double param = 0;
			bool bExtnLineDraw = true;
			// Foot of the perpendicular from the display-space circle center onto the infinite
			// line. Without it nothing can be drawn, and the method returns false.
			if (MathUtility.EsAxisProjectPoint(edgeAxis, edgeLocProj, ref param, ref esLnProj) != EsGeomError.INFO_NO_ERROR)
			{
				bExtnLineDraw = false;
			}

			// The foot is taken back into the line's own coordinates so it can be tested against
			// the bounded edge.
			EsPoint intercepPt = lineEdgetransfMtx.GetInverseMatrix().Transform(esLnProj);
			bool bIsPntOnEdgeFirst = PsUtility.IsPointOnEdge((ENTITY_t)lineEdgeID, intercepPt.coord);
			bool bIsParallelToLineEdreFirst = MathUtility.IsParallel(lineAxis, new EsVector(circleAxis));
			bool bIsLnExtd = false;
			// A foot beyond the segment is still accepted when the line is parallel to the circle
			// axis. It is then drawn with an extension line back to the segment.
			if (!bIsPntOnEdgeFirst)
			{
				if (bIsParallelToLineEdreFirst)
				{
					bIsLnExtd = true;
				}
			}

			if (bExtnLineDraw)
			{
				if (bIsPntOnEdgeFirst || bIsLnExtd == true)
				{
					// The extension decision bIsLnExtd is what CreateCircleEdgeGLEnt receives as
					// bExtnLineDraw.
					CreateCircleEdgeGLEnt(circleAxis, circleCenterPt, esLnProj, param, edgeLocProj, circleRadius1, bIsLnExtd, linePtEdgeWrldVertex1.coord, linePtEdgeWrldVertex2.coord);
				}
				else
				{
					bExtnLineDraw = false;
				}
			}
			circleCenterPt = null;
			circleAxis = null;
			linePtEdgeWrldVertex1 = null;
			linePtEdgeWrldVertex2 = null;
			lineAxis = null;
			edgeLocProj = null;
			esLnProj = null;
			return bExtnLineDraw;
		}

		/// <summary>
		/// Draws the circle-to-line result. The perpendicular foot on the line is projected onto
		/// the circle axis, the distance between them becomes m_dCenterDist, and the axis segment,
		/// center line and optional extension line are built in mCtrDistParams.
		/// </summary>
		private void CreateCircleEdgeGLEnt(double[] axis1, double[] centerPt1, EsPoint esLnProj, double dLen, EsPoint esCircleCenter, double radius, bool bExtnLineDraw, double[] lineStPt, double[] lineEndPt)
		{
			EsAxis1 edgeAxis = new EsAxis1();
			edgeAxis.axis.coord = axis1;
			edgeAxis.location.coord = centerPt1;
			EsPoint edgeLocProj = new EsPoint();

			// dLen is only an output slot here. If projecting onto the circle axis fails, the
			// circle center stands in for the axis point.
			EsGeomError error = MathUtility.EsAxisProjectPoint(edgeAxis, esLnProj, ref dLen, ref edgeLocProj);
			if (error != EsGeomError.INFO_NO_ERROR)
			{
				edgeLocProj.coord = esCircleCenter.coord;
			}
			// Distance from the foot on the line to the circle axis, i.e. the line's distance from
			// the axis at that spot.
			double tempDist = Vector.Distance(esLnProj.coord, edgeLocProj.coord);
			m_dCenterDist = tempDist;

			// Half-length of the drawn axis is the offset of the axis point from the center, or
			// the radius when that is at most 0.0025, floored at 0.0025. Example: offset 0 and
			// radius 10 give half-length 10, drawn as 12.5 each way.
			double circleRadius = Vector.Distance(esCircleCenter.coord, edgeLocProj.coord);
			if( MathUtility.LE_M( circleRadius, 0.0025, 1.0e-8 ))
			{
				circleRadius = radius;
				if (MathUtility.LE_M(circleRadius, 0.0025, 1.0e-8))
				{
					circleRadius = 0.0025;
				}
			}

			EsUnitVector direction = new EsUnitVector(axis1);
			// The axis display is only rebuilt for a non-zero axis and a radius above zero (within
			// 1e-9). The dimension arrow below is drawn either way.
			if (direction.IsZeroVector() == false && MathUtility.G_M(radius, 0.0, 1.0e-9))
			{
				double[] tempPt1 = new double[3];
				double[] tempPt2 = new double[3];
				// Endpoints lie 1.25 times the half-length on each side of the center, reversing
				// the unit direction for the second.
				Vector.FindEndPoint(esCircleCenter.coord, circleRadius * 1.25, direction.coord, tempPt1);
				direction.ReverseDirection();
				Vector.FindEndPoint(esCircleCenter.coord, circleRadius * 1.25, direction.coord, tempPt2);
				if (mCtrDistParams != null)
				{
					mCtrDistParams.ReleaseMemory();
					mCtrDistParams = null;
				}
				mCtrDistParams = new CenterDistParams();
				mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.LINE_CURVE;
				mCtrDistParams.lineStPt = (double[])centerPt1.Clone();
				mCtrDistParams.lineEndPt = (double[])edgeLocProj.coord.Clone();
				mCtrDistParams.axis1StPt = (double[])tempPt1.Clone();
				mCtrDistParams.axis1EndPt = (double[])tempPt2.Clone();
				// For a line extended past its segment, the extension runs from the segment
				// endpoint nearer the foot to the foot itself.
				if (bExtnLineDraw)
				{
					double tempStDist = Vector.Distance(lineStPt, esLnProj.coord);
					double tempEndDist = Vector.Distance(lineEndPt, esLnProj.coord);
					mCtrDistParams.line2StPt = (double[])(tempStDist < tempEndDist ? lineStPt : lineEndPt).Clone();
					mCtrDistParams.line2EndPt = (double[])esLnProj.coord.Clone();
                }
				DrawCenterDistanceGlList();
				tempPt1 = null;
				tempPt2 = null;
			}
			direction = null;
			// The arrow spans the foot on the line and its projection on the circle axis.
			DrawDimArrowForCenterDistance(esLnProj.coord, edgeLocProj.coord, m_dCenterDist);
			
		}
		/// <summary>
		/// Measures between the centers of two circular or elliptical edges whose normals are
		/// parallel. It returns false for any other curve type or for non-parallel normals.
		/// </summary>
		private bool ComputeCircleCenterDistance(int firstEntity, int secondEntity)
		{
			if (firstEntity == secondEntity)
			{
				if (m_FirstEntTransf.IsEqual(m_SecondEntTransf))
				{
					return false;
				}
			}

			if (PsUtility.IsValidEnty(firstEntity) == false || PsUtility.IsValidEnty(secondEntity) == false)
			{
				return false;
			}

			CLASS_t firstClsType = (CLASS_t)UnknownClassType;
			CLASS_t secondClsType = (CLASS_t)UnknownClassType;

			if (PsUtility.IsEdge(firstEntity))
			{
				firstClsType = PsUtility.EdgeGetCurveType((EDGE_t)firstEntity);
			}
			else
			{
				return false;
			}
			if (PsUtility.IsEdge(secondEntity))
			{
				secondClsType = PsUtility.EdgeGetCurveType((EDGE_t)secondEntity);
			}
			else
			{
				return false;
			}

			if (firstClsType == CLASS_t.CIRCLE ||
				firstClsType == CLASS_t.ELLIPSE)
			{
				if (secondClsType == CLASS_t.CIRCLE ||
					secondClsType == CLASS_t.ELLIPSE)
				{
					double firstRadius1 = 0;
					double secondRadius1 = 0;
					double[] firstCenter = new double[3];
					double[] secondCenter = new double[3];
					double[] firstNormalAxis = new double[3];
					double[] secondNormalAxis = new double[3];
					if (firstClsType == CLASS_t.CIRCLE)
					{
						PsUtility.GetCircleParameters((ENTITY_t)firstEntity, ref firstRadius1, firstCenter, null, firstNormalAxis, null, null);
					}
					else
					{
						PsUtility.GetEllipseParameters((ENTITY_t)firstEntity, ref firstRadius1, ref secondRadius1, firstCenter, null, firstNormalAxis, null, null);
					}
					if (secondClsType == CLASS_t.CIRCLE)
					{
						PsUtility.GetCircleParameters((ENTITY_t)secondEntity, ref secondRadius1, secondCenter, null, secondNormalAxis, null, null);
					}
					else
					{
						PsUtility.GetEllipseParameters((ENTITY_t)secondEntity, ref secondRadius1, ref firstRadius1, secondCenter, null, secondNormalAxis, null, null);
					}

					// Centers and normals are moved into display space only when a transform is
					// present; otherwise they stay in the edge's own coordinates.
					if (m_FirstEntTransf != null)
					{
						firstCenter = m_FirstEntTransf.TransformPoint(firstCenter);
						firstNormalAxis = m_FirstEntTransf.TransformVector(firstNormalAxis);
					}
					if (m_SecondEntTransf != null)
					{
						secondCenter = m_SecondEntTransf.TransformPoint(secondCenter);
						secondNormalAxis = m_SecondEntTransf.TransformVector(secondNormalAxis);
					}
					// Parallel normals are required so that DrawAxisLines can relate the two
					// centers along a common direction.
					if (Vector.IsParallel(firstNormalAxis, secondNormalAxis))
					{
						double [] ctrAxis1 = null;
						double [] ctrAxis2 = null;
						// DrawAxisLines computes m_dCenterDist from the centers and radii and
						// returns the two arrow endpoints; failure returns false before any arrow
						// is drawn.
						if (DrawAxisLines(firstNormalAxis, firstCenter,
							firstRadius1, secondNormalAxis, secondCenter, secondRadius1, ref m_dCenterDist, ref ctrAxis1, ref ctrAxis2) == false)
						{
							return false;
						}
						//Center Distance Display
						DrawDimArrowForCenterDistance(ctrAxis1, ctrAxis2, m_dCenterDist);
						ctrAxis1 = null;
						ctrAxis2 = null;
					}
					else
					{
						return false;
					}
					firstCenter = null;
					secondCenter = null;
					firstNormalAxis = null;
					secondNormalAxis = null;
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Measures from a picked point dPckPtLine to a face axis. Both picks are projected onto
        /// the axis, an axis segment and center line are built in mCtrDistParams, and m_dCenterDist
        /// is set to the distance.
        /// </summary>
        private bool ComputeParallelCylEdgeDistance(double[] dPckPtLine, double[] dPckPt, EsAxis1 esfaceAxis, double radius1)
        {

            EsPoint pickptLine = new EsPoint(dPckPtLine);
            EsPoint pickpt = new EsPoint(dPckPt);
            EsPoint proj = new EsPoint();
            EsPoint pickptproj = new EsPoint();

            double param = 0;
            // Either projection failing returns false with nothing drawn.
            if (MathUtility.EsAxisProjectPoint(esfaceAxis, pickptLine, ref param, ref proj) != EsGeomError.INFO_NO_ERROR)
            {
                pickptLine = null;
                pickpt = null;
                proj = null;
                pickptproj = null;
                return false;
            }
            if (MathUtility.EsAxisProjectPoint(esfaceAxis, pickpt, ref param, ref pickptproj) != EsGeomError.INFO_NO_ERROR)
            {
                pickptLine = null;
                pickpt = null;
                proj = null;
                pickptproj = null;
                return false;
            }
			bool bShouldReturn = true;
            // Distance from dPckPtLine to its foot on the axis; a zero distance (within 1e-9)
            // means the point lies on the axis and nothing is drawn.
            double dist = Vector.Distance(dPckPtLine, proj.coord);
            if (MathUtility.G_M(dist, 0.0, 1.0e-9))
            {
                double[] pt1 = new double[3];
                double[] pt2 = new double[3];
                // The axis segment is centered on the foot and extends 1.25 times the radius each
                // way along the axis. Example: radius 4 gives a segment 10 long.
                Vector.FindEndPoint(proj.coord, radius1 * 1.25, esfaceAxis.axis.coord, pt1);
                Vector.FindEndPoint(proj.coord, (-radius1) * 1.25, esfaceAxis.axis.coord, pt2);
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }
                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.LINE_CURVE;
                mCtrDistParams.lineStPt = (double[])pickptproj.coord.Clone();
                mCtrDistParams.lineEndPt = (double[])proj.coord.Clone();
                mCtrDistParams.axis1StPt = (double[])pt1.Clone();
                mCtrDistParams.axis1EndPt = (double[])pt2.Clone();
				m_dCenterDist = dist;
                DrawCenterDistanceGlList();
                pt1 = null;
                pt2 = null;
                DrawDimArrowForCenterDistance(dPckPtLine, proj.coord, dist);
            }
            else
            {
				// The point lies on the axis, so there is no distance to show and the caller
				// receives false.
				bShouldReturn = false;
            }
            pickptLine = null;
            pickpt = null;
            proj = null;
            pickptproj = null;
            return bShouldReturn;
        }

		#endregion
	}
}
