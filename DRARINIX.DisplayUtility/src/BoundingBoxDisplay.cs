/*
 * Draws a transformed 3D bounding box in OpenGL, with its edges, three colored direction arrows
 * from one corner and length labels beside them, and works out the box's edge lengths and its area
 * or volume in document display units. A constructor turns a Box3D or a list of eight corners into
 * world-space corners. It then picks the corner with the smallest screen Y as the origin and
 * orients the three direction vectors from it. Each BoxReDraw call refreshes the cached
 * measurements when precision or conversion factor changed, then draws solid or dotted edges, the
 * arrows and the labels. The corner list, origin index and direction arrays are shared by all
 * drawing steps; DeleteData or Dispose releases them, after which redraws return at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;


namespace DRARINIX.DisplayUtility
{
    /// <summary>
    /// Implements IDisposable explicitly, so disposal is reached through a using block or an
    /// IDisposable cast; DeleteData does the same work when called directly.
    /// </summary>
    public class BoundingBoxDisplay: IDisposable
    {
        #region  Private Variables

        /// <summary>
        /// Screen offset along each edge direction, measured from the origin corner, where a
        /// dimension label's anchor is placed; passed to GlUtility.ComputeLineEnd in
        /// DrawDimTextinHorizontalDir.
        /// </summary>
        private const int m_iArrowPixels = 65;

        private ArrayList m_BBoxVectors = new ArrayList();

        /// <summary>
        /// Eight world-space corners. Indices 0-3 and 4-7 each form one face loop, and corner i
        /// joins corner i+4 (see ObtainBBoxPoints). The edge drawing and the neighbor lookups index
        /// 0..7 directly.
        /// </summary>
        private List<EsPoint> m_BBoxPoints = new List<EsPoint>(8);   
    
        /// <summary>
        /// A length whose absolute value is at or below this counts as zero, which turns the volume
        /// into an area. One hundredth of it is the anti-parallel tolerance in
        /// AlignCoOrdinateDirectionsToBBox.
        /// </summary>
        private double m_dBBoxTolValue = 0.00000001;

        /// <summary>
        /// Start as the world axes. GetBottomEdgeVectors later overwrites them in place with unit
        /// vectors from the origin corner toward its three neighbors, so X, Y and Z here name box
        /// edges, not world axes.
        /// </summary>
        private double[] m_DirX = new double[3] { 1, 0, 0 };
        private double[] m_DirY = new double[3] { 0, 1, 0 };
        private double[] m_DirZ = new double[3] { 0, 0, 1 };

        /// <summary>
        /// Rounded length plus display unit for each edge; null before the first measurement, or
        /// when that length is within tolerance.
        /// </summary>
        private string m_StrDirX;
        private string m_StrDirY;
        private string m_StrDirZ;

         /// <summary>
         /// Area or volume text and part volume text, both built by GetBoundBoxInfo.
         /// </summary>
         private string m_strVolume;
         private string m_sPartVolume;

        private string[] BBoxXYZValues;

        private EsTransfMatrix mCumulativeTranf = new EsTransfMatrix();
         private bool m_bNeedBoxDisplay = true;

         private double m_dDiagonalLength;

         /// <summary>
         /// Index into m_BBoxPoints of the corner with the lowest screen Y, chosen in the
         /// constructor; arrows and labels start there.
         /// </summary>
         private int m_iBottomPtIndex;

         /// <summary>
         /// Starts true so the first GetBoundBoxInfo always measures. It is cleared after a
         /// measurement; from then on only a change of precision or conversion factor triggers a
         /// new one.
         /// </summary>
         private bool m_bIsValuesModified = true;

         /// <summary>
         /// Text size in effect before DrawDimensionText rescales it, restored afterwards.
         /// </summary>
         private double m_dOriginalTextWidth;

         private DottedLineParams m_DottedLnParam ;

         /// <summary>
         /// Formatted into m_sPartVolume only when greater than zero.
         /// </summary>
         private double m_dPartVolume = 0;

         /// <summary>
         /// Area or volume from the last measurement, already in display units.
         /// </summary>
         private double m_dBoxVolume = 0.0;

        private double m_dTransparency = 0.0;

         /// <summary>
         /// Precision and conversion factor used by the last measurement, compared on each draw to
         /// detect a unit change; both start at zero.
         /// </summary>
         private double m_OldConvtFact;
         private int m_OldPrecession;
                 
         private ICADDocument cadDoc;
        #endregion

        #region Properties

        public double BBoxTolValue
        {
            get
            {
                return m_dBBoxTolValue;
            }

            set
            {
                m_dBBoxTolValue = value;
            }
        }

        /// <summary>
        /// Null means solid red edges; any value switches to dotted edges drawn with these
        /// parameters.
        /// </summary>
        public DottedLineParams EdgeLineType
        {
            private get
            {
                return m_DottedLnParam;
            }

            set
            {
                m_DottedLnParam = value;
            }
        }

        /// <summary>
        /// Zero until GetBoundBoxInfo has measured the box during a draw.
        /// </summary>
        public double BoundingBoxVolume
        {
            get
            {
                return m_dBoxVolume;
            }
        }

        public bool NeedBoxDisplay
        {
            get
            {
                return m_bNeedBoxDisplay;
            }

            set
            {
                m_bNeedBoxDisplay = value;
            }
        }

        /// <summary>
        /// Returns a new array on each call, holding the X, Y and Z label strings in that order;
        /// entries are null before the first draw or for lengths within tolerance.
        /// </summary>
        public string[] BoundingBoxXYZValues
        {
            get
            {
                BBoxXYZValues = new string[3];
                BBoxXYZValues[0] = m_StrDirX;
                BBoxXYZValues[1] = m_StrDirY;
                BBoxXYZValues[2] = m_StrDirZ;
                return BBoxXYZValues;
            }
        }
        public double BOXDIAGONAL
        {
            get
            {
                return m_dDiagonalLength;
            }

            set
            {
                m_dDiagonalLength = value;
            }
        }

        public double BoxTransparency
        {
            get
            {
                return m_dTransparency;
            }

            set
            {
                m_dTransparency = value;
            }
        }
        /// <summary>
        /// Factor applied to model lengths for display, or 1 when no document is set; volumes use
        /// its cube.
        /// </summary>
        public double CONVT_FACT
        {
            get
            {
                double ciConvtFact = 1;
                if (cadDoc != null)
                {
                    ciConvtFact = cadDoc.GetDisplayConverFactor();
                }
                return ciConvtFact;
            }
        }

        /// <summary>
        /// Decimal places for displayed values, or 3 when no document is set.
        /// </summary>
        public int BoxDimPrecession
        {
            get
            {
                int iPrecession = 3;
                if (cadDoc != null)
                {
                    iPrecession = cadDoc.GetDocumentPrecession();
                }
                return iPrecession;
            }
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Constructor of Box dimension display class
        /// </summary>
        /// <param Name="boundingBox">The actual bounding box object</param>
        public BoundingBoxDisplay(Box3D boundingBox, EsTransfMatrix boxTransfMat, ICADDocument doc, double diagLength)
        {
            // The corners are transformed by boxTransfMat here. The origin corner is picked from
            // the OpenGL projection current at construction, and later redraws keep that corner.
            cadDoc = doc;
            BOXDIAGONAL = diagLength;

            mCumulativeTranf = boxTransfMat;
            
            // Now Scale these points with the transformation matrix
            m_BBoxPoints = ObtainBBoxPoints(boundingBox);
            // GetBtmCoOrdinateLocation must run before AlignCoOrdinateDirectionsToBBox, which
            // measures every corner direction from that origin; a null corner list skips both.
            if (m_BBoxPoints != null)
            {
                GetBtmCoOrdinateLocation();
                AlignCoOrdinateDirectionsToBBox();
            }
        }
        /// <summary>
        /// Uses the given corners as they are, so they must already be in world space and in the
        /// eight-corner order that ObtainBBoxPoints produces.
        /// </summary>
        public BoundingBoxDisplay(List<EsPoint> boxPoints, EsTransfMatrix boxTransfMat, ICADDocument doc, double diagLength)
        {
            cadDoc = doc;
            BOXDIAGONAL = diagLength;

            mCumulativeTranf = boxTransfMat;

            m_BBoxPoints = boxPoints;
            if (m_BBoxPoints != null)
            {
                GetBtmCoOrdinateLocation();
                AlignCoOrdinateDirectionsToBBox();
            }
        }
        /// <summary>
        /// Measures first, because GetBoundBoxInfo fills the direction vectors and label strings
        /// that the arrow and text steps read. An empty or released corner list draws nothing.
        /// </summary>
        private void DrawExtentsArrow()
        {
            if (m_BBoxPoints == null || m_BBoxPoints.Count < 1)
            {
                return;
            }
            GetBoundBoxInfo();
            if (EdgeLineType == null)
            {
                DrawBBoxEdges();
            }
            else
            {
                DrawBBoxDottedEdges();
            }

            DrawBoundingBoxCoOrdinateAxis();

            DrawDimensionText();
        }
                
        /// <summary>
        /// Redraws edges, arrows and labels, using the corners and the origin fixed at
        /// construction.
        /// </summary>
        public void BoxReDraw()
        {
            DrawExtentsArrow();
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Draws the 12 edges in opaque red: the loop 0-1-2-3, the loop 4-5-6-7, and the four
        /// connectors 0-4, 3-7, 2-6 and 1-5. Needs at least eight corners.
        /// </summary>
        private void DrawBBoxEdges()
        {
            double[] point1 = m_BBoxPoints[0].coord;
            double[] point2 = m_BBoxPoints[1].coord;
            double[] point3 = m_BBoxPoints[2].coord;
            double[] point4 = m_BBoxPoints[3].coord;

            double[] point5 = m_BBoxPoints[4].coord;
            double[] point6 = m_BBoxPoints[5].coord;
            double[] point7 = m_BBoxPoints[6].coord;
            double[] point8 = m_BBoxPoints[7].coord;
            float[] lineColor = new float[4] {
            1, // color in the form of RGBA.
            0,
            0,
            1 };

            // GL state is switched on before the whole batch of lines and off after it.
            GlUtility.GlSettingsON();

            GlUtility.DrawLine(point1, point2, lineColor);
            GlUtility.DrawLine(point2, point3, lineColor);
            GlUtility.DrawLine(point3, point4, lineColor);
            GlUtility.DrawLine(point4, point1, lineColor);

            GlUtility.DrawLine(point5, point6, lineColor);
            GlUtility.DrawLine(point6, point7, lineColor);
            GlUtility.DrawLine(point7, point8, lineColor);
            GlUtility.DrawLine(point8, point5, lineColor);
            GlUtility.DrawLine(point1, point5, lineColor);
            GlUtility.DrawLine(point4, point8, lineColor);
            GlUtility.DrawLine(point3, point7, lineColor);
            GlUtility.DrawLine(point2, point6, lineColor);

            GlUtility.GLSettingsOFF();

            lineColor = null;
        }
        /// <summary>
        /// Same 12 edges in the same order as DrawBBoxEdges, but dotted; falls back to solid lines
        /// when no dotted-line parameters are set.
        /// </summary>
        private void DrawBBoxDottedEdges()
        {
            if (EdgeLineType == null)
            {
                DrawBBoxEdges();
                return;
            }
            double[] point1 = m_BBoxPoints[0].coord;
            double[] point2 = m_BBoxPoints[1].coord;
            double[] point3 = m_BBoxPoints[2].coord;
            double[] point4 = m_BBoxPoints[3].coord;

            double[] point5 = m_BBoxPoints[4].coord;
            double[] point6 = m_BBoxPoints[5].coord;
            double[] point7 = m_BBoxPoints[6].coord;
            double[] point8 = m_BBoxPoints[7].coord;


            GlUtility.GlSettingsON();
            GlUtility.DrawDottedLine(point1, point2, EdgeLineType);
            GlUtility.DrawDottedLine(point2, point3, EdgeLineType);
            GlUtility.DrawDottedLine(point3, point4, EdgeLineType);
            GlUtility.DrawDottedLine(point4, point1, EdgeLineType);

            GlUtility.DrawDottedLine(point5, point6, EdgeLineType);
            GlUtility.DrawDottedLine(point6, point7, EdgeLineType);
            GlUtility.DrawDottedLine(point7, point8, EdgeLineType);
            GlUtility.DrawDottedLine(point8, point5, EdgeLineType);
            GlUtility.DrawDottedLine(point1, point5, EdgeLineType);
            GlUtility.DrawDottedLine(point4, point8, EdgeLineType);
            GlUtility.DrawDottedLine(point3, point7, EdgeLineType);
            GlUtility.DrawDottedLine(point2, point6, EdgeLineType);

            GlUtility.GLSettingsOFF();
        }
        private void ResetBtmPoint()
        {
            m_iBottomPtIndex = 0;
        }
        /// <summary>
        /// Corners 0-3 lie on the xmax face and corners 4-7 on the xmin face. Within each face the
        /// order is (ymax,zmin), (ymin,zmin), (ymin,zmax), (ymax,zmax), so consecutive corners
        /// share an edge and corner i matches corner i+4 in y and z. Example: for x 0..2, y 0..3, z
        /// 0..1, corner 1 is (2,0,0) and corner 5 is (0,0,0).
        /// </summary>
        private List<EsPoint> ObtainBBoxPoints(Box3D l_BoundingBox)
        {
            List<EsPoint> TransformedBBoxPoints = new List<EsPoint>(8);
            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmax, l_BoundingBox.ymax, l_BoundingBox.zmin));
            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmax, l_BoundingBox.ymin, l_BoundingBox.zmin));
            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmax, l_BoundingBox.ymin, l_BoundingBox.zmax));
            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmax, l_BoundingBox.ymax, l_BoundingBox.zmax));

            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmin, l_BoundingBox.ymax, l_BoundingBox.zmin));
            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmin, l_BoundingBox.ymin, l_BoundingBox.zmin));
            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmin, l_BoundingBox.ymin, l_BoundingBox.zmax));
            TransformedBBoxPoints.Add(new EsPoint(l_BoundingBox.xmin, l_BoundingBox.ymax, l_BoundingBox.zmax));

            TransformedBBoxPoints = TransformBoxPoint(TransformedBBoxPoints);

            return TransformedBBoxPoints;
        }
        
        /// <summary>
        /// Applies the stored cumulative matrix to the first eight points only and returns a new
        /// list; a shorter list throws from the indexer.
        /// </summary>
        private List<EsPoint> TransformBoxPoint(List<EsPoint> BBoxPoints)
        {
            List<EsPoint> TransformedBBoxPoints= new List<EsPoint>(8);

            for (int index = 0; index < 8; index++)
            {
                TransformedBBoxPoints.Add(mCumulativeTranf.Transform(BBoxPoints[index]));          
            }

            return TransformedBBoxPoints;
        }

        /// <summary>
        /// Draws red, green and blue arrows for the X, Y and Z edge directions from the origin
        /// corner, then a smoothed black dot of size 8 at that corner.
        /// </summary>
        private void DrawBoundingBoxCoOrdinateAxis()
        {
            // Draws nothing when there are no corners or the origin index lies past the end of the
            // list.
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }

            double[] point1 = m_BBoxPoints[1].coord;
            double[] point2 = m_BBoxPoints[2].coord;
            double[] point3 = m_BBoxPoints[3].coord;
            double[] point4 = m_BBoxPoints[6].coord;

            float lineWidth = 1.5f;
            double[] startPoint = new double[3];

            startPoint[0] = m_BBoxPoints[m_iBottomPtIndex].X;
            startPoint[1] = m_BBoxPoints[m_iBottomPtIndex].Y;
            startPoint[2] = m_BBoxPoints[m_iBottomPtIndex].Z;

            GlUtility.GlSettingsON();
            // Set the line width
            DRARINIX.OpenGL.gl.LineWidth(lineWidth);

            int arrowSize = 50;

            float[] CoOrdinatesLineColor ;
            CoOrdinatesLineColor = new float[4]
            {
               1,  // color in the form of RGBA.
                0,
                0,
               1 };
                       
            // X- Direction Axis in red color
            GlUtility.DrawArrow(startPoint, m_DirX, true,arrowSize,CoOrdinatesLineColor);

            // Y- Direction Axis in Green 
            CoOrdinatesLineColor[0] = 0;
            // The one color array is edited in place between arrows, so each arrow has to be drawn
            // before the next color is set.
            CoOrdinatesLineColor[1] = 1;
            CoOrdinatesLineColor[2] = 0;
           
            GlUtility.DrawArrow(startPoint, m_DirY, true, arrowSize, CoOrdinatesLineColor);
            
            // Z- Direction Axis in Blue 
            CoOrdinatesLineColor[0] = 0;
            CoOrdinatesLineColor[1] = 0;
            CoOrdinatesLineColor[2] = 1;

            GlUtility.DrawArrow(startPoint, m_DirZ, true, arrowSize, CoOrdinatesLineColor);
            
            // Draw a dot at the common corner of the axis
             
            GlUtility.PointSmooth_ON();
 
            GlUtility.DrawPoint(startPoint, new float[4] {0, 0, 0, 1 },8);

            GlUtility.PointSmooth_OFF();
     
            double[] point = new double[3];
            // The origin is projected to screen coordinates to derive an anchor for the area or
            // volume text.
            GlUtility.ConvertGlPntToScreenPnt(startPoint, point);

            // The anchor sits one arrow size (50) below the origin in screen Y.
            point[1] -= arrowSize;

            string boxDimension = "";

            if (m_strVolume != null && m_strVolume != "")
            {
                boxDimension = m_strVolume;
            }
            // The part volume line is appended only when its value is positive; otherwise the
            // anchor moves back up by 25 (integer half of 50), since the text has one line.
            if (m_sPartVolume != null && m_sPartVolume != "" && m_dPartVolume >0)
            {
                boxDimension = boxDimension + "\n" + m_sPartVolume;
            }
            else
            {
                point[1] += (arrowSize/2);
            }

             // Converts the anchor back to GL coordinates, using the same array for input and
             // output.
             GlUtility.ConvertScreenPntToGlPnt(point, point);

            GlUtility.GLSettingsOFF();

            point = null;
        }
        /// <summary>
        /// Scales label text to the box size as BOXDIAGONAL / 70 (a diagonal of 140 gives size 2),
        /// draws the three labels, and restores the previous size. Without a positive diagonal the
        /// current size is kept.
        /// </summary>
        private void DrawDimensionText()
        {
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }

            GlUtility.GlSettingsON();

            m_dOriginalTextWidth = GlUtility.GL3DTextWidth;
            if (BOXDIAGONAL > 0)
            {
                GlUtility.SetGlTextSize(BOXDIAGONAL / 70d);
            }
            Draw3DTextinHorizontalDirection();

            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
           
            GlUtility.GLSettingsOFF();
        }
        /// <summary>
        /// All three labels start from the origin corner and differ only in edge direction and
        /// text.
        /// </summary>
        private void Draw3DTextinHorizontalDirection()
        {
            double[] btmPoint = m_BBoxPoints[m_iBottomPtIndex].coord;

            DrawDimTextinHorizontalDir(m_DirX, btmPoint, m_StrDirX);
            DrawDimTextinHorizontalDir(m_DirY, btmPoint, m_StrDirY);
            DrawDimTextinHorizontalDir(m_DirZ, btmPoint, m_StrDirZ);
        }

        /// <summary>
        /// Places one label beyond an edge arrow, choosing the anchor offset from how the edge
        /// appears on screen.
        /// </summary>
        private void DrawDimTextinHorizontalDir(double[] dir,double[] btmPoint,string dirTxt)
        {
            double[] originViewPoint = new double[3];
            double[] ViewDir = new double[3];
            double[] ViewUpVector = new double[3];
            
            double[] start = new double[3];
            
            double[] screenStart = new double[3];
            double[] screenEnd = new double[3];

            double[] vec = new double[3];
            double[] end = new double[3];
            // Projects the origin and a point 0.1 along the edge to the screen, drops depth, and
            // takes the 2D unit vector of the edge as displayed.
            GlUtility.ConvertGlPntToScreenPnt(btmPoint, screenStart);

            Vector.FindEndPoint(btmPoint, 0.1, dir, end);
            GlUtility.ConvertGlPntToScreenPnt(end, screenEnd);
            screenStart[2] = screenEnd[2] = 0;
            Vector.FindUnitVector(screenStart, screenEnd, vec);

            GlUtility.GetCurrentTransformation(ref originViewPoint, ref ViewDir, ref ViewUpVector);
            double angleBtwVec_o_and_X = Vector.FindAngleBtwn2Vect(vec, new double[3] { 1, 0, 0 });
            double[] RhsVec = new double[3];
            RhsVec[0] = originViewPoint[0] * -1;
            RhsVec[1] = originViewPoint[1] * -1;
            RhsVec[2] = originViewPoint[2] * -1;
            double angleBtwVecAntiParallel_X = Vector.FindAngleBtwn2Vect(vec, new double[3] { -1, 0, 0 });
            double angleBtwVec__Yand = Vector.FindAngleBtwn2Vect(vec, new double[3] { 0, 1, 0 });
            screenStart = null;
            screenEnd = null;
            end = null;
            
            // The smallest of the angles to screen +X, -X and +Y picks the layout. Example: an
            // on-screen edge of (0.6, 0.8) is about 53° from +X, 127° from -X and 37° from +Y, so
            // the +Y branch centers the text. Ties go to the first matching branch.
            List<double> angleArry = new List<double>(3);
            angleArry.Add(angleBtwVec_o_and_X);
            angleArry.Add(angleBtwVecAntiParallel_X);
            angleArry.Add(angleBtwVec__Yand);
            angleArry.Sort();

            // The anchor starts m_iArrowPixels (65) along the edge from the origin.
            GlUtility.ComputeLineEnd(btmPoint, dir, m_iArrowPixels, start);

            double[] actualStartPoint = new double[3];
            // Edge points right: lower the anchor by half the text height along the view up
            // vector, then move one space width along the first vector returned by
            // GetCurrentTransformation.
            if (angleArry[0] == angleBtwVec_o_and_X)
            {
                Vector.FindEndPoint(start, GlUtility.GL3DTextHeight / -2d, ViewUpVector, actualStartPoint);
                Vector.FindEndPoint(actualStartPoint, GlUtility.GlStringLength(" "), originViewPoint, start);
            }
            else if (angleArry[0] == angleBtwVecAntiParallel_X)
            {
                // Edge points left: lower it the same way, then move back by the width of the text
                // plus a space, so the text ends before the anchor.
                Vector.FindEndPoint(start, GlUtility.GL3DTextHeight / -2d, ViewUpVector, actualStartPoint);
                Vector.FindEndPoint(actualStartPoint, -1d * GlUtility.GlStringLength(dirTxt + " "), originViewPoint, start);
            }
            else
            {
                // Edge points mostly up: raise by half the text height and move back by half the
                // text width, centering the text over the anchor.
                Vector.FindEndPoint(start, GlUtility.GL3DTextHeight / 2d, ViewUpVector, actualStartPoint);

                Vector.FindEndPoint(actualStartPoint, -1d * GlUtility.GlStringLength(dirTxt) / 2d, originViewPoint, start);
            }

            angleArry.Clear();
            angleArry = null;
            actualStartPoint = null;

            double[] GlTransformation = new double[16];
            // Builds a 16-entry GL matrix that orients the text to the current view; the label is
            // then drawn at the adjusted anchor.
            GlUtility.Set3DTextTransfMatrix(start, originViewPoint, ViewDir, ViewUpVector, ref GlTransformation);
          
            SetDimensionTextToEdge(start, originViewPoint, dirTxt, GlTransformation);
            GlTransformation = null;
            start = null;
            originViewPoint = null;
            ViewDir = null;
            ViewUpVector = null;
        }

        /// <summary>
        /// Draws the text in opaque black from a copy of the start point; dirVec is passed straight
        /// on to Draw3DAnnotationNotes.
        /// </summary>
        private void SetDimensionTextToEdge(double[] txtStartPt, double[] dirVec, string dimStr, double[] glTransformation)
        {        
            double[] _txtStartPt = new double[3];
            for (int index = 0; index < 3; index++)
            {
                _txtStartPt[index] = txtStartPt[index];
            }

            // Get Text Color
            float[] TextClrArray;
            TextClrArray = new float[4];
            TextClrArray[0] = 0;
            TextClrArray[1] = 0;
            TextClrArray[2] = 0;
            TextClrArray[3] = 1;//opacity.

            GlUtility.Draw3DAnnotationNotes(_txtStartPt, TextClrArray, dimStr, glTransformation, dirVec);
            _txtStartPt = null;
            TextClrArray = null;
        }

        /// <summary>
        /// Recomputes the three edge lengths, their label strings and the area or volume, and
        /// returns true only when it did so. It returns false when there is nothing to measure or
        /// the cached values are current.
        /// </summary>
        private bool GetBoundBoxInfo()
        {
            if (m_BBoxPoints == null || m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return false;
            }

            // following a change of units

            if (m_OldPrecession == BoxDimPrecession && m_OldConvtFact == CONVT_FACT && !(m_bIsValuesModified))
            {
                return false;
            }
            m_OldPrecession = BoxDimPrecession;
            m_OldConvtFact = CONVT_FACT;

            double x1 = 0.0;
            double y1 = 0.0;
            double z1 = 0.0;
            double[] l_m_DirX = new double[3];
            double[] l_m_DirY = new double[3];
            double[] l_m_DirZ = new double[3];
            // Refreshes m_DirX, m_DirY and m_DirZ in place with unit vectors from the origin
            // toward the same three neighbors whose distances follow, so each label matches its
            // arrow.
            GetBottomEdgeVectors(ref m_DirX, ref m_DirY, ref m_DirZ);
            //Set and verify the right vector of the bounding box is correct
            VerifyVectors(ref l_m_DirX, ref l_m_DirY, ref l_m_DirZ);

            int[] CntdPtsIndexes;
            // Lengths are model distances from the origin to its neighbors, scaled by CONVT_FACT.
            // Example: a distance of 2 with factor 25.4 gives 50.8.
            GetConnectedPointsIndex(m_iBottomPtIndex, out CntdPtsIndexes);
            int indexA = CntdPtsIndexes[0];
            int indexB = CntdPtsIndexes[1];
            int indexC = CntdPtsIndexes[2];

            x1 = getBoxDimension(m_BBoxPoints[m_iBottomPtIndex], m_BBoxPoints[indexA]) * CONVT_FACT;
            y1 = getBoxDimension(m_BBoxPoints[m_iBottomPtIndex], m_BBoxPoints[indexB]) * CONVT_FACT;
            z1 = getBoxDimension(m_BBoxPoints[m_iBottomPtIndex], m_BBoxPoints[indexC]) * CONVT_FACT;

            string displayUnit = cadDoc != null ? cadDoc.GetDocumentDisplayUnitAsString() : "";
              
            // Labels are cleared first, so a length that is now within tolerance ends up null
            // instead of keeping an old string.
            m_StrDirX = null;
            m_StrDirZ = null;
            m_StrDirY = null;
            m_strVolume = null;

            // Lengths within tolerance are forced to exactly 0 so that the equality tests below
            // can detect a flat box.
            if (Math.Abs(y1 - 0) > m_dBBoxTolValue)
            {
                m_StrDirY = UnitConvert.GetRoundedValueAsString(y1, BoxDimPrecession) + " " + displayUnit;
            }
            else
            {
                y1 = 0; 
            }
            if (Math.Abs(x1 - 0) > m_dBBoxTolValue)
            {
                m_StrDirX = UnitConvert.GetRoundedValueAsString(x1, BoxDimPrecession) + " " + displayUnit;
            }
            else
            {
                x1 = 0;
            }
            if (Math.Abs(z1 - 0) > m_dBBoxTolValue)
            {
                m_StrDirZ = UnitConvert.GetRoundedValueAsString(z1, BoxDimPrecession) + " " + displayUnit;
            }
            else
            {
                z1 = 0;
            }

            // The part volume is scaled by the cube of the conversion factor; a factor of 10
            // multiplies it by 1000.
            if (m_dPartVolume > 0d)
            {
                m_sPartVolume = UnitConvert.GetRoundedValueAsString(m_dPartVolume * Math.Pow(CONVT_FACT, 3), BoxDimPrecession) + " cubic " + displayUnit;
            }
            double boxVolume = 0.0;
            // The first zero length found, checked as Y then X then Z, makes the other two an area
            // labeled square. Example: x1 = 2, y1 = 0, z1 = 3 gives 6 square units. With two zero
            // lengths the area is 0, and with none all three multiply into a cubic volume.
            if (y1 == 0)
            {
                boxVolume = x1 * z1;
                m_strVolume = UnitConvert.GetRoundedValueAsString(boxVolume, BoxDimPrecession) + " square " + displayUnit;
            }
            else if (x1 == 0)
            {
                boxVolume = y1 * z1;
                m_strVolume = UnitConvert.GetRoundedValueAsString(boxVolume, BoxDimPrecession) + " square " + displayUnit;

            }
            else if (z1 == 0)
            {
                boxVolume = y1 * x1;
                m_strVolume = UnitConvert.GetRoundedValueAsString(boxVolume, BoxDimPrecession) + " square " + displayUnit;

            }
            else
            {
                boxVolume = y1 * x1 * z1;
                m_strVolume = UnitConvert.GetRoundedValueAsString(boxVolume, BoxDimPrecession) + " cubic " + displayUnit;

            }
            m_dBoxVolume = boxVolume;

             m_bIsValuesModified = false;

            return true;
        }
        /// <summary>
        /// Straight-line distance between the two corners in model units, before conversion.
        /// </summary>
        private double getBoxDimension(EsPoint StartPoint, EsPoint EndPoint)
        {
           return Vector.Distance(StartPoint.coord, EndPoint.coord);
        }
        /// <summary>
        /// Returns the three corners that share an edge with ptIndex. The second entry always
        /// differs only in the z of the box's original corners; the first and third cover x and y
        /// in an order that depends on the corner. For 0 they are 1 (y) and 4 (x); for 1 they are 5
        /// (x) and 0 (y). An index outside 0..7 leaves all three as 0.
        /// </summary>
        private void GetConnectedPointsIndex(int ptIndex, out int[] cntdPtsIndex)
        {
            cntdPtsIndex = new int[3];
            if (ptIndex > 7 || ptIndex < 0)
            {
                return;
            }
            switch (ptIndex)
            {
                case 0:
                    cntdPtsIndex[0] = 1;
                    cntdPtsIndex[1] = 3;
                    cntdPtsIndex[2] = 4;
                    break;
                case 1:
                    cntdPtsIndex[0] = 5;
                    cntdPtsIndex[1] = 2;
                    cntdPtsIndex[2] = 0;
                    break;
                case 2:
                    cntdPtsIndex[0] = 3;
                    cntdPtsIndex[1] = 1;
                    cntdPtsIndex[2] = 6;
                    break;
                case 3:
                    cntdPtsIndex[0] = 7;
                    cntdPtsIndex[1] = 0;
                    cntdPtsIndex[2] = 2;
                    break;
                case 4:
                    cntdPtsIndex[0] = 0;
                    cntdPtsIndex[1] = 7;
                    cntdPtsIndex[2] = 5;
                    break;
                case 5:
                    cntdPtsIndex[0] = 4;
                    cntdPtsIndex[1] = 6;
                    cntdPtsIndex[2] = 1;
                    break;
                case 6:
                    cntdPtsIndex[0] = 2;
                    cntdPtsIndex[1] = 5;
                    cntdPtsIndex[2] = 7;
                    break;
                case 7:
                    cntdPtsIndex[0] = 6;
                    cntdPtsIndex[1] = 4;
                    cntdPtsIndex[2] = 3;
                    break;
            }
        }

        /// <summary>
        /// Writes unit vectors from the origin corner to its three neighbors into the given arrays.
        /// A zero-length edge leaves its array unchanged, so a flat box keeps the earlier direction
        /// for that edge. Vectors not reported as unit length are normalized again.
        /// </summary>
        private void GetBottomEdgeVectors(ref double[] dirVec1, ref double[] dirVec2, ref double[] dirVec3)
        {
            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }

            int[] CntdPtsIndexes;

            GetConnectedPointsIndex(m_iBottomPtIndex,out CntdPtsIndexes);
            int indexA = CntdPtsIndexes[0];
            int indexB = CntdPtsIndexes[1];
            int indexC = CntdPtsIndexes[2];

            if (Vector.Distance(m_BBoxPoints[m_iBottomPtIndex].coord, m_BBoxPoints[indexA].coord) > 0)
            {
                Vector.FindUnitVector(m_BBoxPoints[m_iBottomPtIndex].coord, m_BBoxPoints[indexA].coord, dirVec1);
                if (!VectorMath.IsUnitVector(dirVec1)) Vector.Normalize(ref dirVec1);
            }
            if (Vector.Distance(m_BBoxPoints[m_iBottomPtIndex].coord, m_BBoxPoints[indexB].coord) > 0)
            {
                Vector.FindUnitVector(m_BBoxPoints[m_iBottomPtIndex].coord, m_BBoxPoints[indexB].coord, dirVec2);
                if (!VectorMath.IsUnitVector(dirVec2)) Vector.Normalize(ref dirVec2);
            }
            if (Vector.Distance(m_BBoxPoints[m_iBottomPtIndex].coord, m_BBoxPoints[indexC].coord) > 0)
            {
                Vector.FindUnitVector(m_BBoxPoints[m_iBottomPtIndex].coord, m_BBoxPoints[indexC].coord, dirVec3);
                if (!VectorMath.IsUnitVector(dirVec3)) Vector.Normalize(ref dirVec3);
            }
        }
        /// <summary>
        /// Rebuilds a zero vector as the cross product of the other two, in the operand order
        /// shown, and returns false when its check finds the partners unusable. Example: vec1 zero,
        /// vec2 = (0,1,0) and vec3 = (0,0,1) gives vec1 = (1,0,0).
        /// </summary>
        private bool VerifyVectors(ref double[] vec1, ref double[] vec2, ref double[] vec3)
        {
            if (Vector.IsZeroVector(vec1))
            {
                if (Vector.IsZeroVector(vec2) || Vector.IsZeroVector(vec3))
                {
                    return false;
                }
                vec1 = Vector.Cross(vec2, vec3);
            }

            if (Vector.IsZeroVector(vec2))
            {
                if (Vector.IsZeroVector(vec1) || Vector.IsZeroVector(vec3))
                {
                    return false;
                }
                vec2 = Vector.Cross(vec1, vec3);
            }

            if (Vector.IsZeroVector(vec3))
            {
                if (Vector.IsZeroVector(vec2) && Vector.IsZeroVector(vec1))
                {
                    return false;
                }
                vec3 = Vector.Cross(vec2, vec1);
            }
            return true;
        }
        /// <summary>
        /// Flips a direction vector when the unit vector from the origin corner to some corner is
        /// anti-parallel to it, within one hundredth of BBoxTolValue. Each corner flips at most one
        /// vector, tested X before Y before Z. At construction the vectors are still the world
        /// axes.
        /// </summary>
        private void AlignCoOrdinateDirectionsToBBox()
        {
            double[] BottomPoint = new double[3];

            if (m_BBoxPoints.Count < 1 || m_iBottomPtIndex > m_BBoxPoints.Count - 1)
            {
                return;
            }
            // Set the Bottom Point Of BBoxCurve as 'P'
            BottomPoint = m_BBoxPoints[m_iBottomPtIndex].coord;
            
            foreach (EsPoint AllPts in m_BBoxPoints)
            {
                double[] ptOnBBox = new double[3];
                // Find a unit vector between 'P' and the Every other point respectively.
                Vector.FindUnitVector(BottomPoint, AllPts.coord, ptOnBBox);

                // Compare the above calculated unitvector with the vectors that were computed from the Edges.
                // If anyone of them is anti parallel to it, reverse that edge direction vector
                if (Vector.AreVectorsAntiParallel(m_DirX, ptOnBBox, m_dBBoxTolValue / 100))
                {
                        m_DirX[0] = m_DirX[0] * -1;
                        m_DirX[1] = m_DirX[1] * -1;
                        m_DirX[2] = m_DirX[2] * -1;
                }
                else if (Vector.AreVectorsAntiParallel(m_DirY, ptOnBBox, m_dBBoxTolValue / 100))
                {
                    m_DirY[0] = m_DirY[0] * -1;
                    m_DirY[1] = m_DirY[1] * -1;
                    m_DirY[2] = m_DirY[2] * -1;
                }
                else if (Vector.AreVectorsAntiParallel(m_DirZ, ptOnBBox, m_dBBoxTolValue / 100))
                {
                    m_DirZ[0] = m_DirZ[0] * -1;
                    m_DirZ[1] = m_DirZ[1] * -1;
                    m_DirZ[2] = m_DirZ[2] * -1;
                }
            }
        }

        /// <summary>
        /// Projects every corner to the screen and keeps the index of the one with the smallest Y.
        /// The strict comparison keeps the lower index on a tie: screen Y values 40, 15, 15 pick
        /// index 1.
        /// </summary>
        private void GetBtmCoOrdinateLocation()
        {
            if (m_BBoxPoints.Count < 1)
            {
                return;
            }
            int indexOfBtmPnt = 0;
            double[] btmPoint = new double[3];

            GlUtility.ConvertGlPntToScreenPnt(m_BBoxPoints[0].coord, btmPoint);

            for (int Index = 1; Index < m_BBoxPoints.Count; Index++)
            {
                double[] candidatePoint = new double[3];
               GlUtility.ConvertGlPntToScreenPnt(m_BBoxPoints[Index].coord, candidatePoint);

               if (candidatePoint[1] < btmPoint[1])
               { 
                        btmPoint[0] = candidatePoint[0];
                        btmPoint[1] = candidatePoint[1];
                        btmPoint[2] = candidatePoint[2];
                        indexOfBtmPnt = Index;
                }
            }
            m_iBottomPtIndex = indexOfBtmPnt;
            btmPoint = null;
        }

        /// <summary>
        /// Releases the lists and arrays; afterwards BoxReDraw returns at once because the corner
        /// list is null.
        /// </summary>
        public void DeleteData() //This method deletes data that were allocated during the session
        {
            if (m_BBoxVectors != null)
            {
                m_BBoxVectors.Clear();
                m_BBoxVectors = null;
            }

            if (m_BBoxPoints != null)
            {
                m_BBoxPoints.Clear();
                m_BBoxPoints = null;
            }
            BBoxXYZValues = null;

            m_DirX = null;
            m_DirY = null;
            m_DirZ = null;
            mCumulativeTranf = null;
            m_DottedLnParam = null;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Reached only through IDisposable, for example at the end of a using block, and performs
        /// the same release as DeleteData.
        /// </summary>
        void IDisposable.Dispose()
        {
            DeleteData();         
        }

        #endregion

    }
}
