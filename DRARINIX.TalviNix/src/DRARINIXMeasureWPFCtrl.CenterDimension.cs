/*
 * Computes and draws the center-distance dimension of the measure tool, and builds the WinForms
 * host for its WPF panel. ComputeCirclePlaneCenterDistance and DrawAxisLines turn two picked
 * entities into a CenterDistParams kept in mCtrDistParams, then call DrawCenterDistanceGlList.
 * DrawDimArrowForCenterDistance reads that same field to choose the arrow direction and attach
 * support lines, so the params must be rebuilt before the arrow is drawn. ReOrientDirections and
 * AddSupportLine are helpers of the arrow step. The IFeatureUI members forward to the base class,
 * and MeasureDistanceInfo holds the check state, name, text and brush of one result row.
 */
using System;
using System.Collections.Generic;
using CDDocuments = DRARINIX.CADDocuments;
using System.Collections.Specialized;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.Drivers;
using DRARINIX.DisplayUtility;
using System.Drawing;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Builds the control tree: the WPF measure panel is the child of elementHost1, which sits
        /// in myDialog's client area. Layout of both the client area and this control is suspended
        /// while properties are set and resumed at the end, so layout runs once with every setting
        /// in place.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXMeasureWPFCtrl));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.wpfmeasureUC = new DRARINIX.TalviNix.WPFUserControls.WPFMeasureUC();

            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
     
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Margin = new System.Windows.Forms.Padding(0);
            this.myDialog.Name = "myDialog";            
            this.myDialog.TabIndex = 2;

            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";            
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.wpfmeasureUC;
            this.elementHost1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // DRARINIXMeaSureWPFCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.Name = "DRARINIXMeaSureWPFCtrl";

            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// Plain ordinal values, not bit flags, unlike MeasureType.
        /// </summary>
        private enum MeasureSubOption
        {
            None = 0,
            EdgeMeasure = 1,
            TwoEntities = 2,
            Mass = 3,
        }

        private enum MeasureAngleType
        {
            None = 0,
            Anglular = 1,
            FaceAngle = 2,
        }

        /// <summary>
        /// Bit flags: each measure kind has its own bit, so several can be combined in one
        /// selection and tested with &amp;, as DrawDimArrowForCenterDistance does for
        /// CenterToCenter. m_nMaskFlag is 0x0F, the union of the four bits 1|2|4|8.
        /// </summary>
        private enum MeasureType
        {
            None = 0,
            PointToPoint = 0x01,
            ShortestDistance = 2,
            CenterToCenter = 4,
            Angle = 8,
            m_nMaskFlag = 0x0F
        }


        /// <summary>
        /// Static, so one ordered dictionary is shared by every instance of this control;
        /// OrderedDictionary keeps insertion order and allows lookup by key or by index.
        /// </summary>
        public static System.Collections.Specialized.OrderedDictionary recentMaterialDic = new System.Collections.Specialized.OrderedDictionary();


        #region Interface_Implementation
        /// <summary>
        /// Each explicit IFeatureUI member below forwards unchanged to the base class, so the
        /// behavior lives in CADFeatureBase.
        /// </summary>
        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }
        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }
        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }
        bool IFeatureUI.IsFeatureUIDocked()
        {
            return base.IsFeatureUIDocked();

        }
        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }
        /// <summary>
        /// The base result is cast to int as the interface requires; the meaning of each number is
        /// set by the base type.
        /// </summary>
        int IFeatureUI.ValidateInput()
        {
            return (int)base.ValidateInput();
        }

        IDocument IFeatureUI.Document
        {
            set
            {
                base.Document = value;
            }
            get
            {
                return base.Document;
            }
        }
        bool IFeatureUI.IsSubToolbarMultiSelect()
        {

            return base.IsSubToolbarMultiSelect();
        }
        #endregion Interface_Implementation
     
        /// <summary>
        /// Query for 2 Entities
        /// </summary>
        /// <param name="firstEntity"></param>
        /// <param name="MousePicked3DPoint"></param>
        /// <param name="secondEntity"></param>
        /// <returns>false if the entities are not a circle or ellipse and a planar face</returns>
        private bool ComputeCirclePlaneCenterDistance(int firstEntity, double[] MousePicked3DPoint, int secondEntity)
        {

            // Tags stay 0 until a circle or ellipse and a planar face are matched; 0 is treated as
            // not found by the check further down.
            int nCircleTag = 0;
            int nPlaneTag = 0;


            // Each matrix takes an entity's local-to-world transform; which field fills which
            // depends on the pick order.
            EsTransfMatrix pPlnMatrix = null;
            EsTransfMatrix pCiclMatrix = null;


            //For Center Distance set Reference 
            if (!PsUtility.IsValidEnty(firstEntity) || !PsUtility.IsValidEnty(secondEntity))
                return false;

            EsPoint refMousePicked3DPoint = null;   // Assigned once a result is found
            EsPoint refPointOnPlane = null;  // Assigned once a result is found

            // Either pick order is accepted. m_MousePicked3DPoint belongs to the first entity and
            // the parameter to the second, so the plane point is the parameter when the plane was
            // picked second and the field when it was picked first.
            if (PsUtility.isCircularCurve(firstEntity) || PsUtility.isEllipticalCurve(firstEntity))
            {
                nCircleTag = firstEntity;
                pCiclMatrix = m_FirstEntTransf;

                if (PsUtility.IsPlanarFace(secondEntity))
                {
                    nPlaneTag = secondEntity;
                }
                else
                    return false;

                pPlnMatrix = m_SecondEntTransf;

                refMousePicked3DPoint = new EsPoint(m_MousePicked3DPoint);
                refPointOnPlane = new EsPoint(MousePicked3DPoint);

            }
            else if (PsUtility.IsPlanarFace(firstEntity))
            {
                nPlaneTag = firstEntity;
                pPlnMatrix = m_FirstEntTransf;

                if (PsUtility.isCircularCurve(secondEntity) || PsUtility.isEllipticalCurve(secondEntity))
                {
                    nCircleTag = secondEntity;

                }
                else
                    return false;

                pCiclMatrix = m_SecondEntTransf;

                refMousePicked3DPoint = new EsPoint(MousePicked3DPoint);
                refPointOnPlane = new EsPoint(m_MousePicked3DPoint);

            }
            else
                return false;


            // Finding the axis in the coordinate system for the center calculation
            if (nCircleTag == 0 || nPlaneTag == 0 || refMousePicked3DPoint is null || refPointOnPlane is null)
                return false;

            EsAxis2 circleCenterAxis = new EsAxis2();

            EsPlane circlePlane = new EsPlane();

            double[] faceParamax = new double[3];
            double[] faceParamref = new double[3];
            double[] offset1 = new double[3];
            double[] FaceParamLoc = new double[3];
            double[] FaceParamSkewDir = new double[3];
            // bnd receives the curve's bound from the parameter query and later sets the
            // half-length of the drawn axis.
            double bnd = 0;
            // Circles and ellipses are read with different queries; both fill the location, axis
            // and skew direction in the curve's local frame, plus bnd.
            if (PsUtility.isCircularCurve(nCircleTag))
            {
                PsUtility.GetCircleParameters((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)nCircleTag, ref bnd, FaceParamLoc, faceParamref, faceParamax, FaceParamSkewDir, offset1);
            }
            else
            {
                double ydia = 0;
                PsUtility.GetEllipseParameters((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)nCircleTag, ref bnd, ref ydia, FaceParamLoc, faceParamref, faceParamax, FaceParamSkewDir, offset1);

            }
            circleCenterAxis.axis.coord = faceParamax;
            circleCenterAxis.location.coord = FaceParamLoc;
            circleCenterAxis.ref_direction.coord = FaceParamSkewDir;

            // The axis is built in local coordinates and moved to world space with the circle's
            // matrix, so it can be compared with the plane, which is also brought to world space.
            circleCenterAxis = (EsAxis2)pCiclMatrix.Transform(circleCenterAxis);

            FaceParamLoc = null;
            faceParamref = null;
            offset1 = null;

            double rds = 0;
            double[] FaceLoc = new double[3];
            // The picked point is in world space; the inverse plane matrix brings it into the
            // face's local frame, where GetFaceParameters evaluates the normal and reference
            // direction at that point. A failed query rejects the pair.
            EsPoint planePointInPlaneCoord = pPlnMatrix.GetInverseMatrix().Transform(refPointOnPlane);
            if (!GetFaceParameters(nPlaneTag, planePointInPlaneCoord.coord, ref faceParamax, ref FaceParamSkewDir, ref FaceLoc, ref rds)) return false;

            // Normalized so the built plane has unit basis vectors before the axis test below uses
            // its normal.
            Vector.Normalize(ref faceParamax);
            Vector.Normalize(ref FaceParamSkewDir);

            circlePlane.basis_set.ref_direction.coord = FaceParamSkewDir;
            circlePlane.basis_set.axis.coord = faceParamax;
            circlePlane.basis_set.location.coord = planePointInPlaneCoord.coord;

            refPointOnPlane = null;
            planePointInPlaneCoord = null;

            // The plane is anchored at the picked point in local coordinates, then moved to world
            // space with the plane matrix.
            circlePlane = pPlnMatrix.Transform(circlePlane);

            faceParamax = null;
            FaceLoc = null;
            FaceParamSkewDir = null;

            // The % product of the circle axis and the plane normal must be zero within 1e-08;
            // otherwise the pair is rejected with false and nothing is drawn.
            if (!MathUtility.EQ_0((EsVector)circleCenterAxis.axis % (EsVector)circlePlane.basis_set.axis, 1e-08))
            {
                circleCenterAxis = null;
                circlePlane = null;
                return false;
            }

            double inersecPt_u = 0;
            double inersecPt_v = 0;
            EsPoint intersecPtObj = new EsPoint();

            // The circle center is projected onto the plane, and the center distance is the length
            // from the center to that foot point. If the projection fails, nothing is drawn but
            // the method still returns true.
            if (EsGeomError.EsGeomNoError == MathUtility.EsProjectPointToPlane(
                circlePlane,
                circleCenterAxis.location,
                ref inersecPt_u,
                ref inersecPt_v,
                ref intersecPtObj))
            {

                // The axis line runs through the center, 1.1×bnd each way: bnd = 10 gives
                // endpoints 11 units on either side.
                EsPoint ext1 = MathUtility.FindEndPoint(circleCenterAxis.location, (bnd * 1.1), (EsVector)circleCenterAxis.axis);
                EsPoint ext2 = MathUtility.FindEndPoint(circleCenterAxis.location, -(bnd * 1.1), (EsVector)circleCenterAxis.axis);

                // The old params are released before being replaced. DrawCenterDistanceGlList and
                // DrawDimArrowForCenterDistance both read mCtrDistParams, so it must be set before
                // either call.
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }

                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.AXIS_ONLY;
                mCtrDistParams.axis1StPt = ext1.coord;
                mCtrDistParams.axis1EndPt = ext2.coord;

                DrawCenterDistanceGlList();

                // Kept in the field as the latest result, and also passed to the arrow drawing.
                m_dCenterDist = Vector.Distance(circleCenterAxis.location.coord, intersecPtObj.coord);

                DrawDimArrowForCenterDistance(circleCenterAxis.location.coord, intersecPtObj.coord, m_dCenterDist);

                ext1 = null;
                ext2 = null;
            }

            circleCenterAxis = null;
            circlePlane = null;
            intersecPtObj = null;
            circlePlane = null;
            faceParamax = null;
            FaceParamSkewDir = null;
            offset1 = null;

            return true;
        }

        /// <summary>
        /// Formats the distance and draws its dimension arrow. The value is multiplied by the
        /// document's display factor, rounded to its precision and followed by the unit; for
        /// example 0.0125 with factor 1000 gives 12.5 before rounding. The result row is updated on
        /// every call, but the arrow only when the distance is above 0 and both points exist, so a
        /// zero distance shows text but no arrow.
        /// </summary>
        private void DrawDimArrowForCenterDistance(double[] firstEntPt, double[] secondEntPt, double dCenterDist)
        {
            string strUnit = CADDocument.GetDocumentDisplayUnitAsString();

            string strDimensionText = UnitConvert.GetRoundedValueAsString((dCenterDist * CADDocument.GetDisplayConverFactor()), CADDocument.GetDocumentPrecession()) + " " + strUnit;

            
            // The row is marked checked only when the CenterToCenter bit is set in the selection
            // mask.
            bool bCentreToCentre = ((m_nMeasureSelection & MeasureType.CenterToCenter) == MeasureType.CenterToCenter) ? true : false;
            SetValueToRow(bCentreToCentre, "Center Distance", strDimensionText, mColorCntrDist);

            if (dCenterDist > 0 && secondEntPt != null && firstEntPt != null)
            {
                double[] pnt = null;
                
                // With valid axis params the arrow direction is the unit vector from the first
                // axis start to its end, possibly reversed by ReOrientDirections. Otherwise the
                // utility derives an extension-line direction from the two points.
                if (mCtrDistParams != null && mCtrDistParams.ValidateParams())
                {
                    pnt = new double[3];
                    Vector.FindUnitVector(mCtrDistParams.axis1StPt, mCtrDistParams.axis1EndPt, pnt);
                    ReOrientDirections(ref firstEntPt, ref secondEntPt, ref pnt);
                }
                else
                {
                    pnt = CCECADFeatureUtility.GetExtensionLineDirection(firstEntPt, secondEntPt);
                }

                bool bUseDynamicCoord = false;

                SetDimArrowParams(ref m_dimCntrArrow, pnt, strDimensionText,
                firstEntPt, secondEntPt, DRARINIXDimensionArrow.DimensionLineType.LINE, true,
                Color.Black, mColorCntrDist, bUseDynamicCoord);

                // Support lines are added only for CURVE_CURVE and LINE_CURVE params, and each one
                // only when both of its endpoints were set; AXIS_ONLY results get none.
                if (mCtrDistParams != null)
                {
                    if (mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.CURVE_CURVE
                    || mCtrDistParams.mCntDistType == CenterDistParams.CenterDistType.LINE_CURVE)
                    {
                        if (mCtrDistParams.lineStPt != null && mCtrDistParams.lineEndPt != null)
                        {
                            EsPoint pt1 = new EsPoint(mCtrDistParams.lineStPt);
                            EsPoint pt2 = new EsPoint(mCtrDistParams.lineEndPt);
                            AddSupportLine(pt1, pt2, DRARINIXDimensionArrow.SUPPORTLINEPARENT.EXTENSIONLINE1, mCtrDistParams.m_bExtend1, ref m_dimCntrArrow);
                        }
                        if (mCtrDistParams.line2StPt != null && mCtrDistParams.line2EndPt != null)
                        {
                            EsPoint pt2 = new EsPoint(mCtrDistParams.line2StPt);
                            EsPoint pt3 = new EsPoint(mCtrDistParams.line2EndPt);
                            AddSupportLine(pt2, pt3, DRARINIXDimensionArrow.SUPPORTLINEPARENT.EXTENSIONLINE2, mCtrDistParams.m_bExtend2, ref m_dimCntrArrow);
                        }
                    }
                }

                m_dimCntrArrow.DrawDimensionDisplayItem();
                pnt = null;

            }
        }

        /// <summary>
        /// Decides whether to reverse dDimVerDir in place. It crosses the first-to-second direction
        /// with dDimVerDir, steps 5 units from firstEntPt along that cross product, and projects
        /// both points to screen coordinates. If the screen-space direction between them has
        /// negative z, dDimVerDir is reversed. firstEntPt and secondEntPt are read but not changed.
        /// </summary>
        private void ReOrientDirections(ref double[] firstEntPt, ref double[] secondEntPt, ref double[] dDimVerDir)
        {
            double[] distDir = new double[3];
            Vector.FindUnitVector(firstEntPt, secondEntPt, distDir);
            EsUnitVector refDist = new EsUnitVector(dDimVerDir);

            double[] z_cross_y = VectorMath.VectorCross(distDir, dDimVerDir);

            double[] dPt3D = new double[3];
            double[] dPtScr = new double[3];
            double[] dFirstPtScr = new double[3];
            Vector.FindEndPoint(firstEntPt, 5.0, z_cross_y, dPt3D);
            GlUtility.ConvertGlPntToScreenPnt(dPt3D, dPtScr);
            GlUtility.ConvertGlPntToScreenPnt(firstEntPt, dFirstPtScr);
            // distDir is reused here for the screen-space direction, replacing the 3D one computed
            // above.
            Vector.FindUnitVector(dFirstPtScr, dPtScr, distDir);

            dFirstPtScr = null;
            dPt3D = null;
            z_cross_y = null;
            dPtScr = null;

            if (distDir[2] < 0)
            {
                refDist.ReverseDirection();
                dDimVerDir[0] = refDist.i;
                dDimVerDir[1] = refDist.j;
                dDimVerDir[2] = refDist.k;
            }

            distDir = null;
            refDist = null;
        }

        /// <summary>
        /// Adds one support line to the arrow; a null endpoint adds nothing. When bExtendLine is
        /// set, the end point is pushed along the line by 15% of its length, capped at 0.0025:
        /// length 0.01 gives 0.0015, while length 1 gives 0.0025.
        /// </summary>
        private void AddSupportLine(EsPoint esStPt, EsPoint esEndPt, DRARINIXDimensionArrow.SUPPORTLINEPARENT sprtLnAttach, bool bExtendLine, ref DRARINIXDimensionArrow dimArrow)
        {
            if (esStPt is null || esEndPt is null)
                return;

            if (bExtendLine)
            {
                EsUnitVector dir = (esEndPt - esStPt).GetUnitVector();
                double dDist = Vector.Distance(esStPt.coord, esEndPt.coord);
                dDist = (((dDist * 0.15) > 0.0025) ? 0.0025 : (dDist * 0.15));

                EsPoint newPt = MathUtility.FindEndPoint(esEndPt, dDist, dir);
                dimArrow.AddSupportLine(esStPt.coord, newPt.coord, sprtLnAttach);

                dir = null;
                newPt = null;
            }
            else
                dimArrow.AddSupportLine(esStPt.coord, esEndPt.coord, sprtLnAttach);
            esStPt = null;
            esEndPt = null;
        }

        /// <summary>
        /// Sets up the axis and support lines for the center distance between two circular entities.
        /// </summary>
        private bool DrawAxisLines(double[] axis1, double[] centerPoint1, double radius1, 
            double[] axis2, double[] centerPoint2, double radius2, 
            ref double dCtrDist, ref double[] dRefPt1, ref double[] dRefPt2)
        {
            EsPoint nearestPointOnAxis2 = new EsPoint();

            EsAxis1 axis1Obj = new EsAxis1();
            axis1Obj.axis.coord = axis1;
            axis1Obj.location.coord = centerPoint1;

            EsPoint center2 = new EsPoint(centerPoint2);
            EsPoint center1 = new EsPoint(centerPoint1);

            double[] ext1 = new double[3];
            double[] ext2 = new double[3];

            // Axis 1 is drawn ±1.1×radius1 about center 1; radius 5 gives endpoints 5.5 units on
            // each side.
            Vector.FindEndPoint(center1.coord, (radius1 * 1.1), axis1, ext1);
            Vector.FindEndPoint(center1.coord, (-1.0 * radius1 * 1.1), axis1, ext2);

            // Coincident centers give a distance of 0, and only axis 1 is drawn; dRefPt1 and
            // dRefPt2 are left as passed in.
            if ((center1 - center2).IsZeroVector())
            {
                dCtrDist = 0;
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }

                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.AXIS_ONLY;
                mCtrDistParams.axis1StPt = (double[])ext1.Clone();
                mCtrDistParams.axis1EndPt = (double[])ext2.Clone();

                DrawCenterDistanceGlList();
                return true;
            }

            double dOutParam = 0;
            // A failed projection returns false and leaves mCtrDistParams as it was.
            if (EsGeomError.EsGeomNoError != MathUtility.EsAxisProjectPoint(axis1Obj, center2, ref dOutParam, ref nearestPointOnAxis2))
                return false;

            // The distance is from center 2 to its foot on axis 1, the perpendicular offset of
            // center 2 from the first axis, not the straight center-to-center length.
            dCtrDist = Vector.Distance(nearestPointOnAxis2.coord, center2.coord);

            dRefPt1 = nearestPointOnAxis2.coord;
            dRefPt2 = center2.coord;

            // Center 2 lies on axis 1 within 1e-09. This is handled like coincident centers, axis
            // only, but here the reference points are already set.
            if (MathUtility.EQ_0(dCtrDist, 1e-09))
            {
                if (mCtrDistParams != null)
                {
                    mCtrDistParams.ReleaseMemory();
                    mCtrDistParams = null;
                }

                mCtrDistParams = new CenterDistParams();
                mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.AXIS_ONLY;
                mCtrDistParams.axis1StPt = (double[])ext1.Clone();
                mCtrDistParams.axis1EndPt = (double[])ext2.Clone();

                DrawCenterDistanceGlList();

                return true;
            }

            double[] extPt1 = new double[3];
            double[] extPt2 = new double[3];

            Vector.FindEndPoint(center2.coord, (radius2 * 1.1), axis2, extPt1);
            Vector.FindEndPoint(center2.coord, (-1.0 * radius2 * 1.1), axis2, extPt2);

            if (mCtrDistParams != null)
            {
                mCtrDistParams.ReleaseMemory();
                mCtrDistParams = null;
            }

            mCtrDistParams = new CenterDistParams();
            mCtrDistParams.mCntDistType = CenterDistParams.CenterDistType.CURVE_CURVE;
            mCtrDistParams.axis1StPt = (double[])ext1.Clone();
            mCtrDistParams.axis1EndPt = (double[])ext2.Clone();
            mCtrDistParams.axis2StPt = (double[])extPt1.Clone();
            mCtrDistParams.axis2EndPt = (double[])extPt2.Clone();

            double[] extPt11 = new double[3];
            double[] extPt12 = new double[3];

            double[] extPt21 = new double[3];
            double[] extPt22 = new double[3];

            // The offset along axis 1 from center 1 to the foot point chooses between two
            // support-line layouts.
            double dCrv1ExtLn = Vector.Distance(centerPoint1, nearestPointOnAxis2.coord);

            // Short offset (not above 0.0025 by LE_M with 1e-08): both centers get symmetric stubs
            // of half-length 5% of dCtrDist, floored at 0.0025, drawn without extension. dCtrDist
            // 0.2 gives 0.01; dCtrDist 0.02 gives 0.001, which is raised to 0.0025.
            if (MathUtility.LE_M(dCrv1ExtLn, 0.0025, 1e-08))
            {
                dCrv1ExtLn = 0.05 * dCtrDist;
                if(MathUtility.LE_M(dCrv1ExtLn, 0.0025, 1e-08))
                {
                    dCrv1ExtLn = 0.0025;
                }

                Vector.FindEndPoint(center1.coord, dCrv1ExtLn, axis1, extPt11);
                Vector.FindEndPoint(center1.coord, (-1.0 * dCrv1ExtLn), axis1, extPt12);
                mCtrDistParams.m_bExtend1 = false;

                Vector.FindEndPoint(center2.coord, dCrv1ExtLn, axis2, extPt21);
                Vector.FindEndPoint(center2.coord, (-1.0 * dCrv1ExtLn), axis2, extPt22);
                mCtrDistParams.m_bExtend2 = false;

                mCtrDistParams.m_bNeedDrawSprtLnPt = false;
            }
            else
            {
                extPt11 = (double[])centerPoint1.Clone();
                extPt12 = (double[])nearestPointOnAxis2.coord.Clone();
                Vector.FindEndPoint(center2.coord, (dCrv1ExtLn * 0.15), axis2, extPt21);
                Vector.FindEndPoint(center2.coord, -(dCrv1ExtLn * 0.15), axis2, extPt22);
            }

            // Clones keep the stored params separate from the local arrays.
            mCtrDistParams.lineStPt = (double[])extPt11.Clone();
            mCtrDistParams.lineEndPt = (double[])extPt12.Clone();

            mCtrDistParams.line2StPt = (double[])extPt21.Clone();
            mCtrDistParams.line2EndPt = (double[])extPt22.Clone();

            extPt11 = null;
            extPt12 = null;

            extPt21 = null;
            extPt22 = null;

            DrawCenterDistanceGlList();
            center2 = null;
            center1 = null;

            ext1 = null;
            ext2 = null;

            extPt1 = null;
            extPt2 = null;

            return true;
        }

        /// <summary>
        /// Disposes the designer components container only when disposing, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Holds one result row: check state, measurement name, formatted value and a WPF brush. Each
    /// is a plain get/set property with no validation or change notification.
    /// </summary>
    public class MeasureDistanceInfo
    {
        private bool checkproperty;
        private string Measurementproperty;
        private string Valueproperty;
        private System.Windows.Media.SolidColorBrush brush;

        public bool check
        {
            set
            {
                checkproperty = value;
            }
            get
            {
                return checkproperty;
            }

        }

        public string Measurement
        {
            set
            {
                Measurementproperty = value;
            }
            get
            {
                return Measurementproperty;
            }

        }

        public string Value
        {
            set
            {
                Valueproperty = value;
            }
            get
            {
                return Valueproperty;
            }

        }

        public System.Windows.Media.SolidColorBrush solidclrBrush
        {
            set
            {
                brush = value;
            }
            get
            {
                return brush;
            }

        }

    }
}
