/*
 * Draws the border symbol of a PMI callout as 3D line work and returns points on or around it, all
 * worked out from the callout box held in the struct: the LeftTop, LeftBottom, RightTop and
 * RightBottom corners, m_HorizontalDistance and m_VerticalDistance, and the HorizontalDirection
 * and VerticalDirection axes with their opposite vectors. DrawCalloutSymbol switches on
 * m_DRARINIXCalloutType, derives a center and a size from the box, and then either draws lines
 * itself or hands off to the shape helpers here or to the circle and flag drawers kept elsewhere
 * in the struct. GetCallOutPoint and GetCalloutCenterPoint convert between the box and an anchor
 * position. GetCallOutIntersectingPoint clips a leader line against the same circle, ellipse or
 * rectangle that the drawing code builds, so a size formula changed in one place has to be changed
 * in the other.
 */
using System;
using System.Collections;

using UnifiedInterop;
using DRARINIX;
using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// This structure stores the callout related details
    /// </summary>
    public partial struct CCEPMICallout
    {
        #region Callout Drawing

        #region Drawing Extra Geometries like elg,multiface

        /// <summary>
        /// This method draw the symbol based upon the callout symbol
        /// </summary>
        public bool DrawCalloutSymbol()
        {
            // Returns false without drawing when the callout type has no case below, and true
            // after drawing otherwise. The RGBA color is built once from CalloutColor with alpha
            // fixed at 1.0, but only the helper drawers receive it; cases that call
            // GlUtility.DrawLine directly never use it.
            float[] colorData = new float[4];

            colorData[0] = (float)CalloutColor.Red;
            colorData[1] = (float)CalloutColor.Green;
            colorData[2] = (float)CalloutColor.Blue;
            colorData[3] = 1.0f;

            // Most shapes are centered on the box center, found from LeftTop by moving half the
            // height along VerticalDirection and then half the width along HorizontalDirection,
            // and sized by the larger of the two distances.
            switch (m_DRARINIXCalloutType)
            {
                #region ES Supported

                case DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT_CROSS_MARK:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_FLAG_CALLOUT_PREVIEW:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_OBLONG_CALLOUT:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT_WITH_MEQ:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT_PRODUCTION_NOTE:
                    // The circle's diameter is the larger box side, so the circle covers the whole
                    // box. For width 10 and height 6 the diameter is 10, the radius passed below
                    // is 5, and the center lies 3 along VerticalDirection and 5 along
                    // HorizontalDirection from LeftTop.
                    double dRadius = m_HorizontalDistance;

                    if (m_HorizontalDistance < m_VerticalDistance)
                        dRadius = m_VerticalDistance;
                    double[] dCircularCenterPoint = new double[3];

                    Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dCircularCenterPoint);
                    Vector.FindEndPoint(dCircularCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dCircularCenterPoint);
                    // The original callout type is passed through, so the circle drawer can tell
                    // the variants in this group apart.
                    DrawCicularCallout(dCircularCenterPoint, dRadius / 2.0, colorData, m_DRARINIXCalloutType);
                    dCircularCenterPoint = null;
                    break;

                case DRARINIX_CALLOUT_TYPE.DRARINIX_ELG_CALLOUT:
                    // The major radius is half the longer side and the minor radius is two thirds
                    // of the shorter side. For width 10 and height 6 that gives 5 and 4 before the
                    // scale step below, and 4.5 and 4 after it.
                    double dMajorRadius = m_HorizontalDistance / 2.0, dMinorRadius = 2 * m_VerticalDistance / 3.0;
                    if (m_HorizontalDistance < m_VerticalDistance)
                    {
                        dMajorRadius = m_VerticalDistance / 2.0;
                        dMinorRadius = 2 * m_HorizontalDistance / 3.0;
                    }

                    // The 0.9 factor shrinks only the major radius. GetCallOutIntersectingPoint
                    // repeats this exact formula, so both places must stay in step.
                    dMajorRadius = dMajorRadius * 0.9;
                    double[] dEllipseCenterPoint = new double[3];

                    Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dEllipseCenterPoint);
                    Vector.FindEndPoint(dEllipseCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dEllipseCenterPoint);
                    // DrawEllipticalCallout always lays MajorRadius along HorizontalDirection, so
                    // when the box is taller than wide the longer radius is still the horizontal
                    // one.
                    DrawEllipticalCallout(dEllipseCenterPoint, dMajorRadius, dMinorRadius, colorData);
                    dEllipseCenterPoint = null;
                    break;

                case DRARINIX_CALLOUT_TYPE.DRARINIX_SIMPLE_OBLONG:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_AREA_RECTANGULAR_CALLOUT:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_JOGGLE_FLAGCALLOUT:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_TRIM_FLAGCALLOUT:
                case DRARINIX_CALLOUT_TYPE.CALLOUT_MULTI_FACE:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_EDGE_CALLOUT:
                    // These flag-style types all share one drawer and receive the type, so that
                    // drawer chooses the outline; no box center is computed here.
                    DrawFlagedCallout(colorData, m_DRARINIXCalloutType);
                    break;

                case DRARINIX_CALLOUT_TYPE.DRARINIX_HEXAGONAL_CALLOUT:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_HEXAGONAL_CALLOUT_CROSS_MARK:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_HEXAGONAL_CALLOUT_PRODUCTION_NOTE:
                    // The value passed on is half the larger side. For width 10 and height 6 the
                    // hexagon gets 5, which puts its left and right vertical edges 5 from the
                    // center.
                    double dHexagonSide = m_HorizontalDistance;

                    if (m_HorizontalDistance < m_VerticalDistance)
                        dHexagonSide = m_VerticalDistance;
                    double[] dHexagonalCenterPoint = new double[3];
                    Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dHexagonalCenterPoint);
                    Vector.FindEndPoint(dHexagonalCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dHexagonalCenterPoint);
                    DrawHexagonalCallout(dHexagonalCenterPoint, dHexagonSide / 2.0, colorData, m_DRARINIXCalloutType);
                    dHexagonalCenterPoint = null;
                    break;

                // Draws a parallelogram of the box's width. The bottom edge starts GL3DSpacing
                // before LeftBottom, and the top edge starts GL3DSpacing past LeftTop. With width
                // 10 and spacing 1 the bottom runs from -1 to 9 and the top from 1 to 11, measured
                // along HorizontalDirection from the left edge.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_STICKING_CALLOUT:
                    double[] pt1, pt2, pt3, pt4;
                    pt1 = new double[3];
                    pt2 = new double[3];
                    pt3 = new double[3];
                    pt4 = new double[3];
                    double[] dStickingOppositeDir = new double[3];
                    dStickingOppositeDir[0] = HorizontalDirection[0] * -1;
                    dStickingOppositeDir[1] = HorizontalDirection[1] * -1;
                    dStickingOppositeDir[2] = HorizontalDirection[2] * -1;
                    Vector.FindEndPoint(LeftBottom, GlUtility.GL3DSpacing, dStickingOppositeDir, pt1);
                    Vector.FindEndPoint(LeftTop, GlUtility.GL3DSpacing, HorizontalDirection, pt2);
                    // The far corners come from moving the full width along HorizontalDirection
                    // from the two shifted left corners.
                    Vector.FindEndPoint(pt1, m_HorizontalDistance, HorizontalDirection, pt4);
                    Vector.FindEndPoint(pt2, m_HorizontalDistance, HorizontalDirection, pt3);

                    // The four segments go around pt2, pt1, pt4 and pt3 in turn, which closes the
                    // outline.
                    GlUtility.DrawLine(pt2, pt1);
                    GlUtility.DrawLine(pt1, pt4);
                    GlUtility.DrawLine(pt4, pt3);
                    GlUtility.DrawLine(pt3, pt2);
                    pt1 = null;
                    pt2 = null;
                    pt3 = null;
                    pt4 = null;
                    dStickingOppositeDir = null;
                    break;

                #endregion

                #region Normal PMI

                // The plain rectangle uses the four stored corners as they are, with no center or
                // size derived.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_RECT_CALLOUT:
                    GlUtility.DrawLine(LeftTop, LeftBottom);
                    GlUtility.DrawLine(LeftBottom, RightBottom);
                    GlUtility.DrawLine(RightBottom, RightTop);
                    GlUtility.DrawLine(RightTop, LeftTop);
                    break;

                // Draws the box outline plus a divider across it at half height. pointCenter is
                // the midpoint of the left edge, and ptMinorAxis lies a full width further along
                // HorizontalDirection, on the right edge.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_ELLIPTICAL_CALLOUT:
                    double[] pointCenter = new double[3];
                    double[] ptMinorAxis = new double[3];
                    Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, pointCenter);
                    Vector.FindEndPoint(pointCenter, m_HorizontalDistance, HorizontalDirection, ptMinorAxis);
                    GlUtility.DrawLine(LeftTop, LeftBottom);
                    GlUtility.DrawLine(LeftBottom, RightBottom);
                    GlUtility.DrawLine(RightBottom, RightTop);
                    GlUtility.DrawLine(RightTop, LeftTop);
                    GlUtility.DrawLine(pointCenter, ptMinorAxis);
                    pointCenter = null;
                    ptMinorAxis = null;
                    break;

                // Draws two concentric circles sized as in the single circular case; the inner
                // one's radius is GL3DSpacing smaller.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_DOUBLE_CIRCULAR_CALLOUT:
                    double dDoubleCircularRadius = m_HorizontalDistance;

                    if (m_HorizontalDistance < m_VerticalDistance)
                        dDoubleCircularRadius = m_VerticalDistance;
                    double[] dDoubleCircularCenterPoint = new double[3];

                    Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dDoubleCircularCenterPoint);
                    Vector.FindEndPoint(dDoubleCircularCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dDoubleCircularCenterPoint);
                    // Both rings are drawn as the plain circular type, not as the double type, so
                    // the circle drawer draws each one as a single circle.
                    DrawCicularCallout(dDoubleCircularCenterPoint, dDoubleCircularRadius / 2.0, colorData, DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT);

                    DrawCicularCallout(dDoubleCircularCenterPoint, dDoubleCircularRadius / 2.0 - GlUtility.GL3DSpacing, colorData, DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT);
                    dDoubleCircularCenterPoint = null;
                    break;


                // Unlike the circle and hexagon cases, the full larger side, not half of it, is
                // passed as the square's side length, so the square covers the whole box.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_SQUARE_CALLOUT_ONLY:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_SQUARE_CALLOUT_CROSS_MARK:
                    double dBoxSide = m_HorizontalDistance;

                    if (m_HorizontalDistance < m_VerticalDistance)
                        dBoxSide = m_VerticalDistance;
                    double[] dSquareCenterPoint = new double[3];
                    Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dSquareCenterPoint);
                    Vector.FindEndPoint(dSquareCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dSquareCenterPoint);
                    DrawSquareCallout(dSquareCenterPoint, dBoxSide, colorData, m_DRARINIXCalloutType);
                    dSquareCenterPoint = null;
                    break;

                // The production-note square is drawn by DrawStickingCallout: a circle with a side
                // symbol, not a square.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_SQUARE_CALLOUT_PRODUCTION_NOTE:
                    DrawStickingCallout(colorData);
                    break;

                // This is the same pair of rings as the double circular case, but each ring
                // carries the MEQ type through to the circle drawer.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_DOUBLE_CIRCULAR_CALLOUT_WITH_MEQ:
                    double dDoubleCircularMeqRadius = m_HorizontalDistance;

                    if (m_HorizontalDistance < m_VerticalDistance)
                        dDoubleCircularMeqRadius = m_VerticalDistance;
                    double[] dDoubleCircularMeqCenterPoint = new double[3];

                    Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dDoubleCircularMeqCenterPoint);
                    Vector.FindEndPoint(dDoubleCircularMeqCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dDoubleCircularMeqCenterPoint);
                    DrawCicularCallout(dDoubleCircularMeqCenterPoint, dDoubleCircularMeqRadius / 2.0, colorData, DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT_WITH_MEQ);

                    DrawCicularCallout(dDoubleCircularMeqCenterPoint, dDoubleCircularMeqRadius / 2.0 - GlUtility.GL3DSpacing, colorData, DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT_WITH_MEQ);
                    dDoubleCircularMeqCenterPoint = null;
                    break;

                // Draws a triangle: the box's top edge plus an apex below the box. The apex starts
                // at the middle of the bottom edge and moves 1.5 times the height further along
                // VerticalDirection. For height 4 the apex lies 6 past the bottom edge, 10 from
                // the top edge.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_FLAGCALLOUT_MULTI_LEG:
                    double[] dMidPoint = new double[3];
                    
                    Vector.FindEndPoint(LeftBottom, m_HorizontalDistance / 2.0, HorizontalDirection, dMidPoint);
                    Vector.FindEndPoint(dMidPoint, 1.5 * m_VerticalDistance, VerticalDirection, dMidPoint);
                    GlUtility.DrawLine(LeftTop, RightTop);
                    GlUtility.DrawLine(RightTop, dMidPoint);
                    GlUtility.DrawLine(dMidPoint, LeftTop);
                    break;

                // This mirrors the multi-leg flag. The base is the bottom edge, and the apex
                // starts at the middle of the top edge and moves 1.5 times the height along
                // VerticalOppositeDir, outside the box on the top side.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_FLAGACALLOUT_FORM_N_FIT:
                    double[] dMidPoint1 = new double[3];

                    Vector.FindEndPoint(LeftTop, m_HorizontalDistance / 2.0, HorizontalDirection, dMidPoint1);
                    Vector.FindEndPoint(dMidPoint1, 1.5 * m_VerticalDistance, VerticalOppositeDir, dMidPoint1);
                    GlUtility.DrawLine(LeftBottom, RightBottom);
                    GlUtility.DrawLine(RightBottom, dMidPoint1);
                    GlUtility.DrawLine(dMidPoint1, LeftBottom);
                    dMidPoint1 = null;
                    break;

                #endregion

                // Any callout type not handled above draws nothing and reports false to the
                // caller.
                default:
                    colorData = null;
                    return false;
            }
            colorData = null;
            return true;
        }

        /// <summary>
        /// This method will draw the sticking callout symbol in 3d view
        /// </summary>
        /// <param name="ColorData">color data</param>
        private void DrawStickingCallout(float[] ColorData)
        {
            //build base circle
            double dRadius = m_HorizontalDistance;

            // The base circle is built exactly as in DrawCalloutSymbol's circular case. Here
            // dRadius keeps the full larger side, so 0.5 * dRadius below is the circle's actual
            // radius.
            if (m_HorizontalDistance < m_VerticalDistance)
                dRadius = m_VerticalDistance;
            double[] dCircularCenterPoint = new double[3];
            Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dCircularCenterPoint);
            Vector.FindEndPoint(dCircularCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dCircularCenterPoint);
            DrawCicularCallout(dCircularCenterPoint, dRadius / 2.0, ColorData, DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT);
            
            //main line points
            double[] dLineMainLineDir, dLineCircularEnd, dPoint2Main, dBaseCircleCenter;
            dLineMainLineDir = new double[3];
            dLineCircularEnd = new double[3];
            dPoint2Main = new double[3];
            dBaseCircleCenter = new double[3];
            // The stem of the symbol runs against HorizontalDirection, out from the left side of
            // the circle.
            dLineMainLineDir[0] = HorizontalDirection[0] * -1;
            dLineMainLineDir[1] = HorizontalDirection[1] * -1;
            dLineMainLineDir[2] = HorizontalDirection[2] * -1;

          
            //two camps
            double dCampRadius = GlUtility.GL3DTextHeight, dRectangleSide;
            // The side symbol is scaled from the 3D text height, not from the callout box, so it
            // keeps its size whatever the callout's size.
            dRectangleSide = GlUtility.GL3DTextHeight/2.0;

            // The stem starts on the circle's edge and runs a further 0.75 of the larger side. For
            // width 10 and height 6 it runs from 5 to 12.5 units left of the center.
            Vector.FindEndPoint(dCircularCenterPoint, 0.5 * dRadius, dLineMainLineDir, dLineCircularEnd);
            Vector.FindEndPoint(dLineCircularEnd, dRadius * 0.75, dLineMainLineDir, dPoint2Main);
            // The small ellipse is centered half a text height above the stem's outer end, on the
            // VerticalOppositeDir side.
            Vector.FindEndPoint(dPoint2Main, dRectangleSide, VerticalOppositeDir, dBaseCircleCenter);

            double[] dRectanglePoint1, dRectanglePoint2, dRectanglePoint3;
            dRectanglePoint1 = new double[3];
            dRectanglePoint2 = new double[3];
            dRectanglePoint3 = new double[3];
            // These three points form an L shape: one text height across from the small ellipse's
            // center, then two text heights along VerticalOppositeDir, then one more text height
            // across.
            Vector.FindEndPoint(dBaseCircleCenter, dCampRadius, HorizontalDirection, dRectanglePoint1);
            Vector.FindEndPoint(dRectanglePoint1, dCampRadius * 2.0, VerticalOppositeDir, dRectanglePoint2);
            Vector.FindEndPoint(dRectanglePoint2, dCampRadius, HorizontalDirection, dRectanglePoint3);


            GlUtility.DrawLine(dLineCircularEnd,dPoint2Main);
            // The small ellipse has a horizontal radius of one text height and a vertical radius
            // of half a text height.
            DrawEllipticalCallout(dBaseCircleCenter,dCampRadius,dRectangleSide,ColorData);
            GlUtility.DrawLine(dRectanglePoint1, dRectanglePoint2);
            GlUtility.DrawLine(dRectanglePoint2, dRectanglePoint3);



            dLineCircularEnd = null;
            dPoint2Main = null;
            dLineMainLineDir = null;
            dCircularCenterPoint = null;
            dRectanglePoint1 = null;
            dRectanglePoint2 = null;
            dRectanglePoint3 = null;
        }

        /// <summary>
        /// This metod will draw the elliptical callout given the center point
        /// </summary>
        /// <param name="EllipseCenterPoint">Ellipse center point</param>
        /// <param name="MajorRadius">for draw ellipse we need major radius</param>
        /// <param name="MinorRadius">for draw ellipse we need minor radius</param>
        /// <param name="ColorData">color information</param>
        private void DrawEllipticalCallout(double[] EllipseCenterPoint, double MajorRadius, double MinorRadius, float[] ColorData)
        {
            // Nothing is drawn when the center point is null.
            if (EllipseCenterPoint != null)
            {
                ArrayList arrPoints = new ArrayList();
                // The loop samples the ellipse at 1 degree steps from 0 to 360 inclusive, giving
                // 361 points. The last point equals the first, which closes the loop.
                for (int i = 0; i <= 360; i++)
                {
                    double iAngleFactor = Math.PI / 180.0;
                    double[] EndPoint = new double[3];
                    // Each point is the center plus MajorRadius·cos along HorizontalDirection plus
                    // MinorRadius·sin along VerticalDirection, so the ellipse lies in the
                    // callout's own plane whatever its 3D orientation.
                    EndPoint[0] = EllipseCenterPoint[0] + MajorRadius * Math.Cos(i * iAngleFactor) * HorizontalDirection[0] + MinorRadius * Math.Sin(i * iAngleFactor) * VerticalDirection[0];
                    EndPoint[1] = EllipseCenterPoint[1] + MajorRadius * Math.Cos(i * iAngleFactor) * HorizontalDirection[1] + MinorRadius * Math.Sin(i * iAngleFactor) * VerticalDirection[1];
                    EndPoint[2] = EllipseCenterPoint[2] + MajorRadius * Math.Cos(i * iAngleFactor) * HorizontalDirection[2] + MinorRadius * Math.Sin(i * iAngleFactor) * VerticalDirection[2];
                    arrPoints.Add(EndPoint);
                    EndPoint = null;   
                }
                // The sampled outline, its center and the color are handed to GlUtility together,
                // and the color is used only there.
                GlUtility.DrawPMISymbolCircularity(EllipseCenterPoint, ColorData, arrPoints);
            }
        }

        /// <summary>
        /// This method draw the Hexagonal callout
        /// </summary>
        /// <param name="HexagonalCenterPoint">Hexagonal callout center</param>
        /// <param name="HexagonalSide">Hexagonal side length</param>
        /// <param name="ColorData">color details</param>
        /// <param name="drariNix_CALLOUT_TYPE">type of hexagonal</param>
        private void DrawHexagonalCallout(double[] HexagonalCenterPoint, double HexagonalSide, float[] ColorData,
            DRARINIX_CALLOUT_TYPE drariNix_CALLOUT_TYPE)
        {
            // HexagonalSide acts as the center-to-vertex distance both across and along the
            // vertical. Left and right vertical edges of length HexagonalSide sit HexagonalSide
            // from the center, and single vertices sit HexagonalSide above and below it.
            double[] dOppHor, dPoint2Center, dPoint1Center, dVerFirstPoint,
                        dVerSecondPoint, dVerPoints1, dVerPoints2, dHorPoints1, dHorPoints2;
            dOppHor = new double[3];
            dPoint2Center = new double[3];
            dPoint1Center = new double[3];

            dVerFirstPoint = new double[3];
            dVerSecondPoint = new double[3];
            dVerPoints1 = new double[3];
            dVerPoints2 = new double[3];
            dHorPoints1 = new double[3];
            dHorPoints2 = new double[3];

            dOppHor[0] = HorizontalDirection[0] * -1;
            dOppHor[1] = HorizontalDirection[1] * -1;
            dOppHor[2] = HorizontalDirection[2] * -1;

            // dPoint1Center lies on the HorizontalDirection side of the center and dPoint2Center
            // on the opposite side. They are the midpoints of the two vertical edges.
            Vector.FindEndPoint(HexagonalCenterPoint, HexagonalSide, HorizontalDirection, dPoint1Center);
            Vector.FindEndPoint(HexagonalCenterPoint, HexagonalSide, dOppHor, dPoint2Center);

            // The ends of each vertical edge lie half a side above and below its midpoint, so each
            // edge is one side long.
            Vector.FindEndPoint(dPoint2Center, HexagonalSide / 2.0, VerticalOppositeDir, dVerPoints1);
            Vector.FindEndPoint(dPoint2Center, HexagonalSide / 2.0, VerticalDirection, dVerPoints2);
            Vector.FindEndPoint(HexagonalCenterPoint, HexagonalSide, VerticalOppositeDir, dVerSecondPoint);
            Vector.FindEndPoint(dPoint1Center, HexagonalSide / 2.0, VerticalOppositeDir, dHorPoints1);
            Vector.FindEndPoint(dPoint1Center, HexagonalSide / 2.0, VerticalDirection, dHorPoints2);
            // dVerFirstPoint is the vertex on the VerticalDirection side and dVerSecondPoint the
            // vertex on the VerticalOppositeDir side.
            Vector.FindEndPoint(HexagonalCenterPoint, HexagonalSide, VerticalDirection, dVerFirstPoint);

            // The six segments join the vertices in order around the outline: left edge, bottom
            // vertex, right edge, top vertex, and back to the left edge.
            GlUtility.DrawLine(dVerPoints1, dVerPoints2);
            GlUtility.DrawLine(dVerPoints2, dVerFirstPoint);
            GlUtility.DrawLine(dVerFirstPoint, dHorPoints2);
            GlUtility.DrawLine(dHorPoints2, dHorPoints1);
            GlUtility.DrawLine(dHorPoints1, dVerSecondPoint);
            GlUtility.DrawLine(dVerSecondPoint, dVerPoints1);
            // Only the cross-mark variant gets the extra horizontal line through the center. The
            // production-note variant draws just the outline here.
            if (drariNix_CALLOUT_TYPE == DRARINIX_CALLOUT_TYPE.DRARINIX_HEXAGONAL_CALLOUT_CROSS_MARK)
            {
                GlUtility.DrawLine(dPoint2Center, dPoint1Center);
            }

            dOppHor = null;
            dPoint2Center = null;
            dPoint1Center = null;

            dVerFirstPoint = null;
            dVerSecondPoint = null;
            dVerPoints1 = null;
            dVerPoints2 = null;
            dHorPoints1 = null;
            dHorPoints2 = null;
        }

        /// <summary>
        /// This method will draw square callout given its center point,side length and color
        /// </summary>
        /// <param name="SquareCenterPoint">square center point</param>
        /// <param name="SquareSide">square side length</param>
        /// <param name="ColorData">color details</param>
        private void DrawSquareCallout(double[] SquareCenterPoint, double SquareSide, float[] ColorData,DRARINIX_CALLOUT_TYPE calloutType)
        {
            // The square is built corner by corner from its center. dBottomPoint is the corner
            // half a side along VerticalDirection and half a side against HorizontalDirection.
            double[] dBottomPoint, dLeftBottom, dRightBottom, dRightTop, dOppHor;
            dBottomPoint = new double[3];
            dLeftBottom = new double[3];
            dRightBottom = new double[3];
            dRightTop = new double[3];
            dOppHor = new double[3];
            dOppHor[0] = HorizontalDirection[0] * -1;
            dOppHor[1] = HorizontalDirection[1] * -1;
            dOppHor[2] = HorizontalDirection[2] * -1;
            Vector.FindEndPoint(SquareCenterPoint, SquareSide / 2.0, VerticalDirection, dBottomPoint);
            Vector.FindEndPoint(dBottomPoint, SquareSide / 2.0, dOppHor, dBottomPoint);

            // The other corners are found by walking the sides: along HorizontalDirection, then
            // along VerticalOppositeDir, then back. dLeftBottom ends up at the corner reached
            // along VerticalOppositeDir from dBottomPoint.
            Vector.FindEndPoint(dBottomPoint, SquareSide, HorizontalDirection, dRightBottom);
            Vector.FindEndPoint(dRightBottom, SquareSide, VerticalOppositeDir, dRightTop);
            Vector.FindEndPoint(dRightTop, SquareSide, dOppHor, dLeftBottom);
            // The switch has no default, so for any type other than the two listed nothing is
            // drawn, though the corners are still computed.
            switch (calloutType)
            {
                case DRARINIX_CALLOUT_TYPE.DRARINIX_SQUARE_CALLOUT_ONLY:
                    GlUtility.DrawLine(dLeftBottom, dBottomPoint);
                    GlUtility.DrawLine(dBottomPoint, dRightBottom);
                    GlUtility.DrawLine(dRightBottom, dRightTop);
                    GlUtility.DrawLine(dRightTop, dLeftBottom);
                    break;

                case DRARINIX_CALLOUT_TYPE.DRARINIX_SQUARE_CALLOUT_CROSS_MARK:
                    double[] pt1, pt2;
                    pt1 = new double[3];
                    pt2 = new double[3];

                    // The cross line runs through the center across the full side, from the left
                    // edge's midpoint to the right edge's midpoint.
                    Vector.FindEndPoint(SquareCenterPoint, SquareSide / 2.0, dOppHor, pt1);
                    Vector.FindEndPoint(SquareCenterPoint, SquareSide / 2.0, HorizontalDirection, pt2);
                    GlUtility.DrawLine(dLeftBottom, dBottomPoint);
                    GlUtility.DrawLine(dBottomPoint, dRightBottom);
                    GlUtility.DrawLine(dRightBottom, dRightTop);
                    GlUtility.DrawLine(dRightTop, dLeftBottom);
                    GlUtility.DrawLine(pt1, pt2);
                    pt1 = null;
                    pt2 = null;
                    break;
            }

            dBottomPoint = null;
            dLeftBottom = null;
            dRightBottom = null;
            dRightTop = null;
            dOppHor = null;
        }

        #endregion

        /// <summary>
        /// This method return the point of the callout at the given position.
        /// </summary>
        /// <param name="calloutPos">callout position</param>
        /// <returns>callout point</returns>
        internal double[] GetCallOutPoint(DRARINIX_CALLOUT_POSITION calloutPos)
        {
            // Returns a new point at one of nine anchor positions on the callout's box. A position
            // not listed in the switch returns the new array unchanged, with every coordinate
            // zero.
            double[] dPoint = new double[3];
            double[] dMidPoint = new double[3];
            double height = m_VerticalDistance;
            double width = m_HorizontalDistance;
            // For these two subtypes, the box is treated as a square of the larger side. For width
            // 10 and height 6 both become 10, so lower and right anchors can fall beyond the
            // stored corners.
            if (m_esDataSubType == ESDATASUBTYPE.ESDATASUBTYPE_pmi_view_indicator ||
                m_esDataSubType == ESDATASUBTYPE.ESDATASUBTYPE_pmi_small_pea)
            {
                if (width > height)
                    height = width;
                else
                    width = height;
            }

            // Every anchor is measured from dMidPoint, the midpoint of the left edge: half the
            // height toward the top or bottom edge, then 0, half the width or the full width along
            // HorizontalDirection.
            Vector.FindEndPoint(LeftTop, height / 2.0, VerticalDirection, dMidPoint);
            switch (calloutPos)
            {
                case DRARINIX_CALLOUT_POSITION.CALLOUT_TOP_LEFT:
                    Vector.FindEndPoint(dMidPoint, height / 2.0, VerticalOppositeDir, dPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_TOP_CENTER:
                    Vector.FindEndPoint(dMidPoint, height / 2.0, VerticalOppositeDir, dPoint);
                    Vector.FindEndPoint(dPoint, width / 2.0, HorizontalDirection, dPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_TOP_RIGHT:
                    Vector.FindEndPoint(dMidPoint, height / 2.0, VerticalOppositeDir, dPoint);
                    Vector.FindEndPoint(dPoint, width, HorizontalDirection, dPoint);
                    break;
                    
                // The center-left anchor is the left edge's midpoint itself. Its coordinates are
                // copied into dPoint, so the caller never gets the dMidPoint array.
                case DRARINIX_CALLOUT_POSITION.CALLOUT_CENTER_LEFT:
                    dPoint[0] = dMidPoint[0];
                    dPoint[1] = dMidPoint[1];
                    dPoint[2] = dMidPoint[2];
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_CENTER_CENTER:
                    Vector.FindEndPoint(dMidPoint, width / 2.0, HorizontalDirection, dPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_CENTER_RIGHT:
                    Vector.FindEndPoint(dMidPoint, width, HorizontalDirection, dPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_BOTTOM_LEFT:
                    Vector.FindEndPoint(dMidPoint, height / 2.0, VerticalDirection, dPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_BOTTOM_CENTER:
                    Vector.FindEndPoint(dMidPoint, height / 2.0, VerticalDirection, dPoint);
                    Vector.FindEndPoint(dPoint, width / 2.0, HorizontalDirection, dPoint);
                    break;

                // For the squared subtypes with side 10, the bottom-right anchor lies 10 along
                // VerticalDirection and 10 along HorizontalDirection from LeftTop.
                case DRARINIX_CALLOUT_POSITION.CALLOUT_BOTTOM_RIGHT:
                    Vector.FindEndPoint(dMidPoint, height / 2.0, VerticalDirection, dPoint);
                    Vector.FindEndPoint(dPoint, width, HorizontalDirection, dPoint);
                    break;
            }
            return dPoint;
        }

        /// <summary>
        /// This method return the intersection point between the given line and the callout border
        /// </summary>
        /// <param name="StartingPoint">starting point</param>
        /// <param name="EndPoint">end point</param>
        /// <returns>intersection point</returns>
        internal double[] GetCallOutIntersectingPoint(double[] StartingPoint, double[] EndPoint)
        {
            // Returns null when either endpoint is null. Otherwise it returns a new array that
            // starts as a copy of EndPoint and is passed by ref to the intersection routine, which
            // may overwrite it with a hit on the callout outline.
            double[] IntersectingPoint = null;
            if (StartingPoint != null && EndPoint != null)
            {
                IntersectingPoint = new double[3];
                IntersectingPoint[0] = EndPoint[0];
                IntersectingPoint[1] = EndPoint[1];
                IntersectingPoint[2] = EndPoint[2];
                // Entries 2, 6 and 10 of PlaneDetails are read as the callout plane's normal,
                // which the circle and ellipse below use as their axis.
                double[] CalloutNormalDirection = new double[3];
                CalloutNormalDirection[0] = PlaneDetails[2];
                CalloutNormalDirection[1] = PlaneDetails[6];
                CalloutNormalDirection[2] = PlaneDetails[10];
                double[] dDirection = new double[3];
                Vector.FindUnitVector(EndPoint, StartingPoint, dDirection);
                double dDistance = Vector.Distance(StartingPoint, EndPoint);

                // The leader is modeled as an EsLine anchored at StartingPoint and running along
                // the unit vector computed from the two endpoints.
                EsLine line = new EsLine();
                line.basis_set.axis.coord = dDirection;
                line.basis_set.location.coord = StartingPoint;


                // Only the types listed here are clipped against their outline. All others,
                // including the cross-mark square, keep EndPoint as the result.
                switch (m_DRARINIXCalloutType)
                {
                    #region callouts that extend upto curve

                    // Interval 2π gives the parameter range of the whole circle.
                    case DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT:
                    case DRARINIX_CALLOUT_TYPE.DRARINIX_CIRCULAR_CALLOUT_CROSS_MARK:
                        double[] circIntervalArray1 = new double[1];
                        circIntervalArray1[0] = 2.0 * System.Math.PI;

                        // The radius is half the larger box side, the same circle
                        // DrawCalloutSymbol draws for these types, so the leader ends on the drawn
                        // outline.
                        double dRadius = m_HorizontalDistance / 2.0;
                        if (m_VerticalDistance > m_HorizontalDistance)
                            dRadius = m_VerticalDistance / 2.0;
                        double[] dCircularCenterPoint = new double[3];
                        Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dCircularCenterPoint);
                        Vector.FindEndPoint(dCircularCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dCircularCenterPoint);
                        ArrayList circCurve1 = new ArrayList(1);
                        DRARINIX.MathUtil.EsCircle circle1 = new DRARINIX.MathUtil.EsCircle();
                        circle1.basis_set.axis.coord = CalloutNormalDirection;
                        circle1.basis_set.ref_direction.coord = HorizontalDirection;
                        circle1.radius = dRadius;
                        circle1.basis_set.location.coord = dCircularCenterPoint;
                        circCurve1.Add(circle1);

                        MathUtility.LineGetIntersectPointOnCurve(line, circCurve1, circIntervalArray1, ref IntersectingPoint);
                        circle1 = null;
                        circCurve1.Clear();

                        dCircularCenterPoint = null;
                        break;

                    // This rebuilds the ELG ellipse with the same radii, 0.9 scale and center as
                    // DrawCalloutSymbol, and must be kept identical to it for the leader to meet
                    // the drawn curve.
                    case DRARINIX_CALLOUT_TYPE.DRARINIX_ELG_CALLOUT:
                        double[] ElgIntervalArray = new double[1];
                        ElgIntervalArray[0] = 2.0 * System.Math.PI;

                        double dMajorRadius = m_HorizontalDistance / 2.0, dMinorRadius = 2 * m_VerticalDistance / 3.0;
                        if (m_HorizontalDistance < m_VerticalDistance)
                        {
                            dMajorRadius = m_VerticalDistance / 2.0;
                            dMinorRadius = 2 * m_HorizontalDistance / 3.0;
                        }

                        dMajorRadius = dMajorRadius * 0.9;
                        double[] dEllipseCenterPoint = new double[3];
                        Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2.0, VerticalDirection, dEllipseCenterPoint);
                        Vector.FindEndPoint(dEllipseCenterPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dEllipseCenterPoint);
                        ArrayList ellipseCurve = new ArrayList(1);
                        EsEllipse ellipse = new EsEllipse();
                        ellipse.basis_set.axis.coord = CalloutNormalDirection;
                        ellipse.basis_set.ref_direction.coord = HorizontalDirection;
                        // R1 runs along ref_direction, set to HorizontalDirection, matching the
                        // sampled ellipse, whose major radius is always horizontal.
                        ellipse.R1 = dMajorRadius;
                        ellipse.R2 = dMinorRadius;
                        ellipse.basis_set.location.coord = dEllipseCenterPoint;
                        ellipseCurve.Add(ellipse);

                        MathUtility.LineGetIntersectPointOnCurve(line, ellipseCurve, ElgIntervalArray, ref IntersectingPoint);
                        ellipse = null;
                        ellipseCurve.Clear();

                        dEllipseCenterPoint = null;
                        break;
                    #endregion

                    #region rectangular callouts that extend upto rectangle border
                    // The box border is modeled as four lines traced around the corners: LeftTop
                    // to RightTop, RightTop to RightBottom, RightBottom to LeftBottom, and
                    // LeftBottom back to LeftTop.
                    case DRARINIX_CALLOUT_TYPE.DRARINIX_RECT_CALLOUT:
                    case DRARINIX_CALLOUT_TYPE.DRARINIX_ELLIPTICAL_CALLOUT:
                    case DRARINIX_CALLOUT_TYPE.DRARINIX_SQUARE_CALLOUT_ONLY:
                        // Each interval entry is the length of the matching edge, which bounds how
                        // far along that line a hit can count.
                        double[] IntervalArray1 = new double[4];
                        EsLine esLine;
                        ArrayList ICurve = new ArrayList(4);
                        esLine = new EsLine();
                        esLine.basis_set.location.coord = LeftTop;
                        esLine.basis_set.axis.coord = HorizontalDirection;
                        ICurve.Add(esLine);
                        IntervalArray1[0] = Vector.Distance(LeftTop, RightTop);
                        EsLine esLine1 = new EsLine();
                        esLine1.basis_set.location.coord = RightTop;
                        esLine1.basis_set.axis.coord = VerticalDirection;
                        ICurve.Add(esLine1);
                        IntervalArray1[1] = Vector.Distance(RightTop, RightBottom);
                        EsLine esLine2 = new EsLine();
                        esLine2.basis_set.location.coord = RightBottom;
                        // The two return edges use the opposite direction vectors so that each
                        // line runs from its start corner toward the next corner.
                        esLine2.basis_set.axis.coord = HorizontalOppositeDir;
                        ICurve.Add(esLine2);
                        IntervalArray1[2] = Vector.Distance(RightBottom, LeftBottom);
                        EsLine esLine3 = new EsLine();
                        esLine3.basis_set.location.coord = LeftBottom;
                        esLine3.basis_set.axis.coord = VerticalOppositeDir;
                        ICurve.Add(esLine3);
                        IntervalArray1[3] = Vector.Distance(LeftBottom, LeftTop);
                        // The same intersection routine serves circles, ellipses and these line
                        // segments, taking the curve list and interval array in matching order.
                        MathUtility.LineGetIntersectPointOnCurve(line, ICurve, IntervalArray1, ref IntersectingPoint);
                        esLine = null;
                        esLine1 = null;
                        esLine2 = null;
                        esLine3 = null;
                        ICurve.Clear();
                        break;
                    #endregion

                    // For unclipped types the result is EndPoint again, so the leader is drawn to
                    // its given end.
                    case DRARINIX_CALLOUT_TYPE.DRARINIX_SQUARE_CALLOUT_CROSS_MARK:
                    default:
                        IntersectingPoint[0] = EndPoint[0];
                        IntersectingPoint[1] = EndPoint[1];
                        IntersectingPoint[2] = EndPoint[2];
                        break;
                }
                line = null;
                CalloutNormalDirection = null;
            }
            return IntersectingPoint;
        }

        /// <summary>
        /// This method return the center point of the callout regarding to the tight squre around it
        /// </summary>
        /// <returns>callout center point</returns>
        private double[] GetCalloutCenterPoint()
        {
            // Undoes an anchor position: m_dCalloutLocation is taken to sit at
            // m_DRARINIXCalloutPosition on the box, and the method moves from it to the box
            // center. Positions not listed in the switch keep the seeded location unchanged.
            double[] dCalloutPoint = new double[3];
            CopyPoint(m_dCalloutLocation, ref dCalloutPoint);

            // The offsets are the unsquared half width and half height, moving along
            // VerticalDirection from top anchors, VerticalOppositeDir from bottom anchors,
            // HorizontalDirection from left anchors and HorizontalOppositeDir from right anchors.
            switch (m_DRARINIXCalloutPosition)
            {
                // For width 10 and height 6, a top-left anchor moves 3 along VerticalDirection and
                // 5 along HorizontalDirection to reach the center.
                case DRARINIX_CALLOUT_POSITION.CALLOUT_TOP_LEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, m_VerticalDistance / 2.0, VerticalDirection, dCalloutPoint);
                    Vector.FindEndPoint(dCalloutPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dCalloutPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_CENTER_LEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, m_HorizontalDistance / 2.0, HorizontalDirection, dCalloutPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_BOTTOM_LEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, m_VerticalDistance / 2.0, VerticalOppositeDir, dCalloutPoint);
                    Vector.FindEndPoint(dCalloutPoint, m_HorizontalDistance / 2.0, HorizontalDirection, dCalloutPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_TOP_CENTER:
                    Vector.FindEndPoint(m_dCalloutLocation, m_VerticalDistance / 2.0, VerticalDirection, dCalloutPoint);
                    break;

                // The center-center anchor is already the center, so it is seeded again and not
                // moved.
                case DRARINIX_CALLOUT_POSITION.CALLOUT_CENTER_CENTER:
                    CopyPoint(m_dCalloutLocation, ref dCalloutPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_BOTTOM_CENTER:
                    Vector.FindEndPoint(m_dCalloutLocation, m_VerticalDistance / 2.0, VerticalOppositeDir, dCalloutPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_TOP_RIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, m_VerticalDistance / 2.0, VerticalDirection, dCalloutPoint);
                    Vector.FindEndPoint(dCalloutPoint, m_HorizontalDistance / 2.0, HorizontalOppositeDir, dCalloutPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_CENTER_RIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, m_HorizontalDistance / 2.0, HorizontalOppositeDir, dCalloutPoint);
                    break;

                case DRARINIX_CALLOUT_POSITION.CALLOUT_BOTTOM_RIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, m_VerticalDistance / 2.0, VerticalOppositeDir, dCalloutPoint);
                    Vector.FindEndPoint(dCalloutPoint, m_HorizontalDistance / 2.0, HorizontalOppositeDir, dCalloutPoint);
                    break;
            }
            // The returned array is separate from m_dCalloutLocation for every case that calls
            // FindEndPoint.
            return dCalloutPoint;
        }

        #endregion

    }
}
