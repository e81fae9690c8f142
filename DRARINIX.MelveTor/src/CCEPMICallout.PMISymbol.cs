/*
 * Draws the symbols of a callout by dispatching a symbol enum value to the matching drawing
 * routine. Simple symbols go straight to a GlUtility routine. Circle-based symbols first move the
 * anchor point within the symbol's plane, then build a closed polyline from four quarter arcs with
 * ComputCircularPointList, and pass it to DrawPMISymbolCircularity. Other members grow a
 * caller-owned Box3D from the callout's four corner points and compute the text direction's angle
 * within the plane held in PlaneDetails.
 */
using System;
using System.Collections;

using UnifiedInterop;
using DRARINIX.MathUtil;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;

using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using UnifiedInterop;


namespace DRARINIX.MelveTor
{
  public partial struct CCEPMICallout
  {
    /// <summary>
    /// Draws one symbol p at Location. Offsets within the symbol plane are measured with
    /// tempglTransformation, which is rotated by Angle. The GlUtility drawing calls receive the
    /// unrotated glTransformation together with Angle.
    /// </summary>
    public void DrawPMISymbol(CCESYMBOL p, double[] Location, float[] ColorData, double[] glTransformation,double Angle)

    {
      // The clone gives the rotation its own array, so writing the rotated matrix into
      // tempglTransformation leaves the caller's glTransformation array untouched. An Angle of
      // zero or below keeps the clone unrotated.
      double[] tempglTransformation = new double[glTransformation.Length];
      tempglTransformation = (double[])glTransformation.Clone();
      if (Angle> 0)
      {
        GlUtility.ApplyAngle4TransformationMatrix(Angle, glTransformation, ref tempglTransformation);
      }
      // There is no default branch, so a symbol value not listed here draws nothing and the method
      // just returns.
      switch (p)
      {
        case UnifiedInterop.CCESYMBOL.DRARINIX_PMI_ANGULARITY:
          GlUtility.DrawPMISymbolAngularity(Location, ColorData, glTransformation,Angle);
          break;
        case UnifiedInterop.CCESYMBOL.DRARINIX_PMI_SQUARENESS:
          GlUtility.DrawPMISymbolSquareness(Location, ColorData, glTransformation,Angle);
          break;
        case UnifiedInterop.CCESYMBOL.DRARINIX_PMI_CIRCULAR_RUNOUT:
          GlUtility.DrawPMISymbolCircularRunout(Location, ColorData, glTransformation,Angle);
          break;
        case CCESYMBOL.DRARINIX_PMI_CIRCULARITY:
          // One circle of radius GL3DSymbolHeight / 2, centred half a symbol width and half a
          // symbol height into the plane. For example, a height of 6 puts the centre at plane
          // offset (3, 3) with radius 3.
          ArrayList Circularitycordinates_1 = new ArrayList();
          double[] NewLocation_1 = new double[3];
          NewLocation_1 = ComputeCircularNewLocation(Location, tempglTransformation);
          ComputCircularPointList(NewLocation_1, (GlUtility.GL3DSymbolHeight / 2), glTransformation, Angle, ref Circularitycordinates_1);
          GlUtility.DrawPMISymbolCircularity(NewLocation_1, ColorData, Circularitycordinates_1);
          NewLocation_1 = null;
          Circularitycordinates_1.Clear();
          break;
        // Two concentric circles around the same centre. For example, a height of 8 gives an outer
        // radius of 4 and an inner radius of 2. Each radius gets its own list because
        // ComputCircularPointList appends to the list it is given.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_CYLINDRICITY):
          ArrayList Circularitycordinates_2 = new ArrayList();
          ArrayList Circularitycordinates_3 = new ArrayList();
          double[] NewLocation_2 = new double[3];
          NewLocation_2 = ComputeCircularNewLocation(Location, tempglTransformation);
          double baseRadius_2 = GlUtility.GL3DSymbolHeight / 2;
          ComputCircularPointList(NewLocation_2, (baseRadius_2/2), glTransformation, Angle, ref Circularitycordinates_3);
          ComputCircularPointList(NewLocation_2, baseRadius_2, glTransformation, Angle, ref Circularitycordinates_2);
          GlUtility.DrawPMISymbolCircularity(NewLocation_2, ColorData, Circularitycordinates_2);
          GlUtility.DrawPMISymbolCircularity(NewLocation_2, ColorData, Circularitycordinates_3);
          NewLocation_2 = null;
          Circularitycordinates_2.Clear();
          Circularitycordinates_3.Clear();
          break;
        // The centre of this circle comes from the point that DrawPMISymbolCylinderCity returns,
        // so this drawing call must run before the point list is built. The circle radius is a
        // quarter of the symbol height.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_CYLINDRICITY_CYLINDER):

          double[] point3d = GlUtility.DrawPMISymbolCylinderCity(Location, ColorData, glTransformation, Angle);
          ArrayList Circularitycordinates_4 = new ArrayList();
          double baseRadius = GlUtility.GL3DSymbolHeight / 4;
          ComputCircularPointList(point3d, baseRadius, glTransformation, Angle, ref Circularitycordinates_4);
          GlUtility.DrawPMISymbolCircularity(point3d, ColorData, Circularitycordinates_4);
          point3d = null;
          Circularitycordinates_4.Clear();
          break;
        // DO_NOT_SHOW draws nothing.
        case (UnifiedInterop.CCESYMBOL.DO_NOT_SHOW):
          break;
        // The radius is a third of the symbol height. The finished point list goes to
        // DrawPMISymbolDiameter together with the same radius, and that routine draws the whole
        // symbol.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_DIAMETER):
          ArrayList Circularitycordinates_5 = new ArrayList();

          double[] NewLocation_3 = new double[3];
          double radius = GlUtility.GL3DSymbolHeight / 3;
          NewLocation_3 = ComputeCircularNewLocation(Location, tempglTransformation);
          ComputCircularPointList(NewLocation_3, radius, glTransformation, Angle, ref Circularitycordinates_5);
          GlUtility.DrawPMISymbolDiameter(NewLocation_3, ColorData, radius, glTransformation, Angle, Circularitycordinates_5);
          NewLocation_3 = null;
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_FLATNESS):
          GlUtility.DrawPMISymbolFlatness(Location, ColorData, glTransformation, Angle);
          break;
        // Circle centre at plane offset (H/4, H/2 − H/6), where H is the symbol height, that is
        // (H/4, H/3). For example, H = 6 gives (1.5, 2) and radius 3. The letter is placed at the
        // unmoved Location.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_LMC):
          ArrayList Circularitycordinates_6 = new ArrayList();
          double[] NewLocation_4 = new double[3];
          double baseRadius_6 = GlUtility.GL3DSymbolHeight / 2;
          GlUtility.TransFormPointThroPlane(Location, tempglTransformation, (GlUtility.GL3DSymbolHeight/4), -1 * GlUtility.GL3DSymbolHeight / 6 + GlUtility.GL3DSymbolHeight / 2, 0, ref NewLocation_4);
          ComputCircularPointList(NewLocation_4, baseRadius_6, glTransformation, Angle, ref Circularitycordinates_6);
          GlUtility.Draw3DAnnotationNotes(Location, ColorData, "L", glTransformation);
          GlUtility.DrawPMISymbolCircularity(NewLocation_4, ColorData, Circularitycordinates_6);
          NewLocation_4 = null;
          break;
        // Same as the LMC case except the x offset is H/2.5 and the letter differs. For example, H
        // = 6 gives a centre at (2.4, 2) with radius 3.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_MMC):
          ArrayList Circularitycordinates_7 = new ArrayList();
          double[] NewLocation_5 = new double[3];
          double baseRadius_7 = GlUtility.GL3DSymbolHeight / 2;
          GlUtility.TransFormPointThroPlane(Location, tempglTransformation, (GlUtility.GL3DSymbolHeight/2.5), -1 * GlUtility.GL3DSymbolHeight / 6 + GlUtility.GL3DSymbolHeight / 2, 0, ref NewLocation_5);
          ComputCircularPointList(NewLocation_5, baseRadius_7, glTransformation, Angle, ref Circularitycordinates_7);
          GlUtility.Draw3DAnnotationNotes(Location, ColorData, "M", glTransformation);
          GlUtility.DrawPMISymbolCircularity(NewLocation_5, ColorData, Circularitycordinates_7);
          NewLocation_5 = null;
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_PARALLELISM):
          GlUtility.DrawPMISymbolParallelism(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_PERPENDICULARITY):
          GlUtility.DrawPMISymbolPerpendicularity(Location, ColorData, glTransformation, Angle);
          break;
        // DrawPMISymbolPlusMark draws its own part first. A circle is then added around it,
        // centred at (W/2, H/2) with radius W/2, where W is the symbol width.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_PLUS_MARK):
          GlUtility.DrawPMISymbolPlusMark(Location, ColorData, glTransformation, Angle);
          double[] NewLocation_6 = new double[3];
          GlUtility.TransFormPointThroPlane(Location, tempglTransformation, (GlUtility.GL3DSymbolWidth / 2), (GlUtility.GL3DSymbolHeight / 2), 0, ref NewLocation_6);
          ArrayList Circularitycordinates_8 = new ArrayList();
          ComputCircularPointList(NewLocation_6, (GlUtility.GL3DSymbolWidth / 2), glTransformation, Angle, ref Circularitycordinates_8);
          GlUtility.DrawPMISymbolCircularity(NewLocation_6, ColorData, Circularitycordinates_8);
          NewLocation_6 = null;
          Circularitycordinates_8.Clear();
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_RADIUS):
          double[] NewLocation_7 = new double[3];
          ArrayList Circularitycordinates_9 = new ArrayList();

