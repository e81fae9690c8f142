/*
 * Builds the outline of a callout box in 3D and draws it through GlUtility line and arc calls.
 * Callers give the struct an anchor point, a flat plane array, a horizontal text direction, a
 * width, a height and a callout type. SetPlaneDetails must run before SetTextDirection, which
 * takes the cross product of the horizontal direction with a vector read from the plane array to
 * get the vertical direction, and stores negated copies of both directions. DrawCallout recomputes
 * the four corners from the anchor and the chosen position, and the circular and flagged helpers
 * build their points from those corners and directions. Because this is a struct, a copy shares
 * the original's point arrays but has its own scalar fields.
 */
using System;
using System.Collections;
using DRARINIX.MathUtil;
using UnifiedInterop;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;


namespace DRARINIX.MelveTor
{
    public partial struct CCEPMICallout
    {
        /// <summary>
        /// Corner points of the box, each a three-element array. Both corner calculations replace
        /// all four with newly allocated arrays on every run.
        /// </summary>
        double[] LeftBottom;
        double[] LeftTop; 
        double[] RightBottom;
        double[] RightTop;

        //Plane Details
        double[] PlaneDetails;

        //Direction of Square to the left
        double[] HorizontalDirection;
        /// <summary>
        /// Negated copies of HorizontalDirection and VerticalDirection, refreshed together by
        /// SetTextDirection. The corner calculations step backwards along them from the anchor.
        /// </summary>
        double[] HorizontalOppositeDir;
        /// <summary>
        /// Replaced in SetTextDirection by the cross product of HorizontalDirection with elements
        /// 2, 6 and 10 of PlaneDetails, so it lies perpendicular to the horizontal direction.
        /// </summary>
        double[] VerticalDirection;
        double[] VerticalOppositeDir;

        /// <summary>
        /// The box is placed against this anchor point. Whether it ends up as a corner, an edge
        /// midpoint or the centre depends on the position given to SetCalloutLocation.
        /// </summary>
        double[] m_dCalloutLocation;

        /// <summary>
        /// Box width and height, read by the corner calculation and by flag drawing. For linear and
        /// radius subtypes, the Add methods keep the largest width offered and sum the heights.
        /// </summary>
        double m_HorizontalDistance;
        double m_VerticalDistance;

        bool IsBoxTop2Bottom;
        /// <summary>
        /// SetCalloutColor writes only its Red, Green and Blue members.
        /// </summary>
        DRARINIXColor CalloutColor;

        /// <summary>
        /// NONE makes DrawCallout return without drawing and skips the GL3DSpacing shift of the
        /// box.
        /// </summary>
        DRARINIX_CALLOUT_TYPE m_DRARINIXCalloutType;
        DRARINIX_CALLOUT_POSITION m_DRARINIXCalloutPosition;
        /// <summary>
        /// SetPMIDataSubType resets this to NONE.
        /// </summary>
        DRARINIX_TAIL_TYPE m_DRARINIXCalloutTailType;

        // Text Properties
        ArrayList[] m_sUpperText;
        /// <summary>
        /// Holds one ArrayList per text line, each containing ESUSERSTRING values. The outer array
        /// stays null until SetNoUpperTextLines or SetNoLowerTextLines sizes it, which happens
        /// once.
        /// </summary>
        ArrayList[] m_sLowerText;

        /// <summary>
        /// Decides whether the Add displacement methods have any effect, and whether angular
        /// dimensions undo the leftward spacing shift.
        /// </summary>
        ESDATASUBTYPE m_esDataSubType;
        public bool IsScreenNormal
        {
            // Write-only; the value is stored in m_IsViewNormal.
            set { m_IsViewNormal = value; }
        }
        DRARINIX_DIMENSION_TYPE m_esDimensionType;
        double m_drarinixDimensionMainTextWidth;
        DRARINIX_PMI_STANDARD m_DRARINIX_PMISTANDARD;
        IEsFont m_esDispFont;
        bool m_IsViewNormal;
        public void SetDisplayFontHandle(IEsFont dispEsFont)
        {
            // Only the interface reference is kept.
            m_esDispFont = dispEsFont;
        }
        public DRARINIX_PMI_STANDARD CALLOUTPMISTANDARD
        {
            set { this.m_DRARINIX_PMISTANDARD = value; }
        }        
        /// <summary>
        /// Method to get Callout Corner Points
        /// </summary>
        /// <returns></returns>
        public ArrayList GetCallOutCornerPoints()
        {
            // The order runs around the box: LeftTop, LeftBottom, RightBottom, RightTop. Entries
            // are the current corner arrays themselves, or null before any corner calculation. A
            // later recalculation allocates new arrays, which a list taken earlier will not see.
            ArrayList calloutPoints = new ArrayList();
            calloutPoints.Add(LeftTop);
            calloutPoints.Add(LeftBottom);
            calloutPoints.Add(RightBottom);
            calloutPoints.Add(RightTop);
            return calloutPoints;
        }
        /// <summary>
        /// Method to set PMI Data Sub Type
        /// </summary>
        /// <param name="esDataSubType"></param>
        public void SetPMIDataSubType(ESDATASUBTYPE esDataSubType)
        {
            // Setting the subtype also resets the tail type to NONE. SetCalloutTailType must
            // therefore be called after this method for its value to survive.
            this.m_esDataSubType = esDataSubType;
            this.m_DRARINIXCalloutTailType = DRARINIX_TAIL_TYPE.DRARINIX_TAIL_TYPE_NONE;
        }

