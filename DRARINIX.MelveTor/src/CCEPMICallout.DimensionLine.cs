/*
 * Draws the graphic parts of a dimension callout with GlUtility: the dimension line or arcs with
 * their arrowheads, arrows given separately, extension lines and extension funnels. Each point is
 * read through an unsafe pointer as three consecutive doubles and passed through
 * MathUtility.TransformPointToViewPlane with the struct's PlaneDetails before it is drawn. Every
 * method that draws uses the struct fields PlaneDetails and CalloutColor, and DrawDimensionLine
 * also reads m_esDimensionType and m_dCalloutLocation. DrawDimensionLine calls DrawDimensionArrow
 * for arrows given separately. DrawDimensionExtensionFunnel hands each side to
 * DrawLeftBottomFunnel or DrawRightTopFunnel, which build the same outline with opposite sideways
 * shifts.
 */
using System;
using System.Collections;

using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;
using UnifiedInterop;

namespace DRARINIX.MelveTor
{
    #region struct CCEPMICallout
    public partial struct CCEPMICallout
    {
        /// <summary>
        /// Draws the callout's dimension line. It reads NoDimensionPoint end points, moves them
        /// into the view plane and treats them as consecutive pairs. Each pair is one straight
        /// segment or, for arc and diametric types, one arc around the center point. Copies of the
        /// first and last points, p and r, are shifted by the funnel settings. When PositionFlag is
        /// 2 they are used to place t, the end of an extra line towards the text. Arrowheads come
        /// either from arrow types passed to the drawing calls or from DrawDimensionArrow.
        /// </summary>
        unsafe void DrawDimensionLine(
        ESCCEDimensionLineInfo drariNixDimensionLineInfo,      // line parameters
        int PositionFlag,                               // 0:text is placed on the dimension line. 1:text is placed above the dimension line. 2:text is placed to the side of the dimension line
        double MainTextWidth,                           // This parameter is used only when PositionFlag is 2. This is the length of a line extension from the end of the dimension line
        double FunnelWidth,                             // This parameter represent Dimension Funnel Width
        int FunnelMode,                                 // This parameter define Dimension Funnel Mode(0:Normal Funnel 1:Reverse Funnel)
        DRARINIX_DIMENSION_FUNNEL_SIDE funnelSide)             // This parameter define Which Side of Funnel (0: None 1:Both 2: Right Top 3: Left Bottom)
        {

            //local variables

            int i = 0;  //loop counter

            // Copy of the first transformed end point. It stays null when DimEndPoints is null,
            // and then the arrow-typed straight drawing below is skipped.
            double[] p = null;  //first point end
            // Copy of the last transformed end point; it is null under the same condition as p.
            double[] r = null;  //second point end
            // All end points after transformation, in input order; the pairs (0,1), (2,3) and so
            // on are the segments or arcs that get drawn.
            ArrayList s = null;  //second point

            // End of the extra line towards the callout text; it is only set when PositionFlag is
            // 2 and end points were read.
            double[] t = null;  // point
            // Filled from PlaneDetails elements 2, 6 and 10 and passed as the last argument of
            // ArcComputePolyLinePoints for arc-type dimensions.
            double[] dLoc = new double[3];

            // gets the rotation vector
            dLoc[0] = PlaneDetails[2];
            dLoc[1] = PlaneDetails[6];
            dLoc[2] = PlaneDetails[10];

            // Polyline points returned by ArcComputePolyLinePoints for one arc and handed to
            // DrawDimensionArc.
            ArrayList aPts = null;  //arraylist to store the intermediate points for dimension arc

            // These keep the enum default unless IsPrefixSufixKnown is exactly 1; only then are
            // the arrow types stored in the info used.
            DRARINIX_ARROW_TYPE PrefixSideArrowType = default(DRARINIX_ARROW_TYPE);
            DRARINIX_ARROW_TYPE SuffixSideArrowType = default(DRARINIX_ARROW_TYPE);

            if (1 == drariNixDimensionLineInfo.IsPrefixSufixKnown)
            {
                PrefixSideArrowType = drariNixDimensionLineInfo.DimLinePreFixSideArrow.ArrowType;
                SuffixSideArrowType = drariNixDimensionLineInfo.DimLineSufFixSideArrow.ArrowType;
            }

            #region "Funnel Calculation"

            // End points are read only when the pointer array is present. s[0] is read right after
            // the loop, so at least one point is required here.
            if (drariNixDimensionLineInfo.DimEndPoints != null)
            {
                p = new double[3];
                r = new double[3];
                s = new ArrayList();

                // NoDimensionPoint alone decides how many entries of DimEndPoints are read.
                for (i = 0; i < drariNixDimensionLineInfo.NoDimensionPoint; i++)
                {
                    double[] ptData = new double[3];
                    // DRARINIXPointData points at three consecutive doubles, read as x, y and z.
                    ptData[0] = *drariNixDimensionLineInfo.DimEndPoints[i].DRARINIXPointData;
                    ptData[1] = *(drariNixDimensionLineInfo.DimEndPoints[i].DRARINIXPointData + 1);
                    ptData[2] = *(drariNixDimensionLineInfo.DimEndPoints[i].DRARINIXPointData + 2);

                    // The same array is passed as input and as ref output, so the point is
                    // converted in place before it is stored in s.
                    MathUtility.TransformPointToViewPlane(PlaneDetails, ptData, ref ptData);
                    s.Add(ptData); //add second point to array list
                    ptData = null;
                }

                // p is a separate array, so the funnel shifts below move p but leave the first
                // entry of s, which is what gets drawn, unchanged.
                p[0] = ((double[])s[0])[0];
                p[1] = ((double[])s[0])[1];
                p[2] = ((double[])s[0])[2];

                // Same copying rule as p: r holds the last point, and shifting r does not change
                // s.
                r[0] = ((double[])s[s.Count - 1])[0];
                r[1] = ((double[])s[s.Count - 1])[1];
                r[2] = ((double[])s[s.Count - 1])[2];

                // A funnel width of zero or less leaves p and r exactly as read.
                if (FunnelWidth > 0.0)
                {
                    double[] vec = new double[3];
                    double[] vec1 = new double[3];
                    // vec is the unit vector FindUnitVector derives from p and r, and vec1 is its
                    // exact opposite, so each end can be pushed one way or the other along the
                    // line.
                    Vector.FindUnitVector(p, r, vec);
                    vec1[0] = -1 * vec[0];
                    vec1[1] = -1 * vec[1];
                    vec1[2] = -1 * vec[2];

                    // Only the first point, the last point or both are moved; a side value with no
                    // case here leaves both untouched.
                    switch (funnelSide)
                    {
                        case DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_LEFT_BOTTOM:
                            {
                                // FunnelMode 0 moves p by FunnelWidth along vec1 and any other
                                // mode moves it along vec, so the two modes push the first point
                                // in opposite directions.
                                if (FunnelMode == 0)
                                {
                                    Vector.FindEndPoint(p, FunnelWidth, vec1, p);//first point
                                }
                                else
                                {
                                    Vector.FindEndPoint(p, FunnelWidth, vec, p);// first point
                                }
                            }
                            break;

                        case DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_RIGHT_TOP:
                            {
                                // For the last point the directions are swapped relative to p.
                                // Mode 0 uses vec and other modes use vec1, so for a given mode
                                // the two ends move in opposite directions along the line.
                                if (FunnelMode == 0)
                                {
                                    Vector.FindEndPoint(r, FunnelWidth, vec, r);// Second Point
                                }
                                else
                                {
                                    Vector.FindEndPoint(r, FunnelWidth, vec1, r);//Second point
                                }
                            }
                            break;

                        case DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_BOTH:
                            {
                                // Both ends move, each with the same direction choice as in its
                                // single-side case.
                                if (FunnelMode == 0)
                                {
                                    Vector.FindEndPoint(r, FunnelWidth, vec, r);// Second Point
                                    Vector.FindEndPoint(p, FunnelWidth, vec1, p);//first point
                                }
                                else
                                {
                                    Vector.FindEndPoint(r, FunnelWidth, vec1, r);//Second point
                                    Vector.FindEndPoint(p, FunnelWidth, vec, p);// first point
                                }
                            }
                            break;
                    }

                    vec = null;
                    vec1 = null;
                }

                // Text placed to the side: t becomes a point on the line through p and r, beyond
                // the end nearer the callout location.
                if (PositionFlag == 2)
                {
                    t = new double[3];
                    double[] oTmp = new double[3];
                    // t starts as a copy of m_dCalloutLocation so both distances below are
                    // measured from the callout.
                    CopyPoint(m_dCalloutLocation, ref t);
                    double dSecDist = Vector.Distance(r, t);
                    double dFirstDist = Vector.Distance(p, t);
                    // Example: p=(0,0,0), r=(10,0,0) and a callout at (12,0,0) give dFirstDist 12
                    // and dSecDist 2. This branch then moves from r by 2 plus MainTextWidth along
                    // oTmp; with MainTextWidth 3 and oTmp along +x, t is (15,0,0).
                    if (dFirstDist > dSecDist)
                    {
                        Vector.FindUnitVector(p, r, oTmp);
                        Vector.FindEndPoint(r, dSecDist + MainTextWidth, oTmp, t);
                    }
                    else
                    {
                        // Callout nearer p, or equally far: t goes dFirstDist from p along oTmp
                        // and MainTextWidth is not added. With the same p and r, a callout at
                        // (-4,0,0) gives t=(-4,0,0) if oTmp points along -x.
                        Vector.FindUnitVector(r, p, oTmp);
                        Vector.FindEndPoint(p, dFirstDist, oTmp, t);
                    }
                    oTmp = null;
                }

            }
            #endregion


            // Center for the arc calls; it stays null when DimCenterPoint holds no points and is
            // then passed to them as null.
            double[] center = null;//center point
            if (drariNixDimensionLineInfo.DimCenterPoint.DRARINIXNoPoints > 0)
            {
                center = new double[3];
                // Read the same way as the end points, from three consecutive doubles, then
                // converted in place.
                center[0] = *(drariNixDimensionLineInfo.DimCenterPoint.DRARINIXPointData);
                center[1] = *(drariNixDimensionLineInfo.DimCenterPoint.DRARINIXPointData + 1);
                center[2] = *(drariNixDimensionLineInfo.DimCenterPoint.DRARINIXPointData + 2);

                //convert the center to world coordinates
                MathUtility.TransformPointToViewPlane(PlaneDetails, center, ref center);
            }


            // m_esDimensionType is a struct field, not a parameter; a dimension type with no case
            // below draws nothing in this method.
            switch (m_esDimensionType)
            {
                // These are all the standard dimensions

                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_LINEAR_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_LINEAR_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_ANGULAR_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_ANGULAR_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_ARC_ANGLE_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_RADIAL_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_RADIAL_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_ORDINAL_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_ORDINAL_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_NOTE_NOLDR_NOEXTN_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_NOTE_NOLDR_NOEXTN_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_NOTE_WITHLDR_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_NOTE_WITHLDR_NOEXTN_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_NOTE_WITHLDR_NOEXTN_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_NOTE_WITHLDR_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_FEATURE_CONTROL_FRAME_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_FEATURE_CONTROL_FRAME_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_FRAME:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_USERPARAMETRIC_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_USERPARAMETRIC_OUTSIDE:

                    // IF the prefix & sufixside arrows are known, draw the lines with them
                    if ((1 == drariNixDimensionLineInfo.IsPrefixSufixKnown) && (p != null) && (r != null) && (s.Count >= 2))
                    {
                        //loop through all the second points
                        for (i = 0; i < s.Count / 2; i++)
                        {
                            // Arrow types go only on the outer ends of the chain. The first pair
                            // gets the prefix arrow and the last pair the suffix arrow. With six
                            // points there are three segments: segment 0 has the prefix, segment 2
                            // the suffix and segment 1 neither. The loop runs s.Count / 2 times,
                            // so an odd trailing point is not drawn. This path needs
                            // IsPrefixSufixKnown of 1, both p and r, and at least two points.
                            int PreSideArrowType = 0;
                            if (0 == i)
                            {
                                PreSideArrowType = (int)PrefixSideArrowType;
                            }

                            int SufSideArrowType = 0;
                            if (i == ((s.Count / 2) - 1))
                            {
                                SufSideArrowType = (int)SuffixSideArrowType;
                            }

                            double[] p1 = new double[3];
                            double[] p2 = new double[3];

                            // s[2i] and s[2i+1] are the two ends of segment i.
                            CopyPoint((double[])s[i * 2], ref p1);
                            CopyPoint((double[])s[(i * 2) + 1], ref p2);

                            if ((1 == drariNixDimensionLineInfo.IsPrefixSufixKnown))
                                GlUtility.Draw3DLine(p1, PreSideArrowType, p2, SufSideArrowType, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                            else
                                GlUtility.Draw3DLine(p1, 0, p2, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });

                            if (2 == PositionFlag)
                            {
                                // With PositionFlag 2, each segment also gets a plain line from
                                // its second point to t.
                                GlUtility.Draw3DLine(p2, 0, t, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                            }

                            p1 = null;
                            p2 = null;
                        }
                    }
                    else // otherwise draw plain lines
                    {
                        // Reached whenever the condition above fails; when s is null no segment is
                        // drawn. Points are taken two at a time, so the list is expected to hold
                        // an even count.
                        if (null != s)
                        {
                            for (i = 0; i < s.Count; i += 2)
                            {
                                double[] p1 = new double[3];
                                double[] p2 = new double[3];
                                p1[0] = ((double[])s[i])[0];
                                p1[1] = ((double[])s[i])[1];
                                p1[2] = ((double[])s[i])[2];

                                p2[0] = ((double[])s[i + 1])[0];
                                p2[1] = ((double[])s[i + 1])[1];
                                p2[2] = ((double[])s[i + 1])[2];

                                // Plain segments carry no arrowhead (type 0), and PositionFlag has
                                // no effect on this path.
                                GlUtility.Draw3DLine(p1, 0, p2, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });

                                p1 = null;
                                p2 = null;
                            }
                        }
                        //Draw only when it's the default Dimension )
                        if (!(0 != drariNixDimensionLineInfo.IsPrefixSufixKnown))
                        {
                            // Arrows given separately are drawn only when IsPrefixSufixKnown is 0,
                            // each only if its location pointer is set. A value other than 0 or 1
                            // draws neither the arrow types nor these arrows.
                            if (drariNixDimensionLineInfo.DimLinePreFixSideArrow.location.DRARINIXPointData != null)
                                DrawDimensionArrow(drariNixDimensionLineInfo.DimLinePreFixSideArrow);

                            if (drariNixDimensionLineInfo.DimLineSufFixSideArrow.location.DRARINIXPointData != null)
                                DrawDimensionArrow(drariNixDimensionLineInfo.DimLineSufFixSideArrow);
                        }
                    }
                    break;

                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_ARC_ANGLE_OUTSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_DIAMETRIC_INSIDE:
                case DRARINIX_DIMENSION_TYPE.DRARINIX_DIMENSION_DIAMETRIC_OUTSIDE:

                    // Arc-type dimensions: each pair of points is joined by an arc around center
                    // instead of a straight segment.
                    if (null != s)
                    {
                        for (i = 0; i < s.Count; i += 2)
                        {
                            double[] p1 = new double[3];
                            double[] p2 = new double[3];
                            p1[0] = ((double[])s[i])[0];
                            p1[1] = ((double[])s[i])[1];
                            p1[2] = ((double[])s[i])[2];

                            p2[0] = ((double[])s[i + 1])[0];
                            p2[1] = ((double[])s[i + 1])[1];
                            p2[2] = ((double[])s[i + 1])[2];


                            aPts = new ArrayList();

                            // ArcComputePolyLinePoints gets the center, both ends and the dLoc
                            // axis and returns the points the arc is drawn through.
                            aPts = MathUtility.ArcComputePolyLinePoints(center, p1, p2, dLoc);

                            // Here i steps through s by two, so 0 == i selects only the first pair
                            // for the prefix arrow.
                            if (1 == drariNixDimensionLineInfo.IsPrefixSufixKnown)
                            {
                                int PreSideArrowType = 0;
                                if (0 == i)
                                {
                                    PreSideArrowType = (int)PrefixSideArrowType;
                                }

                                int SufSideArrowType = 0;

                                if (i == ((s.Count / 2) - 1))
                                {
                                    SufSideArrowType = (int)SuffixSideArrowType;
                                }

                                GlUtility.DrawDimensionArc(center, p1, PreSideArrowType, p2, SufSideArrowType, aPts,
                                                 new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                            }
                            else
                            {
                                // Without known arrow types the arc is drawn with type 0 at both
                                // ends.
                                GlUtility.DrawDimensionArc(center, p1, 0, p2, 0, aPts,
                                                 new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                            }

                            p1 = null;
                            p2 = null;

                            // aPts is cleared and dropped after each arc, so each pair works with
                            // the list computed for it.
                            if (null != aPts && aPts.Count > 0)
                            {
                                aPts.Clear();
                                aPts = null;
                            }

                        }
                    }

                    //Draw only when it's the default Dimension )
                    if (!(0 != drariNixDimensionLineInfo.IsPrefixSufixKnown))
                    {
                        // Same rule as the straight case: arrows given separately only when
                        // IsPrefixSufixKnown is 0 and their location pointer is set. They are
                        // drawn after all arcs.
                        if (drariNixDimensionLineInfo.DimLinePreFixSideArrow.location.DRARINIXPointData != null)
                            DrawDimensionArrow(drariNixDimensionLineInfo.DimLinePreFixSideArrow);

                        if (drariNixDimensionLineInfo.DimLineSufFixSideArrow.location.DRARINIXPointData != null)
                            DrawDimensionArrow(drariNixDimensionLineInfo.DimLineSufFixSideArrow);
                    }

                    break;
            }

            // Clearing s and nulling the locals only drops references held by this call.
            if (null != s)
            {
                s.Clear();
                s = null;
            }
            if (null != p && null != r)
            {
                p = null;
                r = null;
            }
            if (null != t)
            {
                t = null;
            }
            center = null;
            dLoc = null;

        }//endof DrawDimensionLine

        /// <summary>
        /// Draws a dimension arrow. The height and the included angle of the
        /// arrow are taken from the arrow details. The location on which the arrow
        /// is to be draw is the apex of the arrow
        /// </summary>
        /// <param name="cDRARINIXArrowDetail">ESCCEArrowDetails</param>
        unsafe void DrawDimensionArrow(
        ESCCEArrowDetails cDRARINIXArrowDetail)  // arrow details

        {

            // local variables
            double[] loc = new double[3];				//arrow location
            double[] btmLeft = new double[3];		//bottom left of the arrow
            double[] btmRight = new double[3];		//bottom right of the arrow

            // Filled from PlaneDetails by ConvertOneDimToTwoDim. Below, its rows 0 to 2 take a
            // local offset (x, y, z) to x*row0 + y*row1 + z*row2 in the view plane.
            double[,] rotMat = new double[4, 4];	//the rotation matrix
            double[] oTempPt = null;		    //holds the intermediate local coordinate which is used to 
            double[] oTempPt_1 = null;		    //holds the intermediate local coordinate which is used to 

            // get the rotation matrix 

            double height = cDRARINIXArrowDetail.Height;  //height of the triangle
            double angle = cDRARINIXArrowDetail.Angle;    //angle of the arrow
            // Half the included angle, measured from the arrow axis to each side. Angles are in
            // radians because they go straight into Math.Cos and Math.Sin.
            double incAngle = cDRARINIXArrowDetail.IncludedAngle / 2.0;
            // Passed by ref to DrawArrowTypes; this method does not read its contents afterwards.
            double[] vecX = new double[3]; //use to hold the results of a cross product


            GlUtility.ConvertOneDimToTwoDim(PlaneDetails, ref rotMat);

            // get the location 
            loc[0] = *cDRARINIXArrowDetail.location.DRARINIXPointData;
            loc[1] = *(cDRARINIXArrowDetail.location.DRARINIXPointData + 1);
            loc[2] = *(cDRARINIXArrowDetail.location.DRARINIXPointData + 2);

            // convert the arrow location to world points
            MathUtility.TransformPointToViewPlane(PlaneDetails, loc, ref loc);

            // Each base corner lies in direction angle minus or plus incAngle, at distance height
            // / cos(incAngle). Its component along the axis is then exactly height, and the base
            // reaches height * tan(incAngle) to each side. Example: height 2 and an included angle
            // of 60° give incAngle 30°, distance about 2.309 and half-width about 1.155.
            oTempPt = new double[3];
            oTempPt[0] = height * Math.Cos(angle - incAngle) / Math.Cos(incAngle);
            oTempPt[1] = height * Math.Sin(angle - incAngle) / Math.Cos(incAngle);
            // Corners are built at local z = 0, then mapped by rotMat and translated to the apex
            // loc.
            oTempPt[2] = 0.0f;

            // get the bottom left dimension arrow point
            btmLeft[0] = rotMat[0, 0] * oTempPt[0] + rotMat[1, 0] * oTempPt[1] + rotMat[2, 0] * oTempPt[2] + loc[0];
            // Each coordinate combines the local offset with one column of rotMat and adds the
            // matching coordinate of loc.
            btmLeft[1] = rotMat[0, 1] * oTempPt[0] + rotMat[1, 1] * oTempPt[1] + rotMat[2, 1] * oTempPt[2] + loc[1];
            btmLeft[2] = rotMat[0, 2] * oTempPt[0] + rotMat[1, 2] * oTempPt[1] + rotMat[2, 2] * oTempPt[2] + loc[2];

            oTempPt = null;

            oTempPt_1 = new double[3];

            // Same construction with angle plus incAngle, giving the corner on the other side of
            // the axis.
            oTempPt_1[0] = height * Math.Cos(angle + incAngle) / Math.Cos(incAngle);
            oTempPt_1[1] = height * Math.Sin(angle + incAngle) / Math.Cos(incAngle);
            oTempPt_1[2] = 0.0f;

            // get the bottom right dimension arrow point
            btmRight[0] = rotMat[0, 0] * oTempPt_1[0] + rotMat[1, 0] * oTempPt_1[1] + rotMat[2, 0] * oTempPt_1[2] + loc[0];
            btmRight[1] = rotMat[0, 1] * oTempPt_1[0] + rotMat[1, 1] * oTempPt_1[1] + rotMat[2, 1] * oTempPt_1[2] + loc[1];
            btmRight[2] = rotMat[0, 2] * oTempPt_1[0] + rotMat[1, 2] * oTempPt_1[1] + rotMat[2, 2] * oTempPt_1[2] + loc[2];

            oTempPt_1 = null;

            DRARINIX_ARROW_TYPE ArrowType = cDRARINIXArrowDetail.ArrowType;
            // The arrow type is passed as an int together with the apex and both base corners.
            GlUtility.DrawArrowTypes(
                (int)ArrowType, loc, btmLeft, btmRight, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 }, ref vecX);



            vecX = null;
            loc = null;
            btmLeft = null;
            btmRight = null;
        } // endof DrawDimensionArrow


        #region DimensionExtensionLine
        /// <summary>
        /// This is to Draw Dimension Extension Line
        /// </summary>
        /// <param name="drarinixExtensionLine"></param>
        unsafe void DrawDimensionExtensionLine(
            ESCCEExtensionLine drarinixExtensionLine, DRARINIX_DIMENSION_FUNNEL_SIDE funnelSide)
        {

            // Nothing is drawn unless IsVisible is exactly 1.
            if (drarinixExtensionLine.IsVisible == 1)
            {
                // With the funnel on both sides this method draws no segment; any other side value
                // draws the whole extension line.
                if (funnelSide != DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_BOTH)
                {
                    int i = drarinixExtensionLine.NoExtLinePoint;
                    // Segments join points j and j+1, so n points give n-1 segments and fewer than
                    // two points draw nothing.
                    for (int j = 0; j < i - 1; j++)
                    {
                        double[] p1 = new double[3];
                        double[] p2 = new double[3];

                        p1[0] = *drarinixExtensionLine.ExtLinePoints[j].DRARINIXPointData;
                        p1[1] = *(drarinixExtensionLine.ExtLinePoints[j].DRARINIXPointData + 1);
                        p1[2] = *(drarinixExtensionLine.ExtLinePoints[j].DRARINIXPointData + 2);
                        //convert the points to viewable coordinates
                        MathUtility.TransformPointToViewPlane(PlaneDetails, p1, ref p1);

                        p2[0] = *drarinixExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData;
                        p2[1] = *(drarinixExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData + 1);
                        p2[2] = *(drarinixExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData + 2);

                        //convert the points to world coordinates
                        MathUtility.TransformPointToViewPlane(PlaneDetails, p2, ref p2);

                        // Plain extension segment with no arrowheads at either end.
                        GlUtility.Draw3DLine(p1, 0, p2, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });

                        p2 = null;
                        p1 = null;
                    }// for loop for No of points
                }
            }// is visible
        }// endof function DrawDimensionExtensionLine


