/*
 * Builds GDI+ outlines for markup shapes, together with the square grips used to edit them, and
 * works out the text area inside each shape. The shapes are lines with optional arrowheads, plain
 * or rounded rectangles, ellipses and clouds. Each shape method takes the two drag corners sPoint
 * and ePoint, which it lays out through DocumentUtilities.GetDragWindowSize or FindTextStartPoint,
 * and writes its grips back through a ref array. Callout variants also take a reference point
 * cPoint by ref, fill it with a default when it is empty, and either cut a leader from the outline
 * out to cPoint or write a separate ArrowPath. Where a callout attaches is decided by the angle
 * from the shape centre to cPoint, measured counterclockwise on screen from the right by
 * GetAnglefromCenterPoint and GetQuadrant. Every method is static and no field exists, so calls
 * share no state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using DRARINIX.MathUtil;

namespace DRARINIX.Documents
{
  public class ImageUtility
  {
    /// <summary>
    /// To create the graphics path for a line
    /// </summary>
    /// <param name="sPoint">Start point of the line</param>
    /// <param name="ePoint">End point of the line</param>
    /// <param name="EditRectangles">Markup control rectangles</param>
    /// <param name="arrowStyle">Arrow style of the line</param>
    /// <param name="aspectRatio">Aspect ratio</param>
    public static GraphicsPath GetLineGraphicsPath(Point sPoint, Point ePoint, ref System.Drawing.Rectangle[] EditRectangles, 
        MarkUpBase.ARROWTYPE arrowStyle, float aspectRatio)
    {
      // A new path is returned on every call. EditRectangles is replaced only inside the three
      // handled cases, so any other arrowStyle value yields an empty path and leaves the caller's
      // array as it was.
      GraphicsPath graphicsPathTemp = new GraphicsPath();
      switch (arrowStyle)
      {
        // Every handled case ends with two grips centred on sPoint and ePoint, each about
        // 8·aspectRatio pixels wide (see GetEditRectangle), so a line is edited only through its
        // end points.
        case MarkUpBase.ARROWTYPE.None:
          // Start the figure.
          graphicsPathTemp.StartFigure();
          //Draw the FFrom Line
          graphicsPathTemp.AddLine(sPoint, ePoint);
          //Close the figure.
          graphicsPathTemp.CloseFigure();
          //set the edit window for rectangle 
          EditRectangles = new Rectangle[] { GetEditRectangle(sPoint, 4, aspectRatio), GetEditRectangle(ePoint, 4, aspectRatio) };
          break;
        //Draw a linr with an end arrowhead
        case MarkUpBase.ARROWTYPE.SingleHead:
          // Start the figure.
          graphicsPathTemp.StartFigure();
          // The head's tip sits on ePoint and lineEndTwo receives the centre of its back edge, so
          // the shaft stops there instead of running through the filled triangle. Example with
          // aspectRatio 1 from (0,0) to (100,0): the back edge is near x=87.93, truncated to
          // (87,0), and the shaft runs from (0,0) to (87,0).
          System.Drawing.PointF[] arrowHeadTwo = GetArrowHeadPoints(sPoint, ePoint, out Point lineEndTwo, aspectRatio);
          // Null comes back when sPoint equals ePoint, so a zero-length drag falls back to a plain
          // line without a head.
          if (arrowHeadTwo != null)
          {
            graphicsPathTemp.AddPolygon(arrowHeadTwo);
            graphicsPathTemp.AddLine(sPoint, lineEndTwo);
          }
          else
          {
            //Draw the FFrom Line
            graphicsPathTemp.AddLine(sPoint, ePoint);
          }
          //Close the figure.
          graphicsPathTemp.CloseFigure();
          //set the edit window for rectangle 
          EditRectangles = new Rectangle[] { GetEditRectangle(sPoint, 4, aspectRatio), GetEditRectangle(ePoint, 4, aspectRatio) };
          break;

        // Draw a line with an arrowhead at both ends
        case MarkUpBase.ARROWTYPE.DoubleHead:
          // Start the figure.
          graphicsPathTemp.StartFigure();
          // Calling GetArrowHeadPoints with the points swapped puts a head on sPoint. The shaft
          // then joins the two back-edge points, so it is shortened by the same fixed head length
          // at both ends.
          System.Drawing.PointF[] arrowHeadStart = GetArrowHeadPoints(ePoint, sPoint, out Point lineEndStart, aspectRatio);
          System.Drawing.PointF[] arrowHeadEnd = GetArrowHeadPoints(sPoint, ePoint, out Point lineEndEnd, aspectRatio);
          // If either head cannot be built because the points coincide, both heads are dropped and
          // only the straight line is drawn.
          if (arrowHeadStart != null && arrowHeadEnd != null)
          {
            graphicsPathTemp.AddPolygon(arrowHeadStart);
            graphicsPathTemp.AddPolygon(arrowHeadEnd);
            graphicsPathTemp.AddLine(lineEndStart, lineEndEnd);
          }
          else
          {
            //Draw the FFrom Line
            graphicsPathTemp.AddLine(sPoint, ePoint);
          }
          //Close the figure.
          graphicsPathTemp.CloseFigure();
          //set the edit window for rectangle 
          EditRectangles = new Rectangle[] { GetEditRectangle(sPoint, 4, aspectRatio), GetEditRectangle(ePoint, 4, aspectRatio) };
          break;
      }
      return graphicsPathTemp;
    }



    /// <summary>
    /// To Create the graphics path for rectangle
    /// </summary>
    public static GraphicsPath GetRectangleGraphicsPath(Point sPoint, Point ePoint, ref Point cPoint, 
        ref System.Drawing.Rectangle[] editRectangles,
        MarkUpBase.CALLOUT callout, ref GraphicsPath ArrowPath, float aspectRatio, bool isRoundedRect)
    {
      // Plain and rounded rectangles share one builder; isRoundedRect only changes the corner
      // radius, as described in GetRectanglePath.
      return ImageUtility.GetRectanglePath(sPoint, ePoint, ref cPoint, ref editRectangles,
       callout, ref ArrowPath, aspectRatio, isRoundedRect);
    }


    /// <summary>
    /// To  create graphics path for Ellipse 
    /// </summary>
    public static GraphicsPath GetEllipseGraphicsPath(Point sPoint, Point ePoint, ref Point cPoint, ref Rectangle[] EditRectangles,
        MarkUpBase.CALLOUT Callout, ref System.Drawing.Drawing2D.GraphicsPath ArrowPath, float aspectRatio)
    {
      // ArrowPath is replaced by a fresh path before anything else, so an arrow from an earlier
      // call never survives; only the WITH_ARROW branch puts figures into it.
      GraphicsPath graphicsPathTemp = new GraphicsPath();
      //Initialize Arrow path
      ArrowPath = new GraphicsPath();
      // Start the figure.
      switch (Callout)
      {
        // With no callout the ellipse is fitted to the box spanned by the raw sPoint and ePoint,
        // using their differences as width and height, and the shape gets four corner grips.
        case MarkUpBase.CALLOUT.NONE:
          graphicsPathTemp.StartFigure();
          // Draw the opposite corners of the rect
          graphicsPathTemp.AddEllipse(sPoint.X, sPoint.Y, ePoint.X - sPoint.X, ePoint.Y - sPoint.Y);
          // Close the figure.
          graphicsPathTemp.CloseFigure();
          // The four grips come back in GetEditRectangle order: top-left, bottom-right, top-right,
          // bottom-left.
          EditRectangles = ImageUtility.GetEditRectangle(new System.Drawing.Rectangle(sPoint.X, sPoint.Y, ePoint.X - sPoint.X, ePoint.Y - sPoint.Y), 4, aspectRatio);
          break;
        case MarkUpBase.CALLOUT.WITH_LEADER:
        case MarkUpBase.CALLOUT.WITH_ARROW:
          // Callout geometry works on the TopLeft and WindowSize returned by
          // DocumentUtilities.GetDragWindowSize rather than on the raw points. Both sides are
          // raised in place to at least 10, so everything below, including the radii, sees the
          // clamped size.
          DragWindowInfo dragWindowInfo = DRARINIX.Documents.DocumentUtilities.GetDragWindowSize(ePoint, sPoint);
          //Set the minimum rectangle dimentions
          if (dragWindowInfo.WindowSize.Width < 10)
          {
            dragWindowInfo.WindowSize.Width = 10;
          }
          if (dragWindowInfo.WindowSize.Height < 10)
          {
            dragWindowInfo.WindowSize.Height = 10;

          }
          //Get the radiius of the rectangle
          int radiusX = dragWindowInfo.WindowSize.Width / 2;
          // These are integer halves: an odd width of 101 gives radiusX 50, so the centre cX below
          // is also truncated by half a pixel.
          int radiusY = dragWindowInfo.WindowSize.Height / 2;
          //Get the center of the rectangle
          int cX = dragWindowInfo.TopLeft.X + radiusX;
          int cY = dragWindowInfo.TopLeft.Y + radiusY;
          //Rotation angle of the surface
          double angle = 0 * System.Math.PI / 180.0;
          // The rotation angle is zero, so sin is 0 and cos is 1, and the surface formulas further
          // down reduce to cX + radiusX·cos θ and cY + radiusY·sin θ.
          double sinOfRotationAngle = System.Math.Sin(angle);
          double cosOfRotationAngle = System.Math.Cos(angle);

          // EditWindow rectangles
          Rectangle[] baseEditRectangles = ImageUtility.GetEditRectangle(new System.Drawing.Rectangle(sPoint.X, sPoint.Y, ePoint.X - sPoint.X, ePoint.Y - sPoint.Y), 4, aspectRatio);
          bool isPointInCircle = false;
          //Initialize graphics path
          graphicsPathTemp = new GraphicsPath();
          // gPath is only used to test whether cPoint lies inside; it is built on the clamped drag
          // window, while the ellipse returned in the early-exit branch is drawn from
          // sPoint/ePoint.
          GraphicsPath gPath = new GraphicsPath();
          //Get the rectangle graphics path
          gPath.AddEllipse(new Rectangle(dragWindowInfo.TopLeft, dragWindowInfo.WindowSize));

          // Point.IsEmpty holds when both coordinates are 0. The default is placed a quarter of
          // the width in from the left and a quarter of the width below the bottom. Example:
          // top-left (100,100) and size 200x80 give (150,230). cPoint is passed by ref, so the
          // caller keeps this default.
          if (cPoint.IsEmpty)
          {
            cPoint = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 4,
                dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height + dragWindowInfo.WindowSize.Width / 4);
          }

          //Check whether the reference point "FALLS" into inner rectangle
          if (gPath.IsVisible(cPoint.X, cPoint.Y))
          {
            //Reset the arrow if the reference point falls within rectangle
            if (Callout == MarkUpBase.CALLOUT.WITH_ARROW)
              ArrowPath.Reset();

            // A reference point inside the ellipse leaves nothing to point at. Any arrow is
            // cleared, no fifth grip is produced for cPoint, and the plain ellipse is returned at
            // once.
            isPointInCircle = true;
            //Ellipse  Path
            graphicsPathTemp.StartFigure();
            graphicsPathTemp.AddEllipse(sPoint.X, sPoint.Y, ePoint.X - sPoint.X, ePoint.Y - sPoint.Y);
            // Close the figure.
            graphicsPathTemp.CloseFigure();
            EditRectangles = ImageUtility.GetEditRectangle(new System.Drawing.Rectangle(sPoint.X, sPoint.Y, ePoint.X - sPoint.X, ePoint.Y - sPoint.Y), 4, aspectRatio);             
            return graphicsPathTemp;
          }

          //Get the points where the line intersects the surface
          PointF[] surfacePoints = GetEllipseSurfacePoints(sPoint, ePoint);

          //Array containing all the 360 degrees
          double[] degreeArray = new double[360];
          // degreeArray[i] holds the polar angle, in the radians GetAnglefromCenterPoint returns,
          // of surface point i; each index is one parametric degree further counterclockwise on
          // screen. On a non-circular ellipse these polar angles are not whole degrees, so the
          // reference angle is located by searching this table instead of by converting it to
          // degrees.
          for (int i = 0; i < 360; i++)
            degreeArray[i] = GetAnglefromCenterPoint(new Rectangle(dragWindowInfo.TopLeft, dragWindowInfo.WindowSize), new PointF(surfacePoints[i].X, surfacePoints[i].Y));
          //Degree made by the center of the rect and the Ref. Point
          double angle_CP_ReferancePoint = GetAnglefromCenterPoint(new Rectangle(dragWindowInfo.TopLeft, dragWindowInfo.WindowSize), (PointF)cPoint);

          //Depending on the callout value adjust the angle value
          switch (Callout)
          {
            //if the shape is with leader the angle should be multiple of 6
            case MarkUpBase.CALLOUT.WITH_LEADER:
              // In the leader case, angles below π/180 are pinned to index 1 and angles above 2π
              // to index 359. Otherwise the loop finds the first i whose interval from
              // degreeArray[i-1] to degreeArray[i] holds the angle and replaces the angle with i.
              // From then on the value is a surface-point index, not radians. If no interval
              // matches, the radian value is kept.
              if (angle_CP_ReferancePoint < 0.017453292519943295)
                angle_CP_ReferancePoint = 1;
              else if (angle_CP_ReferancePoint > 6.283185307179586)
                angle_CP_ReferancePoint = 359;
              else
              {
                double prev = degreeArray[0];
                for (int i = 1; i < 360; i++)
                {
                  double current = degreeArray[i];
                  if (angle_CP_ReferancePoint >= prev && angle_CP_ReferancePoint < current)
                  {
                    angle_CP_ReferancePoint = i;
                    break;
                  }
                  prev = current;
                }
              }


              //Get the range for the angle
              double lesserAngle = -1;
              double greaterAngle = -1;

              // Points whose index lies strictly between index−6 and index+6 are moved onto
              // cPoint. That is eleven points when the index is whole, so the polygon runs out to
              // cPoint and back, forming the leader spike. Example: index 90 replaces points 85 to
              // 95.
              for (int i = 0; i < 360; i++)
              {


                double minumum = angle_CP_ReferancePoint - 6;
                double maximum = angle_CP_ReferancePoint + 6;

                if (i > minumum && i < maximum && !isPointInCircle)
                {
                  // Near index 0 the window wraps round. Index 3 gives minumum −3, so points 0 to
                  // 8 are replaced here and lesserAngle 357 makes the loop below replace 357 to
                  // 359. Index 357 gives maximum 363, so points 352 to 359 are replaced here and
                  // greaterAngle 3 makes the loop below replace points 0 to 2.
                  if (minumum < 0)
                    lesserAngle = 360 + minumum;
                  else if (maximum > 360)
                    greaterAngle = maximum - 360;

                  //Set the all the points to the Referance point
                  surfacePoints[i] = cPoint;
                }
              }

              if (lesserAngle != -1)
              {
                for (int i = (int)System.Math.Ceiling(lesserAngle); i < 360; i++)
                  //Set the all the points to the Referance point
                  surfacePoints[i] = cPoint;
              }
              else if (greaterAngle != -1)
              {
                for (int i = 0; i < (int)System.Math.Ceiling(greaterAngle); i++)
                {
                  //Set the all the points to the Referance point
                  surfacePoints[i] = cPoint;
                }
              }

              // The 360 points, with the window collapsed onto cPoint, form a single polygon,
              // which AddPolygon closes by itself. ArrowPath stays empty for a leader.
              graphicsPathTemp.StartFigure();
              graphicsPathTemp.AddPolygon(surfacePoints);
              break;

            case MarkUpBase.CALLOUT.WITH_ARROW:

              // The arrow case snaps the angle to an index the same way, but pins it against the
              // table values at indices 1 and 359 instead of fixed radian limits; Ceiling of an
              // int leaves it unchanged.
              if (angle_CP_ReferancePoint < degreeArray[1])
                angle_CP_ReferancePoint = 1;
              else if (angle_CP_ReferancePoint > degreeArray[359])
                angle_CP_ReferancePoint = 359;
              else
              {
                double previous = degreeArray[0];
                for (int i = 1; i < 360; i++)
                {
                  double current = degreeArray[i];
                  if (angle_CP_ReferancePoint >= previous && angle_CP_ReferancePoint < current)
                  {
                    angle_CP_ReferancePoint = System.Math.Ceiling((double)i);
                    break;
                  }
                  previous = current;

                }
              }

              PointF arrowbegin = new PointF();
              //Get the points of the ellipse
              for (int i = 0; i < 360; i++)
              {

                // This uses the same surface formula as GetEllipseSurfacePoints, and only the
                // point whose index equals the snapped angle is used. The ellipse and the arrow
                // are added only when some i matches that index.
                double angle1 = -i * (System.Math.PI / 180.0);
                double sinOfRotationAngle1 = System.Math.Sin(angle1);
                double cosOfRotationAngle1 = System.Math.Cos(angle1);

                double surfacePointX = cX + (radiusX * cosOfRotationAngle1 * cosOfRotationAngle - radiusY * sinOfRotationAngle1 * sinOfRotationAngle);
                double surfacePointY = cY + (radiusX * cosOfRotationAngle1 * sinOfRotationAngle + radiusY * sinOfRotationAngle1 * cosOfRotationAngle);

                if (i == angle_CP_ReferancePoint)
                {
                  arrowbegin = new PointF((float)surfacePointX, (float)surfacePointY);

                  Rectangle rectangleSurface = new Rectangle(dragWindowInfo.TopLeft.X, dragWindowInfo.TopLeft.Y, dragWindowInfo.WindowSize.Width,
                      dragWindowInfo.WindowSize.Height);

                  // Rectangle  Path
                  graphicsPathTemp.StartFigure();
                  // The arrow variant draws the ellipse of the clamped drag window, not of the raw
                  // sPoint/ePoint box that the NONE case uses.
                  graphicsPathTemp.AddEllipse(rectangleSurface);
                  graphicsPathTemp.CloseFigure();

                  Point lineEnd;
                  //Arrow path
                  ArrowPath.StartFigure();
                  // This head from sPoint to ePoint is built only to test for null: a zero-size
                  // shape gets a bare line to cPoint instead of a head. The real head, from
                  // arrowbegin toward cPoint, comes from the next call, which also overwrites
                  // lineEnd with its own back-edge point.
                  System.Drawing.PointF[] arrowHeadEnd = GetArrowHeadPoints(sPoint, ePoint, out lineEnd, aspectRatio);

                  if (arrowHeadEnd != null)
                  {
                    // Head and shaft are separate figures. The shaft ends at the head's back edge,
                    // so it stays outside the triangle.
                    ArrowPath.AddPolygon(GetArrowHeadPoints(arrowbegin, cPoint, out lineEnd, aspectRatio));
                    ArrowPath.CloseFigure();
                    ArrowPath.StartFigure();
                    ArrowPath.AddLine(arrowbegin, lineEnd);
                  }
                  else
                  {
                    //Arrow  Path
                    ArrowPath.AddLine(arrowbegin, cPoint);
                  }
                  ArrowPath.CloseFigure();
                  break;
                }
              }
              break;
          }
          // Callout shapes get five grips, the four box corners plus one centred on cPoint, so the
          // reference point can be moved by the caller.
          Rectangle referanceRect = ImageUtility.GetEditRectangle(cPoint, 4, aspectRatio);
          EditRectangles = new Rectangle[] { baseEditRectangles[0], baseEditRectangles[1], baseEditRectangles[2], baseEditRectangles[3], referanceRect };
          break;
      }
      return graphicsPathTemp;
    }


    /// <summary>
    /// To Create graphics path for the cloud shape
    /// </summary>
    /// <param name="sPoint">Start point of the rectangle</param>
    /// <param name="ePoint">End point of the rectangle</param>
    /// <param name="cPoint">Point of the Referance of the rectangle</param>
    /// <param name="EditRectangles">Markup control rectangle</param>
    /// <param name="Callout">Callout</param>
    /// <param name="ArrowPath">Arrow Points</param>
    /// <param name="aspectRatio">Aspect ratio</param>
    /// <returns>Cloud path</returns>
    public static GraphicsPath GetCloudGraphicsPath(Point sPoint, Point ePoint, ref Point cPoint, ref Rectangle[] EditRectangles,
        MarkUpBase.CALLOUT Callout, ref System.Drawing.Drawing2D.GraphicsPath ArrowPath, float aspectRatio)
    {
      // The cloud outline is eleven Bezier arcs laid over the clamped drag window. Callouts then
      // add either three bubbles forming a leader or a separate arrow in ArrowPath. RectPath, the
      // ellipse inscribed in that window, is used only to test whether cPoint falls inside the
      // cloud. ArrowPath is replaced by a fresh path first.
      GraphicsPath graphicsPathToReturn = new GraphicsPath();
      //Initialize Arrow path
      ArrowPath = new GraphicsPath();

      //Get the Drag window info
      DragWindowInfo dragWindowInfo = DRARINIX.Documents.DocumentUtilities.GetDragWindowSize(ePoint, sPoint);
      
      //Set the minimum rectangle dimentions
      int rectWidth = dragWindowInfo.WindowSize.Width;
      // Only the local copies are clamped to at least 10; dragWindowInfo keeps its original size,
      // which is what the radius, centre and angle code further down reads.
      if (rectWidth < 10)
      {
        rectWidth = 10;
      }
      int rectHeight = dragWindowInfo.WindowSize.Height;
      if (rectHeight < 10)
      {
        rectHeight = 10;
      }

      //Get the start point of the editwindow rectangle
      Point startPointEditWindow = FindTextStartPoint(sPoint, ePoint);


      // The grips follow the raw sPoint/ePoint box. The cloud itself is drawn from
      // FindTextStartPoint, which takes the smaller X and the smaller Y, so the outline does not
      // depend on which way the drag went.
      Rectangle[] baseEditRectangles = ImageUtility.GetEditRectangle(new System.Drawing.Rectangle(sPoint.X, sPoint.Y, ePoint.X - sPoint.X, ePoint.Y - sPoint.Y), 4, aspectRatio);


      //Add the dimension the rectangle
      Rectangle baseEditWindowRect = new Rectangle(dragWindowInfo.TopLeft.X, dragWindowInfo.TopLeft.Y, rectWidth, rectHeight);



      //Get the ellipse path
      GraphicsPath RectPath = new GraphicsPath();
      RectPath.AddEllipse(baseEditWindowRect);


      //Add the curves of the cloud
      ArrayList collection = GetBezierCurves(rectWidth, rectHeight, startPointEditWindow);
      // Each entry is a PointF[4] holding the start, two control points and the end of one cubic
      // Bezier.
      for (int i = 0; i < collection.Count; i++)
      {
        PointF[] curve = (PointF[])collection[i];
        PointF pointOne = curve[0];
        PointF pointTwo = curve[1];
        PointF pointThree = curve[2];
        PointF pointFour = curve[3];
        // Starting a new figure for every arc keeps GraphicsPath from joining consecutive arcs
        // with straight connecting lines.
        graphicsPathToReturn.StartFigure();
        graphicsPathToReturn.AddBezier(pointOne, pointTwo, pointThree, pointFour);
      }

      switch (Callout)
      {
        case MarkUpBase.CALLOUT.NONE:
          // With no callout a new array holding the same four corner grips is returned, with no
          // reference grip.
          EditRectangles = new Rectangle[] { baseEditRectangles[0], baseEditRectangles[1], baseEditRectangles[2], baseEditRectangles[3] };
          break;
        case MarkUpBase.CALLOUT.WITH_LEADER:
        case MarkUpBase.CALLOUT.WITH_ARROW:
          if (cPoint.IsEmpty)
          {
            cPoint = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 4,
                dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height + dragWindowInfo.WindowSize.Width / 4);
          }

          //Check whether the reference point "FALLS" into the ellipse
          if (RectPath.IsVisible(cPoint))
          {
            //Reset the arrow if the reference point falls within the ellipse
            if (Callout == MarkUpBase.CALLOUT.WITH_ARROW)
              ArrowPath.Reset();
            // With the reference point inside the inscribed ellipse, any arrow is cleared and the
            // bare cloud is returned with only its four corner grips; baseEditRectangles is handed
            // out as it is.
            EditRectangles = baseEditRectangles;
            return graphicsPathToReturn;
          }

          //Get the radius and the center of the ellipse
          int radiusX = dragWindowInfo.WindowSize.Width / 2;
          int radiusY = dragWindowInfo.WindowSize.Height / 2;
          int cX = dragWindowInfo.TopLeft.X + radiusX;
          int cY = dragWindowInfo.TopLeft.Y + radiusY;
          //Rotation angle of the surface
          double angle = 0;
          // The rotation is zero again, so the surface formula below reduces as in the ellipse
          // case.
          double sinOfRotationAngle = System.Math.Sin(angle);
          double cosOfRotationAngle = System.Math.Cos(angle);

          //Degree made by the center of the rect and the Ref. Point
          double angle_CP_ReferancePoint = GetAnglefromCenterPoint(new Rectangle(dragWindowInfo.TopLeft, dragWindowInfo.WindowSize), (PointF)cPoint);

          //Get the points of the ellipse surface
          PointF[] surfacePoints = GetEllipseSurfacePoints(sPoint, ePoint);

          //Array containing all the 360 degrees
          double[] degreeArray = new double[360];
          for (int i = 0; i < 360; i++)
            degreeArray[i] = GetAnglefromCenterPoint(new Rectangle(dragWindowInfo.TopLeft, dragWindowInfo.WindowSize), new PointF(surfacePoints[i].X, surfacePoints[i].Y));

          // The snapping matches the ellipse arrow case: the radian angle becomes a whole
          // surface-point index from 1 to 359, pinned at the ends by the table values at indices 1
          // and 359.
          if (angle_CP_ReferancePoint < degreeArray[1])
            angle_CP_ReferancePoint = 1;
          else if (angle_CP_ReferancePoint > degreeArray[359])
            angle_CP_ReferancePoint = 359;
          else
          {
            double previous = degreeArray[0];
            for (int i = 1; i < 360; i++)
            {
              double current = degreeArray[i];
              if (angle_CP_ReferancePoint >= previous && angle_CP_ReferancePoint < current)
              {
                angle_CP_ReferancePoint = System.Math.Ceiling((double)i);
                break;
              }
              previous = current;
            }
          }

          //Get the point of the ellipse where the callout begins
          PointF calloutBegin = new PointF();
          // This finds the outline point at the snapped index, on an ellipse whose centre and
          // radii come from the unclamped window. If no index matches, calloutBegin stays at
          // (0,0).
          for (int i = 0; i < 360; i++)
          {
            double angle1 = -i * (System.Math.PI / 180.0);
            double sinOfRotationAngle1 = System.Math.Sin(angle1);
            double cosOfRotationAngle1 = System.Math.Cos(angle1);

            double surfacePointX = cX + (radiusX * cosOfRotationAngle1 * cosOfRotationAngle - radiusY * sinOfRotationAngle1 * sinOfRotationAngle);
            double surfacePointY = cY + (radiusX * cosOfRotationAngle1 * sinOfRotationAngle + radiusY * sinOfRotationAngle1 * cosOfRotationAngle);

            if (i == angle_CP_ReferancePoint)
            {
              calloutBegin = new PointF((float)surfacePointX, (float)surfacePointY);
              break;
            }
          }

          switch (Callout)
          {
            case MarkUpBase.CALLOUT.WITH_LEADER:
              double[] start = new double[] { calloutBegin.X, calloutBegin.Y, 0 };
              //The End point
              double[] end = new double[] { cPoint.X, cPoint.Y, 0 };
              double[] unitVect = new double[3];
              Vector.FindUnitVector(end, start, unitVect);
              double distance = Vector.Distance(start, end);
              //Part 1 of the leader
              double[] pointOnTheLine = new double[3];
              //Part 2 of the leader
              double[] pointOnTheLine1 = new double[3];
              Vector.FindEndPoint(end, distance / 10 * 3.5, unitVect, pointOnTheLine1);
              //Magnitude
              Vector.FindEndPoint(end, distance / 10 * 7, unitVect, pointOnTheLine);

              System.Drawing.Point endPoint = new System.Drawing.Point((int)pointOnTheLine[0], (int)pointOnTheLine[1]);
              System.Drawing.Point midPoint = new System.Drawing.Point((int)pointOnTheLine1[0], (int)pointOnTheLine1[1]);

              float ellipseWidth = 0.21666667f * rectWidth;
              float ellipseHeight = (0.185f * rectHeight);

              // Bubble sizes are fractions of the clamped cloud size, and the earlier pair of
              // values is overwritten here. With rectWidth 300 and rectHeight 200 the bubbles are
              // 50x30 at endPoint, 35x20 at midPoint and 20x14 at cPoint. Each RectangleF is
              // offset by half its size so that the bubble is centred on its point.
              ellipseWidth = 0.16666667f * rectWidth;
              ellipseHeight = (0.15f * rectHeight);


              RectangleF accentEllipseHammer1 = new RectangleF(endPoint.X - ellipseWidth / 2, endPoint.Y - ellipseHeight / 2, ellipseWidth,
                  ellipseHeight);

              //Add ellipse for the Leader
              graphicsPathToReturn.StartFigure();
              // Each bubble is its own ellipse figure in the returned path; ArrowPath stays empty
              // for a leader.
              graphicsPathToReturn.AddEllipse(accentEllipseHammer1);
              //Add part of the leader

              ellipseWidth = 0.11666667f * rectWidth;
              ellipseHeight = (0.1f * rectHeight);

              RectangleF accentEllipseHammerMedium = new RectangleF(midPoint.X - ellipseWidth / 2, midPoint.Y - ellipseHeight / 2, ellipseWidth,
                  ellipseHeight);

              //Add ellipse for the Leader                    
              graphicsPathToReturn.StartFigure();
              graphicsPathToReturn.AddEllipse(accentEllipseHammerMedium);


              ellipseWidth = 0.06666667f * rectWidth;
              ellipseHeight = (0.07f * rectHeight);


              RectangleF accentEllipseHammerLittle = new RectangleF(cPoint.X - ellipseWidth / 2, cPoint.Y - ellipseHeight / 2, ellipseWidth,
                  ellipseHeight);

              //Add ellipse for the Leader                    
              graphicsPathToReturn.StartFigure();
              graphicsPathToReturn.AddEllipse(accentEllipseHammerLittle);

              break;

            case MarkUpBase.CALLOUT.WITH_ARROW:

              Point lineEnd;
              //Arrow path
              ArrowPath.StartFigure();
              // This is the same null test as in the ellipse arrow case. A zero-size shape gets a
              // bare line to cPoint. Otherwise the head is built from calloutBegin toward cPoint,
              // and the shaft stops at its back edge.
              System.Drawing.PointF[] arrowHead = GetArrowHeadPoints(sPoint, ePoint, out lineEnd, aspectRatio);
              if (arrowHead != null)
              {
                ArrowPath.AddPolygon(GetArrowHeadPoints(calloutBegin, cPoint, out lineEnd, aspectRatio));
                ArrowPath.CloseFigure();
                ArrowPath.StartFigure();
                ArrowPath.AddLine(calloutBegin, lineEnd);
              }
              else
              {
                //Arrow  Path
                ArrowPath.AddLine(calloutBegin, cPoint);
              }
              ArrowPath.CloseFigure();

              break;
          }

          // The fifth grip is centred on cPoint, after the four corners in GetEditRectangle order.
          Rectangle referanceRect = ImageUtility.GetEditRectangle(cPoint, 4, aspectRatio);
          EditRectangles = new Rectangle[] { baseEditRectangles[0], baseEditRectangles[1], baseEditRectangles[2], baseEditRectangles[3], referanceRect };
          break;
      }

      return graphicsPathToReturn;

    }
    #region "Create points for Inner Rectangle"
    /// <summary>
    /// To Create the inner rectangle for 
    /// </summary>
    public static RectangleF GetRectangleInnerRectangle(Rectangle rectangle)
    {
      // The text area of a plain rectangle is 90% of its width and 85% of its height, centred on
      // the rectangle's integer centre. Example: (0,0,200,100) has centre (100,50) and gives (10,
      // 7.5, 180, 85).
      Point center = new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
      double zrootWidth = .9 * rectangle.Width;
      double zrootHeight = .85 * rectangle.Height;

      PointF location = new PointF((float)(center.X - zrootWidth / 2), (float)(center.Y - zrootHeight / 2));
      return new RectangleF(location, new SizeF((float)zrootWidth, (float)zrootHeight));
    }

    /// <summary>
    /// To Create the inner rectangle for 
    /// </summary>
    public static RectangleF GetRoundedRectangleInnerRectangle(Rectangle rectangle)
    {

      // The radius here is half the shorter side and arcWidth is half of that, both by integer
      // division. This matches the way GetRectanglePath computes its corner radius, apart from
      // rounding. Example: 200x100 gives radius 50, arcWidth 25 and an inner rectangle 175x75 at
      // (12.5,12.5). A radius of 25 gives arcWidth 12, not 12.5.
      int radius = rectangle.Width / 2;

      if (rectangle.Width > rectangle.Height)
        radius = rectangle.Height / 2;

      float arcWidth = (radius / 2);
      Point center = new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
      double zrootWidth = (rectangle.Width - arcWidth) ;
      double zrootHeight =  (rectangle.Height - arcWidth) ;

      PointF location = new PointF((float)(center.X - zrootWidth / 2), (float)(center.Y - zrootHeight / 2));
      return new RectangleF(location, new SizeF((float)zrootWidth, (float)zrootHeight));
    }


    /// <summary>
    /// To Create the inner rectangle for 
    /// </summary>
    public static RectangleF GetEllipseInnerRectangle(Rectangle ellipseRect)
    {
      Point center = new Point(ellipseRect.X + ellipseRect.Width / 2, ellipseRect.Y + ellipseRect.Height / 2);
      // Taking 66% of each side keeps the box's corners inside the ellipse, since 0.66² + 0.66² ≈
      // 0.87, which is below 1 in radius units. Example: (0,0,100,100) gives (17,17,66,66).
      double zrootWidth = .66 * ellipseRect.Width;
      double zrootHeight = .66 * ellipseRect.Height;

      PointF location = new PointF((float)(center.X - zrootWidth / 2), (float)(center.Y - zrootHeight / 2));
      return new RectangleF(location, new SizeF((float)zrootWidth, (float)zrootHeight));
    }
    /// <summary>
    /// To Create the inner rectangle for 
    /// </summary>
    public static RectangleF GetCloudInnerRectangle(Rectangle ellipseRect)
    {
      // A cloud's text area reuses the ellipse rule of 66% of each side, centred.
      return ImageUtility.GetEllipseInnerRectangle(ellipseRect);
    }
    #endregion

    public static System.Drawing.Rectangle GetEditRectangle(Point point, int userdefineWidth, float aspectRatio)
    {

      // The grip square is centred on point. Its half-side userdefineWidth·aspectRatio and its
      // side twice that are rounded separately by Convert.ToInt32, which rounds halves to even.
      // Example: width 4 with aspectRatio 1.5 gives offset 6 and side 12. With 1.125 the offset
      // 4.5 rounds to 4 while the side is 9, so the square sits half a pixel off centre.
      int width = System.Convert.ToInt32(userdefineWidth * aspectRatio);
      int sideSize = System.Convert.ToInt32((userdefineWidth * 2) * aspectRatio);
      return new Rectangle(point.X - width, point.Y - width, sideSize, sideSize);
    }
    public static Rectangle[] GetEditRectangle(Rectangle rectangle, int userdefineWidth, float aspectRatio)
    {
      // The grips come back in the order top-left, bottom-right, top-right, bottom-left, and
      // callers read them by position, so this order must stay. Right and bottom come from X+Width
      // and Y+Height, so a rectangle with negative size built from raw sPoint/ePoint still puts
      // grips on both dragged points.
      int width = System.Convert.ToInt32(userdefineWidth * aspectRatio);
      int sideSize = System.Convert.ToInt32((userdefineWidth * 2) * aspectRatio);
      Rectangle leftTop = new Rectangle(rectangle.X - width, rectangle.Y - width, sideSize, sideSize);
      Rectangle rightBottom = new Rectangle(rectangle.X + rectangle.Width - width, rectangle.Bottom - width, sideSize, sideSize);
      Rectangle rightTop = new Rectangle(rectangle.X + rectangle.Width - width, rectangle.Y - width, sideSize, sideSize);
      Rectangle leftBottom = new Rectangle(rectangle.X - width, rectangle.Bottom - width, sideSize, sideSize);
      return new Rectangle[] { leftTop, rightBottom, rightTop, leftBottom };
    }

    #region "Private Methods"

    /// <summary>
    /// To Create a rectangle path
    /// </summary>
    private static GraphicsPath GetRectanglePath(Point sPoint, Point ePoint, ref Point cPoint, ref System.Drawing.Rectangle[] EditRectangles,
        MarkUpBase.CALLOUT Callout, ref System.Drawing.Drawing2D.GraphicsPath ArrowPath, float aspectRatio, bool isRoundedRect)
    {

      // This builds a plain or rounded rectangle, optionally with a callout. The outline starts at
      // FindTextStartPoint and uses sizes clamped to at least 10. For callouts, cPoint selects one
      // of eight half-edges by quadrant and angle; a leader is cut into that half-edge as a wedge
      // reaching cPoint, and an arrow starts from its middle. ArrowPath is always reset to a new
      // path first.
      GraphicsPath RectPath = new GraphicsPath();
      ArrowPath = new GraphicsPath();

      DragWindowInfo dragWindowInfo = DRARINIX.Documents.DocumentUtilities.GetDragWindowSize(ePoint, sPoint);
      //Set the minimum rectangle dimentions
      int rectWidth = dragWindowInfo.WindowSize.Width;
      if (rectWidth < 10)
      {
        rectWidth = 10;
      }
      int rectHeight = dragWindowInfo.WindowSize.Height;
      if (rectHeight < 10)
      {
        rectHeight = 10;
      }

      //Set the dimantion of the editing window rectangle
      //set the dimension
      Rectangle rectangle = new Rectangle(dragWindowInfo.TopLeft.X, dragWindowInfo.TopLeft.Y, dragWindowInfo.WindowSize.Width,
          dragWindowInfo.WindowSize.Height);
      //Get the start point of the editwindow rectangle
      Point startPointEditWindow = FindTextStartPoint(sPoint, ePoint);
      // a and b are the top-left of the two points. The corner arcs and start1 to start12 are laid
      // out from them using the clamped rectWidth and rectHeight.
      int a = startPointEditWindow.X; int b = startPointEditWindow.Y;
      // A plain rectangle still uses arcs, with a radius of 0.0001, so both kinds share the same
      // outline layout and the same callout code below.
      float round = .0001f;
      if (isRoundedRect)
      {
        //Get the size of the small ellipse
        int smallerValue = dragWindowInfo.WindowSize.Width / 2;
        // The rounded radius is a quarter of the shorter unclamped side: smallerValue is half of
        // that side by integer division, and round is half of smallerValue. Example: 200x100 gives
        // smallerValue 50 and round 25, so each corner arc is 50 wide. A shorter side under 2
        // pixels gives round 0, which takes the AddRectangle branch.
        if (dragWindowInfo.WindowSize.Width > dragWindowInfo.WindowSize.Height)
          smallerValue = dragWindowInfo.WindowSize.Height / 2;
        round = smallerValue / 2f;
      }

      //Create the rectangle
      GraphicsPath _rectangle = new GraphicsPath();
      if (round != 0)
      {
        // The arcs run clockwise from the top-right corner. Within one figure, consecutive arcs
        // are joined by the right, bottom and left edges, and CloseFigure adds the top edge back
        // to the first arc.
        _rectangle.AddArc(a + rectWidth - round * 2, b, round * 2, round * 2, 270, 90);//right top corner
        _rectangle.AddArc(a + rectWidth - round * 2, b + rectHeight - round * 2, round * 2, round * 2, 0, 90);//right bottom corner
        _rectangle.AddArc(a, b + rectHeight - round * 2, round * 2, round * 2, 90, 90);//left bottom corner
        _rectangle.AddArc(a, b, round * 2, round * 2, 180, 90);//left top corner

      }
      else
      {
        _rectangle.AddRectangle(new Rectangle(a, b, rectWidth, rectHeight));
      }
      _rectangle.CloseFigure();

      // Without a callout, only the outline and its four corner grips are returned.
      if (Callout == MarkUpBase.CALLOUT.NONE)
      {
        RectPath.StartFigure();
        RectPath.AddPath(_rectangle, true);
        EditRectangles = ImageUtility.GetEditRectangle(new Rectangle(sPoint.X, sPoint.Y, ePoint.X - sPoint.X, ePoint.Y - sPoint.Y), 4, aspectRatio);
        return RectPath;
      }

      // This is the centre of the unclamped drag window, which GetQuadrant compares with cPoint.
      Point center = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 2,
          dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height / 2);


      //Start point of the rectangle
      PointF start1 = new PointF(a + round, b);
      // start1 to start12 go clockwise round the outline from the top-left end of the top edge.
      // They are the ends of each straight edge next to the corner arcs plus the middle of each
      // side, and the middles come from the unclamped window. Example for a plain 200x100 box at
      // (0,0): start1 (0.0001,0), start2 (100,0), start3 (199.9999,0), start5 (200,50).
      PointF start2 = new PointF((dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 2), dragWindowInfo.TopLeft.Y);
      PointF start3 = new PointF(a + rectWidth - round, b);
      PointF start4 = new PointF(a + rectWidth, b + round);
      PointF start5 = new PointF((dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width), dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height / 2);
      PointF start6 = new PointF(a + rectWidth, b + rectHeight - round);
      PointF start7 = new PointF(a + rectWidth - round, b + rectHeight);
      PointF start8 = new PointF((dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 2), dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height);
      PointF start9 = new PointF(a + round, b + rectHeight);
      PointF start10 = new PointF(a, b + rectHeight - round);
      PointF start11 = new PointF(dragWindowInfo.TopLeft.X, dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height / 2);
      PointF start12 = new PointF(a, b + round);


      //Start point of the rectangle
      Point P5 = new Point(dragWindowInfo.TopLeft.X, dragWindowInfo.TopLeft.Y);
      Point P6 = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 2, dragWindowInfo.TopLeft.Y);
      Point P7 = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width, dragWindowInfo.TopLeft.Y);
      Point P8 = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width, dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height / 2);
      Point P9 = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width, dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height);
      Point P10 = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 2, dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height);
      Point P11 = new Point(dragWindowInfo.TopLeft.X, dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height);
      Point P12 = new Point(dragWindowInfo.TopLeft.X, dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height / 2);

      // areaCoordinates lists the window's corners and side midpoints clockwise from top-left.
      // Only the corners at indices 0, 2, 4 and 6 are read, as angle thresholds in the quadrant
      // switch below.
      Point[] areaCoordinates = { P5, P6, P7, P8, P9, P10, P11, P12 };

      Rectangle baseRect = new Rectangle(sPoint.X, sPoint.Y, (ePoint.X - sPoint.X), (ePoint.Y - sPoint.Y));
      // The grips follow the raw points. The locals below are filled by position, so index 1 holds
      // the bottom-right grip and index 2 the top-right one, whatever their names say.
      Rectangle[] baseEditWindow = ImageUtility.GetEditRectangle(baseRect, 4, aspectRatio);
      Rectangle editRectLeftTop = baseEditWindow[0];
      Rectangle editRectRightTop = baseEditWindow[1];
      Rectangle editRectRightBottom = baseEditWindow[2];

      Rectangle editRectLeftBottom = baseEditWindow[3];

      // When cPoint is empty it gets the same default as in the ellipse and cloud builders: a
      // quarter of the width in from the left and a quarter of the width below the bottom.
      if (cPoint.IsEmpty)
      {
        cPoint = new Point(dragWindowInfo.TopLeft.X + dragWindowInfo.WindowSize.Width / 4, dragWindowInfo.TopLeft.Y + dragWindowInfo.WindowSize.Height + dragWindowInfo.WindowSize.Width / 4);
      }

      // With the reference point inside the outline, any arrow is cleared and the plain shape is
      // returned with its four grips.
      if (_rectangle.IsVisible(cPoint))
      {
        //Reset the path if the reference point falls within rectangle
        if (Callout == MarkUpBase.CALLOUT.WITH_ARROW)
          ArrowPath.Reset();

        RectPath.AddPath(_rectangle, true);
        EditRectangles = new Rectangle[] { editRectLeftTop, editRectRightTop, editRectRightBottom, editRectLeftBottom };
        return RectPath;
      }


      //Degree made by the center of the rect and the Ref. Point
      double angle_CP_ReferancePoint;

      // This is the angle in radians of cPoint around the unclamped rectangle's centre,
      // counterclockwise on screen from the right.
      angle_CP_ReferancePoint = GetAnglefromCenterPoint(rectangle, (PointF)cPoint);


      //Get the quadrant of the refernace point
      int quadrant = GetQuadrant(center, cPoint);
      // lineit selects the half-edge that carries the callout. The initial 6 is always
      // overwritten, because GetQuadrant returns only 1 to 4 and every case assigns a value.
      int lineit = 6;

      // Each quadrant is split at the angle of its corner. In quadrant 1, an angle below the
      // top-right corner's gives 1 (right edge, upper half), otherwise 2 (top, right half).
      // Quadrant 2 gives 3 (top, left half) or 4 (left, upper half). Quadrant 3 gives 5 (left,
      // lower half) or 6 (bottom, left half). Quadrant 4 gives 7 (bottom, right half) or 8 (right,
      // lower half). Example: a 200x100 box at (0,0) with cPoint (150,−100) is quadrant 1 at about
      // 71.6°, above the corner's 26.6°, so 2.
      switch (quadrant)
      {

        case 1:
          if (angle_CP_ReferancePoint < GetAnglefromCenterPoint(rectangle, areaCoordinates[2]))
            lineit = 1;
          else
            lineit = 2;
          break;
        case 2:
          if (angle_CP_ReferancePoint < GetAnglefromCenterPoint(rectangle, areaCoordinates[0]))
            lineit = 3;
          else
            lineit = 4;
          break;
        case 3:

          if (angle_CP_ReferancePoint < GetAnglefromCenterPoint(rectangle, areaCoordinates[6]))
            lineit = 5;
          else
            lineit = 6;
          break;
        case 4:
          if (angle_CP_ReferancePoint < GetAnglefromCenterPoint(rectangle, areaCoordinates[4]))
            lineit = 7;
          else
            lineit = 8;

          break;
      }
      double[] unitVect = new double[3]; double[] start = new double[3]; double[] end = new double[3];

      switch (lineit)
      {
        case 1:
          start = new double[] { start4.X, start4.Y, 0 };
          end = new double[] { start5.X, start5.Y, 0 };
          break;
        case 2:
          start = new double[] { start2.X, start2.Y, 0 };
          end = new double[] { start3.X, start3.Y, 0 };
          break;
        case 3:
          start = new double[] { start1.X, start1.Y, 0 };
          end = new double[] { start2.X, start2.Y, 0 };
          break;
        case 4:
          start = new double[] { start11.X, start11.Y, 0 };
          end = new double[] { start12.X, start12.Y, 0 };
          break;
        case 5:
          start = new double[] { start10.X, start10.Y, 0 };
          end = new double[] { start11.X, start11.Y, 0 };
          break;
        case 6:
          start = new double[] { start8.X, start8.Y, 0 };
          end = new double[] { start9.X, start9.Y, 0 };
          break;
        case 7:
          start = new double[] { start7.X, start7.Y, 0 };
          end = new double[] { start8.X, start8.Y, 0 };
          break;
        case 8:
          start = new double[] { start5.X, start5.Y, 0 };
          end = new double[] { start6.X, start6.Y, 0 };
          break;
      }

      // unitVect and distance describe the chosen half-edge, and distance is its length. Example:
      // 100 for start2 (100,0) to start3 (about 200,0) on a plain box 200 wide.
      Vector.FindUnitVector(end, start, unitVect);
      double distance = Vector.Distance(start, end);

      switch (Callout)
      {
        case MarkUpBase.CALLOUT.WITH_LEADER:

          //Part 1 of the leader
          double[] pointOnTheLine = new double[3];
          //Part 2 of the leader
          double[] pointOnTheLine1 = new double[3];
          // The leader's base points come from Vector.FindEndPoint, starting from the half-edge's
          // end with 3.5/10 and 7/10 of its length; a length of 100 gives 35 and 70, truncated to
          // whole pixels.
          Vector.FindEndPoint(end, distance / 10 * 3.5, unitVect, pointOnTheLine1);
          //Magnitude
          Vector.FindEndPoint(end, distance / 10 * 7, unitVect, pointOnTheLine);

          System.Drawing.Point endPoint = new System.Drawing.Point((int)pointOnTheLine[0], (int)pointOnTheLine[1]);
          System.Drawing.Point midPoint = new System.Drawing.Point((int)pointOnTheLine1[0], (int)pointOnTheLine1[1]);
          GraphicsPath arrowGraphicsPath = new GraphicsPath();

          // Each case walks the outline clockwise from the top. On the chosen side the straight
          // edge is replaced by the path edge, endPoint, cPoint, midPoint, edge: a wedge whose tip
          // is cPoint. Pairs sharing a side draw the same sequence, only the wedge moves: 2 and 3
          // on the top, 1 and 8 on the right, 6 and 7 on the bottom, 4 and 5 on the left.
          switch (lineit)
          {
            case 2:
            case 3:
              // For the top side the path runs start1 to endPoint, out to cPoint, back to midPoint
              // and on to start3, then draws the remaining arcs and edges. The closing below joins
              // the top-left arc back to start1.
              arrowGraphicsPath.AddLine(new PointF(start1.X, start1.Y), new PointF(endPoint.X, endPoint.Y));
              arrowGraphicsPath.AddLine(endPoint, cPoint);
              arrowGraphicsPath.AddLine(cPoint, midPoint);
              arrowGraphicsPath.AddLine(new PointF(midPoint.X, midPoint.Y), new PointF(start3.X, start3.Y));
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b, round * 2, round * 2, 270, 90);
              arrowGraphicsPath.AddLine(start4, start6);
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b + rectHeight - round * 2, round * 2, round * 2, 0, 90);
              arrowGraphicsPath.AddLine(start7, start9);
              arrowGraphicsPath.AddArc(a, b + rectHeight - round * 2, round * 2, round * 2, 90, 90);
              arrowGraphicsPath.AddLine(start10, start12);
              arrowGraphicsPath.AddArc(a, b, round * 2, round * 2, 180, 90);

              break;
            case 1:
            case 8:
              arrowGraphicsPath.AddLine(start1, start3);
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b, round * 2, round * 2, 270, 90);
              arrowGraphicsPath.AddLine(new PointF(start4.X, start4.Y), new PointF(endPoint.X, endPoint.Y));
              arrowGraphicsPath.AddLine(endPoint, cPoint);
              arrowGraphicsPath.AddLine(cPoint, midPoint);
              arrowGraphicsPath.AddLine(new PointF(midPoint.X, midPoint.Y), new PointF(start6.X, start6.Y));
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b + rectHeight - round * 2, round * 2, round * 2, 0, 90);
              arrowGraphicsPath.AddLine(start7, start9);
              arrowGraphicsPath.AddArc(a, b + rectHeight - round * 2, round * 2, round * 2, 90, 90);
              arrowGraphicsPath.AddLine(start10, start12);
              arrowGraphicsPath.AddArc(a, b, round * 2, round * 2, 180, 90);
              break;
            case 6:
            case 7:
              arrowGraphicsPath.AddLine(start1, start3);
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b, round * 2, round * 2, 270, 90);
              arrowGraphicsPath.AddLine(start4, start6);
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b + rectHeight - round * 2, round * 2, round * 2, 0, 90);
              arrowGraphicsPath.AddLine(new PointF(start7.X, start7.Y), new PointF(endPoint.X, endPoint.Y));
              arrowGraphicsPath.AddLine(endPoint, cPoint);
              arrowGraphicsPath.AddLine(cPoint, midPoint);
              arrowGraphicsPath.AddLine(new PointF(midPoint.X, midPoint.Y), new PointF(start9.X, start9.Y));
              arrowGraphicsPath.AddArc(a, b + rectHeight - round * 2, round * 2, round * 2, 90, 90);
              arrowGraphicsPath.AddLine(start10, start12);
              arrowGraphicsPath.AddArc(a, b, round * 2, round * 2, 180, 90);
              break;
            case 4:
            case 5:
              arrowGraphicsPath.AddLine(start1, start3);
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b, round * 2, round * 2, 270, 90);
              arrowGraphicsPath.AddLine(start4, start6);
              arrowGraphicsPath.AddArc(a + rectWidth - round * 2, b + rectHeight - round * 2, round * 2, round * 2, 0, 90);
              arrowGraphicsPath.AddLine(start7, start9);
              arrowGraphicsPath.AddArc(a, b + rectHeight - round * 2, round * 2, round * 2, 90, 90);
              arrowGraphicsPath.AddLine(new PointF(start10.X, start10.Y), new PointF(endPoint.X, endPoint.Y));
              arrowGraphicsPath.AddLine(endPoint, cPoint);
              arrowGraphicsPath.AddLine(cPoint, midPoint);
              arrowGraphicsPath.AddLine(new PointF(midPoint.X, midPoint.Y), new PointF(start12.X, start12.Y));

              arrowGraphicsPath.AddArc(a, b, round * 2, round * 2, 180, 90);
              break;
          }
          // RectPath receives only this wedge outline, not _rectangle, so the leader is part of
          // the shape itself and ArrowPath stays empty.
          arrowGraphicsPath.CloseFigure();
          //Rectangle  Oval
          RectPath.StartFigure();
          RectPath.AddPath(arrowGraphicsPath, true);

          break;
        case MarkUpBase.CALLOUT.WITH_ARROW:

          double[] pointOnTheLine2 = new double[3];
          // The arrow starts at the middle of the chosen half-edge, at 5/10 of its length
          // truncated to whole pixels, and its head points at cPoint; the shape keeps its plain
          // outline.
          Vector.FindEndPoint(end, distance / 10 * 5, unitVect, pointOnTheLine2);

          System.Drawing.Point basePoint = new System.Drawing.Point((int)pointOnTheLine2[0], (int)pointOnTheLine2[1]);

          // Start the figure.
          RectPath.StartFigure();
          RectPath.AddPath(_rectangle, true);
          // Close the figure.
          RectPath.CloseFigure();

          //Arrow path
          ArrowPath.StartFigure();
          Point lineEnd;
          // This head from sPoint to ePoint is built only as a null test. A zero-size shape gets a
          // bare line to cPoint, otherwise a head from basePoint toward cPoint with the shaft
          // stopping at its back edge.
          System.Drawing.PointF[] arrowHead = GetArrowHeadPoints(sPoint, ePoint, out lineEnd, aspectRatio);
          if (arrowHead != null)
          {
            ArrowPath.AddPolygon(GetArrowHeadPoints(basePoint, cPoint, out lineEnd, aspectRatio));
            ArrowPath.CloseFigure();
            ArrowPath.StartFigure();
            ArrowPath.AddLine(basePoint, lineEnd);
          }
          else
          {
            //Arrow  Path
            ArrowPath.AddLine(basePoint, cPoint);
          }

          ArrowPath.CloseFigure();
          break;
      }
      // Callout rectangles get five grips, the last one centred on cPoint.
      Rectangle referanceRect = ImageUtility.GetEditRectangle(cPoint, 4, aspectRatio);
      EditRectangles = new Rectangle[] { editRectLeftTop, editRectRightTop, editRectRightBottom, editRectLeftBottom, referanceRect };

      return RectPath;
    }

    /// <summary>
    /// To get the points of the arrow head at the end point of a line
    /// </summary>
    /// <param name="startPoint">Start point</param>
    /// <param name="endPoint">Endpoint</param>
    /// <param name="basePoint">Basepoint</param>
    /// <param name="aspectRatio">Aspectratio</param>
    /// <returns>Points of the arrow head</returns>
    private static System.Drawing.PointF[] GetArrowHeadPoints(PointF startPoint, PointF endPoint, out Point basePoint, float aspectRatio)
    {
      //Create the polygon to return
      PointF[] ArrowHeadPoints = new PointF[3];

      // Null is returned, with a zero basePoint, when no direction exists because both points are
      // equal, which includes both lying at the origin. Otherwise index 0 is the tip on endPoint,
      // indices 1 and 2 are the back corners, and basePoint is the centre of the back edge,
      // truncated to ints.
      if (startPoint.Equals(new Point(0,0)) && endPoint.Equals(new Point(0,0)))
      {
          basePoint = new Point(0, 0);
          return null;
      }
      if (startPoint.Equals(endPoint))
      {
          basePoint = new Point(0,0);
          return null;
      }

      //Angle (rad) of triangle tip
      float ArrowHeadAngle = 45 * (float)System.Math.PI / 180.0f;

      //Find a vector
      float dx = endPoint.X - startPoint.X;
      float dy = endPoint.Y - startPoint.Y;
      float dz = 0;
      ArrowHeadPoints[0] = endPoint; //Leftmost part of triangle

      // Both vectors have the line's length L. Since magnitude is 100·L, temp becomes
      // 5·aspectRatio/L and adjSide becomes 5·aspectRatio/(tan 22.5°·L). Multiplied by these
      // vectors, they give a half-width of 5·aspectRatio and a head length of about
      // 12.07·aspectRatio pixels whatever the line length, with a 45-degree tip.
      Vector fromToVector = new Vector(dx, dy, dz);
      Vector toThe90odegreesOf = new Vector(-fromToVector.y, fromToVector.x, fromToVector.z);

      //Length of vector line from start point to end point
      float magnitude = (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz) * 100;

      //Half width of the arrow head
      float temp = 1000 * aspectRatio / (2 * magnitude);

      //opp/adj = tan of angle; opp = 1/2ab; thus, adj = 1000/2tanab
      float adjSide = 1000 * aspectRatio / (2 * (float)System.Math.Tan(ArrowHeadAngle / 2) * magnitude);

      //Get the base point of the triangle     
      PointF basePointFloat = new PointF(ArrowHeadPoints[0].X + (-adjSide * fromToVector.x),
          ArrowHeadPoints[0].Y + (-adjSide * fromToVector.y));

      //Get the 2 ends of the triangle          
      ArrowHeadPoints[1] = new PointF(basePointFloat.X + (temp * toThe90odegreesOf.x), basePointFloat.Y + (temp * toThe90odegreesOf.y));
      ArrowHeadPoints[2] = new PointF(basePointFloat.X - (temp * toThe90odegreesOf.x), basePointFloat.Y - (temp * toThe90odegreesOf.y));

      // Worked example with aspectRatio 1 from (0,0) to (100,0): tip (100,0), back-edge centre
      // (87.93,0), corners (87.93,5) and (87.93,−5); basePoint is truncated to (87,0).
      basePoint = new Point((int)basePointFloat.X, (int)basePointFloat.Y);

      return ArrowHeadPoints;
    }


    /// <summary>
    /// To find the Start point of the Rectangle
    /// </summary>
    /// <param name="sPoint">Start Point</param>
    /// <param name="ePoint">End point</param>
    private static Point FindTextStartPoint(System.Drawing.Point sPoint, System.Drawing.Point ePoint)
    {
      // This takes the top-left of the two points, the smaller X and the smaller Y chosen
      // independently. Example: (50,80) and (10,120) give (10,80).
      Point textPoint;
      textPoint = new Point();

      if (sPoint.X > ePoint.X)
      {
        textPoint.X = ePoint.X;
      }
      else
      {
        textPoint.X = sPoint.X;
      }
      if (sPoint.Y > ePoint.Y)
      {
        textPoint.Y = ePoint.Y;
      }
      else
      {
        textPoint.Y = sPoint.Y;
      }
      return textPoint;
    }
    /// <summary>
    /// To get the angle from center of the rect to calloutpoint
    /// </summary>
    private static double GetAnglefromCenterPoint(Rectangle rectangle, PointF calloutPoint)
    {
      //Get the center
      Point center = new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
      //Right start point
      Point rightStartPoint = new Point(center.X + rectangle.Width, center.Y);

      //To gwt the angle..vectopr between the edit center and refernce point  
      double[] editCenterPoint = new double[] { (double)center.X, (double)center.Y, 0 };
      // The reference direction points right from the rectangle's integer centre. Only its unit
      // vector is used, so the distance to rightStartPoint does not matter.
      double[] rightStartEdgePoint = new double[] { (double)rightStartPoint.X, (double)rightStartPoint.Y, 0 };
      double[] unitVect1 = new double[3];
      Vector.FindUnitVector(editCenterPoint, rightStartEdgePoint, unitVect1);

      double[] referancePoint = new double[] { (double)calloutPoint.X, (double)calloutPoint.Y, 0 };
      double[] unitVect2 = new double[3];
      Vector.FindUnitVector(editCenterPoint, referancePoint, unitVect2);
      // The angle between the two directions does not tell points above the centre from points
      // below it. In quadrants 3 and 4 it is replaced by 2π minus itself, so the result runs
      // counterclockwise on screen from the right. Example: a point straight below the centre
      // falls in quadrant 4 and gets 2π − π/2 = 3π/2.
      double angle = Vector.FindAngleBtwn2Vect(unitVect1, unitVect2);

      int quadrant = GetQuadrant(center, calloutPoint);

      switch (quadrant)
      {
        case 3:
        case 4:
          angle = ((360 * System.Math.PI) / 180) - angle;
          break;
      }
      return angle;

    }

    /// <summary>
    /// To Get the quadrant.
    /// </summary>
    private static int GetQuadrant(Point centerPoint, PointF calloutPoint)
    {
      // These are screen quadrants, with Y growing downward: 1 is right and above, 2 left and
      // above, 3 left and on or below, 4 right and on or below. A tie on X counts as right and a
      // tie on Y as below, so a point level with the centre on its right is quadrant 4.
      if (centerPoint.X > calloutPoint.X)
      {
        if (centerPoint.Y > calloutPoint.Y)
        {
          return 2;
        }
        else
        {
          return 3;
        }
      }
      else
      {
        if (centerPoint.Y > calloutPoint.Y)
        {
          return 1;
        }
        else
        {
          return 4;
        }

      }
    }

    private static PointF[] GetEllipseSurfacePoints(Point startPoint, Point endPoint)
    {
      // The ellipse inscribed in the drag window, clamped to at least 10 per side, is sampled at
      // 360 points one degree apart. The angle is negated while Y grows downward, so the points go
      // counterclockwise on screen from the rightmost one. Example: a 100x60 window at (0,0) has
      // centre (50,30); point 0 is (100,30), 90 is (50,0), 180 is (0,30) and 270 is (50,60).
      PointF[] points = new PointF[360];

      DragWindowInfo dragWindowInfo = DRARINIX.Documents.DocumentUtilities.GetDragWindowSize(endPoint, startPoint);
      //Set the minimum rectangle dimentions
      if (dragWindowInfo.WindowSize.Width < 10)
      {
        dragWindowInfo.WindowSize.Width = 10;
      }
      if (dragWindowInfo.WindowSize.Height < 10)
      {
        dragWindowInfo.WindowSize.Height = 10;

      }
      int radiusX = dragWindowInfo.WindowSize.Width / 2;
      int radiusY = dragWindowInfo.WindowSize.Height / 2;
      int cX = dragWindowInfo.TopLeft.X + radiusX;
      int cY = dragWindowInfo.TopLeft.Y + radiusY;
      // The rotation is zero, so the formulas reduce to cX + radiusX·cos and cY + radiusY·sin of
      // the negated angle.
      double angle = 0 * System.Math.PI / 180.0;
      double sinOfRotationAngle = System.Math.Sin(angle);
      double cosOfRotationAngle = System.Math.Cos(angle);

      for (int i = 0; i < 360; i++)
      {
        double angle1 = -i * (System.Math.PI / 180.0);
        double sinOfRotationAngle1 = System.Math.Sin(angle1);
        double cosOfRotationAngle1 = System.Math.Cos(angle1);

        double surfacePointX = cX + (radiusX * cosOfRotationAngle1 * cosOfRotationAngle - radiusY * sinOfRotationAngle1 * sinOfRotationAngle);
        double surfacePointY = cY + (radiusX * cosOfRotationAngle1 * sinOfRotationAngle + radiusY * sinOfRotationAngle1 * cosOfRotationAngle);
        points[i] = new PointF((float)surfacePointX, (float)surfacePointY);
      }
      return points;
    }

    private static ArrayList GetBezierCurves(int width, int height, Point startPoint)
    {
      // Eleven cubic Bezier arcs are returned, each a PointF[4], given as fixed fractions of width
      // and height added to startPoint and running clockwise from the upper left. Some fractions
      // lie below 0 or above 1, so bumps overhang the box slightly. Sizes under 5 are raised to 5,
      // although the cloud builder already passes at least 10.
      ArrayList collection = new ArrayList();
      if (width < 5)
        width = 5;
      if (height < 5)
        height = 5;
      float widthF = width;
      float heightF = height;
      int xCoord = startPoint.X;
      int yCoord = startPoint.Y;

      //Start point of the rectangle
      PointF point1 = new PointF(.13F * widthF + xCoord, .18F * heightF + yCoord);
      // Example with width 300 and height 200 at (0,0): the first arc starts at (39,36), has its
      // first control point at (60,10) and ends near (113,19).
      PointF point2 = new PointF(.2F * widthF + xCoord, .05F * heightF + yCoord);
      PointF point3 = new PointF(.28333333F * widthF + xCoord, .045F * heightF + yCoord);
      PointF point4 = new PointF(.37666667F * widthF + xCoord, .095F * heightF + yCoord);
      PointF[] curve1 = { point1, point2, point3, point4 };
      collection.Add(curve1);

      point1 = new PointF(.36F * widthF + xCoord, .135F * heightF + yCoord);
      point2 = new PointF(.43333334F * widthF + xCoord, -.04F * heightF + yCoord);
      point3 = new PointF(.6F * widthF + xCoord, -.04F * heightF + yCoord);
      point4 = new PointF(.6533333F * widthF + xCoord, .175F * heightF + yCoord);
      PointF[] curve2 = { point1, point2, point3, point4 };
      collection.Add(curve2);

      point1 = new PointF(.6433333F * widthF + xCoord, .15F * heightF + yCoord);
      point2 = new PointF(.8333333F * widthF + xCoord, .03F * heightF + yCoord);
      point3 = new PointF(.93333334F * widthF + xCoord, .275F * heightF + yCoord);
      point4 = new PointF(.8333333F * widthF + xCoord, .435F * heightF + yCoord);
      PointF[] curve3 = { point1, point2, point3, point4 };
      collection.Add(curve3);

      point1 = new PointF(.87F * widthF + xCoord, .305F * heightF + yCoord);
      point2 = new PointF(1F * widthF + xCoord, .35F * heightF + yCoord);
      point3 = new PointF(1.0333333F * widthF + xCoord, .5F * heightF + yCoord);
      point4 = new PointF(.9633333F * widthF + xCoord, .635F * heightF + yCoord);
      PointF[] curve4 = { point1, point2, point3, point4 };
      collection.Add(curve4);

      point1 = new PointF(.93F * widthF + xCoord, .58F * heightF + yCoord);
      point2 = new PointF(1F * widthF + xCoord, .65F * heightF + yCoord);
      point3 = new PointF(1F * widthF + xCoord, .8F * heightF + yCoord);
      point4 = new PointF(.88F * widthF + xCoord, .86F * heightF + yCoord);
      PointF[] curve5 = { point1, point2, point3, point4 };
      collection.Add(curve5);


      point1 = new PointF(.8833333F * widthF + xCoord, .835F * heightF + yCoord);
      point2 = new PointF(.85F * widthF + xCoord, 1.025F * heightF + yCoord);
      point3 = new PointF(.71666664F * widthF + xCoord, 1.05F * heightF + yCoord);
      point4 = new PointF(.6666667F * widthF + xCoord, .9F * heightF + yCoord);
      PointF[] curve6 = { point1, point2, point3, point4 };
      collection.Add(curve6);

      point1 = new PointF(.68666667F * widthF + xCoord, .935F * heightF + yCoord);
      point2 = new PointF(.65F * widthF + xCoord, 1F * heightF + yCoord);
      point3 = new PointF(.55F * widthF + xCoord, 1.025F * heightF + yCoord);
      point4 = new PointF(.50666666F * widthF + xCoord, .88F * heightF + yCoord);
      PointF[] curve7 = { point1, point2, point3, point4 };
      collection.Add(curve7);

      point1 = new PointF(.51666665F * widthF + xCoord, .91F * heightF + yCoord);
      point2 = new PointF(.46666667F * widthF + xCoord, .95F * heightF + yCoord);
      point3 = new PointF(.38333333F * widthF + xCoord, 1F * heightF + yCoord);
      point4 = new PointF(.32F * widthF + xCoord, .87F * heightF + yCoord);
      PointF[] curve8 = { point1, point2, point3, point4 };
      collection.Add(curve8);

      point1 = new PointF(.35F * widthF + xCoord, .84F * heightF + yCoord);
      point2 = new PointF(.23333333F * widthF + xCoord, .975F * heightF + yCoord);
      point3 = new PointF(.06666667F * widthF + xCoord, .875F * heightF + yCoord);
      point4 = new PointF(.09F * widthF + xCoord, .635F * heightF + yCoord);
      PointF[] curve9 = { point1, point2, point3, point4 };
      collection.Add(curve9);


      point1 = new PointF(.086666666F * widthF + xCoord, .66F * heightF + yCoord);
      point2 = new PointF(-.033333335F * widthF + xCoord, .625F * heightF + yCoord);
      point3 = new PointF(-.033333335F * widthF + xCoord, .425F * heightF + yCoord);
      point4 = new PointF(.10333333F * widthF + xCoord, .385F * heightF + yCoord);
      PointF[] curve10 = { point1, point2, point3, point4 };
      collection.Add(curve10);


      point1 = new PointF(.05666667F * widthF + xCoord, .405F * heightF + yCoord);
      point2 = new PointF(-.016666668F * widthF + xCoord, .3F * heightF + yCoord);
      point3 = new PointF(.033333335F * widthF + xCoord, .125F * heightF + yCoord);
      point4 = new PointF(.16F * widthF + xCoord, .19F * heightF + yCoord);
      PointF[] curve11 = { point1, point2, point3, point4 };
      collection.Add(curve11);

      return collection;
    }

    #endregion
  }
}