          NewLocation_7 = ComputeCircularNewLocation(Location, tempglTransformation);
          // The centre is lowered by half a symbol height, so the centre of the arc sits on the
          // symbol baseline. This step uses the rotated copy, as the radius-arrow case does.
          GlUtility.TransFormPointThroPlane(NewLocation_7, tempglTransformation, 0, -1 * (GlUtility.GL3DSymbolHeight / 2), 0, ref NewLocation_7);
          // The arc radius here is half the text height, not the symbol height.
          ComputCircularPointList(NewLocation_7, (GlUtility.GL3DTextHeight / 2), glTransformation, Angle, ref Circularitycordinates_9);
          ArrayList CircularitycordinateUpperHalfCircle = new ArrayList();
          // Keeps the first half of the points. ComputCircularPointList appends its arcs in the
          // order PointOne→PointThr→PointTwo→PointFour→PointOne, so this half comes from the start
          // of that walk. Integer division rounds down: 41 points keep indices 0 to 19.
          for (int i = 0; i < (Circularitycordinates_9.Count / 2); i++)
          {
            CircularitycordinateUpperHalfCircle.Add(Circularitycordinates_9[i]);
          }
          GlUtility.DrawPMISymbolCircularity(NewLocation_7, ColorData, CircularitycordinateUpperHalfCircle);
          NewLocation_7 = null;
          CircularitycordinateUpperHalfCircle.Clear();
          break;
        // Builds the same half arc as the radius case. It then adds a straight line along the
        // plane's x axis through the arc centre, from −T/2 to +T/2, where T is the text height.
        // For example, T = 4 gives a line from x −2 to x 2, the same length as the arc's diameter.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_RADIUS_ARROW):
          ArrayList Circularitycordinates_10 = new ArrayList();
          ArrayList CircularitycordinateUpperHalfCircle_1 = new ArrayList();
          double[] NewLocation_9 = new double[3];
          double[] TransformedNewLocation_9_Plane = new double[3];

