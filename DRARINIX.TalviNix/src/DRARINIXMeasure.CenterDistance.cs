/*
 * Measures center distances for a CAD measure tool and draws them: between two circle or ellipse
 * edges with parallel axes, between a point and a circle or ellipse axis, between a picked point
 * and a cylinder axis, and between a circle or ellipse and a planar face; it also computes the
 * angle between two planar faces. Edge geometry is read in entity space and moved to world space
 * with m_FirstEntTransf and m_SecondEntTransf. Each distance routine replaces mCtrDistParams,
 * which describes the axis and support lines. It then calls DrawCenterDistanceGlList to rebuild
 * the display list from it, and finally calls DrawDimArrowForCenterDistance, which reads the same
 * mCtrDistParams to orient the dimension arrow and attach support lines.
 */
using System;
using DRARINIX.CADDocuments;
using DRARINIX.MathUtil;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using System.Drawing;
using DRARINIX.MelveTor;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using DRARINIX.Drivers;
using PLMComponents.Parasolid.PK_.Unsafe;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Measures from esLnProj to the axis through centerPt1 along axis1. The result goes into
        /// m_dCenterDist, the axis is drawn centered on esCircleCenter, and a LINE_CURVE
        /// description is built whose first support line runs from centerPt1 to the foot point on
        /// the axis.
        /// </summary>
        private void CreateCircleEdgeGLEnt(double[] axis1, double[] centerPt1,
            EsPoint esLnProj, double dLen, EsPoint esCircleCenter, double radius,
            bool bExtnLineDraw, double[] lineStPt, double[] lineEndPt)
        {
            EsAxis1 esAxis = new EsAxis1
            { axis = { coord = axis1 }, location = { coord = centerPt1 } };
            EsPoint scCircleCenPt = new EsPoint();
            // scCircleCenPt becomes the foot of the perpendicular from esLnProj onto the axis. If
            // the projection fails, the circle center is used instead, so the distance is then
            // measured to the center.
            if (MathUtility.EsAxisProjectPoint(esAxis, esLnProj, ref dLen, ref scCircleCenPt) != EsGeomError.EsGeom_NoError)
            {
                scCircleCenPt.coord = esCircleCenter.coord;
            }

            // The foot point is the nearest axis point to esLnProj, so this distance is the
            // perpendicular distance to the axis.
            double dShortestDist = Vector.Distance(esLnProj.coord, scCircleCenPt.coord); //shortest distance
            m_dCenterDist = dShortestDist;
            // dRad sets the drawn axis half-length. For example, if dRad is 0.001 and radius is
            // 0.01, it becomes 0.01 and the axis spans ±0.0125; if radius is also tiny, the floor
            // of 0.0025 gives ±0.003125.
            double dRad = Vector.Distance(esCircleCenter.coord, scCircleCenPt.coord);
            if (MathUtility.LE_M(dRad, 0.0025, 1e-8))
            {
                dRad = radius;
                if (MathUtility.LE_M(dRad, 0.0025, 1e-8))
                {
                    dRad = 0.0025;
                }
            }
            EsUnitVector esDir = new EsUnitVector(axis1);

            // The axis lines and mCtrDistParams are rebuilt only for a nonzero axis direction and
            // a positive radius; otherwise mCtrDistParams is left as it was, but the dimension
            // arrow is still drawn below.
            if (!esDir.IsZeroVector() && MathUtility.G_M(radius, 0, 1e-9))
            {
                double[] dpt1 = new double[3];
                double[] dpt2 = new double[3];
                // The two axis end points lie 1.25 × dRad on either side of the circle center; the
                // direction is reversed in place between the two calls to get the second one.
                Vector.FindEndPoint(esCircleCenter.coord, dRad * 1.25, esDir.coord, dpt1);
                esDir.ReverseDirection();
                Vector.FindEndPoint(esCircleCenter.coord, dRad * 1.25, esDir.coord, dpt2);
                // The previous parameters are released before replacement, because
                // DrawCenterDistanceGlList and DrawDimArrowForCenterDistance both read this one
                // shared field.
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }
                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.LINE_CURVE;
                // The arrays are cloned so the stored parameters do not alias the caller's arrays
                // or the EsPoint coordinates.
                mCtrDistParams.lineStPt = (double[])centerPt1.Clone();
                mCtrDistParams.lineEndPt = (double[])scCircleCenPt.coord.Clone();
                mCtrDistParams.axis1StPt = (double[])dpt1.Clone();
                mCtrDistParams.axis1EndPt = (double[])dpt2.Clone();
                // The second support line joins esLnProj to whichever of lineStPt and lineEndPt is
                // nearer to it, so the extension starts from the closer end of the picked line.
                if (bExtnLineDraw)
                {
                    double dDistance1 = DRARINIX.MathUtil.Vector.Distance(lineStPt, esLnProj.coord);
                    double dDistance2 = DRARINIX.MathUtil.Vector.Distance(lineEndPt, esLnProj.coord);
                    mCtrDistParams.line2StPt = (double[])(dDistance1 < dDistance2 ? lineStPt : lineEndPt).Clone();

                    mCtrDistParams.line2EndPt = (double[])esLnProj.coord.Clone();
                }

                DrawCenterDistanceGlList();
                dpt1 = null;
                dpt2 = null;
            }
            esDir = null;
            // Called on every path through this method, so the result row in the grid is updated
            // even when the axis geometry was skipped.
            DrawDimArrowForCenterDistance(esLnProj.coord, scCircleCenPt.coord, m_dCenterDist);
        }

        /// <summary>
        /// Succeeds only for two edges whose curves are each a circle or an ellipse. The distance
        /// is drawn only when the two axes are parallel; non-parallel axes still return true, with
        /// nothing measured here.
        /// </summary>
        private bool ComputeCircleCenterDistance(int firstEntity, int secondEntity)
        {
            // The same edge picked twice with an equal transform has no second center to measure
            // against.
            if (firstEntity == secondEntity && m_FirstEntTransf.IsEqual(m_SecondEntTransf))
            {
                return false;
            }

            if (!PsUtility.IsValidEnty(firstEntity) || !PsUtility.IsValidEnty(secondEntity))
            {
                return false;
            }

            CLASS_t ecFirstCrv;
            CLASS_t esecCrv;

            if (PsUtility.IsEdge(firstEntity))
            {
                ecFirstCrv = PsUtility.EdgeGetCurveType((EDGE_t)firstEntity);
            }
            else
            {
                return false;
            }

            if (PsUtility.IsEdge(secondEntity))
            {
                esecCrv = PsUtility.EdgeGetCurveType((EDGE_t)secondEntity);
            }
            else
            {
                return false;
            }

            // An ellipse is handled like a circle: its center and axis are used, and its first
            // radius only sizes the drawn axis lines.
            if ((ecFirstCrv == CLASS_t.CLASS_circle || ecFirstCrv == CLASS_t.CLASS_ellipse) &&
                (esecCrv == CLASS_t.CLASS_circle || esecCrv == CLASS_t.CLASS_ellipse))
            {
                double dRad1 = 0, dRad2 = 0;
                double dSecondMinorRad = 0;
                double[] centPt1 = new double[3];
                double[] centPt2 = new double[3];
                double[] axis1 = new double[3];
                double[] axis2 = new double[3];

                if (ecFirstCrv == CLASS_t.CLASS_circle)
                {
                    // The fifth argument receives the axis direction; the normal and
                    // reference-direction outputs are not requested.
                    PsUtility.GetCircleParameters((ENTITY_t)firstEntity, ref dRad1, centPt1, null, axis1, null, null);
                }
                else
                {
                    PsUtility.GetEllipseParameters((ENTITY_t)firstEntity, ref dRad1, ref dRad2, centPt1, null, axis1, null, null);
                }

                if (esecCrv == CLASS_t.CLASS_circle)
                {
                    PsUtility.GetCircleParameters((ENTITY_t)secondEntity, ref dRad2, centPt2, null, axis2, null, null);
                }
                else
                {
                    // For a first-entity ellipse, dRad2 briefly held that ellipse's second radius;
                    // this call overwrites it with the second curve's radius, and the second
                    // ellipse's other radius goes to dSecondMinorRad.
                    PsUtility.GetEllipseParameters((ENTITY_t)secondEntity, ref dRad2, ref dSecondMinorRad, centPt2, null, axis2, null, null);
                }

                // Each transform is applied only if present; points and directions use separate
                // calls because directions must not pick up translation.
                if (m_FirstEntTransf != null)
                {
                    centPt1 = m_FirstEntTransf.TransformPoint(centPt1);
                    axis1 = m_FirstEntTransf.TransformVector(axis1);
                }

                if (m_SecondEntTransf != null)
                {
                    centPt2 = m_SecondEntTransf.TransformPoint(centPt2);
                    axis2 = m_SecondEntTransf.TransformVector(axis2);
                }

                if (Vector.IsParallel(axis1, axis2))
                {
                    double[] refpoint1 = null;
                    double[] refpoint2 = null;
                    // DrawAxisLines fills m_dCenterDist and the two reference points. When the
                    // centers coincide, those points stay null, and the arrow call then only
                    // updates the grid row.
                    if (!DrawAxisLines(axis1, centPt1, dRad1, axis2, centPt2, dRad2, ref m_dCenterDist, ref refpoint1, ref refpoint2))
                    {
                        return false;
                    }
                    DrawDimArrowForCenterDistance(refpoint1, refpoint2, m_dCenterDist);
                    refpoint1 = null;
                    refpoint2 = null;
                }
                centPt1 = null;
                centPt2 = null;
                axis1 = null;
                axis2 = null;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Measures the perpendicular distance from dPckPtLine to a cylinder face axis and draws
        /// that axis. The support line joins the feet on the axis of both picked points. Returns
        /// false if a projection fails or the distance is zero.
        /// </summary>
        private bool ComputeParallelCylEdgeDistance(double[] dPckPtLine, double[] dPckPt,
            EsAxis1 esfaceAxis, double radius1)
        {
            EsPoint esCrvPckPt = new EsPoint(dPckPtLine);
            EsPoint essecPckPt = new EsPoint(dPckPt);
            EsPoint esEdgeProjPt1 = new EsPoint();
            EsPoint esEdgeProjPt2 = new EsPoint();

            double dCentDist = 0;
            // dCentDist is only an output slot for the projection; the second projection
            // overwrites it, and the distance actually used is computed separately below.
            if (MathUtility.EsAxisProjectPoint(esfaceAxis, esCrvPckPt, ref dCentDist, ref esEdgeProjPt1) != EsGeomError.EsGeom_NoError)
            {
                esCrvPckPt = null;
                essecPckPt = null;
                esEdgeProjPt1 = null;
                esEdgeProjPt2 = null;
                return false;
            }
            if (MathUtility.EsAxisProjectPoint(esfaceAxis, essecPckPt, ref dCentDist, ref esEdgeProjPt2) != EsGeomError.EsGeom_NoError)
            {
                esCrvPckPt = null;
                essecPckPt = null;
                esEdgeProjPt1 = null;
                esEdgeProjPt2 = null;
                return false;
            }
            bool bRetVal = true;

            // Distance from the first picked point to its foot on the axis, which is the radial
            // distance from the axis.
            double dCenterDistance = Vector.Distance(dPckPtLine, esEdgeProjPt1.coord);
            if (MathUtility.G_M(dCenterDistance, 0, 1e-9))
            {
                double[] dEdge1_EndPt = new double[3];
                double[] dEdge2_EndPt = new double[3];
                // The axis is drawn 1.25 × radius1 each way from the first foot point; the negated
                // length gives the opposite end along the same direction.
                Vector.FindEndPoint(esEdgeProjPt1.coord, radius1 * 1.25, esfaceAxis.axis.coord, dEdge1_EndPt);
                Vector.FindEndPoint(esEdgeProjPt1.coord, radius1 * -1.25, esfaceAxis.axis.coord, dEdge2_EndPt);

                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }
                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.LINE_CURVE;
                // The support line lies along the axis, between the two feet, so it shows the
                // axial span between the picks.
                mCtrDistParams.lineStPt = (double[])esEdgeProjPt2.coord.Clone();
                mCtrDistParams.lineEndPt = (double[])esEdgeProjPt1.coord.Clone();
                mCtrDistParams.axis1StPt = (double[])dEdge1_EndPt.Clone();
                mCtrDistParams.axis1EndPt = (double[])dEdge2_EndPt.Clone();

                m_dCenterDist = dCenterDistance;
                DrawCenterDistanceGlList();
                dEdge1_EndPt = null;
                dEdge2_EndPt = null;
                DrawDimArrowForCenterDistance(dPckPtLine, esEdgeProjPt1.coord, dCenterDistance);
            }
            else
            {
                // A zero distance means the point lies on the axis; mCtrDistParams and the display
                // are left unchanged and the caller gets false.
                bRetVal = false;
            }

            esCrvPckPt = null;
            essecPckPt = null;
            esEdgeProjPt1 = null;
            esEdgeProjPt2 = null;
            return bRetVal;
        }
        /// <summary>
        /// Measures from the center of a circle or ellipse to a planar face, in either pick order.
        /// m_MousePicked3DPoint always pairs with firstEntity and MousePicked3DPoint with
        /// secondEntity, whichever of the two is the curve.
        /// </summary>
        private bool ComputeCirclePlaneCenterDistance(int firstEntity, double[] MousePicked3DPoint, int secondEntity)
        {
            int nAxisEntity = 0;
            int nPlnEntity = 0;
            EsTransfMatrix esCrvTransf = null;
            EsTransfMatrix esPlnTransf = null;

            if (!PsUtility.IsValidEnty(firstEntity) || !PsUtility.IsValidEnty(secondEntity))
            {
                return false;
            }
            EsPoint esCrvPckPt = null;
            EsPoint esPlnPckPt = null;
            // This branch handles a curve picked first and a plane picked second; the next handles
            // the reverse. Each assigns the matching transform and pick point to the curve and
            // plane roles.
            if (PsUtility.isCircularCurve(firstEntity) || PsUtility.isEllipticalCurve(firstEntity))
            {
                nAxisEntity = firstEntity;
                esCrvTransf = m_FirstEntTransf;
                if (PsUtility.IsPlanarFace(secondEntity))
                {
                    nPlnEntity = secondEntity;
                }
                else
                {
                    return false;
                }
                esPlnTransf = m_SecondEntTransf;
                esCrvPckPt = new EsPoint(m_MousePicked3DPoint);
                esPlnPckPt = new EsPoint(MousePicked3DPoint);
            }
            else if (PsUtility.IsPlanarFace(firstEntity))
            {
                nPlnEntity = firstEntity;
                esPlnTransf = m_FirstEntTransf;
                if (PsUtility.isCircularCurve(secondEntity) || PsUtility.isEllipticalCurve(secondEntity))
                {
                    nAxisEntity = secondEntity;
                }
                else
                {
                    return false;
                }
                esCrvTransf = m_SecondEntTransf;

                esCrvPckPt = new EsPoint(MousePicked3DPoint);
                esPlnPckPt = new EsPoint(m_MousePicked3DPoint);
            }
            else
            {
                return false;
            }

            if (nAxisEntity == 0 || nPlnEntity == 0 || esCrvPckPt == null || esPlnPckPt == null)
            {
                return false;
            }

            EsAxis2 esAxiscrv = new EsAxis2();
            EsPlane esplane = new EsPlane();
            double[] faceAxis = new double[3];
            double[] normAxis = new double[3];
            double[] pnt = new double[3];
            double[] crvRefDir = new double[3];
            double[] planrRefDir = new double[3];
            double dCrvRad = 0;
            double dCrvRad1 = 0;

            // The fifth argument, faceAxis, receives the curve's axis; for an ellipse, dCrvRad is
            // its first radius.
            if (PsUtility.isCircularCurve(nAxisEntity))
            {
                PsUtility.GetCircleParameters((ENTITY_t)nAxisEntity, ref dCrvRad, pnt, normAxis, faceAxis, crvRefDir, planrRefDir);
            }
            else
            {
                PsUtility.GetEllipseParameters((ENTITY_t)nAxisEntity, ref dCrvRad, ref dCrvRad1, pnt, normAxis, faceAxis, crvRefDir, planrRefDir);
            }
            esAxiscrv.axis.coord = faceAxis;
            esAxiscrv.location.coord = pnt;
            esAxiscrv.ref_direction.coord = crvRefDir;

            // The curve's axis frame is moved into world space before it is compared with the
            // plane.
            esAxiscrv = esCrvTransf.Transform(esAxiscrv);

            pnt = null;
            normAxis = null;
            planrRefDir = null;
            double u = 0;
            double[] param = new double[3];
            // The plane pick point is taken back through the inverse plane transform, so it is in
            // the same frame as the face passed to GetFaceParameters; the plane built from it is
            // transformed forward again afterward.
            EsPoint EspltransIP = esPlnTransf.GetInverseMatrix().Transform(esPlnPckPt);
            // faceAxis and crvRefDir are reused here as outputs for the face's axis and reference
            // direction; the curve's values were already copied into esAxiscrv.
            if (!GetFaceParameters(nPlnEntity, EspltransIP.coord, ref faceAxis, ref crvRefDir, ref param, ref u))
            {
                return false;
            }
            Vector.Normalize(ref faceAxis);
            Vector.Normalize(ref crvRefDir);

            esplane.basis_set.ref_direction.coord = crvRefDir;
            esplane.basis_set.axis.coord = faceAxis;
            esplane.basis_set.location.coord = EspltransIP.coord;
            esPlnPckPt = null;
            EspltransIP = null;
            esplane = esPlnTransf.Transform(esplane);
            faceAxis = null;
            param = null;
            crvRefDir = null;
            // The % product of the curve axis and the plane axis must be zero within 1e-8; any
            // other relation between them returns false with nothing drawn.
            if (!MathUtility.EQ_0(esAxiscrv.axis % esplane.basis_set.axis, 1e-8))
            {
                esAxiscrv = null;
                esplane = null;
                return false;
            }
            double u1 = 0.0, v = 0.0;
            EsPoint esProjPnt = new EsPoint();
            // Projects the curve center onto the plane. If the projection fails, the method still
            // returns true, but no axis or arrow is drawn.
            if (MathUtility.EsProjectPointToPlane(esplane, esAxiscrv.location, ref u1, ref v, ref esProjPnt) == EsGeomError.EsGeom_NoError)
            {
                // The axis is drawn 1.1 × dCrvRad on each side of the center; for example, a
                // radius of 0.02 gives a 0.044-long axis segment.
                EsPoint esCrvEndPt1 = MathUtility.FindEndPoint(esAxiscrv.location, dCrvRad * 1.1, esAxiscrv.axis);
                EsPoint esCrvEndPt2 = MathUtility.FindEndPoint(esAxiscrv.location, -dCrvRad * 1.1, esAxiscrv.axis);

                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }
                mCtrDistParams = new CenterDistParams();
                // AXIS_ONLY means only the curve axis is drawn, and no support lines are added to
                // the dimension arrow.
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.AXIS_ONLY;
                mCtrDistParams.axis1StPt = esCrvEndPt1.coord;
                mCtrDistParams.axis1EndPt = esCrvEndPt2.coord;

                DrawCenterDistanceGlList();

                // The distance from the curve center to its projection on the plane is the
                // distance reported.
                m_dCenterDist = Vector.Distance(esAxiscrv.location.coord, esProjPnt.coord);
                DrawDimArrowForCenterDistance(esAxiscrv.location.coord, esProjPnt.coord, m_dCenterDist);
                esCrvEndPt1 = null;
                esCrvEndPt2 = null;
            }
            esAxiscrv = null;
            esplane = null;
            esProjPnt = null;
            esplane = null;
            faceAxis = null;
            crvRefDir = null;
            planrRefDir = null;
            return true;
        }

        /// <summary>
        /// Writes the formatted distance into the result grid, then builds and draws the dimension
        /// arrow between the two points. The arrow is drawn only for a positive distance with both
        /// points present, so a zero or null case updates just the row.
        /// </summary>
        private void DrawDimArrowForCenterDistance(double[] firstEntPt, double[] secondEntPt,
            double dCenterDist)
        {
            string strCurrUnit = CADDocument.GetDocumentDisplayUnitAsString();
            // The stored value is multiplied by the document's display conversion factor and
            // rounded to the document precision, then the unit string is appended after a space.
            string dimText = UnitConvert.GetRoundedValueAsString(dCenterDist * CADDocument.GetDisplayConverFactor(),
                CADDocument.GetDocumentPrecession()) + " " + strCurrUnit;

            // The row is marked as part of the current query only when the CenterToCenter bit is
            // set in m_nMeasureSelection.
            bool doesBelongsToCurrQuery = (m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter;
            SetValueToRow(doesBelongsToCurrQuery, "Center Distance", dimText, mColorCntrDist);
            if (dCenterDist > 0 && secondEntPt != null && firstEntPt != null)
            {
                double[] dDimVerDir = null;
                // With valid parameters, the arrow's extension direction runs along the first axis
                // from its start point to its end point, so the extension lines follow the
                // measured axis. Otherwise a direction derived from the two points is used.
                if (mCtrDistParams != null && mCtrDistParams.ValidateParams())
                {
                    dDimVerDir = new double[3];
                    DRARINIX.MathUtil.Vector.FindUnitVector(mCtrDistParams.axis1StPt, mCtrDistParams.axis1EndPt, dDimVerDir);
                    ReOrientDirections(ref firstEntPt, ref secondEntPt, ref dDimVerDir);
                }
                else
                {
                    dDimVerDir = CCECADFeatureUtility.GetExtensionLineDirection(firstEntPt, secondEntPt);
                }

                bool shouldDisplayOnLeftSide = false;
                SetDimArrowParams(ref m_dimCntrArrow, dDimVerDir, dimText, firstEntPt, secondEntPt, DRARINIXDimensionArrow.DimensionLineType.LINE, true, Color.Black, mColorCntrDist, shouldDisplayOnLeftSide);
                // Support lines are added only for CURVE_CURVE and LINE_CURVE. Each one needs both
                // of its end points, and its extend flag comes from the parameters.
                if (mCtrDistParams != null)
                {
                    if (mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.CURVE_CURVE ||
                        mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.LINE_CURVE)
                    {
                        if (mCtrDistParams.lineStPt != null && mCtrDistParams.lineEndPt != null)
                        {
                            EsPoint esStPt1 = new EsPoint(mCtrDistParams.lineStPt);
                            EsPoint esEndPt1 = new EsPoint(mCtrDistParams.lineEndPt);
                            AddSupportLine(esStPt1, esEndPt1, DRARINIXDimensionArrow.SUPPORTLINEPARENT.EXTENSIONLINE1, mCtrDistParams.m_bExtend1, ref m_dimCntrArrow);
                        }
                        if (mCtrDistParams.line2StPt != null && mCtrDistParams.line2EndPt != null)
                        {
                            EsPoint esStPt1 = new EsPoint(mCtrDistParams.line2StPt);
                            EsPoint esEndPt1 = new EsPoint(mCtrDistParams.line2EndPt);
                            AddSupportLine(esStPt1, esEndPt1, DRARINIXDimensionArrow.SUPPORTLINEPARENT.EXTENSIONLINE2, mCtrDistParams.m_bExtend2, ref m_dimCntrArrow);
                        }
                    }
                }
                // Drawn only after all support lines are attached, so they appear in the same
                // display item.
                m_dimCntrArrow.DrawDimensionDisplayItem();
                dDimVerDir = null;
            }
        }
        /// <summary>
        /// Flips the direction in dDimVerDir when a screen-space test finds the result negative.
        /// The two point arrays are only read; only dDimVerDir's elements may change.
        /// </summary>
        private void ReOrientDirections(ref double[] firstEntPt, ref double[] secondEntPt, ref double[] dDimVerDir)
        {
            double[] cenDistDir = new double[3];
            // cenDistDir starts as the unit direction from the first point to the second.
            Vector.FindUnitVector(firstEntPt, secondEntPt, cenDistDir);
            EsUnitVector esDimVerDir = new EsUnitVector(dDimVerDir);
            // cross is perpendicular to both the distance direction and the arrow direction.
            double[] cross = VectorMath.VectorCross(cenDistDir, dDimVerDir);
            double[] tempPt = new double[3];
            double[] convtPt1 = new double[3];
            double[] convtPt2 = new double[3];
            // A point 5 units along cross from firstEntPt is converted to screen coordinates
            // together with firstEntPt. cenDistDir is then reused for the screen-space direction
            // between them.
            Vector.FindEndPoint(firstEntPt, 5, cross, tempPt);
            GlUtility.ConvertGlPntToScreenPnt(tempPt, convtPt1);
            GlUtility.ConvertGlPntToScreenPnt(firstEntPt, convtPt2);
            Vector.FindUnitVector(convtPt2, convtPt1, cenDistDir);
            convtPt2 = null;
            tempPt = null;
            cross = null;
            convtPt1 = null;
            // A negative third component of that screen direction reverses the arrow direction,
            // written back element by element into the caller's array.
            if (cenDistDir[2] < 0)
            {
                esDimVerDir.ReverseDirection();
                dDimVerDir[0] = esDimVerDir.i;
                dDimVerDir[1] = esDimVerDir.j;
                dDimVerDir[2] = esDimVerDir.k;
            }
            cenDistDir = null;
            esDimVerDir = null;
        }
        /// <summary>
        /// Adds a support line to the arrow. When extension is requested, the line runs past
        /// esEndPt by 15% of its length, capped at 0.0025. For example, a length of 0.01 extends by
        /// 0.0015, while a length of 0.1 extends by only 0.0025.
        /// </summary>
        private void AddSupportLine(EsPoint esStPt, EsPoint esEndPt, DRARINIXDimensionArrow.SUPPORTLINEPARENT sprtLnAttach,
            bool bExtendLine, ref DRARINIXDimensionArrow dimArrow)
        {
            if (esStPt == null || esEndPt == null)
            {
                return;
            }
            // A null end point adds nothing; otherwise the line is drawn exactly between the
            // points unless bExtendLine is set.
            if (bExtendLine)
            {
                EsUnitVector esVector = (esEndPt - esStPt).GetUnitVector();
                double distance = Vector.Distance(esStPt.coord, esEndPt.coord);
                distance = distance * 0.15 > 0.0025 ? 0.0025 : distance * 0.15;
                EsPoint esTemp = MathUtility.FindEndPoint(esEndPt, distance, esVector);
                dimArrow.AddSupportLine(esStPt.coord, esTemp.coord, sprtLnAttach);
                esVector = null;
                esTemp = null;
            }
            else
            {
                dimArrow.AddSupportLine(esStPt.coord, esEndPt.coord, sprtLnAttach);
            }
            esStPt = null;
            esEndPt = null;
        }
        /// <summary>
        /// For two circles with parallel axes, finds the perpendicular distance between the axes,
        /// returns it in dCtrDist, and rebuilds mCtrDistParams and the display list. It returns
        /// false only if the projection onto the first axis fails.
        /// </summary>
        private bool DrawAxisLines(double[] axis1, double[] centerPoint1, double radius1,
            double[] axis2, double[] centerPoint2, double radius2,
            ref double dCtrDist, ref double[] dRefPt1, ref double[] dRefPt2)
        {
            EsPoint esArc1PntOnAxis = new EsPoint();
            EsAxis1 esAxis = new EsAxis1
            { axis = { coord = axis1 }, location = { coord = centerPoint1 } };
            EsPoint esCrv2CenPt = new EsPoint(centerPoint2);
            EsPoint esArc1CenPt = new EsPoint(centerPoint1);
            double[] AxisAttachPt1 = new double[3];
            double[] AxisAttachPt2 = new double[3];
            // The first axis is drawn 1.1 × radius1 each way from its center; these points are
            // used in every outcome below.
            Vector.FindEndPoint(esArc1CenPt.coord, radius1 * 1.1, axis1, AxisAttachPt1);
            Vector.FindEndPoint(esArc1CenPt.coord, -1 * radius1 * 1.1, axis1, AxisAttachPt2);
            // Exactly coincident centers give a distance of 0 and only the first axis; the
            // reference points stay null.
            if ((esArc1CenPt - esCrv2CenPt).IsZeroVector())
            {
                dCtrDist = 0;
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }
                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.AXIS_ONLY;
                mCtrDistParams.axis1StPt = (double[])AxisAttachPt1.Clone();
                mCtrDistParams.axis1EndPt = (double[])AxisAttachPt2.Clone();

                DrawCenterDistanceGlList();
                return true;
            }

            double dLen = 0;
            // Projects the second center onto the first axis; the foot point and the second center
            // are the two ends of the measured distance.
            if (MathUtility.EsAxisProjectPoint(esAxis, esCrv2CenPt, ref dLen, ref esArc1PntOnAxis) != EsGeomError.EsGeom_NoError)
            {
                return false;
            }
            dCtrDist = Vector.Distance(esArc1PntOnAxis.coord, esCrv2CenPt.coord);
            dRefPt1 = esArc1PntOnAxis.coord;
            dRefPt2 = esCrv2CenPt.coord;
            // A near-zero distance means the axes are shared, so only the first axis is drawn, as
            // in the coincident case.
            if (MathUtility.EQ_0(dCtrDist, 1e-9))
            {
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }
                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.AXIS_ONLY;
                mCtrDistParams.axis1StPt = (double[])AxisAttachPt1.Clone();
                mCtrDistParams.axis1EndPt = (double[])AxisAttachPt2.Clone();

                DrawCenterDistanceGlList();
                return true;
            }
            double[] AxisAttachPt3 = new double[3];
            double[] AxisAttachPt4 = new double[3];
            // The second axis is drawn 1.1 × radius2 each way from the second center.
            Vector.FindEndPoint(esCrv2CenPt.coord, radius2 * 1.1, axis2, AxisAttachPt3);
            Vector.FindEndPoint(esCrv2CenPt.coord, -1 * radius2 * 1.1, axis2, AxisAttachPt4);

            if (mCtrDistParams != null)
            {
                mCtrDistParams.ReleaseMemory();
                mCtrDistParams = null;
            }
            mCtrDistParams = new CenterDistParams();
            mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.CURVE_CURVE;
            mCtrDistParams.axis1StPt = (double[])AxisAttachPt1.Clone();
            mCtrDistParams.axis1EndPt = (double[])AxisAttachPt2.Clone();

            mCtrDistParams.axis2StPt = (double[])AxisAttachPt3.Clone();
            mCtrDistParams.axis2EndPt = (double[])AxisAttachPt4.Clone();

            double[] esArcStPt = new double[3];
            double[] esArcEndPt = new double[3];
            double[] esCrvStPt = new double[3];
            double[] esCrvEndPt = new double[3];

            // dTempLen is the offset along the first axis between the first center and the foot
            // point, which tells how far apart the two circles' planes are.
            double dTempLen = Vector.Distance(centerPoint1, esArc1PntOnAxis.coord);

            // When the planes nearly coincide, both centers get short crossing marks of ±5% of the
            // distance, with a floor of 0.0025. For example, a distance of 0.1 gives ±0.005, while
            // 0.02 gives 0.001, which is raised to 0.0025. Extension and the center point are
            // switched off.
            if (MathUtility.LE_M(dTempLen, 0.0025, 1e-8))
            {
                dTempLen = 0.05 * dCtrDist;
                if (MathUtility.LE_M(dTempLen, 0.0025, 1e-8))
                {
                    dTempLen = 0.0025; //0.0025m, 2.5mm
                }

                Vector.FindEndPoint(esArc1CenPt.coord, dTempLen, axis1, esArcStPt);
                Vector.FindEndPoint(esArc1CenPt.coord, -1 * dTempLen, axis1, esArcEndPt);
                mCtrDistParams.m_bExtend1 = false;

                Vector.FindEndPoint(esCrv2CenPt.coord, dTempLen, axis2, esCrvStPt);
                Vector.FindEndPoint(esCrv2CenPt.coord, -1 * dTempLen, axis2, esCrvEndPt);
                mCtrDistParams.m_bExtend2 = false;
                mCtrDistParams.m_bNeedDrawSprtLnPt = false;
            }
            else
            {
                // Otherwise the first support line runs along the first axis from its center to
                // the foot point, spanning the axial offset.
                esArcStPt = (double[])centerPoint1.Clone();
                esArcEndPt = (double[])esArc1PntOnAxis.coord.Clone();

                // The second support line is a mark of ±15% of the axial offset about the second
                // center; for example, an offset of 0.04 gives ±0.006.
                Vector.FindEndPoint(esCrv2CenPt.coord, dTempLen * 0.15, axis2, esCrvStPt);
                Vector.FindEndPoint(esCrv2CenPt.coord, -1 * dTempLen * 0.15, axis2, esCrvEndPt);
            }

            mCtrDistParams.lineStPt = (double[])esArcStPt.Clone();
            mCtrDistParams.lineEndPt = (double[])esArcEndPt.Clone();

            mCtrDistParams.line2StPt = (double[])esCrvStPt.Clone();
            mCtrDistParams.line2EndPt = (double[])esCrvEndPt.Clone();

            esArcStPt = null;
            esArcEndPt = null;
            esCrvStPt = null;
            esCrvEndPt = null;

            DrawCenterDistanceGlList();
            esCrv2CenPt = null;
            esArc1CenPt = null;
            AxisAttachPt1 = null;
            AxisAttachPt2 = null;
            AxisAttachPt3 = null;
            AxisAttachPt4 = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the display list for the axis lines from mCtrDistParams. Every caller assigns
        /// that field first, because it is dereferenced without a null check.
        /// </summary>
        private void DrawCenterDistanceGlList()
        {
            // The old list is always deleted first, so invalid parameters leave no list, not a
            // stale one.
            if (GlUtility.IsGLList((uint)m_glCntrAxisList))
            {
                GlUtility.DelGLListAndId((uint)m_glCntrAxisList, 1);
                m_glCntrAxisList = 0;
            }

            if (!mCtrDistParams.ValidateParams())
            {
                return;
            }

            // A fresh unique tag names the new list, and m_glCntrAxisList keeps it for the next
            // deletion.
            m_glCntrAxisList = UniqueIDGenerator.GetUniqueTag();
            GlUtility.CreateNewList((uint)m_glCntrAxisList);
            GlUtility.GlSettingsON();
            float[] Color = new float[] { 0, 0, 0, 1 };
            // A point is drawn at the first support-line start only for non-AXIS_ONLY types with
            // m_bNeedDrawSprtLnPt set; DrawAxisLines clears that flag for nearly coplanar circles.
            if (mCtrDistParams.lineStPt != null && mCtrDistParams.mCntDistType != CenterDistParams.CenterDistType.AXIS_ONLY &&
                mCtrDistParams.m_bNeedDrawSprtLnPt == true)
            {
                GlUtility.DrawPoint(mCtrDistParams.lineStPt);
            }

            GlUtility.DrawAxisLine(mCtrDistParams.axis1StPt, mCtrDistParams.axis1EndPt, Color);
            // Only CURVE_CURVE has a second axis; the other types draw one axis line in black.
            if (mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.CURVE_CURVE)
            {
                GlUtility.DrawAxisLine(mCtrDistParams.axis2StPt, mCtrDistParams.axis2EndPt, Color);
            }

            Color = null;
            GlUtility.GLSettingsOFF();
            GlUtility.EndList();
        }

        /// <summary>
        /// For two planar faces, computes the angle between them into Angle from their normals.
        /// m_AngExtLine1_StartPnt is set to the first face's center. m_AngExtLine2_StartPnt and
        /// m_AngExtLine2_EndPnt hold direction vectors, not points.
        /// </summary>
        private bool AngleBetweenFaces(ENTITY_t FirstEnty, ENTITY_t SecondEnty, ref double Angle)
        {
            if (!PsUtility.IsValidEnty((int)FirstEnty) || !PsUtility.IsValidEnty((int)SecondEnty))
            { return false; }

            if (PsUtility.IsPlanarFace((int)FirstEnty) && PsUtility.IsPlanarFace((int)SecondEnty))
            {
                if (m_AngExtLine1_StartPnt == null)
                {
                    m_AngExtLine1_StartPnt = new double[3];
                }
                if (m_AngExtLine2_StartPnt == null)
                {
                    m_AngExtLine2_StartPnt = new double[3];
                }
                if (m_AngExtLine2_EndPnt == null)
                {
                    m_AngExtLine2_EndPnt = new double[3];
                }
                // The face center and normal are read in entity space and then transformed; the
                // normal is normalized before its vector transform.
                PsUtility.FaceGetCenter((int)FirstEnty, m_AngExtLine1_StartPnt);
                PsUtility.FaceGetNormal((int)FirstEnty, m_AngExtLine2_StartPnt);
                Vector.Normalize(ref m_AngExtLine2_StartPnt);
                m_AngExtLine1_StartPnt = m_FirstEntTransf.TransformPoint(m_AngExtLine1_StartPnt);
                m_AngExtLine2_StartPnt = m_FirstEntTransf.TransformVector(m_AngExtLine2_StartPnt);

                PsUtility.FaceGetNormal((int)SecondEnty, m_AngExtLine2_EndPnt);
                Vector.Normalize(ref m_AngExtLine2_EndPnt);
                m_AngExtLine2_EndPnt = m_SecondEntTransf.TransformVector(m_AngExtLine2_EndPnt);

                double[] crossVector = new double[3];
                // The cross product of the two normals runs along the line where the planes meet;
                // the array allocated on the line above is discarded.
                crossVector = Vector.Cross(m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt);

                // Each normal is crossed with that line direction, giving a vector lying in its
                // face and perpendicular to the intersection. The operand order differs between
                // the two faces.
                m_AngExtLine2_StartPnt = Vector.Cross(m_AngExtLine2_StartPnt, crossVector);
                m_AngExtLine2_EndPnt = Vector.Cross(crossVector, m_AngExtLine2_EndPnt);
                crossVector = null;
                // The angle between the two in-face directions is the angle reported between the
                // faces.
                Angle = Vector.FindAngleBtwn2Vect(m_AngExtLine2_StartPnt, m_AngExtLine2_EndPnt);
                // Succeeds only for an angle above 1e-6 that is not exactly 180.
                if ((Angle > 1e-6) && !(Angle - 180 == 0))
                {
                    return true;
                }
                else
                {
                    // On failure both direction vectors are zeroed, and the message shows 0 in the
                    // document's angular unit.
                    for (int i = 0; i < 3; i++)
                    {
                        m_AngExtLine2_StartPnt[i] = 0.0;
                        m_AngExtLine2_EndPnt[i] = 0.0;
                    }
                    m_AngleDimMsg = "0 " + CADDocument.GetDocumentDisplayAngularUnitAsString();
                    return false;
                }
            }
            return false;
        }
    }
}