        /// <summary>
        /// Method to set Callout Color.
        /// </summary>
        /// <param name="color"></param>
        public void SetCalloutColor(DRARINIXColor color)
        {
            // Members are copied one by one into the stored colour; any other member keeps its
            // previous value.
            CalloutColor.Red = color.Red;
            CalloutColor.Blue = color.Blue;
            CalloutColor.Green = color.Green;
        }
        /// <summary>
        /// Method to set Callout Tail Type.
        /// </summary>
        /// <param name="drarinixTailType"></param>
        public void SetCalloutTailType(DRARINIX_TAIL_TYPE drarinixTailType)
        {
            this.m_DRARINIXCalloutTailType = drarinixTailType;
        }

        /// <summary>
        /// Method to set Number of Lines of Upper Text
        /// </summary>
        /// <param name="noLines"></param>
        internal void SetNoUpperTextLines(int noLines)
        {
            // Allocates only on the first call, and later calls with another count are ignored.
            // The first count therefore fixes the valid line numbers at 0 to noLines - 1.
            if (m_sUpperText == null) { m_sUpperText = new ArrayList[noLines]; }
        }

        /// <summary>
        /// Method to set Number of Lines of Lower Text
        /// </summary>
        /// <param name="noLines"></param>
        internal void SetNoLowerTextLines(int noLines)
        {
            // Same first-call-only sizing as for the upper text.
            if (m_sLowerText == null) { m_sLowerText = new ArrayList[noLines]; }
        }

        /// <summary>
        /// Method to set Upper Text Data
        /// </summary>
        /// <param name="LineNo"></param>
        /// <param name="upperText"></param>
        public unsafe void SetUpperText(int LineNo, USERSTRING upperText)
        {
            // Text is dropped silently until SetNoUpperTextLines has sized the array. A LineNo
            // outside that size throws IndexOutOfRangeException.
            if (m_sUpperText == null) { return; }

            if (m_sUpperText[LineNo] == null) { m_sUpperText[LineNo] = new ArrayList(); }
            m_sUpperText[LineNo].Add(new ESUSERSTRING(upperText.Length, upperText.StringData));
        }
        /// <summary>
        /// Method to set Lower Text Data
        /// </summary>
        /// <param name="LineNo"></param>
        /// <param name="lowerText"></param>
        public unsafe void SetLowerText(int LineNo, USERSTRING lowerText)
        {
            // Same rules as SetUpperText: input is ignored until SetNoLowerTextLines sizes the
            // array, line numbers are bounded by that count, and each call appends one entry.
            if (m_sLowerText == null) { return; }

            if (m_sLowerText[LineNo] == null) { m_sLowerText[LineNo] = new ArrayList(); }
            m_sLowerText[LineNo].Add(new ESUSERSTRING(lowerText.Length, lowerText.StringData));
        }