          NewLocation_9 = ComputeCircularNewLocation(Location, tempglTransformation);
          GlUtility.TransFormPointThroPlane(NewLocation_9, tempglTransformation, 0, -1 * (GlUtility.GL3DSymbolHeight / 2), 0, ref NewLocation_9);
          ComputCircularPointList(NewLocation_9, (GlUtility.GL3DTextHeight / 2), glTransformation, Angle, ref Circularitycordinates_10);
          
          for (int i = 0; i < (Circularitycordinates_10.Count / 2); i++)
          {
            CircularitycordinateUpperHalfCircle_1.Add(Circularitycordinates_10[i]);
          }
          GlUtility.DrawPMISymbolCircularity(NewLocation_9, ColorData, CircularitycordinateUpperHalfCircle_1);
          GlUtility.TransFormPointThroPlane(NewLocation_9, tempglTransformation, (-1 * GlUtility.GL3DTextHeight / 2), 0, 0, ref TransformedNewLocation_9_Plane);

          double[] NewLocation_9_plane = new double[3];
          GlUtility.TransFormPointThroPlane(NewLocation_9, tempglTransformation, (GlUtility.GL3DTextHeight / 2), 0, 0, ref NewLocation_9_plane);
          GlUtility.DrawLine(TransformedNewLocation_9_Plane, NewLocation_9_plane);
          NewLocation_9_plane = null;
          TransformedNewLocation_9_Plane = null;
          NewLocation_9 = null;
          CircularitycordinateUpperHalfCircle_1.Clear();
          break;
        // Follows the same layout as the LMC case: a circle at (H/4, H/3) with radius H/2, plus a
        // letter at Location. The difference is that the offset starts from the already shifted
        // centre given by ComputeCircularNewLocation instead of from Location.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_ANNOTATION_LETTER_E):
          ArrayList Circularitycordinates_11 = new ArrayList();
          double[] NewLocation_10 = new double[3];
          double baseRadius_10 = GlUtility.GL3DSymbolHeight / 2;
          NewLocation_10 = ComputeCircularNewLocation(Location, tempglTransformation);
          GlUtility.TransFormPointThroPlane(NewLocation_10, tempglTransformation, (GlUtility.GL3DSymbolHeight / 4), -1 * GlUtility.GL3DSymbolHeight / 6 + GlUtility.GL3DSymbolHeight / 2, 0, ref NewLocation_10);
          ComputCircularPointList(NewLocation_10, baseRadius_10, glTransformation, Angle, ref Circularitycordinates_11);
          GlUtility.Draw3DAnnotationNotes(Location, ColorData, "P", glTransformation);
          GlUtility.DrawPMISymbolCircularity(NewLocation_10, ColorData, Circularitycordinates_11);
          NewLocation_10 = null;
          break;
        // Same construction as the preceding letter case, differing only in the letter drawn.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_ANNOTATION_LETTER_S):
          ArrayList Circularitycordinates_12 = new ArrayList();
          double[] NewLocation_11 = new double[3];
          double baseRadius_11 = GlUtility.GL3DSymbolHeight / 2;
          NewLocation_11 = ComputeCircularNewLocation(Location, tempglTransformation);
          GlUtility.TransFormPointThroPlane(NewLocation_11, tempglTransformation, (GlUtility.GL3DSymbolHeight / 4), -1 * GlUtility.GL3DSymbolHeight / 6 + GlUtility.GL3DSymbolHeight / 2, 0, ref NewLocation_11);
          ComputCircularPointList(NewLocation_11, baseRadius_11, glTransformation, Angle, ref Circularitycordinates_12);
          GlUtility.Draw3DAnnotationNotes(Location, ColorData, "S", glTransformation);
          GlUtility.DrawPMISymbolCircularity(NewLocation_11, ColorData, Circularitycordinates_12);
          NewLocation_11 = null;
          break;