        #endregion DimensionExtensionLine

        /// <summary>
        /// Chooses which extension line gets a funnel: left-bottom uses firstExtensionLine,
        /// right-top uses secondExtensionLine and both uses both. Nothing is drawn unless HasFunnel
        /// is exactly 1, and a side value with no case draws nothing.
        /// </summary>
        void DrawDimensionExtensionFunnel(ESCCEExtensionFunnel drariNixExtensionFunnel, ESCCEExtensionLine firstExtensionLine, ESCCEExtensionLine secondExtensionLine)
        {
            if (1 == drariNixExtensionFunnel.HasFunnel)
            {
                switch (drariNixExtensionFunnel.drarinixDimExtFunnelSide)
                {
                    case DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_LEFT_BOTTOM:
                        DrawLeftBottomFunnel(drariNixExtensionFunnel, firstExtensionLine);
                        break;
                    case DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_RIGHT_TOP:
                        DrawRightTopFunnel(drariNixExtensionFunnel, secondExtensionLine);
                        break;
                    case DRARINIX_DIMENSION_FUNNEL_SIDE.DRARINIX_DIMENSION_FUNNEL_SIDE_BOTH:
                        DrawLeftBottomFunnel(drariNixExtensionFunnel, firstExtensionLine);
                        DrawRightTopFunnel(drariNixExtensionFunnel, secondExtensionLine);
                        break;
                }
            }
        }