        /// <summary>
        /// Calculates Callout Corner Points based on Roughness
        /// This Funtion will be used only for Roughness Callout
        /// </summary>
        /// <param name="CalloutPosition"></param>
        private void CalculateCalloutCornerPointsForRoughness(DRARINIX_CALLOUT_POSITION CalloutPosition, double leftSideDist, double totalleftSideDist, double totalVerticalDist)
        {
            // Unlike CalculateCalloutCornerPoints, this variant takes its distances as arguments,
            // does not check the direction arrays or the anchor for null, and applies no spacing
            // shift.
            LeftBottom = new double[3];
            LeftTop = new double[3];
            RightBottom = new double[3];
            RightTop = new double[3];
            // Only LeftTop is placed here, by stepping back from the anchor against the
            // directions. LEFT cases step by leftSideDist while RIGHT cases step by the full
            // totalleftSideDist. A position with no case here, such as BOTTOMCENTRE, leaves
            // LeftTop at the zero vector it was created with.
            switch (CalloutPosition)
            {
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOP:
                    CopyPoint(m_dCalloutLocation, ref LeftTop);                    
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_CENTER:
                    Vector.FindEndPoint(m_dCalloutLocation, totalVerticalDist / 2, VerticalOppositeDir, LeftTop);                    
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOM:
                    Vector.FindEndPoint(m_dCalloutLocation, totalVerticalDist, VerticalOppositeDir, LeftTop);                    
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_LEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, leftSideDist, HorizontalOppositeDir, LeftTop);                    
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOPLEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, leftSideDist, HorizontalOppositeDir, LeftTop);
                    // The same array is passed as start and result, so the second step continues
                    // from the point the first step produced.
                    Vector.FindEndPoint(LeftTop, totalVerticalDist / 2, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOMLEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, leftSideDist, HorizontalOppositeDir, LeftTop);
                    Vector.FindEndPoint(LeftTop, totalVerticalDist, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_RIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, totalleftSideDist, HorizontalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOPRIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, totalleftSideDist, HorizontalOppositeDir, LeftTop);
                    Vector.FindEndPoint(LeftTop, totalVerticalDist / 2, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOMRIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, totalleftSideDist, HorizontalOppositeDir, LeftTop);
                    Vector.FindEndPoint(LeftTop, totalVerticalDist, VerticalOppositeDir, LeftTop);
                    break;
            }            
            // The remaining corners follow from LeftTop: down by totalVerticalDist to LeftBottom,
            // then across by totalleftSideDist for the two right corners.
            Vector.FindEndPoint(LeftTop, totalVerticalDist, VerticalDirection, LeftBottom);
            Vector.FindEndPoint(LeftTop, totalleftSideDist, HorizontalDirection, RightTop);
            Vector.FindEndPoint(LeftBottom, totalleftSideDist, HorizontalDirection, RightBottom);
        }

        /// <summary>
        /// Calculates Callout Corner Points.
        /// </summary>
        /// <param name="CalloutPosition"></param>
        private void CalculateCalloutCornerPoints(DRARINIX_CALLOUT_POSITION CalloutPosition)
        {
            // Without both directions and an anchor, the method returns before touching the
            // corners, so the previous corner arrays, or null, stay in place.
            if (HorizontalDirection == null || VerticalDirection == null || m_dCalloutLocation == null)
            {
                return;
            }
            LeftBottom = new double[3];
            LeftTop = new double[3];
            RightBottom = new double[3];
            RightTop = new double[3];
            // Worked example for TOPLEFT with width 20 and height 8. LeftTop is the anchor moved
            // 10 against HorizontalDirection and 4 against VerticalDirection, and the corner steps
            // below then leave the anchor at the box centre.
            double MagnetudeOfHeight = m_VerticalDistance;
            double MagnetudeOfWidth = m_HorizontalDistance;
            // Taking VerticalDirection as running from the top edge to the bottom edge, the anchor
            // becomes: the top-left corner for TOP, the left-edge midpoint for CENTER and
            // BOTTOMCENTRE, and the bottom-left corner for BOTTOM. LEFT gives the top-edge
            // midpoint, TOPLEFT the centre, BOTTOMLEFT the bottom-edge midpoint. RIGHT gives the
            // top-right corner, TOPRIGHT the right-edge midpoint, BOTTOMRIGHT the bottom-right
            // corner. All of this holds before the spacing shift below.
            switch (CalloutPosition)
            {
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOP:
                    CopyPoint(m_dCalloutLocation, ref LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_CENTER:
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOMCENTRE:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfHeight / 2, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOM:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfHeight, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_LEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfWidth / 2, HorizontalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOPLEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfWidth / 2, HorizontalOppositeDir, LeftTop);
                    Vector.FindEndPoint(LeftTop, MagnetudeOfHeight / 2, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOMLEFT:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfWidth / 2, HorizontalOppositeDir, LeftTop);
                    Vector.FindEndPoint(LeftTop, MagnetudeOfHeight, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_RIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfWidth, HorizontalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_TOPRIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfWidth, HorizontalOppositeDir, LeftTop);
                    Vector.FindEndPoint(LeftTop, MagnetudeOfHeight / 2, VerticalOppositeDir, LeftTop);
                    break;
                case DRARINIX_CALLOUT_POSITION.DRARINIX_CALLOUT_POSITION_BOTTOMRIGHT:
                    Vector.FindEndPoint(m_dCalloutLocation, MagnetudeOfWidth, HorizontalOppositeDir, LeftTop);
                    Vector.FindEndPoint(LeftTop, MagnetudeOfHeight, VerticalOppositeDir, LeftTop);
                    break;
            }
            // Any callout type other than NONE moves LeftTop left by GlUtility.GL3DSpacing. Width
            // and height stay the same, so all four corners shift together.
            if (m_DRARINIXCalloutType != DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_NONE)
            {
                Vector.FindEndPoint(LeftTop, GlUtility.GL3DSpacing, HorizontalOppositeDir, LeftTop);
            }
            // For the two angular dimension subtypes, the same spacing is added back along
            // HorizontalDirection. This cancels the shift above, so their box stays where the
            // position placed it.
            switch (m_esDataSubType)
            {
                case ESDATASUBTYPE.ESDST_OBJECT_DATA_ANGULAR_DIMENSIONS_BETWEEN_LINES:
                case ESDATASUBTYPE.ESDST_OBJECT_DATA_ANGULAR_DIMENSIONS_BETWEEN_POINTS:
                    if (m_DRARINIXCalloutType != DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_NONE)
                    {
                        Vector.FindEndPoint(LeftTop, GlUtility.GL3DSpacing, HorizontalDirection, LeftTop);
                    }
                    break;
                default:
                    break;
            }
            // LeftBottom is computed first because RightBottom is stepped from it.
            Vector.FindEndPoint(LeftTop, MagnetudeOfHeight, VerticalDirection, LeftBottom);
            Vector.FindEndPoint(LeftTop, MagnetudeOfWidth, HorizontalDirection, RightTop);
            Vector.FindEndPoint(LeftBottom, MagnetudeOfWidth, HorizontalDirection, RightBottom);
        }

        /// <summary>
        /// Sets Callout Location
        /// </summary>
        /// <param name="calloutLocation"></param>
        /// <param name="CalloutPosition"></param>
        public void SetCalloutLocation(double[] calloutLocation, DRARINIX_CALLOUT_POSITION CalloutPosition)
        {
            // Only the position is stored here; DrawCallout recomputes the corners from it.
            m_DRARINIXCalloutPosition = CalloutPosition;
            // The array is sized from the first location passed in, and a later, longer array
            // throws IndexOutOfRangeException in CopyPoint. A null argument throws here while the
            // field is still null; once the field exists, a null argument makes CopyPoint set it
            // to null.
            if (m_dCalloutLocation == null) { m_dCalloutLocation = new double[calloutLocation.Length]; }
            CopyPoint(calloutLocation, ref m_dCalloutLocation);            
        }

        /// <summary>
        /// Sets Callout Type - Circular or Flagged Callout
        /// </summary>
        /// <param name="drarinixCalloutType"></param>
        public void SetCalloutType(DRARINIX_CALLOUT_TYPE drarinixCalloutType)
        {
            // Setting NONE makes DrawCallout return false without drawing.
            m_DRARINIXCalloutType = drarinixCalloutType;
        }
        /// <summary>
        /// Method to get callout Type
        /// </summary>
        /// <returns></returns>
        public DRARINIX_CALLOUT_TYPE GetCalloutType()
        {
            return this.m_DRARINIXCalloutType;
        }

        /// <summary>
        /// Method to set Plane Details
        /// </summary>
        /// <param name="planeDetails"></param>
        public void SetPlaneDetails(double[] planeDetails)
        {
            // Same sizing rule as SetCalloutLocation. The array needs at least 11 values, because
            // SetTextDirection and the drawing methods read elements 2, 6 and 10 as the plane
            // vector.
            if (PlaneDetails == null) { PlaneDetails = new double[planeDetails.Length]; }
            CopyPoint(planeDetails, ref PlaneDetails);
        }
        /// <summary>
        /// Method to set Horizontal, Vertical and its opposite direction.
        /// </summary>
        /// <param name="horizontalDirection"></param>
        /// <param name="isBoxTop2Bottom"></param>
        public void SetTextDirection(double[] horizontalDirection, bool isBoxTop2Bottom)
        {
            this.IsBoxTop2Bottom = isBoxTop2Bottom;
            // All four direction arrays are allocated together on the first call only, sized from
            // that first input.
            if (HorizontalDirection == null)
            {
                HorizontalDirection = new double[horizontalDirection.Length];
                VerticalDirection = new double[horizontalDirection.Length];
                VerticalOppositeDir = new double[horizontalDirection.Length];
                HorizontalOppositeDir = new double[horizontalDirection.Length];
            }
            CopyPoint(horizontalDirection, ref HorizontalDirection);            
            // SetPlaneDetails must have run first, because the next lines index into PlaneDetails.
            double[] dir = new double[3];
            dir[0] = PlaneDetails[2];
            dir[1] = PlaneDetails[6];
            dir[2] = PlaneDetails[10];
            // The cross product replaces the array allocated above and is perpendicular to both
            // the horizontal direction and the plane vector. A horizontal direction parallel to
            // the plane vector gives a zero vertical direction.
            VerticalDirection = Vector.Cross(HorizontalDirection, dir);
            // These negations fill only indices 0 to 2, so both direction arrays need at least
            // three elements.
            VerticalOppositeDir[0] = VerticalDirection[0] * -1;
            VerticalOppositeDir[1] = VerticalDirection[1] * -1;
            VerticalOppositeDir[2] = VerticalDirection[2] * -1;
            HorizontalOppositeDir[0] = HorizontalDirection[0] * -1;
            HorizontalOppositeDir[1] = HorizontalDirection[1] * -1;
            HorizontalOppositeDir[2] = HorizontalDirection[2] * -1;            
        }
        
        /// <summary>
        /// Method to set Horizontal Displacement
        /// </summary>
        /// <param name="HorizontalDistance"></param>
        public void SetHorizontalDisplacement(double HorizontalDistance)
        {
            // Overwrites the width outright, whereas AddHorizontalDisplacement only ever enlarges
            // it.
            m_HorizontalDistance = HorizontalDistance;
        }

        /// <summary>
        /// Method to add Horizontal Displacement.
        /// </summary>
        /// <param name="Distance"></param>
        public void AddHorizontalDisplacement(double Distance)
        {
            // Only linear and radius dimensions react; for every other subtype the call returns
            // without any change.
            switch (m_esDataSubType)
            {
                case ESDATASUBTYPE.ESDST_OBJECT_DATA_LINEAR_DIMENSIONS:
                case ESDATASUBTYPE.ESDST_OBJECT_DATA_RADIUS_DIMENSIONS:
                    // Keeps the largest width offered. With a current width of 12, a Distance of
                    // 15 gives 15, while a Distance of 9 leaves 12.
                    if (m_HorizontalDistance < Distance)
                    {
                        m_HorizontalDistance = Distance;
                    }
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Method to set Vertical Displacement
        /// </summary>
        /// <param name="VerticalDistance"></param>
        public void SetVerticalDisplacement(double VerticalDistance)
        {
            // Overwrites the height, whereas AddVerticalDisplacement adds to it.
            m_VerticalDistance = VerticalDistance;
        }
        /// <summary>
        /// Method to add Vertical Displacement.
        /// </summary>
        /// <param name="Distance"></param>
        public void AddVerticalDisplacement(double Distance)
        {
            switch (m_esDataSubType)
            {
                case ESDATASUBTYPE.ESDST_OBJECT_DATA_LINEAR_DIMENSIONS:
                case ESDATASUBTYPE.ESDST_OBJECT_DATA_RADIUS_DIMENSIONS:
                    // Heights accumulate: a height of 6 followed by adds of 3 and 4 gives 13.
                    // Widths, by contrast, take the maximum.
                    m_VerticalDistance += Distance;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Method to copy one point to other.
        /// </summary>
        /// <param name="OrginalPoint"></param>
        /// <param name="CopiedPoint"></param>
        private void CopyPoint(double[] OrginalPoint, ref double[] CopiedPoint)
        {
            // Copies element by element into the existing target, which must be at least as long
            // as the source. The target array keeps its identity, so other references to it see
            // the new values.
            if (CopiedPoint != null && OrginalPoint != null)
            {
                for (int nCnt = 0; nCnt < OrginalPoint.Length; nCnt++)
                {
                    CopiedPoint[nCnt] = OrginalPoint[nCnt];
                }
            }
            else
            {
                // If either array is null, the target is set to null through ref. This is how a
                // null argument clears a stored point when the field already exists.
                CopiedPoint = null;
            }
        }
        /// <summary>
        /// Draws Circular Callout
        /// </summary>
        /// <param name="CircleCentrePoint"></param>
        /// <param name="CicleRadius"></param>
        /// <param name="ColorData"></param>
        /// <param name="calloutType"></param>
        void DrawCicularCallout(double[] CircleCentrePoint, double CicleRadius, float[] ColorData, DRARINIX_CALLOUT_TYPE calloutType)
        {
            // Four points sit one radius from the centre, along both directions and their
            // opposites. The circle is built from four arcs that pass through them in turn.
            double[] left, right, top, bottom, oppLeft;
            left = new double[3];
            right = new double[3];
            top = new double[3];
            bottom = new double[3];
            oppLeft = new double[3];
            // oppLeft holds the same values as HorizontalOppositeDir, recomputed here from
            // HorizontalDirection.
            oppLeft[0] = HorizontalDirection[0] * -1;
            oppLeft[1] = HorizontalDirection[1] * -1;
            oppLeft[2] = HorizontalDirection[2] * -1;

            Vector.FindEndPoint(CircleCentrePoint, CicleRadius, oppLeft, left);
            Vector.FindEndPoint(CircleCentrePoint, CicleRadius, HorizontalDirection, right);
            Vector.FindEndPoint(CircleCentrePoint, CicleRadius, VerticalOppositeDir, top);
            Vector.FindEndPoint(CircleCentrePoint, CicleRadius, VerticalDirection, bottom);
            ArrayList Points3D = new ArrayList();
            ArrayList piece = new ArrayList();
            // Elements 2, 6 and 10 of PlaneDetails form the plane vector passed to the arc
            // routine, the same vector used to derive VerticalDirection.
            double[] tempPlaneVect = new double[3];
            tempPlaneVect[0] = PlaneDetails[2];
            tempPlaneVect[1] = PlaneDetails[6];
            tempPlaneVect[2] = PlaneDetails[10];
            // The arcs run right to top, top to left, left to bottom and bottom to right. Their
            // points are appended in that order, so Points3D traces the whole circle once.
            piece = MathUtility.ArcComputePolyLinePoints(CircleCentrePoint, right, top, tempPlaneVect);
            foreach (double[] point in piece)
            {
                Points3D.Add(point);
            }
            // Clearing empties the list the arc routine returned. Points3D already holds the point
            // arrays, so they are kept.
            piece.Clear();
            piece = MathUtility.ArcComputePolyLinePoints(CircleCentrePoint, top, left, tempPlaneVect);
            foreach (double[] point in piece)
            {
                Points3D.Add(point);
            }
            piece.Clear();
            piece = MathUtility.ArcComputePolyLinePoints(CircleCentrePoint, left, bottom, tempPlaneVect);
            foreach (double[] point in piece)
            {
                Points3D.Add(point);
            }
            piece.Clear();
            piece = MathUtility.ArcComputePolyLinePoints(CircleCentrePoint, bottom, right, tempPlaneVect);
            foreach (double[] point in piece)
            {
                Points3D.Add(point);
            }
            piece.Clear();
            piece = null; tempPlaneVect = null;
            // Types without a case here draw nothing. The square types draw four lines joining the
            // axis points, so Points3D goes unused for them.
            switch (calloutType)
            {
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_DOUBLE:
                    GlUtility.DrawPMISymbolCircularity(CircleCentrePoint, ColorData, Points3D);                    
                    break;
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_IN_STRIPED_DOUBLE:
                    GlUtility.DrawPMISymbolStripCircularity(CircleCentrePoint, ColorData, Points3D);                    
                    break;
                // The single variant adds one line across the circle along the horizontal
                // direction; the double variant below adds the vertical line as well.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_LEFT_SINGLE:
                    GlUtility.DrawPMISymbolCircularity(CircleCentrePoint, ColorData, Points3D);
                    GlUtility.DrawLine(left, right);
                    break;
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_LEFT_DOUBLE:
                    GlUtility.DrawPMISymbolCircularity(CircleCentrePoint, ColorData, Points3D);
                    GlUtility.DrawLine(left, right);
                    GlUtility.DrawLine(top, bottom);
                    break;
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_SQUARE_SINGLE:
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_DASHED_SQUARE_SINGLE:
                    GlUtility.DrawLine(top, left);
                    GlUtility.DrawLine(left, bottom);
                    GlUtility.DrawLine(bottom, right);
                    GlUtility.DrawLine(right, top);
                    break;
            }
            Points3D.Clear();
            Points3D = null;
            left = null;
            right = null;
            top =null;
            bottom = null;
            oppLeft = null;
        }
        /// <summary>
        /// Draws Flagged Callout
        /// </summary>
        /// <param name="ColorData"></param>
        /// <param name="calloutType"></param>
        void DrawFlagedCallout(float[] ColorData, DRARINIX_CALLOUT_TYPE calloutType)
        {
            // Put LeftTop at (0,0), with width W along HorizontalDirection and height h along
            // VerticalDirection. The points then land at centreLeft (0,h/2), centreRight (h/2,0),
            // centreRightBreak (h/2,h), finLeftPoint (W-h/2,0), finRightPoint (W-h/2,h) and
            // centreLeftBreak (W,h/2).
            double[] centreLeft, centreRight, centreLeftBreak, centreRightBreak, finLeftPoint, finRightPoint, oppHorizontal;
            centreLeft = new double[3];
            centreRight = new double[3];
            centreLeftBreak = new double[3];
            centreRightBreak = new double[3];
            finLeftPoint = new double[3];
            finRightPoint = new double[3];
            oppHorizontal = new double[3];
            ArrayList Points3DLeft = new ArrayList();
            ArrayList Points3DRight = new ArrayList();
            ArrayList piece = new ArrayList();
            oppHorizontal[0] = HorizontalDirection[0] * -1;
            oppHorizontal[1] = HorizontalDirection[1] * -1;
            oppHorizontal[2] = HorizontalDirection[2] * -1;
            // LeftTop, RightTop and RightBottom are read as they stand, so the corners must
            // already be computed with the current width and height.
            Vector.FindEndPoint(LeftTop, m_VerticalDistance /2, VerticalDirection, centreLeft);
            Vector.FindEndPoint(centreLeft, m_HorizontalDistance, HorizontalDirection, centreLeftBreak);
            Vector.FindEndPoint(LeftTop, m_VerticalDistance / 2, HorizontalDirection, centreRight);
            Vector.FindEndPoint(centreRight, m_VerticalDistance, VerticalDirection, centreRightBreak);
            // With h = 4 and W = 20, finLeftPoint sits at 18 along the top edge and finRightPoint
            // directly below it on the bottom edge.
            Vector.FindEndPoint(RightTop, m_VerticalDistance / 2, oppHorizontal, finLeftPoint);
            Vector.FindEndPoint(finLeftPoint, m_VerticalDistance, VerticalDirection, finRightPoint); 
            
            double[] centreLeftArc, centreRightArc;
            centreLeftArc = new double[3];
            centreRightArc = new double[3];
            double[] tempPlaneVect = new double[3];
            tempPlaneVect[0] = PlaneDetails[2];
            tempPlaneVect[1] = PlaneDetails[6];
            tempPlaneVect[2] = PlaneDetails[10];

            // The arc centres lie half the height in from each end, at (h/2,h/2) and (W-h/2,h/2).
            // With h = 4 and W = 20 these are (2,2) and (18,2), so each end arc has radius 2.
            Vector.FindEndPoint(centreRight, m_VerticalDistance / 2, VerticalDirection, centreLeftArc);
            Vector.FindEndPoint(finLeftPoint, m_VerticalDistance / 2, VerticalDirection, centreRightArc);
            
            // Only the six flag types listed draw anything; any other type produces no output.
            switch (calloutType)
            {
                // Pointed left end: the outline runs from centreRight to the left-edge midpoint
                // and down to centreRightBreak. It then follows the bottom, goes up the right edge
                // and returns along the top.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_FLAG:
                    GlUtility.DrawLine(centreRight, centreLeft);
                    GlUtility.DrawLine(centreLeft, centreRightBreak);
                    GlUtility.DrawLine(centreRightBreak, RightBottom);
                    GlUtility.DrawLine(RightBottom, RightTop);
                    GlUtility.DrawLine(RightTop, centreRight);
                    break;
                // Square left end and pointed right end. The outline runs down the left edge,
                // along the bottom to finRightPoint, out to the right-edge midpoint, back to
                // finLeftPoint, then along the top.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_FLAG_WITH_DOT_BASE:
                    GlUtility.DrawLine(LeftTop, LeftBottom);
                    GlUtility.DrawLine(LeftBottom, finRightPoint);
                    GlUtility.DrawLine(finRightPoint, centreLeftBreak);
                    GlUtility.DrawLine(centreLeftBreak, finLeftPoint);
                    GlUtility.DrawLine(finLeftPoint, LeftTop);
                    break;
                // Both ends pointed, giving a six-sided outline.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_FLAG_WITH_DOT_BASE_STRIPED:
                    GlUtility.DrawLine(centreRight, centreLeft);
                    GlUtility.DrawLine(centreLeft, centreRightBreak);
                    GlUtility.DrawLine(centreRightBreak, finRightPoint);
                    GlUtility.DrawLine(finRightPoint, centreLeftBreak);
                    GlUtility.DrawLine(centreLeftBreak, finLeftPoint);
                    GlUtility.DrawLine(finLeftPoint, centreRight);
                    break;
                // The right end is rounded by two arcs about centreRightArc that pass through the
                // right-edge midpoint. The square left end and the straight edges are drawn as
                // three lines.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_FLAG_WITH_DOT_BASE_AND_DOT:
                    piece = MathUtility.ArcComputePolyLinePoints(centreRightArc, finRightPoint,
                        centreLeftBreak, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DRight.Add(point);
                    }
                    piece.Clear();

                    piece = MathUtility.ArcComputePolyLinePoints(centreRightArc, centreLeftBreak,
                        finLeftPoint, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DRight.Add(point);
                    }
                    piece.Clear();

                    GlUtility.DrawLine(finLeftPoint, LeftTop);
                    GlUtility.DrawLine(LeftTop, LeftBottom);
                    GlUtility.DrawLine(LeftBottom, finRightPoint);

                    GlUtility.DrawPMISymbolCircularity(centreRightArc, ColorData, Points3DRight);
                    break;
                // The left end is rounded by two arcs about centreLeftArc that pass through the
                // left-edge midpoint; the right end stays square.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_DOT_WITH_FLAG:
                    piece = MathUtility.ArcComputePolyLinePoints(centreLeftArc, centreRight,
                        centreLeft, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DLeft.Add(point);
                    }
                    piece.Clear();

                    piece = MathUtility.ArcComputePolyLinePoints(centreLeftArc, centreLeft,
                        centreRightBreak, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DLeft.Add(point);
                    }
                    piece.Clear();

                    GlUtility.DrawLine(centreRightBreak, RightBottom);
                    GlUtility.DrawLine(RightBottom, RightTop);
                    GlUtility.DrawLine(RightTop, centreRight);                    

                    GlUtility.DrawPMISymbolCircularity(centreLeftArc, ColorData, Points3DLeft);
                    break;
                // Both ends are rounded, and straight bottom and top edges join the two arc
                // groups.
                case DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_DOT_WITH_FLAG_AND_DOT_BASE:
                    piece = MathUtility.ArcComputePolyLinePoints(centreLeftArc, centreRight,
                        centreLeft, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DLeft.Add(point);
                    }
                    piece.Clear();

                    piece = MathUtility.ArcComputePolyLinePoints(centreLeftArc, centreLeft,
                        centreRightBreak, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DLeft.Add(point);
                    }
                    piece.Clear();

                    piece = MathUtility.ArcComputePolyLinePoints(centreRightArc, finRightPoint,
                        centreLeftBreak, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DRight.Add(point);
                    }
                    piece.Clear();

                    piece = MathUtility.ArcComputePolyLinePoints(centreRightArc, centreLeftBreak, 
                        finLeftPoint, tempPlaneVect);

                    foreach (double[] point in piece)
                    {
                        Points3DRight.Add(point);
                    }
                    piece.Clear();
                    
                    GlUtility.DrawPMISymbolCircularity(centreLeftArc, ColorData, Points3DLeft);
                    GlUtility.DrawLine(centreRightBreak, finRightPoint);
                    GlUtility.DrawPMISymbolCircularity(centreRightArc, ColorData, Points3DRight);
                    GlUtility.DrawLine(finLeftPoint, centreRight);                    
                    break;
            }
            Points3DLeft.Clear();
            Points3DLeft = null;
            Points3DRight.Clear();
            Points3DRight = null;
            piece.Clear();
            piece = null;
            centreLeft = null;
            centreRight = null;
            centreLeftBreak = null;
            centreRightBreak = null;
            finLeftPoint = null;
            finRightPoint = null;                
            oppHorizontal = null;
            centreLeftArc = null;
            centreRightArc = null;
            tempPlaneVect =null;
        }

        /// <summary>
        /// Draws Callout for all Callout Type.
        /// </summary>
        public bool DrawCallout()
        {
            // Corners are recomputed on every call, even for NONE, unless a direction or the
            // anchor is missing. The stored corners therefore reflect the latest anchor, position,
            // size and directions.
            CalculateCalloutCornerPoints(m_DRARINIXCalloutPosition);
            // NONE returns false with nothing drawn; otherwise the result comes from
            // DrawCalloutSymbol.
            if (m_DRARINIXCalloutType == DRARINIX_CALLOUT_TYPE.DRARINIX_CALLOUT_TYPE_NONE)
            {
                return false;
            }                
            return DrawCalloutSymbol();            
        }
    }
}