        // Both symbol values share one drawing routine.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_STRAIGHTNESS):
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_LINE_ELEMENT):
          GlUtility.DrawPMISymbolStraightness(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_SYMMETRY):
          GlUtility.DrawPMISymbolSymmetry(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_TOTAL_RUNOUT):
          GlUtility.DrawPMISymbolTotalRunout(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_VERTICAL_LINE):
          GlUtility.DrawPMISymbolVerticalLine(Location, ColorData, glTransformation, Angle);
          break;
        // The point is raised by one text height in the rotated plane, and the single character is
        // drawn as text with the rotated matrix, unlike most cases, which pass the unrotated one.
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_V_SYMBOL):
          double[] NewLocation_8 = new double[3];
          GlUtility.TransFormPointThroPlane(Location, tempglTransformation, 0, GlUtility.GL3DTextHeight, 0, ref NewLocation_8);
          char symbol = Convert.ToChar(0x00ba);
          GlUtility.Draw3DAnnotationNotes(NewLocation_8, ColorData, symbol.ToString(),tempglTransformation);

          NewLocation_8 = null;
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_LESSTHAN_EQUAL):
          GlUtility.DrawPMISymbolLessthanOrEqual(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_GREATERTHAN_EQUAL):
          GlUtility.DrawPMISymbolGreaterthanOrEqual(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_PLUS):
          GlUtility.DrawPMISymbolPlus(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_MINUS):
          GlUtility.DrawPMISymbolMinus(Location, ColorData, glTransformation, Angle);
          break;
        case (UnifiedInterop.CCESYMBOL.DRARINIX_PMI_PLUS_AND_MINUS):
          GlUtility.DrawPMISymbolPlusOrMinus(Location, ColorData, glTransformation, Angle);
          break;
      }
        tempglTransformation = null;

    }
    /// <summary>
    /// Returns a new 3-element point, offset from Location by half a symbol height in both plane x
    /// and plane y under the given matrix. Callers in DrawPMISymbol pass the rotated copy.
    /// </summary>
    double[] ComputeCircularNewLocation(double[] Location, double[] glTransformation)
    {
      double[] NewLocation = new double[3];
      GlUtility.TransFormPointThroPlane(Location, glTransformation, GlUtility.GL3DSymbolHeight / 2, GlUtility.GL3DSymbolHeight / 2, 0, ref NewLocation);
      return NewLocation;
    }
    /// <summary>
    /// Appends to PointList four arcs that together form a closed circle of Radius around Location.
    /// It does not clear PointList first, so each caller passes a new, empty list. The matrix is
    /// rotated by Angle again here, on its own copy, when Angle is positive.
    /// </summary>
    void ComputCircularPointList(double[] Location, double Radius, double[] glTransformation, double Angle, ref ArrayList PointList)
    {
      double[] PointOne = new double[3];
      double[] PointTwo = new double[3];
      double[] PointThr = new double[3];
      double[] PointFour = new double[3];
      ArrayList PointListOne = new ArrayList();
      double[] tempglTransformation = new double[glTransformation.Length];
      tempglTransformation = (double[])glTransformation.Clone();
      if (Angle > 0)
      {
        GlUtility.ApplyAngle4TransformationMatrix(Angle, glTransformation, ref tempglTransformation);
      }
      // PointOne lies Radius along the plane's x axis and PointThr lies Radius along its y axis,
      // both measured from the centre.
      GlUtility.TransFormPointThroPlane(Location, tempglTransformation, Radius, 0, 0, ref PointOne);
      GlUtility.TransFormPointThroPlane(Location, tempglTransformation, 0, Radius, 0, ref PointThr);
      double[] NormalVector = new double[3];
      // PointTwo and PointFour are placed at distance Radius from the centre, along the unit
      // vectors through PointOne and PointThr, giving the other two arc boundary points.
      Vector.FindUnitVector(PointOne, Location, NormalVector);
      Vector.FindEndPoint(Location, Radius, NormalVector, PointTwo);
      double[] NormalVector_1 = new double[3];
      Vector.FindUnitVector(PointThr, Location, NormalVector_1);
      Vector.FindEndPoint(Location, Radius, NormalVector_1, PointFour);
      // The arc orientation is read from elements 2, 6 and 10 of the PlaneDetails field.
      // GetAngleofTextDirection reads the same elements as the plane normal.
      double[] OrientationVector = new double[3];
      OrientationVector[0] = PlaneDetails[2];
      OrientationVector[1] = PlaneDetails[6];
      OrientationVector[2] = PlaneDetails[10];
      // Each ArcComputePolyLinePoints call returns one quarter. Quarters are appended in turn, and
      // the last one ends back at PointOne, closing the loop.
      PointListOne = MathUtility.ArcComputePolyLinePoints(Location, PointOne, PointThr, OrientationVector);
      foreach (double[] obj in PointListOne)
      {
        PointList.Add(obj);
      }
      PointListOne.Clear();

      PointListOne = MathUtility.ArcComputePolyLinePoints(Location, PointThr, PointTwo, OrientationVector);
      foreach (double[] obj in PointListOne)
      {
        PointList.Add(obj);
      }
      PointListOne.Clear();
      PointListOne = MathUtility.ArcComputePolyLinePoints(Location, PointTwo, PointFour, OrientationVector);
      foreach (double[] obj in PointListOne)
      {
        PointList.Add(obj);
      }
      PointListOne.Clear();
      PointListOne = MathUtility.ArcComputePolyLinePoints(Location, PointFour, PointOne, OrientationVector);
      foreach (double[] obj in PointListOne)
      {
        PointList.Add(obj);
      }
      PointListOne.Clear();
      tempglTransformation = null;
      OrientationVector = null;


    }
    /// <summary>
    /// Widens the box on each axis to include Point, testing min and max separately. For example, a
    /// box with x from 0 to 5 grows to x 7 for a point at x 7, or to x −2 for a point at x −2. The
    /// caller must seed the box so the first point sets real bounds. A box starting at all zeros
    /// always keeps the origin inside it.
    /// </summary>
    void UpdateCalloutBoundingBox(double[] Point, ref DRARINIX.EnSuiteUIUtility.Box3D PMIBoundingBox)
    {
      // A null point leaves the box unchanged. A non-null point needs at least three elements.
      if (Point != null)
      {
        if (Point[0] > PMIBoundingBox.xmax)
        {
          PMIBoundingBox.xmax = Point[0];
        }
        if (Point[0] < PMIBoundingBox.xmin)
        {
          PMIBoundingBox.xmin = Point[0];
        }
        if (Point[1] > PMIBoundingBox.ymax)
        {
          PMIBoundingBox.ymax = Point[1];
        }
        if (Point[1] < PMIBoundingBox.ymin)
        {
          PMIBoundingBox.ymin = Point[1];
        }
        if (Point[2] > PMIBoundingBox.zmax)
        {
          PMIBoundingBox.zmax = Point[2];
        }
        if (Point[2] < PMIBoundingBox.zmin)
        {
          PMIBoundingBox.zmin = Point[2];
        }
      }
    }
    /// <summary>
    /// Adds each non-null corner of the callout to the caller's box. The struct's fields are only
    /// read, and the ref box is the only thing changed.
    /// </summary>
    internal void UpdateCalloutPMIBoundingBox(ref DRARINIX.EnSuiteUIUtility.Box3D PMIBoundingBox)
    {
      if (LeftTop != null)
      {
        UpdateCalloutBoundingBox(LeftTop, ref PMIBoundingBox);
      }
      if (LeftBottom != null)
      {
        UpdateCalloutBoundingBox(LeftBottom, ref PMIBoundingBox);
      }

      if (RightTop != null)
      {
        UpdateCalloutBoundingBox(RightTop, ref PMIBoundingBox);
      }
      if (RightBottom != null)
      {
        UpdateCalloutBoundingBox(RightBottom, ref PMIBoundingBox);
      }
    }
    /// <summary>
    /// Returns, in radians, the angle from the plane's direction vector (PlaneDetails elements 0, 4
    /// and 8) to HorizontalDirection. The result lies in 0 to 2π. Returns −1 when
    /// HorizontalDirection is null. A caller passing that −1 on as Angle to DrawPMISymbol gets no
    /// rotation, since only positive angles rotate.
    /// </summary>
    double GetAngleofTextDirection()
    {
      if (HorizontalDirection != null)
      {
        double[] panelNormalVector = new double[3];
        double[] panelDirectionVector = new double[3];
        panelDirectionVector[0] = PlaneDetails[0];
        panelDirectionVector[1] = PlaneDetails[4];
        panelDirectionVector[2] = PlaneDetails[8];
        panelNormalVector[0] = PlaneDetails[2];
        panelNormalVector[1] = PlaneDetails[6];
        panelNormalVector[2] = PlaneDetails[10];
        double TextHorizAngle = Vector.FindAngleBtwn2Vect(panelDirectionVector, HorizontalDirection);
        // A −1 from FindAngleBtwn2Vect is treated as a zero angle, so it is never passed on as an
        // angle or confused with the method's own −1 result.
        if (TextHorizAngle == -1)
          TextHorizAngle = 0;
        double[] result = new double[3];
        // The normalized cross product of the two directions is compared with the plane normal
        // just below.
        result = Vector.Cross(panelDirectionVector, HorizontalDirection);
        Vector.Normalize(ref result);
        // The cross product compared with the plane normal tells which side the text direction
        // lies on. The angle is mirrored to 2π − θ only when the dot product is negative and the
        // angle to the normal is greater than π/2.
        double angle1 = Vector.Dot(new Vector(panelNormalVector), new Vector(result));
        if (angle1 < 0)
        {
          double angle2 = Vector.FindAngleBtwn2Vect(panelNormalVector, result);
          if (angle2 > Math.PI / 2)
          {
            TextHorizAngle = 2 * Math.PI - TextHorizAngle;
          }
        }
        result = null;
        panelNormalVector = null;
        panelDirectionVector = null;
        return TextHorizAngle;
      }
      return -1;
    }
  }
}