        /// <summary>
        /// For each segment of the second extension line, draws three lines. The first is a copy of
        /// the segment shifted sideways by the funnel width. The second runs from the shifted far
        /// end to a shifted point dInCusWidth back from oHeightPt. The third runs from there to
        /// oHeightPt on the unshifted line. Mode decides which side the shift goes to.
        /// </summary>
        unsafe void DrawRightTopFunnel(ESCCEExtensionFunnel drariNixExtensionFunnel, ESCCEExtensionLine secondExtensionLine)
        {

            int i = secondExtensionLine.NoExtLinePoint;
            double[] vec = new double[3];
            // Same PlaneDetails elements 2, 6 and 10 as dLoc in DrawDimensionLine; crossed with
            // the segment direction below to get the sideways direction.
            vec[0] = PlaneDetails[2];
            vec[1] = PlaneDetails[6];
            vec[2] = PlaneDetails[10];

            // One funnel outline per segment; fewer than two points draw nothing.
            for (int j = 0; j < i - 1; j++)
            {
                double[] p1 = new double[3];
                double[] p2 = new double[3];

                p1[0] = *(secondExtensionLine.ExtLinePoints[j].DRARINIXPointData);
                p1[1] = *(secondExtensionLine.ExtLinePoints[j].DRARINIXPointData + 1);
                p1[2] = *(secondExtensionLine.ExtLinePoints[j].DRARINIXPointData + 2);
                //convert the points to viewable coordinates
                MathUtility.TransformPointToViewPlane(PlaneDetails, p1, ref p1);

                p2[0] = *secondExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData;
                p2[1] = *(secondExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData + 1);
                p2[2] = *(secondExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData + 2);

                //convert the points to world coordinates
                MathUtility.TransformPointToViewPlane(PlaneDetails, p2, ref p2);
                double[] oUnitVector = new double[3];
                double[] oCrossVec = new double[3];
                double[] oCrossVec1 = new double[3];
                double[] oHeightPt = new double[3];
                double[] oTempPt = new double[3];
                double[] dlin_vec = new double[3];
                double[] vec1 = new double[3];

                // oUnitVector is the unit vector derived from p2 and p1, and vec1 is its opposite.
                // oHeightPt lies drarinixExtFunnelHeight from p1 along oUnitVector.
                Vector.FindUnitVector(p2, p1, oUnitVector);
                vec1[0] = oUnitVector[0] * -1;
                vec1[1] = oUnitVector[1] * -1;
                vec1[2] = oUnitVector[2] * -1;

                Vector.FindEndPoint(p1, drariNixExtensionFunnel.drarinixExtFunnelHeight, oUnitVector, oHeightPt);

                // Example: width 1 and angle π/3 give cos 0.5 and dInCusWidth 2; the length grows
                // without bound as the angle nears a right angle.
                double dInCusWidth = drariNixExtensionFunnel.drarinixExtFunnelWidth / Math.Cos(drariNixExtensionFunnel.drarinixExtFunnelAngle);

                Vector.FindEndPoint(oHeightPt, dInCusWidth, vec1, oTempPt);
                // The cross product with vec gives a direction perpendicular to both the segment
                // and vec; oCrossVec1 is its reverse.
                oCrossVec = Vector.Cross(oUnitVector, vec);
                oCrossVec1[0] = oCrossVec[0] * -1;
                oCrossVec1[1] = oCrossVec[1] * -1;
                oCrossVec1[2] = oCrossVec[2] * -1;
                // Mode 0 shifts along oCrossVec and other modes along oCrossVec1;
                // DrawLeftBottomFunnel uses the opposite pairing.
                if (drariNixExtensionFunnel.drarinixExtFunnelMode == 0)
                {
                    Vector.FindEndPoint(p1, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec, dlin_vec);
                    // p2 is overwritten with its shifted position, so the drawing calls below use
                    // the shifted p2.
                    Vector.FindEndPoint(p2, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec, p2);
                    Vector.FindEndPoint(oTempPt, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec, oTempPt);

                }
                else
                {
                    Vector.FindEndPoint(p1, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec1, dlin_vec);
                    Vector.FindEndPoint(p2, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec1, p2);
                    Vector.FindEndPoint(oTempPt, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec1, oTempPt);
                }

                // oHeightPt is never shifted, so the last of these three lines joins the shifted
                // outline back to the original line.
                GlUtility.Draw3DLine(dlin_vec, 0, p2, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                GlUtility.Draw3DLine(p2, 0, oTempPt, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                GlUtility.Draw3DLine(oTempPt, 0, oHeightPt, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });

                vec1 = null;
                oTempPt = null;
                dlin_vec = null;
                oCrossVec1 = null;
                oUnitVector = null;
                oHeightPt = null;
                p2 = null;
                p1 = null;
                oCrossVec = null;
            }
            vec = null;
        } // endof DrawRightTopFunnel

        /// <summary>
        /// Same construction as DrawRightTopFunnel, applied to the first extension line, with the
        /// sideways shift reversed for each mode.
        /// </summary>
        unsafe void DrawLeftBottomFunnel(ESCCEExtensionFunnel drariNixExtensionFunnel, ESCCEExtensionLine firstExtensionLine)
        {

            int i = firstExtensionLine.NoExtLinePoint;
            double[] vec = new double[3];
            vec[0] = PlaneDetails[2];
            vec[1] = PlaneDetails[6];
            vec[2] = PlaneDetails[10];

            for (int j = 0; j < i - 1; j++)
            {
                double[] p1 = new double[3];
                double[] p2 = new double[3];

                p1[0] = *(firstExtensionLine.ExtLinePoints[j].DRARINIXPointData);
                p1[1] = *(firstExtensionLine.ExtLinePoints[j].DRARINIXPointData + 1);
                p1[2] = *(firstExtensionLine.ExtLinePoints[j].DRARINIXPointData + 2);
                //convert the points to viewable coordinates
                MathUtility.TransformPointToViewPlane(PlaneDetails, p1, ref p1);

                p2[0] = *firstExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData;
                p2[1] = *(firstExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData + 1);
                p2[2] = *(firstExtensionLine.ExtLinePoints[j + 1].DRARINIXPointData + 2);

                //convert the points to world coordinates
                MathUtility.TransformPointToViewPlane(PlaneDetails, p2, ref p2);
                double[] oUnitVector = new double[3];
                double[] oCrossVec = new double[3];
                double[] oCrossVec1 = new double[3];
                double[] oHeightPt = new double[3];
                double[] oTempPt = new double[3];
                double[] dlin_vec = new double[3];
                double[] vec1 = new double[3];

                Vector.FindUnitVector(p2, p1, oUnitVector);
                vec1[0] = oUnitVector[0] * -1;
                vec1[1] = oUnitVector[1] * -1;
                vec1[2] = oUnitVector[2] * -1;

                Vector.FindEndPoint(p1, drariNixExtensionFunnel.drarinixExtFunnelHeight, oUnitVector, oHeightPt);

                double dInCusWidth = drariNixExtensionFunnel.drarinixExtFunnelWidth / Math.Cos(drariNixExtensionFunnel.drarinixExtFunnelAngle);

                Vector.FindEndPoint(oHeightPt, dInCusWidth, vec1, oTempPt);
                oCrossVec = Vector.Cross(oUnitVector, vec);
                oCrossVec1[0] = oCrossVec[0] * -1;
                oCrossVec1[1] = oCrossVec[1] * -1;
                oCrossVec1[2] = oCrossVec[2] * -1;
                // Mode 0 shifts along oCrossVec1 and other modes along oCrossVec, the reverse of
                // DrawRightTopFunnel's choice for the same mode.
                if (drariNixExtensionFunnel.drarinixExtFunnelMode == 0)
                {
                    Vector.FindEndPoint(p1, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec1, dlin_vec);
                    // As in DrawRightTopFunnel, p2 is replaced by its shifted position before
                    // drawing.
                    Vector.FindEndPoint(p2, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec1, p2);
                    Vector.FindEndPoint(oTempPt, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec1, oTempPt);
                }
                else
                {
                    Vector.FindEndPoint(p1, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec, dlin_vec);
                    Vector.FindEndPoint(p2, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec, p2);
                    Vector.FindEndPoint(oTempPt, drariNixExtensionFunnel.drarinixExtFunnelWidth, oCrossVec, oTempPt);
                }

                // The three lines join the shifted segment, the shifted point dInCusWidth back
                // from oHeightPt, and the unshifted oHeightPt.
                GlUtility.Draw3DLine(dlin_vec, 0, p2, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                GlUtility.Draw3DLine(p2, 0, oTempPt, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });
                GlUtility.Draw3DLine(oTempPt, 0, oHeightPt, 0, PlaneDetails, new float[] { (float)CalloutColor.Red, (float)CalloutColor.Green, (float)CalloutColor.Blue, 1 });

                vec1 = null;
                oTempPt = null;
                dlin_vec = null;
                oCrossVec1 = null;
                oUnitVector = null;
                oHeightPt = null;
                p2 = null;
                p1 = null;
                oCrossVec = null;
            }


            vec = null;
        } // endof DrawLeftBottomFunnel
    }
    #endregion
}
