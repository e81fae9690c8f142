using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using DRARINIX.Drivers;
using DRARINIX.LorlaLio;
using DRARINIX.DisplayComponent;
using DRARINIX.MelveTor;
using PLMComponents.Parasolid;
using PLMComponents.Parasolid.PK_.Unsafe;

using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;

using DRARINIX.EnSuiteUIUtility;

using System.Web;
using System.Web.UI;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// This class is used to call and get the details of the feature distance.
    /// </summary>
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI
    {
        #region Public Methods

        /// <summary>
        /// This method is called when 2nd pt is picked, for finding out the distance between
        /// two planar surfaces
        /// </summary>
        /// <param name="MousePicked3D2ndPoint">This is the 2nd pt, user picked</param>
        /// <returns>return true when the distance was found else returns false</returns>
        public bool ComputeNormalDistBetweenPlanarsurfaces(double[] MousePicked3D2ndPoint)
        {
            // The first pick is read from m_MousePicked3DPoint and is the point that gets
            // projected. The two face tags come from the First members of the two Pair entries in
            // m_Measure2PntEnty, and each face is placed by its own transform.
            double[] MousePicked3D1stPoint = m_MousePicked3DPoint;
            int iVertexDim = 3;
            int iface1 = (int)((Pair)m_Measure2PntEnty[0]).First;
            int iface2 = (int)((Pair)m_Measure2PntEnty[1]).First;
            if(!PsUtility.IsValidEnty(iface1) || !PsUtility.IsValidEnty(iface2))
            {
                return false;
            }
            // The same face tag with equal Second members is one face picked twice, so there is no
            // second plane to measure to. The same tag with differing Second members is let
            // through.
            if(iface1 == iface2 && ((Pair)m_Measure2PntEnty[0]).Second == ((Pair)m_Measure2PntEnty[1]).Second)
            {
                return false;
            }
            if (!PsUtility.IsPlanarFace(iface1) || !PsUtility.IsPlanarFace(iface2))
            {
                return false;
            }

            // Normals come back in each face's local frame, so each is moved by its own entity
            // transform and normalized before the parallel test. Without this step, faces of two
            // differently placed entities would be compared in different frames.
            double[] normalPlane1 = new double[iVertexDim], normalPlane2 = new double[iVertexDim];
            PsUtility.FaceGetNormal(iface1, normalPlane1);
            normalPlane1 = m_FirstEntTransf.TransformVector(normalPlane1);
            Vector.Normalize(ref normalPlane1); 
            PsUtility.FaceGetNormal(iface2, normalPlane2);
            normalPlane2 = m_SecondEntTransf.TransformVector(normalPlane2);
            Vector.Normalize(ref normalPlane2);
            // Faces whose normals are parallel or anti-parallel within 1e-06 are accepted. Any
            // other angle has no single normal distance and returns false before anything is
            // drawn.
            if (!Vector.IsParallel(normalPlane1, normalPlane2) && !Vector.AreVectorsAntiParallel(normalPlane1, normalPlane2, 1e-06))
                return false;


            EsAxis2 BasisSetForPlane1 = new EsAxis2();
            EsPlane plane = new EsPlane();
            EsPoint PtToBeProjected = new EsPoint(MousePicked3D1stPoint);
            EsPoint Proj_Point = new EsPoint();
            double[] location1 = new double[3], location2 = new double[3], refDir2 = new double[3];
            // Only the second face's location and reference direction feed the target plane; its
            // axis is taken from the transformed normalPlane2.
            PsUtility.FaceGetAxisLocationAndRefDir(iface2, location1, true,
                location2, true, refDir2);
            location2 = m_SecondEntTransf.TransformPoint(location2);
            refDir2 = m_SecondEntTransf.TransformVector(refDir2);
            location1 = m_SecondEntTransf.TransformVector(location1);
            // The plane through face 2 is built in world coordinates with normal normalPlane2 and
            // origin location2. Projecting the first pick onto it gives the foot of the
            // perpendicular, so the pick-to-foot length is the gap between the faces. Example: the
            // first face is z=0, picked at (1,2,0), and the second face is z=5 with normal
            // (0,0,1); the foot is (1,2,5) and the distance is 5.
            BasisSetForPlane1.axis.coord = normalPlane2;
            BasisSetForPlane1.location.coord = location2;
            BasisSetForPlane1.ref_direction.coord = refDir2;
            EsPlane planeTemp= new EsPlane();
            planeTemp.basis_set = BasisSetForPlane1;
            double dUParam = 0, dVParam = 0;
            MathUtility.EsProjectPointToPlane(planeTemp, PtToBeProjected,
                ref dUParam, ref dVParam, ref Proj_Point);

            // The return value of SetNormalDistanceRow is not used here, so true is returned once
            // a projection has been made, even when the distance is zero and no row is written.
            SetNormalDistanceRow(PtToBeProjected, Proj_Point);
                
            return true;
        }

        /// <summary>
        /// Stores the straight-line distance between the two points in m_dNormalDistance, draws it
        /// through DoMeasureGlStuff, and writes a Normal Distance row only for a positive value.
        /// The row text is the model distance times m_dConversionFactor, formatted into
        /// mNormalDistDimString. A zero distance, where the pick already lies on the target plane,
        /// still reaches DoMeasureGlStuff but adds no row and returns false.
        /// </summary>
        public bool SetNormalDistanceRow(EsPoint pickedPoint1,EsPoint projPt)
        {
            m_dNormalDistance = Vector.Distance(
                        pickedPoint1.coord, projPt.coord);

            DoMeasureGlStuff(pickedPoint1.coord, projPt.coord, m_dNormalDistance);

            if (m_dNormalDistance > 0)
            {
                GetDimInStringFormat(m_dNormalDistance * m_dConversionFactor,ref mNormalDistDimString);
                SetValueToRow(false, "Normal Distance",
                    mNormalDistDimString, mColorNormalDist);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method computes the Edge Value and updates the UI with the same
        /// </summary>
        /// <param name="list">it has the features</param>
        /// <param name="MousePicked3DPoint">gives the current position of the mouse in 3D Space</param>
        /// <returns>returns void</returns>
        private void ComputeEdgeValue(ArrayList list, double[] MousePicked3DPoint)
        {
            // list[0] carries the edge tag in First and its tree node in Second. The node's
            // cumulative transformation becomes m_FirstEntTransf so that edge geometry read in
            // local coordinates can be moved into world space.
            Pair selectedTag = (Pair)list[0];
            int iEdge = Convert.ToInt32(selectedTag.First);
            MelveTor.DRARINIXTreeNode treeNode = (MelveTor.DRARINIXTreeNode)selectedTag.Second;
            m_FirstEntTransf = new EsTransfMatrix(treeNode.GetTransformation_Cum());

            double dConversionFactor = CADDocument.GetDisplayConverFactor();
            string unitStr = CADDocument.GetDocumentDisplayUnitAsString();
            string strValue = "";

            double[] startPoint = new double[3];
            double[] endPoint = new double[3];
            // Only a single picked entity is dimensioned. With more entries, or with an edge that
            // is neither a line nor a circular curve, nothing is drawn and only the label is
            // cleared.
            if (list.Count == 1)
            {
                if (PsUtility.isLine(iEdge))
                {
                    m_EntityCnt = 0;
                    CADDocument.AddSelectedEntity(list[0]);
                    EsPoint startPt = new EsPoint();
                    EsPoint endPt = new EsPoint();
                    PsUtility.EdgeGetEnds(iEdge, ref startPt, ref endPt);
                    // End points come back in the edge's local frame and are transformed before
                    // the length is taken, so a moved or scaled instance reports its world length.
                    // Example: ends (0,0,0) and (3,4,0) under an identity transform give an
                    // m_dDistance of 5.
                    startPt = m_FirstEntTransf.Transform(startPt);
                    endPt = m_FirstEntTransf.Transform(endPt);
                    startPoint[0] = startPt.X;
                    startPoint[1] = startPt.Y;
                    startPoint[2] = startPt.Z;
                    endPoint[0] = endPt.X;
                    endPoint[1] = endPt.Y;
                    endPoint[2] = endPt.Z;
                    m_dDistance = Vector.Distance(startPoint, endPoint);
                    // A zero-length edge returns early, before any arrow is drawn and before the
                    // label is cleared.
                    if (m_dDistance == 0) return;
                    double[] dimLineDir = CCECADFeatureUtility.GetExtensionLineDirection(startPoint, endPoint);
                    // The label is the world length times the display conversion factor, rounded
                    // to the document precision and followed by the unit name. m_dDistance itself
                    // stays in model units.
                    strValue = UnitConvert.GetRoundedValueAsString((m_dDistance * CADDocument.GetDisplayConverFactor()), 
                        CADDocument.GetDocumentPrecession())
                        + " " + unitStr;
                    SetDimArrowParams(ref m_dimArrow, dimLineDir, strValue, startPoint, endPoint,
                        DRARINIXDimensionArrow.DimensionLineType.LINE, false, Color.Empty, Color.Red, true);

                    m_dimArrow.DrawDimensionDisplayItem();
                    m_isGlEntityCreated = true;
                }
                else if (PsUtility.isCircularCurve(iEdge))
                {
                    m_EntityCnt = 0;
                    CADDocument.AddSelectedEntity(list[0]);
                    double[] centPt = new double[3], normalPlane = new double[3];
                    double dRadius = 0.0;
                    double[] refAxis = new double[3];
                    // Center, plane normal and reference axis are read in local coordinates and
                    // then moved by the edge transform. The reference axis is transformed as a
                    // direction so that translation does not shift it.
                    PsUtility.GetCircleParameters(iEdge, ref dRadius, centPt, normalPlane, refAxis, null, null);
                    normalPlane = m_FirstEntTransf.TransformPoint(normalPlane);
                    centPt = m_FirstEntTransf.TransformPoint(centPt);
                    refAxis = m_FirstEntTransf.TransformVector(refAxis);
                    bool isClosedCircle = PsUtility.isClosedCurve(iEdge);
                    // m_dDistance starts as the radius, and a zero radius returns early without
                    // drawing.
                    m_dDistance = dRadius;
                    if (m_dDistance == 0) return;
                    // The current mouse position is copied into m_MousePicked3DPoint, which must
                    // already hold three elements. The unit direction from the center toward that
                    // point fixes which way the dimension line points.
                    m_MousePicked3DPoint[0] = MousePicked3DPoint[0];
                    m_MousePicked3DPoint[1] = MousePicked3DPoint[1];
                    m_MousePicked3DPoint[2] = MousePicked3DPoint[2];
                    if (m_DimLineDirection == null)
                    {
                        m_DimLineDirection = new double[3];
                    }
                    Vector.FindUnitVector(centPt, m_MousePicked3DPoint,
                           m_DimLineDirection);
                    m_DimLineDirection = VectorMath.VectorNormalise(m_DimLineDirection);
                    // For an open arc, the dimension runs from the center to the mouse point and
                    // shows the radius.
                    if (!PsUtility.isClosedCurve(iEdge))
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            startPoint[i] = centPt[i];
                            endPoint[i] = m_MousePicked3DPoint[i];
                        }
                         strValue = UnitConvert.GetRoundedValueAsString((dRadius * dConversionFactor), 
                            CADDocument.GetDocumentPrecession()) + " " + unitStr;
                    }
                    else if (isClosedCircle)
                    {
                        // For a closed circle, the diameter is shown. The direction is flipped to
                        // point from the mouse point back toward the center, and
                        // Vector.FindEndPoint is given the mouse point, a length of 2r and the
                        // flipped direction. Example: center (0,0,0), radius 5 and mouse at
                        // (5,0,0); (1,0,0) becomes (-1,0,0), the end point is (-5,0,0), and both
                        // the label and m_dDistance are 10.
                        m_dDistance = dRadius * 2;
                        startPoint[0] = m_MousePicked3DPoint[0];
                        startPoint[1] = m_MousePicked3DPoint[1];
                        startPoint[2] = m_MousePicked3DPoint[2];
                        m_DimLineDirection[0] = m_DimLineDirection[0] * -1;
                        m_DimLineDirection[1] = m_DimLineDirection[1] * -1;
                        m_DimLineDirection[2] = m_DimLineDirection[2] * -1;
                        Vector.FindEndPoint(startPoint, (dRadius * 2),
                            m_DimLineDirection, endPoint);
                        // The direction is recomputed from the final start and end points so that
                        // it matches the segment actually drawn.
                        Vector.FindUnitVector(startPoint, endPoint,
                            m_DimLineDirection);

                        strValue = UnitConvert.GetRoundedValueAsString((dRadius * 2 * dConversionFactor),
                            CADDocument.GetDocumentPrecession()) + " " + unitStr;
                    }

                    // The reference axis is cloned before AlignCircluarEdgeAxis adjusts it by
                    // reference, which leaves refAxis itself untouched. The arrow's offset
                    // direction is the cross product of this axis with the start-to-end unit
                    // vector, so it lies perpendicular to the dimension line. A closed circle uses
                    // LINE_CLOSED and an arc uses ANGLE_2PTS. If the aligned axis is the zero
                    // vector, no arrow is drawn and m_isGlEntityCreated stays unchanged.
                    double[] pRefAxis = (double[])refAxis.Clone();
                    CCECADFeatureUtility.AlignCircluarEdgeAxis(ref pRefAxis);
                    double[] normalAxis = new double[3];
                    if (!Vector.IsZeroVector(pRefAxis))
                    {
                        Vector.FindUnitVector(startPoint, endPoint, normalAxis);
                        double[] dCrossProduct = Vector.Cross(pRefAxis, normalAxis);
                        SetDimArrowParams(ref m_dimArrow, dCrossProduct, strValue, startPoint, endPoint,
                            (isClosedCircle ? DRARINIXDimensionArrow.DimensionLineType.LINE_CLOSED : DRARINIXDimensionArrow.DimensionLineType.ANGLE_2PTS),
                            false, Color.Empty, Color.Red, false);
                        m_dimArrow.DrawDimensionDisplayItem();
                        m_isGlEntityCreated = true;
                    }

                    pRefAxis = null;
                    normalAxis = null;
                    refAxis = null;
                    centPt = null;
                    normalPlane = null;
                }
            }
            // The status label is cleared on every path that reaches the end, including when list
            // holds more than one entry.
            startPoint = null;
            endPoint = null;
            ((System.Windows.Forms.Control)drarinixLabel2).Text = "";
        }
        #endregion
        #region Predefined Methods
        /// <summary>
        /// Dispatches a two-entity center-distance measurement. Any center-axis GL list left from
        /// an earlier measurement is deleted first, so that a stale axis is not shown next to the
        /// new result.
        /// </summary>
        private bool ComputeCenterToCenterDistance(
            double[] MousePicked3DPoint)
        {
            if (GlUtility.IsGLList((uint)m_glCntrAxisList))
            {
                GlUtility.DelGLListAndId((uint)m_glCntrAxisList, 1);
                m_glCntrAxisList = 0;
            }
            // Runs only once the entity count is 1 and both slots of m_Measure2PntEnty are filled.
            // The same tag under equal transforms is one instance picked twice and is rejected.
            // The helpers are then tried in a fixed order, and the first one returning true ends
            // the search, so reordering the chain changes which measurement a given pair receives.
            if (m_EntityCnt == 1 && m_Measure2PntEnty[0] != null && m_Measure2PntEnty[1] != null)
            {
                //Circle Circle
                int iFaceEdge = (int)((Pair)m_Measure2PntEnty[0]).First;
                int iFaceEdge_2 = (int)((Pair)m_Measure2PntEnty[1]).First;
                if (iFaceEdge == iFaceEdge_2 && 
                    m_FirstEntTransf.IsEqual(m_SecondEntTransf))
                {
                    return false;
                }
                if (ComputeCircleCenterDistance(iFaceEdge, iFaceEdge_2))
                {
                    return true;
                }
                else if (ComputeCircleEdgeDistance(iFaceEdge, iFaceEdge_2))   // Circle Edge Case
                {
                    return true;
                }
                else if (ComputeCirclePlaneCenterDistance(iFaceEdge, MousePicked3DPoint,
                    iFaceEdge_2))   //planar surface and circle
                {
                    return true;
                }
                else if (ComputeCylFaceAxisDistance(iFaceEdge, MousePicked3DPoint,
                    iFaceEdge_2))   //cylindrical surface and cylindrical surface
                {
                    return true;
                }
                else if (ComputeCylFacePlaneAxisDistance(iFaceEdge, MousePicked3DPoint,
                    iFaceEdge_2))   //cylindrical surface and Planar surface
                {
                    return true;
                }
                else if (ComputeCylCircleAxisDistance(iFaceEdge, MousePicked3DPoint,
                            iFaceEdge_2)) //Cylindrical Surface and Circle
                {
                    return true;
                }
                else if (ComputeCylEdgeDistance(iFaceEdge, MousePicked3DPoint,
                            iFaceEdge_2)) //Cylindrical Surface and Edge
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Measures between the axis of a cylindrical, toroidal or conical face and a circular or
        /// elliptical edge, picked in either order. Each role is filled from whichever entity
        /// matches it, together with that entity's transform. A pair of two edges or two faces
        /// leaves one role at zero and returns false.
        /// </summary>
        private bool ComputeCylCircleAxisDistance(int firstEntity,
            double[] MousePicked3DPoint, int secondEntity)
        {
            if ((firstEntity == secondEntity) &&
                m_FirstEntTransf.IsEqual(m_SecondEntTransf))
            {
                return false;
            }
            if (!PsUtility.IsValidEnty(firstEntity) ||
                !PsUtility.IsValidEnty(secondEntity))
            {
                return false;
            }

            CLASS_t cutveType1 = CLASS_t.LAST_CLASS,
                cutveType2 = CLASS_t.LAST_CLASS;

            int iEdge = 0, iFace = 0;
            EsTransfMatrix edgeTransfMat = null,
                faceTransfMat = null;

            // The pick point starts as the second pick and is switched to the first pick when the
            // face is the first entity. Whenever both roles end up filled, it is therefore the
            // point that was taken on the face.
            double[] pickPoint = (double[])MousePicked3DPoint.Clone();

            // An edge of another curve type leaves iEdge at zero instead of returning at once; the
            // zero check further down rejects it.
            if (PsUtility.IsEdge(firstEntity))
            {
                cutveType1 = PsUtility.EdgeGetCurveType(firstEntity);

                if (cutveType1 == CLASS_t.CIRCLE ||
                    cutveType1 == CLASS_t.ELLIPSE)
                {
                    iEdge = firstEntity;
                    edgeTransfMat = m_FirstEntTransf;
                }
            }
            else if (PsUtility.IsCylindFace(firstEntity) ||
                PsUtility.IsTorusFace(firstEntity) ||
                PsUtility.IsConeFace(firstEntity))
            {

                iFace = firstEntity;
                pickPoint = null;
                pickPoint = (double[])m_MousePicked3DPoint.Clone();
                faceTransfMat = m_FirstEntTransf;
            }
            else
            {
                return false;
            }

            if (PsUtility.IsEdge(secondEntity))
            {
                cutveType2 = PsUtility.EdgeGetCurveType(secondEntity);

                if (cutveType2 == CLASS_t.CIRCLE ||
                    cutveType2 == CLASS_t.ELLIPSE)
                {
                    iEdge = secondEntity;
                    edgeTransfMat = m_SecondEntTransf;
                }
            }
            else if (PsUtility.IsCylindFace(secondEntity) ||
                PsUtility.IsTorusFace(secondEntity) ||
                PsUtility.IsConeFace(secondEntity))
            {

                iFace = secondEntity;
                faceTransfMat = m_SecondEntTransf;
            }
            else
            {
                return false;
            }

            if ((iEdge == 0) || (iFace == 0))
            {
                return false;
            }

            double[] origin = new double[3];
            double[] normal = new double[3];
            double[] refAxis = new double[3];
            double radius = 0.0;
            // The pick is moved into the face's local frame because GetFaceParameters reads the
            // face geometry there. Going by how the outputs are used, origin receives the axis
            // direction and normal receives a point on the axis, which is why origin is
            // transformed as a vector and normal as a point.
            double[] localPickPoint = faceTransfMat.GetInverseMatrix().TransformPoint(pickPoint);
            if (!GetFaceParameters(iFace, localPickPoint, ref origin,
                ref refAxis, ref normal, ref radius))
            {
                return false;
            }
            localPickPoint = null;
            origin = faceTransfMat.TransformVector(origin);
            normal = faceTransfMat.TransformPoint(normal);
            refAxis = null;

            double[] centPt = new double[3];
            double[] normalPlane = new double[3];
            double dRadius = 0.0;
            if (PsUtility.isCircularCurve(iEdge))
            {
                // Going by the transforms that follow, normalPlane receives the circle's center
                // (moved as a point) and centPt receives its axis direction (moved as a vector).
                PsUtility.GetCircleParameters(iEdge, ref dRadius, normalPlane, null, centPt, null, null);
            }
            else if (PsUtility.isEllipticalCurve(iEdge))
            {
                double d = 0;
                PsUtility.GetEllipseParameters(iEdge, ref dRadius, ref d, normalPlane, null, centPt, null, null);
            }
            else
            {
                return false;
            }
            centPt = edgeTransfMat.TransformVector(centPt);
            normalPlane = edgeTransfMat.TransformPoint(normalPlane);
            // The circle's axis must be parallel to the face axis; skewed axes have no single
            // center distance and return false before anything is drawn.
            if (!Vector.IsParallel(origin, centPt))
            {
                return false;
            }
            double[] refDir = null;
            double[] pntOnAxis = null;
            // The pick is projected onto the face axis to find where the dimension attaches. If
            // the projection fails, the axis location point is used instead.
            EsAxis1 faceAxis = new EsAxis1();
            faceAxis.axis.coord = origin;
            faceAxis.location.coord = normal;
            EsPoint pEntPointSelected = new EsPoint(pickPoint);
            double dUParam = 0.0;
            EsPoint ptProjected = new EsPoint();
            if (MathUtility.EsAxisProjectPoint(faceAxis,
                pEntPointSelected, ref dUParam, ref ptProjected) != EsGeomError.OK)
            {
                ptProjected.coord = normal;
            }
            // DrawAxisLines receives the face axis, the projected point and the face radius,
            // together with the circle's axis direction, center and radius. It fills
            // m_dCenterDist, refDir and pntOnAxis, and these feed DrawDimArrowForCenterDistance,
            // so the arrow is drawn only after DrawAxisLines succeeds.
            if (!DrawAxisLines(origin, ptProjected.coord, 
                radius, centPt, normalPlane, dRadius, 
                ref m_dCenterDist, ref refDir, ref pntOnAxis))
            {
                return false;
            }

            DrawDimArrowForCenterDistance(refDir, pntOnAxis, m_dCenterDist);


            pickPoint = null;

            origin = null;
            normalPlane = null;
            centPt = null;
            normal = null;
            refDir = null;
            pntOnAxis = null;
            return true;
        }

        /// <summary>
        /// Measures the distance between the axes of two cylindrical, conical or toroidal faces.
        /// The first pick belongs to the first face and the second pick to the second, and each is
        /// mapped into its own face's local frame before GetFaceParameters. refAxis is shared as a
        /// scratch output and then discarded.
        /// </summary>
        private bool ComputeCylFaceAxisDistance(int firstEntity,
           double[] MousePicked3DPoint, int secondEntity)
        {
            if ((firstEntity == secondEntity) && 
                m_FirstEntTransf.IsEqual(m_SecondEntTransf))
            {
                return false;
            }
            if (!PsUtility.IsValidEnty(firstEntity) ||
                !PsUtility.IsValidEnty(secondEntity))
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


            double[] origin1 = new double[3];
            double[] origin2 = new double[3];
            double[] normal1 = new double[3];
            double[] normal2 = new double[3];
            double[] refAxis = new double[3];
            double radius1 = 0.0;
            double radius2 = 0.0;

            EsPoint localPickPoint1 = new EsPoint(m_MousePicked3DPoint);
            localPickPoint1 = m_FirstEntTransf.GetInverseMatrix().Transform(localPickPoint1);
            EsPoint localPickPoint2 = new EsPoint(MousePicked3DPoint);
            localPickPoint2 = m_SecondEntTransf.GetInverseMatrix().Transform(localPickPoint2);
            if (!GetFaceParameters(firstEntity, localPickPoint1.coord, ref origin1,
                ref refAxis, ref normal1, ref radius1))
            {
                return false;
            }
            if (!GetFaceParameters(secondEntity, localPickPoint2.coord, ref origin2,
                                ref refAxis, ref normal2, ref radius2))
            {
                return false;
            }
            refAxis = null;

            // As in the circle case, origin1 and origin2 hold axis directions and normal1 and
            // normal2 hold points on the axes, so they are transformed as vectors and points
            // respectively. Axes that are not parallel return false.
            origin1 = m_FirstEntTransf.TransformVector(origin1);
            origin2 = m_SecondEntTransf.TransformVector(origin2);
            normal1 = m_FirstEntTransf.TransformPoint(normal1);
            normal2 = m_SecondEntTransf.TransformPoint(normal2);
            if (!Vector.IsParallel(origin1, origin2))
                               {
                                   return false;
                               }
                               double[] refDir = null;
                               double[] pntOnAxis = null;
                               EsAxis1 faceAxis1 = new EsAxis1();
                               faceAxis1.axis.coord = origin1;
                               faceAxis1.location.coord = normal1;
                               EsPoint pEntPointSelected = new EsPoint(m_MousePicked3DPoint);
                               double dUParam = 0.0;
                               EsPoint ptProjected1 = new EsPoint();
            // Each pick is projected onto its own face axis, giving the two points between which
            // DrawAxisLines lays out the axes.
            MathUtility.EsAxisProjectPoint(faceAxis1,
                pEntPointSelected, ref dUParam, ref ptProjected1);
            EsAxis1 faceAxis2 = new EsAxis1();
            faceAxis2.axis.coord = origin2;
            faceAxis2.location.coord = normal2;
            pEntPointSelected = new EsPoint(MousePicked3DPoint);
            EsPoint ptProjected2 = new EsPoint();
            MathUtility.EsAxisProjectPoint(faceAxis2,
                pEntPointSelected, ref dUParam, ref ptProjected2);
            // DrawAxisLines gets both axes with their projected points and radii. It returns the
            // distance in m_dCenterDist and the arrow anchors in refDir and pntOnAxis.
            if (!DrawAxisLines(origin1, ptProjected1.coord, radius1, origin2, ptProjected2.coord, 
                radius2, ref m_dCenterDist, ref refDir, ref pntOnAxis))
            {
                return false;
            }

            DrawDimArrowForCenterDistance(refDir, pntOnAxis, m_dCenterDist);

            origin1 = null;
            origin2 = null;
            normal1 = null;
            normal2 = null;
            refDir = null;
            pntOnAxis = null;
            refAxis = null;
            return true;
        }

        /// <summary>
        /// Measures from the axis of a cylindrical, conical or toroidal face to a planar face.
        /// ValidateCylPlaneCtrDistEntities decides which entity plays which role and which pick
        /// belongs to each. The transforms are then assigned to match, since the surface may have
        /// been picked second.
        /// </summary>
        private bool ComputeCylFacePlaneAxisDistance(int firstEntity,
           double[] MousePicked3DPoint, int secondEntity)
        {
            if ((firstEntity == secondEntity) &&
                m_FirstEntTransf.IsEqual(m_SecondEntTransf))
            {
                return false;
            }

           int iSurf = 0, iPlane = 0;
           EsPoint pickPtOnCyl = null, pickPtOnPlane = null;
           EsTransfMatrix surfTransMat = null, planeTransMat = null;

            if (!ValidateCylPlaneCtrDistEntities(firstEntity,
                MousePicked3DPoint, secondEntity, ref iSurf, ref iPlane,
                ref pickPtOnCyl, ref pickPtOnPlane))
            {
                pickPtOnCyl = null;
                pickPtOnPlane = null;
                return false;
            }
            if (iSurf == firstEntity)
            {
                surfTransMat = m_FirstEntTransf;
                planeTransMat = m_SecondEntTransf;
            }
            else
            {
                surfTransMat = m_SecondEntTransf;
                planeTransMat = m_FirstEntTransf;
            }

            double radius1 = 0.0;
            double[] origin1 = new double[3];
            double[] normal1 = new double[3];
            double[] refAxis = new double[3];


            // Both picks are moved into local coordinates up front. The plane-side local point is
            // kept to locate the plane's basis after the surface query.
            EsPoint localPickPointOnCyl = surfTransMat.GetInverseMatrix().Transform(pickPtOnCyl);
            EsPoint localPickPointOnPlane = planeTransMat.GetInverseMatrix().Transform(pickPtOnPlane);
            pickPtOnPlane = null;
            // In this call the fourth output is normal1 and the fifth is refAxis. The basis below
            // uses origin1 as the axis, refAxis as the location and normal1 as the reference
            // direction. The surface axis is thus rebuilt as an EsAxis2 and moved to world
            // coordinates with a single transform.
            if (!GetFaceParameters(iSurf, localPickPointOnCyl.coord, ref origin1, 
                ref normal1, ref refAxis, ref radius1))
            {
                pickPtOnCyl = null;
                localPickPointOnCyl = null;
                pickPtOnPlane = null;
                localPickPointOnPlane = null;
                origin1 = null;
                normal1 = null;
                refAxis = null;
                return false;
            }
            localPickPointOnCyl = null;
            EsAxis2 cylFaceBasis = new EsAxis2();
            cylFaceBasis.axis.coord = origin1;
            cylFaceBasis.location.coord = refAxis;
            refAxis = null;
            cylFaceBasis.ref_direction.coord = normal1;
            cylFaceBasis = surfTransMat.Transform(cylFaceBasis);

            double radius2 = 0.0;
            double[] origin2 = new double[3];

            // The plane query reuses origin1 and normal1 as its axis and reference direction; the
            // fifth output lands in origin2 and is not used. The plane's basis is located at the
            // local plane pick, and both directions are normalized before the basis is transformed
            // to world space.
            if (!GetFaceParameters(iPlane, localPickPointOnPlane.coord, ref origin1,
                ref normal1, ref origin2, ref radius2))
            {
                pickPtOnCyl = null;
                pickPtOnPlane = null;
                origin1 = null;
                normal1 = null;
                origin2 = null;
                return false;
            }
            EsAxis2 planeFaceBasis = new EsAxis2();
            Vector.Normalize(ref origin1);
            Vector.Normalize(ref normal1);
            planeFaceBasis.ref_direction.coord = normal1;
            planeFaceBasis.axis.coord = origin1;
            planeFaceBasis.location.coord = localPickPointOnPlane.coord;
            localPickPointOnPlane = null;
            planeFaceBasis = planeTransMat.Transform(planeFaceBasis);
            origin1 = null;
            origin2 = null;
            normal1 = null;
            // Only an OK status from the drawing step counts as success.
            EsGeomError retVal = DrawDimensionForCylPlaneCenterDistance(cylFaceBasis,
            planeFaceBasis, pickPtOnCyl, radius1);
            cylFaceBasis = null;
            planeFaceBasis = null;
            pickPtOnCyl = null;
            return (retVal == EsGeomError.OK) ? true : false;
        }

        /// <summary>
        /// Draws the dimension from a cylinder-like axis to a plane. The % product of the two basis
        /// axes must be zero within 1e-08, or UnknownEntity is returned. The cylinder pick and the
        /// plane's location are both projected onto the cylinder axis, the second foot is projected
        /// onto the plane, and the distance between those two points is the center distance.
        /// </summary>
        private EsGeomError DrawDimensionForCylPlaneCenterDistance(
            EsAxis2 cylFace, EsAxis2 planeFace,
            EsPoint pickPtOnCyl, double radius1)
        {

            if (!MathUtility.EQ_0((cylFace.axis % planeFace.axis), 1e-08))
            {
                pickPtOnCyl = null;
                cylFace = null;
                planeFace = null;
                return EsGeomError.UnknownEntity;
            }
            EsAxis1 faceAxis = new EsAxis1();
            faceAxis.axis.coord = cylFace.axis.coord;
            faceAxis.location.coord = cylFace.location.coord;
            double dUParam = 0.0;
            EsPoint ptProjected1 = new EsPoint();
            if (MathUtility.EsAxisProjectPoint(faceAxis,
                pickPtOnCyl, ref dUParam, ref ptProjected1) != EsGeomError.OK)
            {
                pickPtOnCyl = null;
                cylFace = null;
                planeFace = null;
                faceAxis = null;
                ptProjected1 = null;
                return EsGeomError.UnknownEntity;
            }

            EsPoint ptProjected2 = new EsPoint();
            if (MathUtility.EsAxisProjectPoint(faceAxis,
                planeFace.location, ref dUParam, ref ptProjected2) != EsGeomError.OK)
            {
                pickPtOnCyl = null;
                cylFace = null;
                planeFace = null;
                faceAxis = null;
                ptProjected1 = null;
                ptProjected2 = null;
                return EsGeomError.UnknownEntity;
            }
            EsAxis1 faceAxis2 = new EsAxis1();
            faceAxis2.axis.coord = planeFace.axis.coord;
            faceAxis2.location.coord = planeFace.location.coord;
            EsPlane plane = new EsPlane();
            plane.basis_set = planeFace;
            double dParam1 = 0, dParam2 = 0;

            EsPoint projPt = new EsPoint();
            EsGeomError status = MathUtility.EsProjectPointToPlane(
                plane, ptProjected2, ref dParam1, ref dParam2, ref projPt);
            if (status == EsGeomError.OK)
            {
                // The axis line runs from ptProjected1 to ptProjected2, and FindEndPoint is asked
                // for points radius1 before the first and radius1 past the second along their
                // direction. Example: axis along X through the origin, radius1 2, cylinder pick
                // foot (3,0,0), plane location foot (7,0,0) and plane z=5. The foot on the plane
                // is (7,0,5), m_dCenterDist is 5, and the axis segment spans x=1 to x=9.
                EsVector dir = ptProjected2 - ptProjected1;
                dir.Normalize();
                EsPoint lineEndPt = MathUtility.FindEndPoint(ptProjected1,
                    -radius1, dir);
                EsPoint axisEndPt = MathUtility.FindEndPoint(ptProjected2,
                    radius1, dir);
                // Any previous CenterDistParams is released before it is replaced. The new
                // LINE_CURVE values must be set before DrawCenterDistanceGlList reads them.
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }
                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.LINE_CURVE;
                mCtrDistParams.axis1StPt = lineEndPt.coord;
                mCtrDistParams.axis1EndPt = axisEndPt.coord;
                mCtrDistParams.lineStPt = ptProjected1.coord;
                mCtrDistParams.lineEndPt = ptProjected2.coord;
                DrawCenterDistanceGlList();
                m_dCenterDist = Vector.Distance(
                    ptProjected2.coord, projPt.coord);
                DrawDimArrowForCenterDistance(ptProjected2.coord,
                    projPt.coord, m_dCenterDist);
                lineEndPt = null;
                axisEndPt = null;

            }
            // If projecting onto the plane fails, that error status is returned and nothing is
            // drawn.
            return status;
        }

        /// <summary>
        /// Sorts the pair into a cylinder-like face (cylinder, cone or torus) and a planar face, in
        /// either order, and pairs each with its pick. The first pick goes with the first entity
        /// and the second pick with the second. Any other combination, such as two planes or two
        /// cylinders, returns false, and iSurf or iPlane may already have been set when the second
        /// entity fails.
        /// </summary>
        private bool ValidateCylPlaneCtrDistEntities(int firstEntity,
        double[] MousePicked3DPoint, int secondEntity, ref int iSurf,
        ref int iPlane, ref EsPoint pickPtOnCyl, ref EsPoint pickPtOnPlane)
        {
            if (!PsUtility.IsValidEnty(firstEntity) ||
                !PsUtility.IsValidEnty(secondEntity))
            {
                return false;
            }

            if (PsUtility.IsCylindFace(firstEntity) ||
                PsUtility.IsConeFace(firstEntity) ||
                PsUtility.IsTorusFace(firstEntity))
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
                pickPtOnCyl = new EsPoint(m_MousePicked3DPoint);
                pickPtOnPlane = new EsPoint(MousePicked3DPoint);
            }
            else if (PsUtility.IsPlanarFace(firstEntity))
            {
                iPlane = firstEntity;
                if (PsUtility.IsCylindFace(secondEntity) ||
                PsUtility.IsConeFace(secondEntity) ||
                PsUtility.IsTorusFace(secondEntity))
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
            // A final guard against zero tags or missing pick points before the caller relies on
            // the outputs.
            if (iSurf == 0 || iPlane == 0 || (object)pickPtOnCyl == null || (object)pickPtOnPlane == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Measures from the center of a circular or elliptical edge to a straight edge, picked in
        /// either order. Both entities must be edges. The circle and line roles and their
        /// transforms swap when the line was picked first, and any other curve-type pairing leaves
        /// a role at zero and returns false.
        /// </summary>
        private bool ComputeCircleEdgeDistance(int firstEntity,
           int secondEntity)
        {
            if ((firstEntity == secondEntity) && 
                m_FirstEntTransf.IsEqual(m_SecondEntTransf))
            {
                return false;
            }
            if (!PsUtility.IsValidEnty(firstEntity) || 
                !PsUtility.IsValidEnty(secondEntity))
            {
                return false;
            }

            CLASS_t cutveType1 = CLASS_t.LAST_CLASS,
               cutveType2 = CLASS_t.LAST_CLASS;

            if (PsUtility.IsEdge(firstEntity))
            {
                cutveType1 = PsUtility.EdgeGetCurveType(firstEntity);
            }
            else
            {
                return false;
            }
            if (PsUtility.IsEdge(secondEntity))
            {
                cutveType2 = PsUtility.EdgeGetCurveType(secondEntity);
            }
            else
            {
                return false;
            }

            int iCir = 0, iEdg = 0;
            EsTransfMatrix cirTrans = null,
                edgeTrans = null;

            if ((cutveType1 == CLASS_t.CIRCLE ||
                cutveType1 == CLASS_t.ELLIPSE) &&
                (cutveType2 == CLASS_t.LINE))
            {
                iCir = firstEntity;
                iEdg = secondEntity;
                cirTrans = m_FirstEntTransf;
                edgeTrans = m_SecondEntTransf;
            }
            else if ((cutveType2 == CLASS_t.CIRCLE ||
                cutveType2 == CLASS_t.ELLIPSE) &&
                (cutveType1 == CLASS_t.LINE))
            {
                iCir = secondEntity;
                iEdg = firstEntity;
                cirTrans = m_SecondEntTransf;
                edgeTrans = m_FirstEntTransf;

            }
            if (iCir == 0 || iEdg == 0)
            {
                return false;
            }
            double radius2 = 0.0;
            double[] centPtCircle = new double[3];
            double[] normalPlane = new double[3];
            if (PsUtility.isCircularCurve(iCir))
            {
                // Going by the transforms below, centPtCircle receives the center, which is moved
                // as a point, and normalPlane receives the circle's axis, which is moved as a
                // direction.
                PsUtility.GetCircleParameters(iCir, ref radius2, centPtCircle, null, normalPlane, null, null);
            }
            else if (PsUtility.isEllipticalCurve(iCir))
            {
                double d = 0;
                PsUtility.GetEllipseParameters(iCir, ref radius2, ref d, centPtCircle, null, normalPlane, null, null);
            }

            EsPoint startPt = new EsPoint(), endPt = new EsPoint();
            if (!PsUtility.EdgeGetStartPoint(iEdg, ref startPt)
                || !PsUtility.EdgeGetEndPoint(iEdg, ref endPt))
            {
                centPtCircle = null;
                normalPlane = null;
                startPt = null;
                endPt = null;
                return false;
            }
            startPt = edgeTrans.Transform(startPt);
            endPt = edgeTrans.Transform(endPt);
            // EdgeDir runs from the end point toward the start, and together with the start point
            // it defines the infinite line the center is projected onto. Example: an edge from
            // (0,0,0) to (10,0,0) and a circle center at (4,3,0); the foot is (4,0,0), which lies
            // on the edge.
            EsVector EdgeDir = startPt - endPt;
            EdgeDir.Normalize();

            EsAxis1 line = new EsAxis1();
            line.axis.coord = EdgeDir.coord;
            line.location.coord = startPt.coord;
            centPtCircle = cirTrans.TransformPoint(centPtCircle);
            EsPoint centPt = new EsPoint(centPtCircle);
            normalPlane = cirTrans.TransformVector(normalPlane);
            EsPoint projPt = new EsPoint();
            double dUParam = 0.0;
            bool isProjectionFound = true;
            if (MathUtility.EsAxisProjectPoint(line,
                centPt, ref dUParam, ref projPt) != EsGeomError.OK)
            {
                isProjectionFound = false;
            }

            // The foot is mapped back into the edge's local frame because IsPointOnEdge tests
            // against the edge's untransformed geometry.
            EsPoint projPtInLocal = edgeTrans.GetInverseMatrix().Transform(projPt);
            

            bool IsprojPtLiesOnEdge = PsUtility.IsPointOnEdge(iEdg,
                projPtInLocal.coord);
            // When the foot falls off the edge, the measurement is still drawn if the line is
            // parallel to the circle's axis. dimLineOnFirstSelectedDirection passes that case on
            // to CreateCircleEdgeGLEnt. A foot off the edge with a line that is not parallel
            // returns false.
            bool isAxisEdgeParallel = MathUtility.IsParallel(EdgeDir, new EsVector(normalPlane));
            bool dimLineOnFirstSelectedDirection = false;
            if (!IsprojPtLiesOnEdge)
            {
                if (isAxisEdgeParallel)
                {
                    dimLineOnFirstSelectedDirection = true;
                }
            }
            // Drawing happens only when the projection succeeded, and the returned flag reports
            // whether CreateCircleEdgeGLEnt was called.
            if (isProjectionFound)
            {
                if (IsprojPtLiesOnEdge || dimLineOnFirstSelectedDirection)
                {

                    CreateCircleEdgeGLEnt(normalPlane, centPtCircle,
                           projPt, dUParam, centPt, radius2,
                           dimLineOnFirstSelectedDirection, startPt.coord, endPt.coord);

                }
                else
                {
                    isProjectionFound = false;
                }
            }
            centPtCircle = null;
            normalPlane = null;
            startPt = null;
            endPt = null;
            EdgeDir = null;
            centPt = null;
            projPt = null;
            return isProjectionFound;
        }
        #endregion
    }
}
