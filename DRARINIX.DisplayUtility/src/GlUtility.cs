/*
 * Static OpenGL helpers that draw annotation overlays (text boxes, leaders, dimension lines,
 * arrows, axis letters, coordinate triads) at fixed pixel sizes, world-space PMI symbols and 3D
 * text laid out in a plane frame, and mesh strips; they also manage display lists and switch
 * render-mode state. Most overlay methods project world points to window coordinates with
 * gluProject, offset them by pixel amounts and unproject them again with gluUnProject. They read
 * the current modelview, projection and viewport on every call, so they must run under the same
 * matrices the scene is drawn with. Static state ties the methods together: m_bSettings, opened by
 * GlSettingsON and closed by GLSettingsOFF, gates most Draw* methods. The view axes cached by
 * ComputeScreenXYZAxesTransform feed the arrow and line-end helpers, the list bases and glyph
 * metrics from Set2DTextStyle and Set3DTextStyle back all text output, and the GL3D* sizes from
 * SetGlTextSize scale every world-space symbol.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using DRARINIX.OpenGL;
using DRARINIX.MathUtil;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayUtility
{
    /// <summary>
    /// All state lives in static fields, so every caller shares one set of sizes, flags and cached
    /// axes. Every method issues GL calls directly, so each needs a current OpenGL rendering
    /// context on the calling thread.
    /// </summary>
    public static class GlUtility
    {
        /// <summary>
        /// Glyph metrics for character codes 0 to 255, allocated and filled by Set3DTextStyle.
        /// GlStringLength and GlStringWidth index into this array, so they need Set3DTextStyle to
        /// have run first; until then the array is null.
        /// </summary>
        private static wgl.GLYPHMETRICSFLOAT[] m_glypFloat;

        /// <summary>
        /// World-unit sizes for 3D text and PMI symbols. SetGlTextSize overwrites all five
        /// together: text and symbol width and height all get one value and spacing gets half of
        /// it. The unequal defaults here therefore hold only until the first SetGlTextSize call.
        /// </summary>
        public static double GL3DTextWidth = 0.002;
        public static double GL3DTextHeight = 0.003;
        public static double GL3DSymbolWidth = 0.003;
        public static double GL3DSymbolHeight = 0.003;
        /// <summary>
        /// GL3DSpacing sizes the world-space heads from Get3DArrowPoints as well as the gaps inside
        /// the PMI symbols. With the default 0.001, the default head is 0.003 long and 0.001 wide.
        /// </summary>
        public static double GL3DSpacing = 0.001;

        /// <summary>
        /// Head styles. Callers often pass these as plain ints (DrawDimensionArc uses 3 and 0,
        /// Draw3DLeader uses 1 and 0), so the numeric values are part of the interface and must
        /// keep their numbers. DrawArrowTypes draws each style and Get3DArrowPoints sizes them.
        /// </summary>
        public enum CCEARROWTYPE
        {
            /// <summary>
            /// NONE makes DrawLine and Draw3DLine skip the head at that end. DrawArrowTypes falls
            /// to its default branch for it, draws nothing and leaves the leader start at the sharp
            /// point.
            /// </summary>
            DRARINIX_ARROW_NONE = 0,
            DRARINIX_VEE_ARROW = 1,
            DRARINIX_INVERTEDVEE_ARROW = 2,
            DRARINIX_SOLID_ARROW = 3,
            DRARINIX_HOLLOW_ARROW = 4,
            DRARINIX_SOLID_TRIANGLE_ARROW = 5,
            DRARINIX_HOLLOW_TRIANGLE_ARROW = 6
        }

        /// <summary>
        /// Reports the stored starting line width of 1.0. RenderWireFrameMode and the other
        /// render-mode methods reset the width to a literal 1.0 rather than reading this value.
        /// </summary>
        public static float GL_INITIAL_LINEWIDTH
        {
            get { return GlUtility.m_GLInitialLineWidth; }
        }

        public static float GL_INITIAL_POINTSIZE
        {
            get { return GlUtility.m_GLInitialPointSize; }
        }

        /// <summary>
        /// Puts the point size back to m_GLInitialPointSize, for use after code that sets a size
        /// without restoring it, such as ApplyVertexBeginProperty (6 px) or DisplayVertex (2 px).
        /// </summary>
        public static void ResetGlPointSize()
        {
            gl.PointSize(GlUtility.m_GLInitialPointSize);
        }

        /// <summary>
        /// First display-list id of the 256 outline glyph lists that Set3DTextStyle compiles and
        /// Display3DString calls. Set it before Set3DTextStyle runs, and keep the 256 ids from it
        /// clear of other lists, because the glyphs are compiled into exactly those ids.
        /// </summary>
        public static int GL_3D_LISTBASE
        {
            get { return GlUtility.m_3DListBase; }
            set { GlUtility.m_3DListBase = value; }
        }

        /// <summary>
        /// First display-list id of the 256 bitmap glyph lists built by Set2DTextStyle and called
        /// by DisplayString. As with the 3D base, set it before building the font and keep the 256
        /// ids starting here clear of other lists.
        /// </summary>
        public static int GL_2D_LISTBASE
        {
            get { return GlUtility.m_2DListBase; }
            set { GlUtility.m_2DListBase = value; }
        }

        /// <summary>
        /// Gate read by most Draw* methods: while it is false they return false without drawing.
        /// GlSettingsON and GLSettingsOFF set it together with the matching blend, lighting and
        /// smoothing state. Writing it through this property changes only the flag, not the GL
        /// state.
        /// </summary>
        public static bool GLSettings
        {
            get
            {
                return GlUtility.m_bSettings;
            }
            set
            {
                GlUtility.m_bSettings = value;
            }
        }

        /// <summary>
        /// Draws a filled, outlined box sized to the measured text, with its lower-left corner at
        /// the projected GlTextLocation, then writes each '\n'-separated line inside it in the 2D
        /// bitmap font. It returns false when settings are off, or when any projected coordinate is
        /// negative (the anchor is left of or below the window, or outside the depth range).
        /// Otherwise it returns true.
        /// </summary>
        public static bool DrawAnnotationTextBox(double[] GlTextLocation, Font TextFont, string TextToDispaly)
        {
            if (!GlUtility.m_bSettings) return GlUtility.m_bSettings;
            double[] nLeftUpper = new double[3];
            double[] nLeftLower = new double[3];
            double[] nRightUpper = new double[3];
            double[] nRightLower = new double[3];
            GlUtility.ConvertGlPntToScreenPnt(GlTextLocation, nLeftUpper);
            // Splitting on '\n' alone keeps any '\r' of a CRLF pair at the end of the line text.
            string[] displayTxt = TextToDispaly.Split(new char[] { '\n' });
            // The box is measured on the whole string, so its width follows MeasureString's
            // multi-line layout. Each line is measured again below, but only to place it.
            SizeF textSize = GlUtility.GetTextSize(TextFont, TextToDispaly);
            if (displayTxt.Length > 1)
            {
                // Adds 2 pixels of padding per line for multi-line text. For example, 3 lines
                // measured at 45 px give a 51 px tall box.
                textSize.Height = textSize.Height + displayTxt.Length * 2;
            }
            // gluProject gives window coordinates whose origin is the viewport's lower-left
            // corner. A negative x or y therefore means the anchor lies left of or below the
            // window, and a negative z that it lies outside the depth range; no box is drawn then.
            if (nLeftUpper[0] < 0 || nLeftUpper[1] < 0 || nLeftUpper[2] < 0)
            {
                return false;
            }
            else
            {

                // Window y grows upward, so adding the height moves up. nLeftUpper is the box's
                // bottom-left corner, nLeftLower its top-left, nRightUpper its top-right and
                // nRightLower its bottom-right. All four keep the anchor's window depth.
                nRightUpper[0] = nLeftUpper[0] + Convert.ToDouble(textSize.Width);
                nRightUpper[1] = nLeftUpper[1] + Convert.ToDouble(textSize.Height);
                nRightUpper[2] = nLeftUpper[2];
                nLeftLower[0] = nLeftUpper[0];
                nLeftLower[1] = nLeftUpper[1] + Convert.ToDouble(textSize.Height);
                nLeftLower[2] = nLeftUpper[2];
                nRightLower[0] = nLeftUpper[0] + Convert.ToDouble(textSize.Width);
                nRightLower[1] = nLeftUpper[1];
                nRightLower[2] = nLeftUpper[2];
            }
            double[] Poly1 = new double[3];
            double[] Poly2 = new double[3];
            double[] Poly3 = new double[3];
            double[] Poly4 = new double[3];
            // Each corner is unprojected at the anchor's window depth, so the box lies in a plane
            // facing the viewer at that depth.
            GlUtility.ConvertScreenPntToGlPnt(nLeftUpper, Poly1);
            GlUtility.ConvertScreenPntToGlPnt(nLeftLower, Poly2);
            GlUtility.ConvertScreenPntToGlPnt(nRightUpper, Poly3);
            GlUtility.ConvertScreenPntToGlPnt(nRightLower, Poly4);
            // Pale orange fill at 75% opacity. The alpha only blends while GL_BLEND is on with an
            // alpha blend function, which GlSettingsON sets up through BlendON.
            gl.Color4f(255 / 255.0f, 224 / 255.0f, 192 / 255.0f, 0.75f);
            // The vertices go bottom-right, top-right, top-left, bottom-left, once around the
            // rectangle.
            gl.Begin(gl.POLYGON);
            gl.Vertex3d(Poly4[0], Poly4[1], Poly4[2]);
            gl.Vertex3d(Poly3[0], Poly3[1], Poly3[2]);
            gl.Vertex3d(Poly2[0], Poly2[1], Poly2[2]);
            gl.Vertex3d(Poly1[0], Poly1[1], Poly1[2]);
            gl.End();

            //Polygon
            double[] width = new double[1];
            // The current width is read from GL state so it can be written back once the 1 px
            // border is done; the border then does not change the caller's width.
            gl.GetDoublev(gl.LINE_WIDTH, width);
            gl.LineWidth(1.0f);
            gl.Color4f(0.25f, 0.25f, 0.25f, 1.0f);

            // The border is drawn in dark grey as four separate two-point strips, one per edge.
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly4[0], Poly4[1], Poly4[2]);
            gl.Vertex3d(Poly3[0], Poly3[1], Poly3[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly3[0], Poly3[1], Poly3[2]);
            gl.Vertex3d(Poly2[0], Poly2[1], Poly2[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly2[0], Poly2[1], Poly2[2]);
            gl.Vertex3d(Poly1[0], Poly1[1], Poly1[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly4[0], Poly4[1], Poly4[2]);
            gl.Vertex3d(Poly1[0], Poly1[1], Poly1[2]);
            gl.End();
            gl.LineWidth((float)width[0]);
            //Polygon

            int temp = 1;
            // Text is blue. temp counts lines from 1, so each line's baseline sits one measured
            // line height further down than the one before.
            gl.Color4f(0.0f, 0.0f, 1.0f, 1.0f);
            foreach (string text in displayTxt)
            {
                SizeF textSize1 = GlUtility.GetTextSize(TextFont, text);
                double[] TextPoint = new double[3];
                // A 4 px left margin inside the box.
                TextPoint[0] = nLeftLower[0] + 4;
                // With several lines, line n sits n line heights below the box top; 20 px lines
                // put the baselines 20, 40 and 60 px down. A single line sits one height down,
                // then 3 px back up.
                if (displayTxt.Length > 1)
                    TextPoint[1] = nLeftLower[1] - (textSize1.Height * temp);
                else
                    TextPoint[1] = nLeftLower[1] - textSize1.Height + 3;
                TextPoint[2] = nLeftLower[2];
                // The screen point is unprojected into the same array. This works because the
                // three screen values are passed to gluUnProject by value before its out
                // parameters are written.
                ConvertScreenPntToGlPnt(TextPoint, TextPoint);
                string SplitText = text;
                // DisplayString draws at the raster position through the bitmap lists, so the
                // glyphs keep their pixel size at any zoom.
                GlUtility.DisplayString(TextPoint, SplitText);
                TextPoint = null;
                temp++;
            }
            width = null;
            nLeftUpper = null;
            nLeftLower = null;
            nRightUpper = null;
            nRightLower = null;
            Poly1 = null;
            Poly2 = null;
            Poly3 = null;
            Poly4 = null;
            return true;
        }

        /// <summary>
        /// Draws the bent leader from GlLeaderLocation, then a text box whose left edge starts at
        /// the leader's end and which is centred on it vertically. The leader end is moved half the
        /// text height down in window space before DrawAnnotationTextBox takes it as its
        /// bottom-left corner. Returns true whenever settings are on, even if the box itself is
        /// skipped for a negative projection.
        /// </summary>
        public static bool DrawAnnotationTextBoxWithLeader(double[] GlLeaderLocation, Font TextFont, string TextToDispaly)
        {
            if (!m_bSettings) return m_bSettings;
            // Measured on the whole string, so for multi-line text the half-height shift uses
            // MeasureString's full block height, without the per-line padding
            // DrawAnnotationTextBox adds.
            SizeF sizeTxt = GetTextSize(TextFont, TextToDispaly);
            double[] glScreenStart = new double[3];
            // DrawLeader fills glScreenStart with the world position of the end of its horizontal
            // run.
            DrawLeader(GlLeaderLocation, glScreenStart);
            double[] ScreenTextLocatin = new double[3];
            ConvertGlPntToScreenPnt(glScreenStart, ScreenTextLocatin);
            ScreenTextLocatin[1] -= sizeTxt.Height / 2.0f;
            // The shifted point is written back into glScreenStart, which is no longer needed as
            // the leader end.
            ConvertScreenPntToGlPnt(ScreenTextLocatin, glScreenStart);
            DrawAnnotationTextBox(glScreenStart, TextFont, TextToDispaly);
            glScreenStart = null;
            ScreenTextLocatin = null;
            return true;
        }

        /// <summary>
        /// Single-line form of DrawAnnotationTextBox, with the same box, border and colours. The
        /// whole string is drawn as one line, with no '\n' splitting and no extra height padding.
        /// DrawDimensionLine and DrawLineWithText pass it the lower-left corner that centres the
        /// box on their midpoint.
        /// </summary>
        public static bool DrawDimensionTextBox(double[] GlTextLocation, Font TextFont, string TextToDispaly)
        {
            if (!m_bSettings) return m_bSettings;
            double[] nLeftUpper = new double[3];
            double[] nLeftLower = new double[3];
            double[] nRightUpper = new double[3];
            double[] nRightLower = new double[3];
            GlUtility.ConvertGlPntToScreenPnt(GlTextLocation, nLeftUpper);
            SizeF txtSize = GlUtility.GetTextSize(TextFont, TextToDispaly);
            if (nLeftUpper[0] < 0 || nLeftUpper[1] < 0 || nLeftUpper[2] < 0)
            {
                return false;
            }
            else
            {
                nRightUpper[0] = nLeftUpper[0] + Convert.ToDouble(txtSize.Width);
                nRightUpper[1] = nLeftUpper[1] + Convert.ToDouble(txtSize.Height);
                nRightUpper[2] = nLeftUpper[2];
                nLeftLower[0] = nLeftUpper[0];
                nLeftLower[1] = nLeftUpper[1] + Convert.ToDouble(txtSize.Height);
                nLeftLower[2] = nLeftUpper[2];
                nRightLower[0] = nLeftUpper[0] + Convert.ToDouble(txtSize.Width);
                nRightLower[1] = nLeftUpper[1];
                nRightLower[2] = nLeftUpper[2];
            }
            double[] Poly1 = new double[3];
            double[] Poly2 = new double[3];
            double[] Poly3 = new double[3];
            double[] Poly4 = new double[3];
            GlUtility.ConvertScreenPntToGlPnt(nLeftUpper, Poly1);
            GlUtility.ConvertScreenPntToGlPnt(nLeftLower, Poly2);
            GlUtility.ConvertScreenPntToGlPnt(nRightUpper, Poly3);
            GlUtility.ConvertScreenPntToGlPnt(nRightLower, Poly4);
            gl.Color4f(255 / 255.0f, 224 / 255.0f, 192 / 255.0f, 0.75f);
            gl.Begin(gl.POLYGON);
            gl.Vertex3d(Poly4[0], Poly4[1], Poly4[2]);
            gl.Vertex3d(Poly3[0], Poly3[1], Poly3[2]);
            gl.Vertex3d(Poly2[0], Poly2[1], Poly2[2]);
            gl.Vertex3d(Poly1[0], Poly1[1], Poly1[2]);
            gl.End();

            //Polygon
            double[] width = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, width);
            gl.LineWidth(1.0f);
            gl.Color4f(0.25f, 0.25f, 0.25f, 1.0f);


            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly4[0], Poly4[1], Poly4[2]);
            gl.Vertex3d(Poly3[0], Poly3[1], Poly3[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly3[0], Poly3[1], Poly3[2]);
            gl.Vertex3d(Poly2[0], Poly2[1], Poly2[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly2[0], Poly2[1], Poly2[2]);
            gl.Vertex3d(Poly1[0], Poly1[1], Poly1[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Poly4[0], Poly4[1], Poly4[2]);
            gl.Vertex3d(Poly1[0], Poly1[1], Poly1[2]);
            gl.End();
            gl.LineWidth((float)width[0]);
            //Polygon

            gl.Color4f(0.0f, 0.0f, 1.0f, 1.0f);
            double[] TextPoint1 = new double[3];
            TextPoint1[0] = nLeftLower[0] + 4;
            // The baseline is one text height below the box top, then 3 px back up, matching the
            // single-line case of DrawAnnotationTextBox.
            TextPoint1[1] = nLeftLower[1] - txtSize.Height + 3;
            TextPoint1[2] = nLeftLower[2];
            ConvertScreenPntToGlPnt(TextPoint1, TextPoint1);
            GlUtility.DisplayString(TextPoint1, TextToDispaly);
            TextPoint1 = null;
            width = null;
            nLeftUpper = null;
            nLeftLower = null;
            nRightUpper = null;
            nRightLower = null;
            Poly1 = null;
            Poly2 = null;
            Poly3 = null;
            Poly4 = null;
            return true;
        }

        /// <summary>
        /// Finds the world end of a segment that starts at StartPoint, runs along Direction and
        /// spans about Pixcel pixels on screen (50 when Pixcel is 0 or less), shortened by how far
        /// Direction tilts out of the screen plane. It uses the cached view axes, so
        /// ComputeScreenXYZAxesTransform must have run for the current modelview. The end point
        /// keeps the start's window depth.
        /// </summary>
        public static void ComputeLineEnd(double[] StartPoint, double[] Direction, int Pixcel, double[] EndPoint)
        {
            double[] ViewX = new double[3];
            double[] ViewY = new double[3];
            double[] ViewZ = new double[3];
            GetCurrentTransformation(ref ViewX, ref ViewY, ref ViewZ);
            double[] ScreenDir = new double[3];
            double[] ScreenStartPnt = new double[3];
            ConvertGlPntToScreenPnt(StartPoint, ScreenStartPnt);
            // dCosx and dCosy are Direction's components along the screen right and up axes. Temp
            // is Direction with its view-depth component removed.
            double dCosx = VectorMath.VectorDot(ViewX, Direction);
            double dCosy = VectorMath.VectorDot(ViewY, Direction);
            double[] Temp = new double[3];
            for (int i = 0; i < 3; i++)
                Temp[i] = ViewX[i] * dCosx + ViewY[i] * dCosy;
            Vector.Normalize(ref Temp);
            // D is Direction dotted with its own normalised projection onto the screen plane. For
            // a unit Direction this is the cosine of its tilt out of that plane: 1 for a direction
            // in the screen plane, about 0.5 for one 60 degrees out of it.
            double D = VectorMath.VectorDot(Temp, Direction);
            double[] store = new double[3];
            double[] EndScn = new double[3];
            // The on-screen heading comes from the projections of StartPoint and of a point 10
            // units along Direction, so it follows perspective at the start point.
            Vector.FindEndPoint(StartPoint, 10, Direction, store);
            ConvertGlPntToScreenPnt(store, EndScn);
            Vector.FindUnitVector(ScreenStartPnt, EndScn, Temp);

            // Zeroing the depth part and normalising again keeps the step at the start's window
            // depth, so only x and y change.
            Temp[2] = 0;
            Vector.Normalize(ref Temp);

            // For example, Pixcel 40 with a direction tilted 60 degrees out of the screen plane
            // gives 40 × 0.5 = 20 pixels. A direction along the view axis gives D near 0 and an
            // end point on top of the start.
            if (Pixcel <= 0)
                Vector.FindEndPoint(ScreenStartPnt, 50 * D, Temp, ScreenDir);
            else
                Vector.FindEndPoint(ScreenStartPnt, Pixcel * D, Temp, ScreenDir);
            ConvertScreenPntToGlPnt(ScreenDir, EndPoint);
            ViewX = null;
            ViewY = null;
            ViewZ = null;
            ScreenDir = null;
            ScreenStartPnt = null;
            store = null;
            EndScn = null;
            Temp = null;
        }

        /// <summary>
        /// Blue line with a head, current line width, head m_ArrowWidth pixels wide.
        /// </summary>
        public static bool DrawArrow(double[] l_dStartPoint, double[] l_dDirection, bool l_bWithLeader, int l_iLength)
        {
            return DrawArrow(l_dStartPoint, l_dDirection, l_bWithLeader, l_iLength, null);
        }

        /// <summary>
        /// A null colour means blue. The line width is left as it is.
        /// </summary>
        public static bool DrawArrow(double[] l_dStartPoint, double[] l_dDirection, bool l_bWithLeader, int l_iLength, float[] l_fColor)
        {
            return DrawArrow(l_dStartPoint, l_dDirection, l_bWithLeader, l_iLength, l_fColor, 1, m_ArrowWidth);
        }

        /// <summary>
        /// Draws a line from l_dStartPoint along l_dDirection spanning about l_iLength pixels (see
        /// ComputeLineEnd). When l_bWithLeader is set, it also draws a filled head whose tip lies
        /// m_ArrowLength pixels beyond the line end. It returns false without drawing when settings
        /// are off, or when the direction is parallel to the cached view axis, because the line
        /// would then shrink to a point on screen.
        /// </summary>
        public static bool DrawArrow(double[] l_dStartPoint, double[] l_dDirection, bool l_bWithLeader, int l_iLength,
                                        float[] l_fColor, double lineWidth, double leaderWidth)
        {
            if (!m_bSettings) return m_bSettings;
            double[] ViewX = new double[3];
            double[] ViewY = new double[3];
            double[] ViewZ = new double[3];
            GetCurrentTransformation(ref ViewX, ref ViewY, ref ViewZ);
            if (Vector.IsParallel(l_dDirection, ViewZ))
            {
                ViewX = null;
                ViewY = null;
                ViewZ = null;
                return false;
            }
            double[] l_TempLineEnd = new double[3];
            ComputeLineEnd(l_dStartPoint, l_dDirection, l_iLength, l_TempLineEnd);
            // A given l_fColor needs four entries. The head is drawn in the same current colour.
            if (l_fColor == null)
                gl.Color4f(0.0f, 0.0f, 1.0f, 1.0f);
            else
                gl.Color4f(l_fColor[0], l_fColor[1], l_fColor[2], l_fColor[3]);
            // A width of exactly 1 draws with the current line width untouched. Any other value
            // applies only to this line and is then restored by the three-argument DrawLine.
            if (lineWidth == 1)
                DrawLine(l_dStartPoint, l_TempLineEnd);
            else
                DrawLine(l_dStartPoint, l_TempLineEnd, lineWidth);
            if (l_bWithLeader == true)
            {
                double[] LeaderEndInScrn = new double[3];
                double[] LeaderStartInScrn = new double[3];
                ConvertGlPntToScreenPnt(l_dStartPoint, LeaderStartInScrn);
                ConvertGlPntToScreenPnt(l_TempLineEnd, LeaderEndInScrn);
                double[] myZDirection = new double[3];
                // The view axis crossed with the arrow direction gives a vector perpendicular to
                // the arrow in the screen plane, used as the head's width direction.
                myZDirection = Vector.Cross(ViewZ, l_dDirection);
                double[] GlPoint = new double[3];
                double[] GlPoint1 = new double[3];
                double[] GlPoint2 = new double[3];
                double[] ScreenDirection = new double[3];
                double[] TempScrnPnt = new double[3];
                double[] TempGlPnt = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    // ScreenDirection is the reversed world direction, so GetArrowPoints lays the
                    // head's base back towards the line end.
                    ScreenDirection[i] = -1.0f * l_dDirection[i];
                }
                double[] direction = new double[3];
                // The tip goes m_ArrowLength pixels (18 by default) past the projected line end,
                // along the on-screen line. GetArrowPoints puts the base about the same pixel
                // distance back, so the base meets the end of the line.
                Vector.FindUnitVector(LeaderStartInScrn, LeaderEndInScrn, direction);
                Vector.FindEndPoint(LeaderEndInScrn, m_ArrowLength, direction, TempScrnPnt);
                ConvertScreenPntToGlPnt(TempScrnPnt, TempGlPnt);
                // leaderWidth is the head's full base width in pixels.
                GetArrowPoints(TempGlPnt, myZDirection, ScreenDirection, GlPoint, GlPoint1, GlPoint2, leaderWidth);
                // Culling is turned off so the triangle shows whatever its winding on screen.
                // Afterwards GL_CULL_FACE is enabled again whatever its earlier state.
                gl.Disable(gl.CULL_FACE);
                gl.Begin(gl.TRIANGLES);
                gl.Vertex3d(GlPoint[0], GlPoint[1], GlPoint[2]);
                gl.Vertex3d(GlPoint1[0], GlPoint1[1], GlPoint1[2]);
                gl.Vertex3d(GlPoint2[0], GlPoint2[1], GlPoint2[2]);
                gl.End();
                gl.Enable(gl.CULL_FACE);
                myZDirection = null;
                GlPoint = null;
                GlPoint1 = null;
                GlPoint2 = null;
                ScreenDirection = null;
                TempScrnPnt = null;
                TempGlPnt = null;
                direction = null;
                LeaderEndInScrn = null;
                LeaderStartInScrn = null;
            }
            l_TempLineEnd = null;
            ViewX = null;
            ViewY = null;
            ViewZ = null;
            return true;
        }

        /// <summary>
        /// Draws an 8 × 8 pixel X, with diagonals ±4 px from the projected point, in MarkColor (red
        /// when null). Alpha is fixed at 1, so the mark is always opaque. Unlike most Draw* methods
        /// it does not check the settings gate. The strokes use a 0.8 line width.
        /// </summary>
        public static bool DrawXMark(double[] MarkingPoint, float[] MarkColor)
        {
            if (MarkColor == null)
                gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
            else
                gl.Color4f(MarkColor[0], MarkColor[1], MarkColor[2], 1.0f);
            double[] width = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, width);
            gl.LineWidth(0.8f);
            double[] center = new double[3];
            double[] EndPnt1 = new double[3];
            double[] EndPnt3 = new double[3];
            double[] Otherend1 = new double[3];
            double[] Otherend3 = new double[3];
            ConvertGlPntToScreenPnt(MarkingPoint, center);
            for (int i = 0; i < 3; i++)
            {
                Otherend1[i] = EndPnt1[i] = center[i];
                Otherend3[i] = EndPnt3[i] = center[i];
            }
            // EndPnt1 and Otherend1 form the lower-left to upper-right diagonal, and EndPnt3 and
            // Otherend3 the upper-left to lower-right one, in window coordinates with y upward.
            EndPnt1[0] = EndPnt1[0] - 4; EndPnt1[1] = EndPnt1[1] - 4;
            Otherend1[0] = Otherend1[0] + 4; Otherend1[1] = Otherend1[1] + 4;
            EndPnt3[0] = EndPnt3[0] - 4; EndPnt3[1] = EndPnt3[1] + 4;
            Otherend3[0] = Otherend3[0] + 4; Otherend3[1] = Otherend3[1] - 4;
            double[] line1ptStat = new double[3];
            double[] line1ptEnd = new double[3];
            double[] line2ptStat = new double[3];
            double[] line2ptEnd = new double[3];
            ConvertScreenPntToGlPnt(EndPnt1, line1ptStat);
            ConvertScreenPntToGlPnt(Otherend1, line1ptEnd);
            ConvertScreenPntToGlPnt(EndPnt3, line2ptStat);
            ConvertScreenPntToGlPnt(Otherend3, line2ptEnd);

            DrawLine(line1ptStat, line1ptEnd);
            DrawLine(line2ptStat, line2ptEnd);


            line1ptStat = null;
            line1ptEnd = null;
            line2ptStat = null;
            line2ptEnd = null;
            EndPnt1 = null;
            EndPnt3 = null;
            Otherend1 = null;
            Otherend3 = null;
            center = null;
            width = null;
            return true;
        }

        /// <summary>
        /// Draws a red dimension between two world points: filled heads at both ends, the line
        /// between the heads' bases, and the text in a box centred on the on-screen midpoint. When
        /// the on-screen length minus 5 px is shorter than the text width, the heads are moved
        /// outside the ends, with 43 px extension lines. Returns false only when settings are off.
        /// </summary>
        public static bool DrawDimensionLine(double[] GlStartPoint, double[] GlEndPoint, Font TextFont, string TextToDispaly)
        {
            if (!m_bSettings) return m_bSettings;
            double[] txtLoc = new double[3];
            double[] ScreenStartPnt = new double[3];
            double[] ScreenEndPnt = new double[3];
            ConvertGlPntToScreenPnt(GlStartPoint, ScreenStartPnt);
            ConvertGlPntToScreenPnt(GlEndPoint, ScreenEndPnt);
            // txtLoc first holds the world unit direction from start to end. It is negated and
            // restored in turn to aim the heads.
            Vector.FindUnitVector(GlStartPoint, GlEndPoint, txtLoc);
            double[] ViewX = new double[3];
            double[] ViewY = new double[3];
            double[] ViewZ = new double[3];
            GetCurrentTransformation(ref ViewX, ref ViewY, ref ViewZ);
            double[] XScrnTrans = new double[3];

            Vector.Normalize(ref txtLoc);
            // Perpendicular to the dimension within the screen plane; every head uses it as its
            // width direction.
            XScrnTrans = Vector.Cross(ViewZ, txtLoc);
            double[] GlPoint = new double[3];
            double[] GlPoint1 = new double[3];
            double[] GlPoint2 = new double[3];
            // Start head: tip at GlStartPoint, base m_ArrowLength pixels towards the end point, so
            // the head points outward at the start. The outputs come back in the order top,
            // bottom, sharp point.
            GetArrowPoints(GlStartPoint, XScrnTrans, txtLoc, GlPoint, GlPoint1, GlPoint2);

            txtLoc[0] = txtLoc[0] * -1.0f;
            txtLoc[1] = txtLoc[1] * -1.0f;
            txtLoc[2] = txtLoc[2] * -1.0f;
            double[] GlPointE = new double[3];
            double[] GlPoint1E = new double[3];
            double[] GlPoint2E = new double[3];
            // End head, with its base towards the start.
            GetArrowPoints(GlEndPoint, XScrnTrans, txtLoc, GlPointE, GlPoint1E, GlPoint2E);

            double[] EndScrnLinePointE = new double[3];
            double[] StartScrnLinePointE = new double[3];
            double[] ShortEnd = new double[3];
            // ShortEnd is the screen unit vector from end to start. Stepping m_ArrowLength pixels
            // from the end along it reaches the end head's base, where the line stops.
            Vector.FindUnitVector(ScreenEndPnt, ScreenStartPnt, ShortEnd);
            Vector.Normalize(ref ShortEnd);
            Vector.FindEndPoint(ScreenEndPnt, m_ArrowLength, ShortEnd, EndScrnLinePointE);
            // Converted in place; in the normal layout the screen value is not needed again.
            ConvertScreenPntToGlPnt(EndScrnLinePointE, EndScrnLinePointE);


            // ShortEnd now points from start to end. It places the start head's base and, below,
            // steps to the midpoint.
            ShortEnd[0] = ShortEnd[0] * -1.0f;
            ShortEnd[1] = ShortEnd[1] * -1.0f;
            ShortEnd[2] = ShortEnd[2] * -1.0f;
            Vector.FindEndPoint(ScreenStartPnt, m_ArrowLength, ShortEnd, StartScrnLinePointE);
            ConvertScreenPntToGlPnt(StartScrnLinePointE, StartScrnLinePointE);

            double[] ScrnLinePoint = new double[3];
            double[] ScrnLinePointE = new double[3];
            bool bIsBlanckSpace = true;
            double[] Boundingcentre = new double[3];
            // With empty text the split points and Boundingcentre stay at zero, and one unbroken
            // line is drawn.
            if (TextToDispaly.Length > 0)
            {
                double DistBtwnEnds = Vector.Distance(ScreenStartPnt, ScreenEndPnt);
                double[] Centre = new double[3];
                // Centre is the on-screen midpoint: half the screen distance from the start, along
                // the start-to-end unit vector.
                Vector.FindEndPoint(ScreenStartPnt, DistBtwnEnds / 2, ShortEnd, Centre);
                SizeF textSize = GetTextSize(TextFont, TextToDispaly);
                // Moves the midpoint half the text width left and half its height down. That is
                // the bottom-left corner DrawDimensionTextBox needs for its box to be centred on
                // the midpoint.
                GetTextStartPosition((textSize.Width / 2), (textSize.Height / 2), Centre, Boundingcentre);
                Centre = null;
                // The split points are where the line enters and leaves the text box, so the line
                // can be drawn with a gap for the text.
                GetTextSplitPoints(ScreenStartPnt, ScreenEndPnt, textSize.Width, textSize.Height, ScrnLinePoint, ScrnLinePointE);
                // For example, ends 100 px apart with 60 px text leave room (95 ≥ 60). Ends 60 px
                // apart do not (55 < 60), and the cramped layout is used.
                if ((DistBtwnEnds - 5) < textSize.Width)
                    bIsBlanckSpace = false;
            }
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
            if (bIsBlanckSpace == true)
            {
                // Two pieces, one from the start head's base to the first split point and one from
                // the end head's base to the second, leaving the text gap between them.
                if (TextToDispaly.Length > 0)
                {
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(StartScrnLinePointE[0], StartScrnLinePointE[1], StartScrnLinePointE[2]);
                    gl.Vertex3d(ScrnLinePoint[0], ScrnLinePoint[1], ScrnLinePoint[2]);
                    gl.End();
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(EndScrnLinePointE[0], EndScrnLinePointE[1], EndScrnLinePointE[2]);
                    gl.Vertex3d(ScrnLinePointE[0], ScrnLinePointE[1], ScrnLinePointE[2]);
                    gl.End();
                }
                else
                {
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(StartScrnLinePointE[0], StartScrnLinePointE[1], StartScrnLinePointE[2]);
                    gl.Vertex3d(EndScrnLinePointE[0], EndScrnLinePointE[1], EndScrnLinePointE[2]);
                    gl.End();
                }
            }
            else
            {
                // Cramped layout. txtLoc currently points from end to start, so the start head is
                // recomputed with its base beyond the start, pointing inward. txtLoc is then
                // flipped back so the end head also sits outside its end.
                double[] ShortStart = new double[3];
                double[] ShortEnd1 = new double[3];
                GetArrowPoints(GlStartPoint, XScrnTrans, txtLoc, GlPoint, GlPoint1, GlPoint2);
                txtLoc[0] = txtLoc[0] * -1.0f;
                txtLoc[1] = txtLoc[1] * -1.0f;
                txtLoc[2] = txtLoc[2] * -1.0f;
                GetArrowPoints(GlEndPoint, XScrnTrans, txtLoc, GlPointE, GlPoint1E, GlPoint2E);

                // ShortEnd still points from start to end here, so these points lie outside the
                // end: the head base 18 px past it, and the extension end 25 px further, 43 px in
                // all. The start side mirrors this once ShortEnd is negated again.
                Vector.FindEndPoint(ScreenEndPnt, m_ArrowLength, ShortEnd, EndScrnLinePointE);
                Vector.FindEndPoint(EndScrnLinePointE, 25, ShortEnd, ShortEnd1);
                ConvertScreenPntToGlPnt(EndScrnLinePointE, EndScrnLinePointE);
                ConvertScreenPntToGlPnt(ShortEnd1, ShortEnd1);

                ShortEnd[0] = ShortEnd[0] * -1.0f;
                ShortEnd[1] = ShortEnd[1] * -1.0f;
                ShortEnd[2] = ShortEnd[2] * -1.0f;
                Vector.FindEndPoint(ScreenStartPnt, m_ArrowLength, ShortEnd, StartScrnLinePointE);

                Vector.FindEndPoint(StartScrnLinePointE, 25, ShortEnd, ShortStart);
                ConvertScreenPntToGlPnt(StartScrnLinePointE, StartScrnLinePointE);
                ConvertScreenPntToGlPnt(ShortStart, ShortStart);

                // Each extension runs from its outer end to the head's tip at the dimension point.
                // No line joins the two ends in this layout.
                gl.Begin(gl.LINE_STRIP);
                gl.Vertex3d(ShortEnd1[0], ShortEnd1[1], ShortEnd1[2]);
                gl.Vertex3d(GlPoint2E[0], GlPoint2E[1], GlPoint2E[2]);
                gl.End();
                gl.Begin(gl.LINE_STRIP);
                gl.Vertex3d(GlPoint2[0], GlPoint2[1], GlPoint2[2]);
                gl.Vertex3d(ShortStart[0], ShortStart[1], ShortStart[2]);
                gl.End();
                ShortStart = null;
                ShortEnd1 = null;
            }
            // Both heads are filled red triangles. Culling is off while they are drawn and enabled
            // again afterwards.
            gl.Disable(gl.CULL_FACE);

            gl.Begin(gl.TRIANGLES);
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
            gl.Vertex3d(GlPoint[0], GlPoint[1], GlPoint[2]);
            gl.Vertex3d(GlPoint1[0], GlPoint1[1], GlPoint1[2]);
            gl.Vertex3d(GlPoint2[0], GlPoint2[1], GlPoint2[2]);
            gl.End();

            gl.Begin(gl.TRIANGLES);
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
            gl.Vertex3d(GlPointE[0], GlPointE[1], GlPointE[2]);
            gl.Vertex3d(GlPoint1E[0], GlPoint1E[1], GlPoint1E[2]);
            gl.Vertex3d(GlPoint2E[0], GlPoint2E[1], GlPoint2E[2]);
            gl.End();

            gl.Enable(gl.CULL_FACE);
            // The text box is drawn after the line and heads, so its fill covers any line beneath
            // it.
            DrawDimensionTextBox(Boundingcentre, TextFont, TextToDispaly);
            txtLoc = null;
            ScreenStartPnt = null;
            ScreenEndPnt = null;
            ViewX = null;
            ViewY = null;
            ViewZ = null;
            XScrnTrans = null;
            ScrnLinePoint = null;
            ScrnLinePointE = null;
            ShortEnd = null;
            GlPoint = null;
            GlPoint1 = null;
            GlPoint2 = null;
            EndScrnLinePointE = null;
            StartScrnLinePointE = null;
            EndScrnLinePointE = null;
            GlPointE = null;
            GlPoint1E = null;
            GlPoint2E = null;
            Boundingcentre = null;
            return true;
        }

        /// <summary>
        /// Like DrawDimensionLine without heads: a line in ColorData (four entries) from
        /// GlStartPoint to GlEndPoint, broken around a text box centred on its on-screen midpoint.
        /// The line pieces end at the world points themselves, not at pulled-back head bases.
        /// Returns false only when settings are off.
        /// </summary>
        public static bool DrawLineWithText(double[] GlStartPoint, double[] GlEndPoint, Font TextFont, string TextToDispaly, float[] ColorData)
        {
            if (!m_bSettings) return m_bSettings;
            double[] LineDir = new double[3];
            double[] ScreenStartPnt = new double[3];
            double[] ScreenEndPnt = new double[3];
            ConvertGlPntToScreenPnt(GlStartPoint, ScreenStartPnt);
            ConvertGlPntToScreenPnt(GlEndPoint, ScreenEndPnt);
            Vector.FindUnitVector(GlStartPoint, GlEndPoint, LineDir);
            double[] ShortEnd = new double[3];
            // ShortEnd is the screen unit vector from end to start. It is negated just below so it
            // points from start to end for the step to the midpoint.
            Vector.FindUnitVector(ScreenEndPnt, ScreenStartPnt, ShortEnd);
            Vector.Normalize(ref ShortEnd);

            ShortEnd[0] = ShortEnd[0] * -1.0f;
            ShortEnd[1] = ShortEnd[1] * -1.0f;
            ShortEnd[2] = ShortEnd[2] * -1.0f;

            double[] ScrnLinePoint = new double[3];
            double[] ScrnLinePointE = new double[3];
            bool bIsBlanckSpace = true;
            double[] Boundingcentre = new double[3];
            if (TextToDispaly.Length > 0)
            {
                double DistBtwnEnds = Vector.Distance(ScreenStartPnt, ScreenEndPnt);
                double[] Centre = new double[3];
                Vector.FindEndPoint(ScreenStartPnt, DistBtwnEnds / 2, ShortEnd, Centre);
                SizeF textSize = GetTextSize(TextFont, TextToDispaly);
                GetTextStartPosition((textSize.Width / 2), (textSize.Height / 2), Centre, Boundingcentre);
                Centre = null;
                GetTextSplitPoints(ScreenStartPnt, ScreenEndPnt, textSize.Width, textSize.Height, ScrnLinePoint, ScrnLinePointE);
            }
            gl.Color4f(ColorData[0], ColorData[1], ColorData[2], ColorData[3]);
            if (bIsBlanckSpace == true)
            {
                if (TextToDispaly.Length > 0)
                {
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(GlStartPoint[0], GlStartPoint[1], GlStartPoint[2]);
                    gl.Vertex3d(ScrnLinePoint[0], ScrnLinePoint[1], ScrnLinePoint[2]);
                    gl.End();
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(GlEndPoint[0], GlEndPoint[1], GlEndPoint[2]);
                    gl.Vertex3d(ScrnLinePointE[0], ScrnLinePointE[1], ScrnLinePointE[2]);
                    gl.End();
                }
                else
                {
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(GlStartPoint[0], GlStartPoint[1], GlStartPoint[2]);
                    gl.Vertex3d(GlEndPoint[0], GlEndPoint[1], GlEndPoint[2]);
                    gl.End();
                }
            }
            DrawDimensionTextBox(Boundingcentre, TextFont, TextToDispaly);
            LineDir = null;
            ScreenStartPnt = null;
            ScreenEndPnt = null;
            ShortEnd = null;
            ScrnLinePoint = null;
            ScrnLinePointE = null;
            Boundingcentre = null;
            return true;
        }

        /// <summary>
        /// Red form of the overload above.
        /// </summary>
        public static bool DrawLineWithText(double[] GlStartPoint, double[] GlEndPoint, Font TextFont, string TextToDisplay)
        {
            return GlUtility.DrawLineWithText(GlStartPoint, GlEndPoint, TextFont, TextToDisplay, new float[4] { 1.0f, 0.0f, 0.0f, 1.0f });
        }

        /// <summary>
        /// Draws a red leader from GlLeaderLocation: a slanted segment found with FindEndPoint at
        /// distance 30 along a fixed window heading, a 20 px horizontal run to the right, and a
        /// filled head at GlLeaderLocation whose base lies along the slant. glScreenPoint3 receives
        /// the world position of the run's end, for placing text. When settings are off it returns
        /// false and leaves glScreenPoint3 untouched.
        /// </summary>
        public static bool DrawLeader(double[] GlLeaderLocation, double[] glScreenPoint3)
        {
            if (!m_bSettings) return m_bSettings;
            double[] glScreenStart = new double[3];
            ConvertGlPntToScreenPnt(GlLeaderLocation, glScreenStart);
            // A fixed window-space heading with equal x and y parts and no depth part. The first
            // segment therefore rises as fast as it moves right and stays at the leader's window
            // depth. The array is reused below for the world heading.
            double[] glArrowHeadingRef = { 1.0471975511965979, 1.0471975511965979, 0.0 };
            double[] glScreenPoint1 = new double[3];
            double[] glScreenPoint2 = new double[3];
            Vector.FindEndPoint(glScreenStart, 30, glArrowHeadingRef, glScreenPoint1);
            // The horizontal run: 20 px to the right, at the knee's height and depth.
            glScreenPoint2[0] = glScreenPoint1[0] + 20;
            glScreenPoint2[1] = glScreenPoint1[1];
            glScreenPoint2[2] = glScreenPoint1[2];
            double[] gl3dPoint1 = new double[3];
            double[] gl3dPoint2 = new double[3];
            ConvertScreenPntToGlPnt(glScreenStart, gl3dPoint1);
            ConvertScreenPntToGlPnt(glScreenPoint1, gl3dPoint2);
            ConvertScreenPntToGlPnt(glScreenPoint2, glScreenPoint3);

            double[] ViewX = new double[3];
            double[] ViewY = new double[3];
            double[] ViewZ = new double[3];
            GetCurrentTransformation(ref ViewX, ref ViewY, ref ViewZ);
            ViewX = null;
            ViewY = null;
            double[] geomZ = new double[3];
            // Overwrites the heading with the world unit vector from the leader point to the knee.
            // This is the head's length direction, so its base lies along the slanted segment.
            Vector.FindUnitVector(gl3dPoint1, gl3dPoint2, glArrowHeadingRef);
            Vector.Normalize(ref glArrowHeadingRef);
            // Width direction: perpendicular to the heading within the screen plane.
            geomZ = Vector.Cross(ViewZ, glArrowHeadingRef);
            ViewZ = null;
            double[] Gl3dPoint1 = new double[3];
            double[] Gl3dPoint2 = new double[3];
            double[] Gl3dPoint3 = new double[3];
            // Pixel-sized head from GetArrowPoints: tip at GlLeaderLocation, base m_ArrowLength px
            // along the slant.
            GetArrowPoints(GlLeaderLocation, geomZ, glArrowHeadingRef, Gl3dPoint1, Gl3dPoint2, Gl3dPoint3);
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);

            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(gl3dPoint1[0], gl3dPoint1[1], gl3dPoint1[2]);
            gl.Vertex3d(gl3dPoint2[0], gl3dPoint2[1], gl3dPoint2[2]);
            gl.End();

            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(gl3dPoint2[0], gl3dPoint2[1], gl3dPoint2[2]);
            gl.Vertex3d(glScreenPoint3[0], glScreenPoint3[1], glScreenPoint3[2]);
            gl.End();

            gl.Disable(gl.CULL_FACE);

            gl.Begin(gl.TRIANGLES);
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
            gl.Vertex3d(Gl3dPoint1[0], Gl3dPoint1[1], Gl3dPoint1[2]);
            gl.Vertex3d(Gl3dPoint2[0], Gl3dPoint2[1], Gl3dPoint2[2]);
            gl.Vertex3d(Gl3dPoint3[0], Gl3dPoint3[1], Gl3dPoint3[2]);
            gl.End();
            gl.Enable(gl.CULL_FACE);
            return true;
        }

        /// <summary>
        /// Draws a straight leader from GlLeaderLocation to glScreenPoint2, with a solid head at
        /// GlLeaderLocation sized in world units by Get3DArrowPoints, so the head scales with zoom,
        /// unlike DrawLeader's. The line is drawn in whatever colour is current on entry.
        /// LeaderColor, or red when it is null, colours only the head.
        /// </summary>
        public static bool DrawAnnotationLeader(double[] GlLeaderLocation, double[] glScreenPoint2,
                                       float[] LeaderColor)
        {
            if (!m_bSettings) return m_bSettings;
            double[] ViewX = new double[3];
            double[] ViewY = new double[3];
            double[] ViewZ = new double[3];
            GetCurrentTransformation(ref ViewX, ref ViewY, ref ViewZ);
            double[] geometryZ = new double[3];
            double[] glArrowHeadingRef = new double[3];
            Vector.FindUnitVector(GlLeaderLocation, glScreenPoint2, glArrowHeadingRef);
            Vector.Normalize(ref glArrowHeadingRef);
            geometryZ = Vector.Cross(ViewZ, glArrowHeadingRef);
            double[] Gl3dPoint1 = new double[3];
            double[] Gl3dPoint2 = new double[3];
            double[] Gl3dPoint3 = new double[3];
            // Default sizing: base 3 × GL3DSpacing from the tip along the heading, half-width
            // GL3DSpacing / 2. The outputs are top, bottom, sharp.
            Get3DArrowPoints(GlLeaderLocation, geometryZ, glArrowHeadingRef, Gl3dPoint1, Gl3dPoint2, Gl3dPoint3);
            DrawLine(GlLeaderLocation, glScreenPoint2);
            float[] tempClr = null;
            if (LeaderColor == null)
            {
                // DrawArrowTypes sets only red, green and blue with Color3f, so the fourth entry
                // of either array does not reach the head.
                tempClr = new float[4] { 1.0f, 0.0f, 0.0f, 0.0f };
            }
            else
            {
                tempClr = new float[4] { LeaderColor[0], LeaderColor[1], LeaderColor[2], LeaderColor[3] };
            }
            int arrowType = (int)CCEARROWTYPE.DRARINIX_SOLID_ARROW;
            double[] temp = new double[3];
            // Gl3dPoint3 is the sharp point. temp receives the leader start that DrawArrowTypes
            // computes.
            GlUtility.DrawArrowTypes(arrowType, Gl3dPoint3, Gl3dPoint1, Gl3dPoint2, tempClr, ref temp);
            ViewX = null;
            ViewY = null;
            ViewZ = null;
            geometryZ = null;
            glArrowHeadingRef = null;
            Gl3dPoint1 = null;
            Gl3dPoint2 = null;
            Gl3dPoint3 = null;
            return true;
        }

        /// <summary>
        /// Draws one opaque point at the current point size, without the settings gate. ColorData
        /// needs at least three entries.
        /// </summary>
        public static void RenderPoint(double[] l_dDimPointLocation, float[] ColorData)
        {
            gl.Color4f(ColorData[0], ColorData[1], ColorData[2], 1.0f);
            gl.Begin(gl.POINTS);
            gl.Vertex3d(l_dDimPointLocation[0], l_dDimPointLocation[1], l_dDimPointLocation[2]);
            gl.End();

        }

        /// <summary>
        /// Draws an opaque point PointSize pixels across in ColorData's RGB, then restores the
        /// point size it read from GL state.
        /// </summary>
        public static bool DrawPoint(double[] l_dDimPointLocation, float[] ColorData, float PointSize)
        {
            if (!m_bSettings) return m_bSettings;
            double[] PSize = new double[1];
            gl.GetDoublev(gl.POINT_SIZE, PSize);
            gl.PointSize(PointSize);
            gl.Color4f(ColorData[0], ColorData[1], ColorData[2], 1.0f);
            gl.Begin(gl.POINTS);
            gl.Vertex3d(l_dDimPointLocation[0], l_dDimPointLocation[1], l_dDimPointLocation[2]);
            gl.End();
            gl.PointSize((float)PSize[0]);
            PSize = null;
            return true;
        }

        /// <summary>
        /// A fixed 5 px black point. Draw3DLeader uses it to mark the leader's anchor.
        /// </summary>
        public static bool DrawPoint(double[] l_dDimPointLocation)
        {
            if (!m_bSettings) return m_bSettings;
            double[] PSize = new double[1];
            gl.GetDoublev(gl.POINT_SIZE, PSize);
            gl.PointSize(5.0f);
            gl.Color4f(0.0f, 0.0f, 0.0f, 1.0f);
            gl.Begin(gl.POINTS);
            gl.Vertex3d(l_dDimPointLocation[0], l_dDimPointLocation[1], l_dDimPointLocation[2]);
            gl.End();
            gl.PointSize((float)PSize[0]);
            PSize = null;
            return true;
        }

        /// <summary>
        /// Stippled line, factor 4, at the current line width, in a four-entry RGBA. Stippling is
        /// switched off afterwards whether or not it was on before.
        /// </summary>
        public static bool DrawAxisLine(double[] StPnt, double[] EndPnt, float[] RGBA)
        {
            if (!m_bSettings) return m_bSettings;
            gl.Color4f(RGBA[0], RGBA[1], RGBA[2], RGBA[3]);
            gl.LineStipple(4, 0xFAFA);
            gl.Enable(gl.LINE_STIPPLE);
            DrawLine(StPnt, EndPnt);
            gl.Disable(gl.LINE_STIPPLE);

            return true;
        }

        /// <summary>
        /// Dotted line with a repeat factor of 2. RGBA is read as four doubles.
        /// </summary>
        public static bool DrawDottedLine(double[] StPnt, double[] EndPnt, double[] RGBA)
        {
            if (!m_bSettings) return m_bSettings;
            gl.Color4d(RGBA[0], RGBA[1], RGBA[2], RGBA[3]);
            gl.LineStipple(2, 0xAAAA);
            gl.Enable(gl.LINE_STIPPLE);
            DrawLine(StPnt, EndPnt);
            gl.Disable(gl.LINE_STIPPLE);
            return true;
        }

        /// <summary>
        /// The stipple pattern, factor and four-entry colour come from lnParam's m_LnType,
        /// m_LnFactor and m_ClrRGBA.
        /// </summary>
        public static bool DrawDottedLine(double[] StPnt, double[] EndPnt, DottedLineParams lnParam)
        {
            if (!m_bSettings) return m_bSettings;
            gl.Color4d(lnParam.m_ClrRGBA[0], lnParam.m_ClrRGBA[1], lnParam.m_ClrRGBA[2], lnParam.m_ClrRGBA[3]);
            gl.LineStipple(lnParam.m_LnFactor, lnParam.m_LnType);
            gl.Enable(gl.LINE_STIPPLE);
            DrawLine(StPnt, EndPnt);
            gl.Disable(gl.LINE_STIPPLE);
            return true;
        }

        /// <summary>The dotted line of DottedLineParams drawn lineWidth pixels wide; the width is restored after.</summary>
        public static bool DrawDottedLine(double[] StPnt, double[] EndPnt, DottedLineParams lnParam, float lineWidth)
        {
            // Read as a float to match LineWidth's argument. The width is put back even when the
            // gate stops the inner call, which then returns false.
            float[] previousWidth = new float[1];
            gl.GetFloatv(gl.LINE_WIDTH, previousWidth);
            gl.LineWidth(lineWidth);
            bool drawn = DrawDottedLine(StPnt, EndPnt, lnParam);
            gl.LineWidth(previousWidth[0]);
            return drawn;
        }

        /// <summary>
        /// Draws a line in the plane given by glTransformation, with optional heads sized in world
        /// units so they scale with zoom. The plane normal is read from indexes 2, 6 and 10, the
        /// layout Set3DTextTransfMatrix writes. Each head moves its end of the line to the leader
        /// start DrawArrowTypes returns, and that point is written back into StPt or EndPt, so the
        /// caller's arrays change.
        /// </summary>
        public static void Draw3DLine(double[] StPt, int StArrowType, double[] EndPt, int EndArrowType,
                                        double[] glTransformation, float[] ColorData)
        {
            double[] GlPoint = new double[3];
            double[] lnDir = new double[3];
            double[] translatedEndDir = new double[3];
            double[] planeZdir = new double[3];
            planeZdir[0] = glTransformation[2];
            planeZdir[1] = glTransformation[6];
            planeZdir[2] = glTransformation[10];
            Vector.FindUnitVector(StPt, EndPt, lnDir);
            Vector.Normalize(ref lnDir);
            // Width direction: perpendicular to the line, within the plane.
            translatedEndDir = Vector.Cross(planeZdir, lnDir);
            Vector.Normalize(ref translatedEndDir);
            if (StArrowType != (int)CCEARROWTYPE.DRARINIX_ARROW_NONE)
            {
                double[] SharpPt = new double[3];
                double[] TopPt = new double[3];
                double[] BottomPt = new double[3];
                // The start head passes StArrowType, so hollow and triangle types get the smaller
                // sizing: base GL3DSpacing from the tip, half-width GL3DSpacing / 6.
                Get3DArrowPoints(StArrowType, StPt, translatedEndDir, lnDir, TopPt, BottomPt, SharpPt);
                DrawArrowTypes(StArrowType, SharpPt, TopPt, BottomPt, ColorData, ref GlPoint);
                StPt[0] = GlPoint[0];
                StPt[1] = GlPoint[1];
                StPt[2] = GlPoint[2];
                SharpPt = null;
                TopPt = null;
                BottomPt = null;
            }
            if (EndArrowType != (int)CCEARROWTYPE.DRARINIX_ARROW_NONE)
            {
                // Reversing the direction puts the end head's base back towards the start.
                lnDir[0] *= -1;
                lnDir[1] *= -1;
                lnDir[2] *= -1;
                double[] SharpPt = new double[3];
                double[] TopPt = new double[3];
                double[] BottomPt = new double[3];

                // The end head is sized as the default type: base 3 × GL3DSpacing from the tip,
                // half-width GL3DSpacing / 2.
                Get3DArrowPoints(EndPt, translatedEndDir, lnDir, TopPt, BottomPt, SharpPt);
                DrawArrowTypes(EndArrowType, SharpPt, TopPt, BottomPt, ColorData, ref GlPoint);
                EndPt[0] = GlPoint[0];
                EndPt[1] = GlPoint[1];
                EndPt[2] = GlPoint[2];
                SharpPt = null;
                TopPt = null;
                BottomPt = null;
            }
            // ColorData needs four entries for this call.
            DrawLine(StPt, EndPt, ColorData);
            lnDir = null;
            translatedEndDir = null;
            planeZdir = null;
            GlPoint = null;
        }

        /// <summary>
        /// Screen-sized counterpart of Draw3DLine. Heads come from GetArrowPoints (m_ArrowLength by
        /// m_ArrowWidth pixels) using the cached view axis. StPt and EndPt are overwritten with the
        /// leader starts DrawArrowTypes returns, so the line stops at hollow and triangle heads
        /// instead of crossing them. There is no settings gate.
        /// </summary>
        public static void DrawLine(double[] StPt, int StArrowType, double[] EndPt, int EndArrowType, float[] ColorData)
        {
            double[] GlPoint = new double[3];
            double[] lnDir = new double[3];
            double[] ScrnPoint = new double[3];
            double[] ScrnPoint1 = new double[3];
            ConvertGlPntToScreenPnt(StPt, ScrnPoint);
            ConvertGlPntToScreenPnt(EndPt, ScrnPoint1);
            Vector.FindUnitVector(StPt, EndPt, lnDir);
            double[] ViewX = new double[3];
            double[] ViewY = new double[3];
            double[] ViewZ = new double[3];
            GetCurrentTransformation(ref ViewX, ref ViewY, ref ViewZ);
            double[] ScrnX = new double[3];
            Vector.Normalize(ref lnDir);
            ScrnX = Vector.Cross(ViewZ, lnDir);
            if (StArrowType != (int)CCEARROWTYPE.DRARINIX_ARROW_NONE)
            {
                double[] GlPoint1 = new double[3];
                double[] GlPoint2 = new double[3];
                double[] GlPoint3 = new double[3];
                // The outputs come back as top, bottom, sharp, while DrawArrowTypes takes the
                // sharp point first.
                GetArrowPoints(StPt, ScrnX, lnDir, GlPoint1, GlPoint2, GlPoint3);
                DrawArrowTypes(StArrowType, GlPoint3, GlPoint1, GlPoint2, ColorData, ref GlPoint);
                StPt[0] = GlPoint[0];
                StPt[1] = GlPoint[1];
                StPt[2] = GlPoint[2];
                GlPoint1 = null;
                GlPoint2 = null;
                GlPoint3 = null;
            }
            if (EndArrowType != (int)CCEARROWTYPE.DRARINIX_ARROW_NONE)
            {
                lnDir[0] *= -1;
                lnDir[1] *= -1;
                lnDir[2] *= -1;
                double[] GlPoint1 = new double[3];
                double[] GlPoint2 = new double[3];
                double[] GlPoint3 = new double[3];
                GetArrowPoints(EndPt, ScrnX, lnDir, GlPoint1, GlPoint2, GlPoint3);
                DrawArrowTypes(EndArrowType, GlPoint3, GlPoint1, GlPoint2, ColorData, ref GlPoint);
                EndPt[0] = GlPoint[0];
                EndPt[1] = GlPoint[1];
                EndPt[2] = GlPoint[2];
                GlPoint1 = null;
                GlPoint2 = null;
                GlPoint3 = null;
            }
            DrawLine(StPt, EndPt, ColorData);
            ScrnX = null;
            ViewX = null;
            ViewY = null;
            ViewZ = null;
            lnDir = null;
            ScrnPoint = null;
            ScrnPoint1 = null;
            GlPoint = null;

        }

        /// <summary>
        /// Draws one head of the given style from three points and reports in newLeaderStart where
        /// a line attached to it should begin. That is the sharp point by default, the base
        /// midpoint for the hollow arrow and the far apex for the triangle types. Colour is set
        /// with Color3f from the first three entries, which also sets alpha to 1. An unknown type
        /// draws nothing. The triangle types overwrite TopPoint and BottomPoint.
        /// </summary>
        public static void DrawArrowTypes(int arrowType, double[] SharpPoint, double[] TopPoint, double[] BottomPoint,
                                            float[] ColorData, ref double[] newLeaderStart)
        {
            // A null array is replaced, and because the parameter is ref, the caller receives the
            // new array.
            if (newLeaderStart == null)
                newLeaderStart = new double[3];
            newLeaderStart[0] = SharpPoint[0];
            newLeaderStart[1] = SharpPoint[1];
            newLeaderStart[2] = SharpPoint[2];
            gl.Color3f(ColorData[0], ColorData[1], ColorData[2]);
            switch ((CCEARROWTYPE)arrowType)
            {
                case CCEARROWTYPE.DRARINIX_HOLLOW_ARROW:
                    // Hollow arrow: the attached line starts at the midpoint of the base. The
                    // outline runs top, bottom, sharp, top, a closed triangle.
                    double[] dTopToBottomLnDir = new double[3];
                    double[] dNewStartPnt = new double[3];
                    Vector.FindUnitVector(TopPoint, BottomPoint, dTopToBottomLnDir);
                    double dTopToBottomLength = Vector.Distance(TopPoint, BottomPoint);
                    Vector.FindEndPoint(TopPoint, dTopToBottomLength / 2, dTopToBottomLnDir, dNewStartPnt);
                    newLeaderStart[0] = dNewStartPnt[0];
                    newLeaderStart[1] = dNewStartPnt[1];
                    newLeaderStart[2] = dNewStartPnt[2];
                    dNewStartPnt = null;
                    dTopToBottomLnDir = null;
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                    gl.Vertex3d(BottomPoint[0], BottomPoint[1], BottomPoint[2]);
                    gl.Vertex3d(SharpPoint[0], SharpPoint[1], SharpPoint[2]);
                    gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                    gl.End();
                    break;
                case CCEARROWTYPE.DRARINIX_INVERTEDVEE_ARROW:
                    // Inverted vee: top and bottom are mirrored across the tip in world x only.
                    // For example, sharp x 10 and top x 13 give dSxLength 3 and a drawn top at x
                    // 7. y and z are kept as given.
                    double dSxLength = TopPoint[0] - SharpPoint[0];
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(TopPoint[0] - (2 * dSxLength), TopPoint[1], TopPoint[2]);
                    gl.Vertex3d(SharpPoint[0], SharpPoint[1], SharpPoint[2]);
                    gl.Vertex3d(BottomPoint[0] - (2 * dSxLength), BottomPoint[1], BottomPoint[2]);
                    gl.End();
                    break;
                case CCEARROWTYPE.DRARINIX_SOLID_ARROW:
                    // Solid: a filled triangle with culling suspended. GL_CULL_FACE is enabled
                    // afterwards whatever its earlier state.
                    gl.Disable(gl.CULL_FACE);

                    gl.Begin(gl.TRIANGLES);
                    gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                    gl.Vertex3d(BottomPoint[0], BottomPoint[1], BottomPoint[2]);
                    gl.Vertex3d(SharpPoint[0], SharpPoint[1], SharpPoint[2]);
                    gl.End();

                    gl.Enable(gl.CULL_FACE);
                    break;
                // Open vee through top, tip and bottom.
                case CCEARROWTYPE.DRARINIX_VEE_ARROW:
                    gl.Begin(gl.LINE_STRIP);
                    gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                    gl.Vertex3d(SharpPoint[0], SharpPoint[1], SharpPoint[2]);
                    gl.Vertex3d(BottomPoint[0], BottomPoint[1], BottomPoint[2]);
                    gl.End();
                    break;
                case CCEARROWTYPE.DRARINIX_SOLID_TRIANGLE_ARROW:
                case CCEARROWTYPE.DRARINIX_HOLLOW_TRIANGLE_ARROW:

                    // The triangle types rebuild the head from h, the distance between top and
                    // bottom. RefPoint ends 4h behind the tip along the axis, and the new top and
                    // bottom sit 3h either side of the axis, level with the tip. The result is 6h
                    // wide and 4h long, flat side at the tip and apex pointing back; h = 0.001
                    // gives 0.006 by 0.004.
                    double[] TopToBot = new double[3];
                    double[] BotToTop = new double[3];
                    double[] SharpToRefPnt = new double[3];
                    double[] RefPoint = new double[3];
                    double[] SharpTran = new double[3];
                    // TopToBot holds the unit vector from bottom to top and BotToTop its reverse.
                    // SharpToRefPnt runs from the base midpoint to the tip, and SharpTran the
                    // other way.
                    Vector.FindUnitVector(BottomPoint, TopPoint, TopToBot);

                    BotToTop[0] = -1 * TopToBot[0];
                    BotToTop[1] = -1 * TopToBot[1];
                    BotToTop[2] = -1 * TopToBot[2];
                    double height = Vector.Distance(TopPoint, BottomPoint);
                    Vector.FindEndPoint(TopPoint, height / 2, BotToTop, RefPoint);
                    Vector.FindUnitVector(RefPoint, SharpPoint, SharpToRefPnt);
                    SharpTran[0] = -1 * SharpToRefPnt[0];
                    SharpTran[1] = -1 * SharpToRefPnt[1];
                    SharpTran[2] = -1 * SharpToRefPnt[2];
                    Vector.FindEndPoint(SharpPoint, 4 * height, SharpTran, RefPoint);
                    Vector.FindEndPoint(RefPoint, 3 * height, TopToBot, TopPoint);
                    Vector.FindEndPoint(RefPoint, 3 * height, BotToTop, BottomPoint);
                    Vector.FindEndPoint(TopPoint, 4 * height, SharpToRefPnt, TopPoint);
                    Vector.FindEndPoint(BottomPoint, 4 * height, SharpToRefPnt, BottomPoint);

                    // Solid and hollow differ only in primitive: a filled triangle, or a closed
                    // outline through top, bottom, apex and top.
                    if (arrowType == (int)CCEARROWTYPE.DRARINIX_SOLID_TRIANGLE_ARROW)
                    {
                        gl.Disable(gl.CULL_FACE);

                        gl.Begin(gl.TRIANGLES);
                        gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                        gl.Vertex3d(BottomPoint[0], BottomPoint[1], BottomPoint[2]);
                        gl.Vertex3d(RefPoint[0], RefPoint[1], RefPoint[2]);
                        gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                        gl.End();

                        gl.Enable(gl.CULL_FACE);
                    }
                    else
                    {
                        gl.Begin(gl.LINE_STRIP);
                        gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                        gl.Vertex3d(BottomPoint[0], BottomPoint[1], BottomPoint[2]);
                        gl.Vertex3d(RefPoint[0], RefPoint[1], RefPoint[2]);
                        gl.Vertex3d(TopPoint[0], TopPoint[1], TopPoint[2]);
                        gl.End();
                    }
                    // The attached line starts at the apex, 4h behind the original tip.
                    newLeaderStart[0] = RefPoint[0];
                    newLeaderStart[1] = RefPoint[1];
                    newLeaderStart[2] = RefPoint[2];
                    SharpTran = null;
                    RefPoint = null;
                    SharpToRefPnt = null;
                    BotToTop = null;
                    TopToBot = null;
                    break;
                default:

                    break;
            }

        }

        /// <summary>
        /// Draws with a temporary width, then restores the width read from GL state. The colour is
        /// whatever is current.
        /// </summary>
        public static bool DrawLine(double[] StPnt, double[] EndPnt, double Linewidth)
        {
            bool ret = false;
            double[] lw = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, lw);
            gl.LineWidth((float)Linewidth);
            ret = DrawLine(StPnt, EndPnt);
            gl.LineWidth((float)lw[0]);
            lw = null;
            return ret;
        }


        /// <summary>
        /// As above, with a four-entry colour applied first. The colour is not restored.
        /// </summary>
        public static bool DrawLine(double[] StPnt, double[] EndPnt, double Linewidth, float[] ColorData)
        {
            bool ret = false;
            double[] lw = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, lw);
            gl.LineWidth((float)Linewidth);
            gl.Color4f(ColorData[0], ColorData[1], ColorData[2], ColorData[3]);
            ret = DrawLine(StPnt, EndPnt);
            gl.LineWidth((float)lw[0]);
            lw = null;
            return ret;
        }


        /// <summary>
        /// Base primitive used throughout this class: a two-point line strip in the current colour
        /// and width, with no gate. Always returns true.
        /// </summary>
        public static bool DrawLine(double[] StPnt, double[] EndPnt)
        {
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(StPnt[0], StPnt[1], StPnt[2]);
            gl.Vertex3d(EndPnt[0], EndPnt[1], EndPnt[2]);
            gl.End();
            return true;
        }

        public static bool DrawLine(double[] StPnt, double[] EndPnt, float[] ColorData)
        {
            gl.Color4f(ColorData[0], ColorData[1], ColorData[2], ColorData[3]);
            return DrawLine(StPnt, EndPnt);
        }

        /// <summary>
        /// Projects a world point to window coordinates with gluProject, using the modelview,
        /// projection and viewport read at call time. x and y are pixels from the viewport's
        /// lower-left corner, and z is the window depth. ScreenPoint needs three entries.
        /// </summary>
        public static void ConvertGlPntToScreenPnt(double[] GlPoint, double[] ScreenPoint)
        {
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];
            gl.GetDoublev(gl.MODELVIEW_MATRIX, Modelmat);
            gl.GetDoublev(gl.PROJECTION_MATRIX, Projmat);
            gl.GetIntegerv(gl.VIEWPORT, viewport);
            glu.Project(GlPoint[0], GlPoint[1], GlPoint[2], Modelmat, Projmat, viewport, out ScreenPoint[0], out ScreenPoint[1], out ScreenPoint[2]);
            Modelmat = null;
            Projmat = null;
            viewport = null;
        }

        /// <summary>
        /// Inverse of ConvertGlPntToScreenPnt through gluUnProject. The window z picks the depth,
        /// so a screen point that kept a projected z comes back at the same depth. The inputs are
        /// taken before the outputs are written, so one array can be both arguments, as several
        /// callers pass it.
        /// </summary>
        public static void ConvertScreenPntToGlPnt(double[] ScreenPoint, double[] GlPoint)
        {
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];
            gl.GetDoublev(gl.MODELVIEW_MATRIX, Modelmat);
            gl.GetDoublev(gl.PROJECTION_MATRIX, Projmat);
            gl.GetIntegerv(gl.VIEWPORT, viewport);
            glu.UnProject(ScreenPoint[0], ScreenPoint[1], ScreenPoint[2], Modelmat, Projmat, viewport,
                          out GlPoint[0], out GlPoint[1], out GlPoint[2]);
            Modelmat = null;
            Projmat = null;
            viewport = null;
        }

        /// <summary>
        /// Measures the string with GDI+ MeasureString on a shared cached Graphics. The size is in
        /// that Graphics' units and includes MeasureString's padding, and a multi-line string gives
        /// the size of the whole block.
        /// </summary>
        public static System.Drawing.SizeF GetTextSize(System.Drawing.Font m_font, string m_text)
        {
            Graphics g = Infragistics.Win.DrawUtility.GetCachedGraphics((System.Windows.Forms.Control)null);
            SizeF renderSize = new SizeF();
            renderSize = g.MeasureString(m_text, m_font);

            return renderSize;
        }

        /// <summary>
        /// Fills caller arrays of 16, 16 and 4 entries with the current matrices and viewport, for
        /// callers that unproject several points from one read.
        /// </summary>
        public static void GetGlCurrentMatrixViewPort(double[] ModelwMatrix, double[] ProjMatrix, int[] viewport)
        {
            gl.GetDoublev(gl.MODELVIEW_MATRIX, ModelwMatrix);
            gl.GetDoublev(gl.PROJECTION_MATRIX, ProjMatrix);
            gl.GetIntegerv(gl.VIEWPORT, viewport);
        }

        /// <summary>
        /// Copies the view axes cached by the last ComputeScreenXYZAxesTransform call into the
        /// caller's arrays, which need three entries each. Before any call they are the world x, y
        /// and z axes. Nothing is read from GL here, so a stale cache gives stale directions.
        /// </summary>
        public static void GetCurrentTransformation(ref double[] x, ref double[] y, ref double[] z)
        {
            for (int i = 0; i < 3; i++)
            {
                x[i] = mXDir[i];
                y[i] = mYDir[i];
                z[i] = mZDir[i];
            }
        }

        /// <summary>
        /// Caches the screen right, up and toward-viewer directions in world coordinates from the
        /// current modelview. Call it after the modelview changes: GetCurrentTransformation,
        /// ComputeLineEnd, DrawArrow, DrawDimensionLine, DrawLeader, DrawAnnotationLeader and the
        /// arrow form of DrawLine read only this cache.
        /// </summary>
        public static void ComputeScreenXYZAxesTransform()
        {
            double[] Modelmat = new double[16];
            gl.GetDoublev(gl.MODELVIEW_MATRIX, Modelmat);
            double[][] Modelmatrix = new double[4][] { new double[4], new double[4], new double[4], new double[4] };
            double[][] inversemod = new double[4][] { new double[4], new double[4], new double[4], new double[4] };
            // Copying row by row from the column-major GL array transposes it, so Modelmatrix[i]
            // holds GL column i. The inverse of a transpose is the transpose of the inverse, so
            // row i of inversemod is column i of the true inverse. That is the eye's x, y or z
            // axis in world coordinates, taking Invert as the ordinary inverse.
            int k = 0;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    Modelmatrix[i][j] = Modelmat[k];
                    k++;
                }
            }
            Matrix4X4.Invert(Modelmatrix, inversemod);
            mXDir[0] = inversemod[0][0];
            mXDir[1] = inversemod[0][1];
            mXDir[2] = inversemod[0][2];
            mYDir[0] = inversemod[1][0];
            mYDir[1] = inversemod[1][1];
            mYDir[2] = inversemod[1][2];
            mZDir[0] = inversemod[2][0];
            mZDir[1] = inversemod[2][1];
            mZDir[2] = inversemod[2][2];
            // Normalising removes any scale in the modelview, so the cached axes are unit vectors.
            Vector.Normalize(ref mXDir);
            Vector.Normalize(ref mYDir);
            Vector.Normalize(ref mZDir);
            Modelmat = null;
            Modelmatrix = null;
            inversemod = null;
        }

        /// <summary>
        /// Finds the arrow points for the default arrow type
        /// </summary>
        /// <param name="GlArrowEndPoint"></param>
        /// <param name="HeightDirection"></param>
        /// <param name="LenghtDirection"></param>
        /// <param name="ArrowTopPoint"></param>
        /// <param name="ArrowBottomPoint"></param>
        /// <param name="ArrowSharpPoint"></param>
        public static void Get3DArrowPoints(double[] GlArrowEndPoint, double[] HeightDirection, double[] LenghtDirection,
                                            double[] ArrowTopPoint, double[] ArrowBottomPoint, double[] ArrowSharpPoint)
        {
            // Default sizing, through the NONE type.
            Get3DArrowPoints((int)CCEARROWTYPE.DRARINIX_ARROW_NONE, GlArrowEndPoint, HeightDirection, LenghtDirection,
                                ArrowTopPoint, ArrowBottomPoint, ArrowSharpPoint);
        }

        /// <summary>
        /// Finds an arrow type based on input 
        /// </summary>
        /// <param name="ArrowType"></param>
        /// <param name="GlArrowEndPoint"></param>
        /// <param name="HeightDirection"></param>
        /// <param name="LenghtDirection"></param>
        /// <param name="ArrowTopPoint"></param>
        /// <param name="ArrowBottomPoint"></param>
        /// <param name="ArrowSharpPoint"></param>
        public static void Get3DArrowPoints(int ArrowType, double[] GlArrowEndPoint, double[] HeightDirection,
                            double[] LenghtDirection, double[] ArrowTopPoint, double[] ArrowBottomPoint, double[] ArrowSharpPoint)
        {
            // World-unit head: MidEnd is the base centre along LenghtDirection from the tip, and
            // top and bottom sit either side of it along HeightDirection. Hollow and triangle
            // types use base distance GL3DSpacing and half-width GL3DSpacing / 6; all other types
            // use 3 × GL3DSpacing and GL3DSpacing / 2, which is 0.003 long and 0.001 wide at the
            // default. The sharp point is the tip itself.
            double[] MidEnd = new double[3];
            double[] NegaHeightDir = new double[3];
            NegaHeightDir[0] = -1 * HeightDirection[0];
            NegaHeightDir[1] = -1 * HeightDirection[1];
            NegaHeightDir[2] = -1 * HeightDirection[2];
            switch ((CCEARROWTYPE)ArrowType)
            {
                case CCEARROWTYPE.DRARINIX_HOLLOW_ARROW:
                case CCEARROWTYPE.DRARINIX_SOLID_TRIANGLE_ARROW:
                case CCEARROWTYPE.DRARINIX_HOLLOW_TRIANGLE_ARROW:
                    Vector.FindEndPoint(GlArrowEndPoint, GL3DSpacing, LenghtDirection, MidEnd);
                    Vector.FindEndPoint(MidEnd, GL3DSpacing / 6, HeightDirection, ArrowTopPoint);
                    Vector.FindEndPoint(MidEnd, GL3DSpacing / 6, NegaHeightDir, ArrowBottomPoint);
                    break;
                default:
                    Vector.FindEndPoint(GlArrowEndPoint, GL3DSpacing * 3, LenghtDirection, MidEnd);
                    Vector.FindEndPoint(MidEnd, GL3DSpacing * 3 / 6, HeightDirection, ArrowTopPoint);
                    Vector.FindEndPoint(MidEnd, GL3DSpacing * 3 / 6, NegaHeightDir, ArrowBottomPoint);
                    break;
            }
            ArrowSharpPoint[0] = GlArrowEndPoint[0];
            ArrowSharpPoint[1] = GlArrowEndPoint[1];
            ArrowSharpPoint[2] = GlArrowEndPoint[2];
            MidEnd = null;
            NegaHeightDir = null;
        }

        /// <summary>
        /// Finds points which are required for making arrow with default width
        /// </summary>
        /// <param name="GlArrowEndPoint"></param>
        /// <param name="HeightDirection"></param>
        /// <param name="LenghtDirection"></param>
        /// <param name="ArrowTopPoint"></param>
        /// <param name="ArrowBottomPoint"></param>
        /// <param name="ArrowSharpPoint"></param>
        public static void GetArrowPoints(double[] GlArrowEndPoint, double[] HeightDirection, double[] LenghtDirection,
                                            double[] ArrowTopPoint, double[] ArrowBottomPoint, double[] ArrowSharpPoint)
        {
            // Default full width m_ArrowWidth, 6 px.
            GetArrowPoints(GlArrowEndPoint, HeightDirection, LenghtDirection,
                                            ArrowTopPoint, ArrowBottomPoint, ArrowSharpPoint, m_ArrowWidth);
        }

        /// <summary>
        /// Finds points which are required for making arrow with user defined width
        /// </summary>
        /// <param name="GlArrowEndPoint"></param>
        /// <param name="HeightDirection"></param>
        /// <param name="LenghtDirection"></param>
        /// <param name="ArrowTopPoint"></param>
        /// <param name="ArrowBottomPoint"></param>
        /// <param name="ArrowSharpPoint"></param>
        /// <param name="ArrowWidth"></param>
        public static void GetArrowPoints(double[] GlArrowEndPoint, double[] HeightDirection, double[] LenghtDirection,
                                 double[] ArrowTopPoint, double[] ArrowBottomPoint, double[] ArrowSharpPoint, double ArrowWidth)
        {
            // Builds a head of fixed pixel size. The tip is at GlArrowEndPoint; the base centre is
            // m_ArrowLength px back along the on-screen image of LenghtDirection; the full width
            // is ArrowWidth px across the image of HeightDirection. The screen directions come
            // from projecting probe points 0.005 world units along each direction; the three
            // corners are then unprojected.
            double[] ArrowEnd = new double[3];
            double[] RTop = new double[3];
            double[] RBottom = new double[3];
            double[] GlArrowLenDir = new double[3];
            double[] GlArrowWidthDir = new double[3];
            ConvertGlPntToScreenPnt(GlArrowEndPoint, ArrowEnd);
            double[] Lendir = new double[3];
            double[] Heightdir = new double[3];
            Lendir[0] = LenghtDirection[0];
            Lendir[1] = LenghtDirection[1];
            Lendir[2] = LenghtDirection[2];
            Heightdir[0] = HeightDirection[0];
            Heightdir[1] = HeightDirection[1];
            Heightdir[2] = HeightDirection[2];
            double[] StartScrnLine = new double[3];
            double[] EndScrnLine = new double[3];
            // StartScrnLine is 0.005 along LenghtDirection from the tip, and EndScrnLine a further
            // 0.005 along HeightDirection. Their projections give the on-screen directions.
            Vector.FindEndPoint(GlArrowEndPoint, 0.005, Lendir, StartScrnLine);
            Vector.FindEndPoint(StartScrnLine, 0.005, Heightdir, EndScrnLine);
            ConvertGlPntToScreenPnt(StartScrnLine, GlArrowLenDir);
            ConvertGlPntToScreenPnt(EndScrnLine, GlArrowWidthDir);
            // Heightdir becomes the screen vector from the width probe back to the length probe,
            // the image of −HeightDirection. The sign does not matter, because top and bottom are
            // placed symmetrically.
            Vector.FindUnitVector(GlArrowWidthDir, GlArrowLenDir, Heightdir);
            Vector.FindUnitVector(ArrowEnd, GlArrowLenDir, Lendir);//normalizing
            Lendir = VectorMath.VectorNormalise(Lendir);
            Heightdir = VectorMath.VectorNormalise(Heightdir);
            double[] ArrowStartPnt = new double[3];
            // With the default sizes, the base centre is 18 px from the tip and top and bottom sit
            // 3 px either side, a 6 px wide head.
            Vector.FindEndPoint(ArrowEnd, m_ArrowLength, Lendir, ArrowStartPnt);
            Vector.FindEndPoint(ArrowStartPnt, ArrowWidth / 2, Heightdir, RTop);
            Heightdir[0] = Heightdir[0] * -1;
            Heightdir[1] = Heightdir[1] * -1;
            Heightdir[2] = Heightdir[2] * -1;
            Vector.FindEndPoint(ArrowStartPnt, ArrowWidth / 2, Heightdir, RBottom);
            ConvertScreenPntToGlPnt(ArrowEnd, ArrowSharpPoint);
            ConvertScreenPntToGlPnt(RBottom, ArrowBottomPoint);
            ConvertScreenPntToGlPnt(RTop, ArrowTopPoint);
            ArrowEnd = null;
            RTop = null;
            RBottom = null;
            GlArrowLenDir = null;
            GlArrowWidthDir = null;
            Lendir = null;
            Heightdir = null;
            ArrowStartPnt = null;
            EndScrnLine = null;
            StartScrnLine = null;
        }

        /// <summary>
        /// Finds where the screen segment between the two points enters and leaves a TextWidth ×
        /// TextHeight box centred on its midpoint, returned as world points in SplitPnt1 and
        /// SplitPnt2, so callers can leave a gap for text. The points are found in window space and
        /// unprojected with the depth taken along the segment.
        /// </summary>
        public static void GetTextSplitPoints(double[] DimScreenStatPnt, double[] DimScreenEndPnt, double TextWidth,
                                                double TextHeight, double[] SplitPnt1, double[] SplitPnt2)
        {
            double[] Centre = new double[3];
            double[] UnitVec = new double[3];
            Vector.FindUnitVector(DimScreenStatPnt, DimScreenEndPnt, UnitVec);
            double Dist = Vector.Distance(DimScreenStatPnt, DimScreenEndPnt);
            Vector.FindEndPoint(DimScreenStatPnt, Dist / 2, UnitVec, Centre);
            double[] temp1 = new double[3];
            double[] temp2 = new double[3];
            // temp1 and temp2 are the box's bottom-left and top-left corners. Dir1 and Dir2 point
            // from them to the centre.
            temp1[0] = Convert.ToDouble(Centre[0] - (TextWidth / 2));
            temp1[1] = Convert.ToDouble(Centre[1] - (TextHeight / 2));
            temp1[2] = Centre[2];
            temp2[0] = Convert.ToDouble(Centre[0] - (TextWidth / 2));
            temp2[1] = Convert.ToDouble(Centre[1] + (TextHeight / 2));
            temp2[2] = Centre[2];
            double[] Dir1 = new double[3];
            double[] Dir2 = new double[3];
            Vector.FindUnitVector(temp1, Centre, Dir1);
            Vector.FindUnitVector(temp2, Centre, Dir2);
            // Angles are measured from screen up (0,1,0), taking FindAngleBtwn2Vect as the
            // unsigned angle in radians. Dir1's angle is atan(w/h) and Dir2's is 180° minus that.
            // A segment angle between the two means the segment is flatter than the box diagonal
            // and crosses the box's vertical sides.
            double[] reference = new double[3] { 0, 1, 0 };
            double Angle = Vector.FindAngleBtwn2Vect(reference, UnitVec);
            double Angle1 = Vector.FindAngleBtwn2Vect(reference, Dir1);
            double Angle2 = Vector.FindAngleBtwn2Vect(reference, Dir2);
            double[] temp3 = new double[3];
            double[] temp4 = new double[3];
            if (Angle > Angle1 && Angle < Angle2)
            {
                // Side case: the gap runs TextWidth/2 each way along the segment. For example, 60
                // × 20 text on a horizontal segment (90°, inside 71.6° to 108.4°) gives a 60 px
                // gap.
                Vector.FindEndPoint(DimScreenStatPnt, (Dist / 2) - (TextWidth / 2), UnitVec, temp3);
                Vector.FindEndPoint(DimScreenStatPnt, (Dist / 2) + (TextWidth / 2), UnitVec, temp4);
            }
            else
            {
                // Top-or-bottom case: along a segment at Angle from vertical, the distance from
                // the centre to the box's top or bottom edge is (h/2)/|cos Angle|. For example, h
                // = 20 at 45° gives about 14.1 px each way, and a vertical segment gives 10.
                double a = Math.Abs(((TextHeight / 2) / Math.Cos(Angle)));
                Vector.FindEndPoint(DimScreenStatPnt, (Dist / 2) - a, UnitVec, temp3);
                Vector.FindEndPoint(DimScreenStatPnt, (Dist / 2) + a, UnitVec, temp4);
            }
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];
            GetGlCurrentMatrixViewPort(Modelmat, Projmat, viewport);
            glu.UnProject(temp3[0], temp3[1], temp3[2], Modelmat, Projmat, viewport, out SplitPnt1[0], out SplitPnt1[1], out SplitPnt1[2]);
            glu.UnProject(temp4[0], temp4[1], temp4[2], Modelmat, Projmat, viewport, out SplitPnt2[0], out SplitPnt2[1], out SplitPnt2[2]);
            Centre = null;
            UnitVec = null;
            Modelmat = null;
            viewport = null;
            Projmat = null;
            temp3 = null;
            temp1 = null;
            Dir1 = null;
            temp4 = null;
            temp2 = null;
            Dir2 = null;
        }

        /// <summary>
        /// Subtracts the given offsets from the window point and unprojects at its depth. Callers
        /// pass half the text width and height to get the bottom-left corner of a box centred on
        /// the point.
        /// </summary>
        public static void GetTextStartPosition(double TextWidthInPixel, double TextHeightInPixel,
                                                double[] ScrenTextLoc, double[] GlTextStarPoint)
        {
            double[] temp = new double[3];
            temp[0] = Convert.ToDouble(ScrenTextLoc[0] - TextWidthInPixel);
            temp[1] = Convert.ToDouble(ScrenTextLoc[1] - TextHeightInPixel);
            temp[2] = ScrenTextLoc[2];
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];
            GetGlCurrentMatrixViewPort(Modelmat, Projmat, viewport);
            glu.UnProject(temp[0], temp[1], temp[2], Modelmat, Projmat, viewport, out GlTextStarPoint[0], out GlTextStarPoint[1], out GlTextStarPoint[2]);
            temp = null;
            Modelmat = null;
            Projmat = null;
            viewport = null;
        }

        /// <summary>
        /// Enters overlay mode for annotations: lighting off, blending on with the depth test set
        /// to ALWAYS so overlays draw over the model, line and point smoothing on, and the gate
        /// opened for the Draw* methods.
        /// </summary>
        public static void GlSettingsON()
        {
            LightsOFF();
            BlendON();
            Smoothnes_ON();
            m_bSettings = true;
        }

        /// <summary>
        /// Reverses GlSettingsON: blending off with the GREATER depth comparison, lights 0 to 2 on,
        /// smoothing off, and the gate closed so gated Draw* calls return false.
        /// </summary>
        public static void GLSettingsOFF()
        {
            BlendOFF();
            LightsON();
            Smoothnes_OFF();
            m_bSettings = false;
        }

        /// <summary>
        /// Standard alpha blending. ALWAYS lets every fragment pass the depth test, so what follows
        /// draws on top whatever its depth.
        /// </summary>
        public static void BlendON()
        {
            gl.Enable(gl.BLEND);
            gl.BlendFunc(gl.SRC_ALPHA, gl.ONE_MINUS_SRC_ALPHA);
            gl.DepthFunc(gl.ALWAYS);
        }

        /// <summary>
        /// The same blending with a caller-chosen depth function. ApplyFaceBeginProperty passes
        /// EQUAL, so only fragments at exactly the stored depth draw; the edge and vertex setups
        /// pass ALWAYS.
        /// </summary>
        public static void BlendON(int glDepthFun)
        {
            gl.Enable(gl.BLEND);
            gl.BlendFunc(gl.SRC_ALPHA, gl.ONE_MINUS_SRC_ALPHA);
            gl.DepthFunc(glDepthFun);
        }

        /// <summary>
        /// Sets the GREATER depth comparison, the one RenderHiddenLineRemoveMode and
        /// GetGl3dPickPosition also use, and disables blending.
        /// </summary>
        public static void BlendOFF()
        {
            gl.DepthFunc(gl.GREATER);
            gl.Disable(gl.BLEND);
        }

        /// <summary>
        /// Lighting with lights 0, 1 and 2 only; LightsOFF disables the same set.
        /// </summary>
        public static void LightsON()
        {
            gl.Enable(gl.LIGHTING);
            gl.Enable(gl.LIGHT0);
            gl.Enable(gl.LIGHT1);
            gl.Enable(gl.LIGHT2);
        }

        public static void LightsOFF()
        {
            gl.Disable(gl.LIGHTING);
            gl.Disable(gl.LIGHT0);
            gl.Disable(gl.LIGHT1);
            gl.Disable(gl.LIGHT2);
        }

        public static void Smoothnes_ON()
        {
            GlUtility.LineSmooth_ON();
            GlUtility.PointSmooth_ON();
        }

        public static void Smoothnes_OFF()
        {
            GlUtility.LineSmooth_OFF();
            GlUtility.PointSmooth_OFF();
        }

        /// <summary>
        /// Line smoothing with the best-quality hint. Smoothed lines look antialiased only with
        /// blending, which GlSettingsON and ApplyEdgeBeginProperty turn on alongside it.
        /// </summary>
        public static void LineSmooth_ON()
        {
            gl.Enable(gl.LINE_SMOOTH);
            gl.Hint(gl.LINE_SMOOTH_HINT, gl.NICEST);
        }

        public static void LineSmooth_OFF()
        {
            gl.Disable(gl.LINE_SMOOTH);
        }

        /// <summary>
        /// Point smoothing with no quality preference.
        /// </summary>
        public static void PointSmooth_ON()
        {
            gl.Enable(gl.POINT_SMOOTH);
            gl.Hint(gl.POINT_SMOOTH_HINT, gl.DONT_CARE);
        }

        public static void PointSmooth_OFF()
        {
            gl.Disable(gl.POINT_SMOOTH);
        }

        /// <summary>
        /// Yellow ambient material on both faces; it shows only while lighting is on.
        /// </summary>
        public static void ApplyFaceHighLightProperty()
        {
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT, new float[] { 1.0f, 1.0f, 0.0f, 1.0f });
        }

        /// <summary>
        /// Pairs with ApplyFaceEndProperty. The EQUAL depth test lets a face be redrawn over its
        /// own depth with blending, and ApplyFaceEndProperty then restores GREATER and turns
        /// blending off.
        /// </summary>
        public static void ApplyFaceBeginProperty()
        {
            BlendON(gl.EQUAL);
        }

        public static void ApplyFaceEndProperty()
        {
            BlendOFF();
        }

        /// <summary>
        /// Opens an edge overlay pass: unlit, blended, depth ALWAYS so edges are never hidden,
        /// smoothed, 1 px wide. ApplyEdgeEndProperty undoes it and resets to the normal black edge
        /// colour.
        /// </summary>
        public static void ApplyEdgeBeginProperty()
        {
            LightsOFF();
            BlendON(gl.ALWAYS);
            LineSmooth_ON();
            gl.LineWidth(1.0f);
        }

        /// <summary>
        /// Sets both the vertex colour, used while unlit, and the ambient material, used when lit,
        /// so the colour shows either way. The highlight and selected variants below follow the
        /// same pattern.
        /// </summary>
        public static void ApplyEdgeNormalColor()
        {
            gl.LineWidth(1.0f);
            gl.Color4f(0.0f, 0.0f, 0.0f, 1.0f);
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT, new float[] { 0.0f, 0.0f, 0.0f, 1.0f });
        }

        public static void ApplyEdgeHighlightColor()
        {
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT, new float[] { 1.0f, 0.0f, 0.0f, 1.0f });
        }

        public static void ApplyEdgeSelectedColor()
        {
            gl.Color4f(0.0f, 0.0f, 0.0f, 1.0f);
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT, new float[] { 0.0f, 0.0f, 0.0f, 1.0f });
        }

        /// <summary>
        /// Closes the edge pass in the reverse order: smoothing off, lights on, blending off with
        /// GREATER, then the normal black colour and 1 px width.
        /// </summary>
        public static void ApplyEdgeEndProperty()
        {
            LineSmooth_OFF();
            LightsON();
            BlendOFF();
            ApplyEdgeNormalColor();
        }

        /// <summary>
        /// Vertex overlay: unlit, blended, depth ALWAYS, smoothed 6 px points.
        /// ApplyVertexEndProperty leaves the size at 6 px; ResetGlPointSize restores the initial
        /// size.
        /// </summary>
        public static void ApplyVertexBeginProperty()
        {
            LightsOFF();
            BlendON(gl.ALWAYS);
            PointSmooth_ON();
            gl.PointSize(6.0f);
        }

        public static void ApplyVertexHighlightColor()
        {
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
        }

        public static void ApplyVertexSelectedColor()
        {
            gl.Color4f(0.0f, 0.0f, 0.0f, 1.0f);
        }

        public static void ApplyVertexEndProperty()
        {
            BlendOFF();
            PointSmooth_OFF();
            LightsON();
        }

        /// <summary>
        /// Draws text in the 2D bitmap font. The list base is changed inside a LIST_BIT push/pop,
        /// so the caller's base survives. The raster position is set at StringLoc, which also
        /// latches the current colour, and each character code calls the list at base plus code.
        /// Set2DTextStyle must have built those lists at m_2DListBase.
        /// </summary>
        public static void DisplayString(double[] StringLoc, string Text)
        {
            gl.PushAttrib(gl.LIST_BIT);
            gl.ListBase(m_2DListBase);
            gl.RasterPos3d(StringLoc[0], StringLoc[1], StringLoc[2]);
            gl.CallLists(Text.Length, gl.UNSIGNED_BYTE, Text);
            gl.PopAttrib();
        }

        /// <summary>
        /// Draws a X
        /// </summary>
        /// <param name="Location"></param>
        public static void GenXList(double[] Location)
        {

            // Draws the letter X, 7 px wide and 10 px tall, in the current colour with 1.5 px
            // lines. Its lower-left corner sits 5 px left of and 5 px below the projected
            // Location, and the two strokes join opposite corners.
            double[] Gl3dPoint1 = new double[3];
            double[] Gl3dPoint2 = new double[3];
            double[] Gl3dPoint3 = new double[3];
            double[] Gl3dPoint4 = new double[3];
            double[] ScreenPoint1 = new double[3];
            double[] ScreenPoint2 = new double[3];
            double[] ScreenPoint3 = new double[3];
            double[] ScreenPoint4 = new double[3];

            ConvertGlPntToScreenPnt(Location, ScreenPoint1);
            ScreenPoint1[0] -= 5;
            ScreenPoint1[1] -= 5;
            ScreenPoint2[0] = ScreenPoint1[0] + 7;
            ScreenPoint2[1] = ScreenPoint1[1];
            ScreenPoint2[2] = ScreenPoint1[2];
            ScreenPoint3[0] = ScreenPoint1[0];
            ScreenPoint3[1] = ScreenPoint1[1] + 10;
            ScreenPoint3[2] = ScreenPoint1[2];
            ScreenPoint4[0] = ScreenPoint3[0] + 7;
            ScreenPoint4[1] = ScreenPoint3[1];
            ScreenPoint4[2] = ScreenPoint3[2];
            // Gl3dPoint3 is the top-right corner and Gl3dPoint4 the top-left, so each strip below
            // is one diagonal.
            ConvertScreenPntToGlPnt(ScreenPoint1, Gl3dPoint1);
            ConvertScreenPntToGlPnt(ScreenPoint2, Gl3dPoint2);
            ConvertScreenPntToGlPnt(ScreenPoint4, Gl3dPoint3);
            ConvertScreenPntToGlPnt(ScreenPoint3, Gl3dPoint4);
            // The width is read from GL state and put back after the strokes.
            double[] linewidth = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, linewidth);
            gl.LineWidth(1.5f);
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Gl3dPoint1[0], Gl3dPoint1[1], Gl3dPoint1[2]);
            gl.Vertex3d(Gl3dPoint3[0], Gl3dPoint3[1], Gl3dPoint3[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Gl3dPoint2[0], Gl3dPoint2[1], Gl3dPoint2[2]);
            gl.Vertex3d(Gl3dPoint4[0], Gl3dPoint4[1], Gl3dPoint4[2]);
            gl.End();
            gl.LineWidth((float)linewidth[0]);
            Gl3dPoint1 = null;
            Gl3dPoint2 = null;
            Gl3dPoint3 = null;
            Gl3dPoint4 = null;
            ScreenPoint1 = null;
            ScreenPoint2 = null;
            ScreenPoint3 = null;
            ScreenPoint4 = null;

        }

        /// <summary>
        /// Draws a Y
        /// </summary>
        /// <param name="Location"></param>
        public static void GenYList(double[] Location)
        {
            // Draws a Y 8 px wide and 12 px tall. ScreenPoint2 lands back on the projected
            // Location (−4, then +4); the stem rises 6 px to the fork at ScreenPoint3, and the
            // arms reach 4 px left and right and 6 px higher.
            double[] Gl3dPoint1 = new double[3];
            double[] Gl3dPoint2 = new double[3];
            double[] Gl3dPoint3 = new double[3];
            double[] Gl3dPoint4 = new double[3];
            double[] ScreenPoint1 = new double[3];
            double[] ScreenPoint2 = new double[3];
            double[] ScreenPoint3 = new double[3];
            double[] ScreenPoint4 = new double[3];
            double[] ScreenPoint5 = new double[3];
            ConvertGlPntToScreenPnt(Location, ScreenPoint1);
            ScreenPoint1[0] -= 4;
            ScreenPoint2[0] = ScreenPoint1[0] + 4;
            ScreenPoint2[1] = ScreenPoint1[1];
            ScreenPoint2[2] = ScreenPoint1[2];
            ScreenPoint3[0] = ScreenPoint2[0];
            ScreenPoint3[1] = ScreenPoint2[1] + 6;
            ScreenPoint3[2] = ScreenPoint2[2];
            ScreenPoint5[0] = ScreenPoint3[0] - 4;
            ScreenPoint5[1] = ScreenPoint3[1] + 6;
            ScreenPoint5[2] = ScreenPoint3[2];
            ScreenPoint4[0] = ScreenPoint3[0] + 4;
            ScreenPoint4[1] = ScreenPoint3[1] + 6;
            ScreenPoint4[2] = ScreenPoint3[2];
            ConvertScreenPntToGlPnt(ScreenPoint2, Gl3dPoint1);
            ConvertScreenPntToGlPnt(ScreenPoint3, Gl3dPoint2);
            ConvertScreenPntToGlPnt(ScreenPoint5, Gl3dPoint3);
            ConvertScreenPntToGlPnt(ScreenPoint4, Gl3dPoint4);
            double[] linewidth = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, linewidth);
            gl.LineWidth(1.5f);
            // First strip: upper-right arm, fork, stem base. Second strip: fork to upper-left arm.
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Gl3dPoint4[0], Gl3dPoint4[1], Gl3dPoint4[2]);
            gl.Vertex3d(Gl3dPoint2[0], Gl3dPoint2[1], Gl3dPoint2[2]);
            gl.Vertex3d(Gl3dPoint1[0], Gl3dPoint1[1], Gl3dPoint1[2]);
            gl.End();
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Gl3dPoint2[0], Gl3dPoint2[1], Gl3dPoint2[2]);
            gl.Vertex3d(Gl3dPoint3[0], Gl3dPoint3[1], Gl3dPoint3[2]);
            gl.End();
            gl.LineWidth((float)linewidth[0]);

            Gl3dPoint1 = null;
            Gl3dPoint2 = null;
            Gl3dPoint3 = null;
            Gl3dPoint4 = null;
            ScreenPoint1 = null;
            ScreenPoint2 = null;
            ScreenPoint3 = null;
            ScreenPoint4 = null;
            ScreenPoint5 = null;
        }

        /// <summary>
        /// Draws a Z
        /// </summary>
        /// <param name="Location"></param>
        public static void GenZList(double[] Location)
        {
            // Draws a Z 7 px wide and 10 px tall, its lower-left corner 4 px left of and 5 px
            // below the projected Location, as one strip: top-left, top-right, bottom-left,
            // bottom-right.
            double[] Gl3dPoint1 = new double[3];
            double[] Gl3dPoint2 = new double[3];
            double[] Gl3dPoint3 = new double[3];
            double[] Gl3dPoint4 = new double[3];
            double[] ScreenPoint1 = new double[3];
            double[] ScreenPoint2 = new double[3];
            double[] ScreenPoint3 = new double[3];
            double[] ScreenPoint4 = new double[3];
            ConvertGlPntToScreenPnt(Location, ScreenPoint1);
            ScreenPoint1[0] -= 4;
            ScreenPoint1[1] -= 5;
            ScreenPoint2[0] = ScreenPoint1[0] + 7;
            ScreenPoint2[1] = ScreenPoint1[1];
            ScreenPoint2[2] = ScreenPoint1[2];
            ScreenPoint3[0] = ScreenPoint1[0];
            ScreenPoint3[1] = ScreenPoint1[1] + 10;
            ScreenPoint3[2] = ScreenPoint1[2];
            ScreenPoint4[0] = ScreenPoint1[0] + 7;
            ScreenPoint4[1] = ScreenPoint1[1] + 10;
            ScreenPoint4[2] = ScreenPoint1[2];
            ConvertScreenPntToGlPnt(ScreenPoint1, Gl3dPoint1);
            ConvertScreenPntToGlPnt(ScreenPoint2, Gl3dPoint2);
            ConvertScreenPntToGlPnt(ScreenPoint4, Gl3dPoint3);
            ConvertScreenPntToGlPnt(ScreenPoint3, Gl3dPoint4);
            double[] linewidth = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, linewidth);
            gl.LineWidth(1.5f);
            gl.Begin(gl.LINE_STRIP);
            gl.Vertex3d(Gl3dPoint4[0], Gl3dPoint4[1], Gl3dPoint4[2]);
            gl.Vertex3d(Gl3dPoint3[0], Gl3dPoint3[1], Gl3dPoint3[2]);
            gl.Vertex3d(Gl3dPoint1[0], Gl3dPoint1[1], Gl3dPoint1[2]);
            gl.Vertex3d(Gl3dPoint2[0], Gl3dPoint2[1], Gl3dPoint2[2]);
            gl.End();
            gl.LineWidth((float)linewidth[0]);
            Gl3dPoint1 = null;
            Gl3dPoint2 = null;
            Gl3dPoint3 = null;
            Gl3dPoint4 = null;
            ScreenPoint1 = null;
            ScreenPoint2 = null;
            ScreenPoint3 = null;
            ScreenPoint4 = null;

        }
        /// <summary>
        /// Converts a pixel offset to a world length by unprojecting window points (0,0) and
        /// (dx,dy), both at depth 0, and measuring between them. With a perspective projection the
        /// result holds at that depth only; with an orthographic one it holds at any depth. For
        /// example, dx 10 and dy 0 give the world length that 10 pixels span.
        /// </summary>
        public static double GetRealDistance(int dx, int dy)
        {
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];
            gl.GetDoublev(gl.MODELVIEW_MATRIX, Modelmat);
            gl.GetDoublev(gl.PROJECTION_MATRIX, Projmat);
            gl.GetIntegerv(gl.VIEWPORT, viewport);
            double[] p1 = new double[3];
            double[] p2 = new double[3];
            glu.UnProject(0, 0, 0,
                           Modelmat, Projmat, viewport, out p1[0], out p1[1], out p1[2]);
            glu.UnProject(dx, dy, 0,
                    Modelmat, Projmat, viewport, out p2[0], out p2[1], out p2[2]);
            return Vector.Distance(p1, p2);
        }

        /// <summary>
        /// Builds a pick ray through a mouse position given with a top-left origin, so y becomes
        /// viewport height minus pt.Y (600 − 100 = 500). The ray origin is the point unprojected at
        /// window depth 1, offset by ViewPortCent. The direction is the unit vector from that point
        /// towards the one unprojected at depth 0.
        /// </summary>
        public static void GetPickingRay(System.Drawing.Point pt, out PickingRay ray, double[] ViewPortCent)
        {
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];
            gl.GetDoublev(gl.MODELVIEW_MATRIX, Modelmat);
            gl.GetDoublev(gl.PROJECTION_MATRIX, Projmat);
            gl.GetIntegerv(gl.VIEWPORT, viewport);
            double[] near = new double[3];
            double[] far = new double[3];
            glu.UnProject(pt.X, ((double)viewport[3] - pt.Y), 1,
                           Modelmat, Projmat, viewport, out near[0], out near[1], out near[2]);
            glu.UnProject(pt.X, ((double)viewport[3] - pt.Y), 0,
                    Modelmat, Projmat, viewport, out far[0], out far[1], out far[2]);
            far = Vector.Subtract(far, near);
            Vector.Normalize(ref far);
            near = VectorMath.VectorAdd(near, ViewPortCent);
            ray = new PickingRay();
            ray.ptX = near[0];
            ray.ptY = near[1];
            ray.ptZ = near[2];
            ray.dirX = far[0];
            ray.dirY = far[1];
            ray.dirZ = far[2];
        }

        /// <summary>
        /// Reads a rect_width × rect_height block at origin (window coordinates, lower-left origin)
        /// as BGRA bytes into pPixelData and wraps it in a Bitmap without copying. frameHandle must
        /// be a pinned handle to that same buffer, which needs at least 4 × width × height bytes.
        /// The buffer must stay pinned and alive while the Bitmap is used, because the Bitmap reads
        /// that memory.
        /// </summary>
        public static Bitmap GLCaptureScreen(Point origin, int rect_width, int rect_height, ref byte[] pPixelData, ref GCHandle frameHandle)
        {
            gl.ReadPixels(origin.X, origin.Y, rect_width, rect_height, gl.BGRA, gl.UNSIGNED_BYTE, pPixelData);
            IntPtr btmData = frameHandle.AddrOfPinnedObject();
            // A stride of 4 × width matches tightly packed 4-byte pixels. Format32bppRgb treats
            // the fourth byte of each pixel as unused.
            Bitmap temp = new Bitmap(rect_width, rect_height, 4 * rect_width,
                              System.Drawing.Imaging.PixelFormat.Format32bppRgb, btmData);

            //the pixel data comes upside down
            temp.RotateFlip(RotateFlipType.Rotate180FlipX);

            return temp;
        }

        /// <summary>
        /// Displays Vertex
        /// </summary>
        /// <param name="vertexID"></param>
        /// <param name="color"></param>
        public static void DisplayVertex(int vertexID, float[] color)
        {
            // Sets the ambient material and calls the given display list. The colour shows only
            // through lighting, since nothing here turns lighting off.
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT, color);

            gl.CallList((uint)vertexID);
        }

        /// <summary>
        /// Displays Edge
        /// </summary>
        /// <param name="edgeID"></param>
        /// <param name="color"></param>
        public static void DisplayEdge(int edgeID, float[] color)
        {
            // Sets both the ambient material and the vertex colour, then runs the edge list unlit
            // so the plain colour shows. Lighting is turned on afterwards whatever its earlier
            // state.
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT, color);
            gl.Color4f(color[0], color[1], color[2], 1.0f);
            LightsOFF();
            gl.CallList((uint)edgeID);
            LightsON();
        }

        /// <summary>
        /// Whenever edge is shaded with transparency it causes the vertex to have alpha color. 
        /// THERTFORE Vertex is displayed in 3D Co-ordinates using point to hide the error in showing 
        /// the vertex.
        /// </summary>
        /// <param name="point">Point in 3D </param>
        /// <param name="color">Color of any vertex</param>
        public static void DisplayVertex(double[] point, float[] color)
        {
            // Draws a 2 px point unlit, black unless a three-entry color is given. The point size
            // stays at 2 afterwards.
            LightsOFF();
            gl.PointSize(2);
            gl.Begin(gl.POINTS);
            gl.Color3f(0f, 0f, 0f);
            if (color != null)
            {
                gl.Color3f(color[0], color[1], color[2]);
            }
            gl.Vertex3d(point[0], point[1], point[2]);
            gl.End();
            LightsON();
        }

        /// <summary>
        /// Edge transparency: unlit, blended with whichever blend function is current, smoothed
        /// lines. EndEdgeTransparent turns lighting back on and blending and smoothing off.
        /// </summary>
        public static void StartEdgeTransparent()
        {
            LightsOFF();
            gl.Enable(gl.BLEND);
            gl.Enable(gl.LINE_SMOOTH);
        }

        public static void EndEdgeTransparent()
        {
            LightsON();
            gl.Disable(gl.BLEND);
            gl.Disable(gl.LINE_SMOOTH);
        }

        public static void ApplyEdgeSelectProperty()
        {

            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT, EdgeSelectClr());
            gl.Color4f(1.0f, 0.7F, 0.0f, 1.0f);
        }

        public static void ApplyEdgeHighlightProperty()
        {
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT,
                         EdgeHighLightClr());
            gl.Color4f(1.0f, 0.0f, 0.0f, 1.0f);
        }

        /// <summary>
        /// Each colour method returns a new array, so callers can modify the result without
        /// affecting later calls.
        /// </summary>
        public static float[] EdgeHighLightClr()
        {
            return new float[4] { 1.0f, 0.0f, 0.0f, 1.0f };
        }

        public static float[] EdgeSelectClr()
        {
            return new float[4] { 1.0f, 0.7F, 0.0f, 1.0f };
        }
        public static float[] EdgeSelectClrForTools()
        {
            return new float[4] { 0.0f, 0.0f, 0.0f, 1.0f };
        }

        public static float[] FaceHighLightClr()
        {
            return new float[4] { 1.0f, 1.0f, 0.0f, 1.0f };
        }
        public static float[] FaceSelectClr()
        {
            return new float[4] { 1.0f, 0.0f, 0.0f, 1.0f };
        }
        public static float[] VertexHighLightClr()
        {
            return new float[4] { 1.0f, 0.0f, 0.0f, 1.0f };
        }
        public static float[] VertexSelectClr()
        {
            return new float[4] { 0.0f, 0.0f, 0.0f, 1.0f };
        }
        #region arc dimension

        /// <summary>
        /// Gives the Arc's start and end points
        /// </summary>
        /// <param name="CenterPoint"></param>
        /// <param name="RefDirection1"></param>
        /// <param name="RefDirection2"></param>
        /// <param name="NoPixel">user required number of pixel can be passed</param>
        /// <param name="ArcStartPoint"></param>
        /// <param name="ArcEndPoint"></param>
        public static void ComputeArcStartEndPoint(double[] CenterPoint, double[] RefDirection1, double[] RefDirection2,
                                                    int NoPixel, double[] ArcStartPoint, double[] ArcEndPoint)
        {
            // Places an arc's two ends on RefDirection1 and RefDirection2 at one world radius from
            // CenterPoint, sized so the arms span about NoPixel pixels on screen (25 when NoPixel
            // is 0 or less). Each direction becomes a screen direction by projecting the centre
            // and a point 10 units out; a Pixels-long screen step is then unprojected. The smaller
            // of the two resulting world distances becomes the radius.
            double[] ScreenCenter = new double[3];
            double[] arcendpoint = new double[3];
            double[] StartScrnPoint = new double[3];
            double[] EndScrnPoint = new double[3];
            double[] StartGlPoint = new double[3];
            double[] EndGlPoint = new double[3];
            int Pixels = 0;
            if (NoPixel <= 0)
                Pixels = 25;
            else
                Pixels = NoPixel;
            ConvertGlPntToScreenPnt(CenterPoint, ScreenCenter);
            Vector.FindEndPoint(CenterPoint, 10, RefDirection1, arcendpoint);
            ConvertGlPntToScreenPnt(arcendpoint, StartScrnPoint);
            Vector.FindUnitVector(ScreenCenter, StartScrnPoint, StartGlPoint);
            Vector.Normalize(ref StartGlPoint);
            Vector.FindEndPoint(ScreenCenter, Pixels, StartGlPoint, EndScrnPoint);
            ConvertScreenPntToGlPnt(EndScrnPoint, ArcStartPoint);
            Vector.FindEndPoint(CenterPoint, 10, RefDirection2, arcendpoint);
            ConvertGlPntToScreenPnt(arcendpoint, StartScrnPoint);
            Vector.FindUnitVector(ScreenCenter, StartScrnPoint, StartGlPoint);
            Vector.Normalize(ref StartGlPoint);
            Vector.FindEndPoint(ScreenCenter, Pixels, StartGlPoint, EndGlPoint);
            ConvertScreenPntToGlPnt(EndGlPoint, ArcEndPoint);
            // Taking the smaller distance keeps both arms at or under the pixel target. For
            // example, candidates of 0.8 and 1.2 world units give a radius of 0.8 for both ends.
            double Radius = Vector.Distance(ArcStartPoint, CenterPoint);
            if (Radius > Vector.Distance(ArcEndPoint, CenterPoint))
                Radius = Vector.Distance(ArcEndPoint, CenterPoint);
            // The final points are measured from the centre along the given world directions,
            // replacing the unprojected candidates.
            Vector.FindEndPoint(CenterPoint, Radius, RefDirection1, ArcStartPoint);
            Vector.FindEndPoint(CenterPoint, Radius, RefDirection2, ArcEndPoint);
            ScreenCenter = null;
            arcendpoint = null;
            StartScrnPoint = null;
            EndScrnPoint = null;
            StartGlPoint = null;
            EndGlPoint = null;
        }

        /// <summary>
        /// Three-entry red; the arc code reads only red, green and blue.
        /// </summary>
        public static void DrawDimensionArc(double[] CenterPoint, double[] ArcStartPoint,
                                             double[] ArcEndPoint, ArrayList PointsList, bool WithArrow)
        {
            float[] ColorData = new float[3] { 1, 0, 0 };
            GlUtility.DrawDimensionArc(CenterPoint, ArcStartPoint, ArcEndPoint, PointsList, ColorData, WithArrow);
        }

        /// <summary>
        /// Draws the dimension arc with given points list.
        /// </summary>
        /// <param name="CenterPoint"></param>
        /// <param name="ArcStartPoint"></param>
        /// <param name="ArcEndPoint"></param>
        /// <param name="PointsList"></param>
        /// <param name="ColorData"></param>
        /// <param name="WithArrow"></param>
        public static void DrawDimensionArc(double[] CenterPoint, double[] ArcStartPoint,
                                             double[] ArcEndPoint, ArrayList PointsList, float[] ColorData, bool WithArrow)
        {
            if (WithArrow)
            {
                // 3 is DRARINIX_SOLID_ARROW and 0 is DRARINIX_ARROW_NONE.
                DrawDimensionArc(CenterPoint, ArcStartPoint, 3, ArcEndPoint, 3, PointsList, ColorData);
            }
            else
            {
                DrawDimensionArc(CenterPoint, ArcStartPoint, 0, ArcEndPoint, 0, PointsList, ColorData);
            }
        }

        /// <summary>
        /// Draws the dimension arc with given points list with given Arrow Type
        /// </summary>
        /// <param name="CenterPoint"></param>
        /// <param name="ArcStartPoint"></param>
        /// <param name="StArrowType"></param>
        /// <param name="ArcEndPoint"></param>
        /// <param name="EndArrowType"></param>
        /// <param name="PointsList"></param>
        /// <param name="ColorData"></param>
        public static void DrawDimensionArc(double[] CenterPoint, double[] ArcStartPoint, int StArrowType,
                                             double[] ArcEndPoint, int EndArrowType, ArrayList PointsList,
                                             float[] ColorData)
        {
            // Draws the arc as a polyline through PointsList (world double[3] points from first to
            // last), then optional heads at the first point (StArrowType) and the last
            // (EndArrowType). The heads' arc axis is the normalised cross product of the
            // centre-to-start and centre-to-end directions. ArcStartPoint and ArcEndPoint only fix
            // that axis; the drawn curve comes entirely from PointsList.
            double[] temp = new double[3];
            double[] TempStart = new double[3];
            double[] TempEnd = new double[3];
            TempStart = DRARINIX.MathUtil.Vector.Subtract(ArcStartPoint, CenterPoint);
            DRARINIX.MathUtil.Vector.Normalize(ref TempStart);
            TempEnd = DRARINIX.MathUtil.Vector.Subtract(ArcEndPoint, CenterPoint);
            DRARINIX.MathUtil.Vector.Normalize(ref TempEnd);
            temp = MathUtil.VectorMath.VectorCross(TempStart, TempEnd);
            DRARINIX.MathUtil.Vector.Normalize(ref temp);
            OpenGL.gl.Color4f(ColorData[0], ColorData[1], ColorData[2], 1.0f);
            OpenGL.gl.Begin(OpenGL.gl.LINE_STRIP);
            if (PointsList != null)
            {
                for (int i = 0; i < PointsList.Count; i++)
                {
                    double[] c = new double[3];
                    c = (double[])PointsList[i];
                    OpenGL.gl.Vertex3d(c[0], c[1], c[2]);
                    c = null;
                }
            }
            OpenGL.gl.End();
            double[] ddcentre = new double[3];
            // GetArrowForArc's type argument 1 selects the first point of the list; any other
            // value selects the last.
            if (StArrowType != (int)GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE)
            {
                double[] sharp = new double[3];
                double[] top = new double[3];
                double[] bottom = new double[3];
                GetArrowForArc(PointsList, 1, temp, top, bottom, sharp);
                OpenGL.gl.Color4f(ColorData[0], ColorData[1], ColorData[2], 1.0f);
                OpenGL.gl.Disable(OpenGL.gl.CULL_FACE);
                GlUtility.DrawArrowTypes(StArrowType, sharp, top, bottom, ColorData, ref ddcentre);
                OpenGL.gl.Enable(OpenGL.gl.CULL_FACE);
                sharp = null;
                top = null;
                bottom = null;
            }
            if (EndArrowType != (int)GlUtility.CCEARROWTYPE.DRARINIX_ARROW_NONE)
            {
                double[] sharp = new double[3];
                double[] top = new double[3];
                double[] bottom = new double[3];
                GetArrowForArc(PointsList, 0, temp, top, bottom, sharp);
                GlUtility.DrawArrowTypes(EndArrowType, sharp, top, bottom, ColorData, ref ddcentre);
                OpenGL.gl.Color4f(ColorData[0], ColorData[1], ColorData[2], 1.0f);
                OpenGL.gl.Disable(OpenGL.gl.CULL_FACE);
                OpenGL.gl.Enable(OpenGL.gl.CULL_FACE);
                sharp = null;
                top = null;
                bottom = null;
            }
            ddcentre = null;
            TempStart = null;
            TempEnd = null;
            temp = null;
        }

        /// <summary>
        /// Finds arrow points for given Arc
        /// </summary>
        /// <param name="PointsCollection"></param>
        /// <param name="ArrowType"></param>
        /// <param name="ArcAxis"></param>
        /// <param name="ArrowTopPoint"></param>
        /// <param name="ArrowBottomPoint"></param>
        /// <param name="ArrowSharpPoint"></param>
        public static void GetArrowForArc(ArrayList PointsCollection, int ArrowType,
                                            double[] ArcAxis, double[] ArrowTopPoint, double[] ArrowBottomPoint,
                                            double[] ArrowSharpPoint)
        {
            // Finds screen-sized head points at one end of an arc polyline. The sharp point is the
            // end vertex. The base is centred on the first vertex, walking inward, that projects
            // more than m_ArrowLength − 5 (13) pixels from it, and spans m_ArrowWidth − 2 (4)
            // pixels across the arc in its plane. An empty list returns with the outputs
            // untouched.
            if (PointsCollection != null && PointsCollection.Count <= 0) return;
            double[] sharpscreen = new double[3];
            double[] endscreen = new double[3];
            double b = 0;

            ConvertGlPntToScreenPnt((double[])PointsCollection[0], sharpscreen);
            ConvertGlPntToScreenPnt((double[])PointsCollection[PointsCollection.Count - 1], endscreen);
            double a = Vector.Distance(sharpscreen, endscreen);

            // When the arc's ends are within (m_ArrowLength − 3) × 2 = 30 pixels of each other on
            // screen, all three outputs are set to the end vertex. That is a zero-size head, so
            // short arcs show no visible heads.
            if (a <= ((m_ArrowLength - 3) * 2))
            {
                if (ArrowType == 1)
                {
                    ArrowTopPoint[0] = ArrowBottomPoint[0] = ArrowSharpPoint[0] = ((double[])PointsCollection[0])[0];
                    ArrowTopPoint[1] = ArrowBottomPoint[1] = ArrowSharpPoint[1] = ((double[])PointsCollection[0])[1];
                    ArrowTopPoint[2] = ArrowBottomPoint[2] = ArrowSharpPoint[2] = ((double[])PointsCollection[0])[2];
                    sharpscreen = null;
                    endscreen = null;
                    return;
                }
                else
                {
                    ArrowTopPoint[0] = ArrowBottomPoint[0] = ArrowSharpPoint[0] =
                    ((double[])PointsCollection[PointsCollection.Count - 1])[0];

                    ArrowTopPoint[1] = ArrowBottomPoint[1] = ArrowSharpPoint[1] =
                    ((double[])PointsCollection[PointsCollection.Count - 1])[1];

                    ArrowTopPoint[2] = ArrowBottomPoint[2] = ArrowSharpPoint[2] =
                    ((double[])PointsCollection[PointsCollection.Count - 1])[2];
                    sharpscreen = null;
                    endscreen = null;
                    return;
                }
            }

            double[] shp = new double[3];
            double[] sharpscr = new double[3];
            double[] pt = new double[3];
            double[] point = new double[3];
            if (ArrowType == 1)
            {
                shp = (double[])PointsCollection[0];
                ConvertGlPntToScreenPnt(shp, sharpscr);
                // Walks forward from the second vertex. The reverse walk below stops before index
                // 0.
                for (int i = 1; i < PointsCollection.Count; i++)
                {
                    ConvertGlPntToScreenPnt((double[])PointsCollection[i], point);
                    b = Vector.Distance(point, sharpscr);
                    if ((b - (m_ArrowLength - 5)) > 0.001)
                    {
                        pt = (double[])PointsCollection[i];
                        break;
                    }
                }
            }
            else
            {
                shp = (double[])PointsCollection[PointsCollection.Count - 1];
                ConvertGlPntToScreenPnt(shp, sharpscr);
                for (int i = PointsCollection.Count - 1; i > 0; i--)
                {
                    ConvertGlPntToScreenPnt((double[])PointsCollection[i], point);
                    b = Vector.Distance(point, sharpscr);
                    if ((b - (m_ArrowLength - 5)) > 0.001)
                    {
                        pt = (double[])PointsCollection[i];
                        break;
                    }
                }
            }

            // arrowdir runs from the tip to the chosen vertex in world space. Crossing ArcAxis
            // with it gives the in-plane normal to the arc there, whose screen image comes from
            // projecting a probe 0.005 units along it.
            double[] arrowdir = new double[3];
            arrowdir = Vector.Subtract(pt, shp);
            Vector.Normalize(ref arrowdir);
            double[] NormalDir = new double[3];
            NormalDir = Vector.Cross(ArcAxis, arrowdir);
            Vector.Normalize(ref NormalDir);
            double[] tosc = new double[3];
            Vector.FindEndPoint(pt, 0.005, NormalDir, tosc);
            double[] toscreen = new double[3];
            ConvertGlPntToScreenPnt(tosc, toscreen);
            double[] TempToMid = new double[3];
            // point still holds the screen position of the vertex where the walk stopped, so the
            // base is centred there.
            TempToMid = Vector.Subtract(toscreen, point);
            Vector.Normalize(ref TempToMid);
            double[] TopScrnPnt = new double[3];
            // With the default m_ArrowWidth of 6, top and bottom sit 2 px either side of the base
            // centre.
            Vector.FindEndPoint(point, (m_ArrowWidth - 2) / 2, TempToMid, TopScrnPnt);
            double[] BottomScrnPnt = new double[3];
            double[] OppositeDir = new double[3];
            OppositeDir[0] = TempToMid[0] * -1;
            OppositeDir[1] = TempToMid[1] * -1;
            OppositeDir[2] = TempToMid[2] * -1;
            Vector.FindEndPoint(point, (m_ArrowWidth - 2) / 2, OppositeDir, BottomScrnPnt);
            ConvertScreenPntToGlPnt(TopScrnPnt, ArrowTopPoint);
            ConvertScreenPntToGlPnt(BottomScrnPnt, ArrowBottomPoint);
            ArrowSharpPoint[0] = shp[0];
            ArrowSharpPoint[1] = shp[1];
            ArrowSharpPoint[2] = shp[2];
            shp = null;
            sharpscr = null;
            pt = null;
            point = null;
            arrowdir = null;
            NormalDir = null;
            tosc = null;
            toscreen = null;
            TempToMid = null;
            TopScrnPnt = null;
            BottomScrnPnt = null;
            OppositeDir = null;
            sharpscreen = null;
            endscreen = null;
        }

        #endregion

        #region DrawPlane
        /// <summary>
        /// Draws a Plane 3D
        /// </summary>
        /// <param name="l_dStartPoint"></param>
        /// <param name="l_dDirection"></param>
        /// <param name="l_dRefDirection"></param>
        /// <param name="l_dWidth"></param>
        /// <param name="RGBA"></param>
        /// <param name="LineWidth"></param>
        /// <param name="bDrawFace"></param>
        /// <param name="plfcRGBA"></param>
        /// <returns></returns>
        public static bool DrawPlane(double[] l_dStartPoint, double[] l_dDirection, double[] l_dRefDirection, double l_dWidth, float[] RGBA, float LineWidth, bool bDrawFace, float[] plfcRGBA = null)
        {
            // Draws a screen-sized square patch of the plane through l_dStartPoint whose normal is
            // l_dDirection. The square is spanned by l_dRefDirection and normal = l_dDirection ×
            // l_dRefDirection. Each corner takes two ComputeLineEnd steps of l_dWidth pixels (25
            // when 0 or less, truncated to an int), so the patch is about 2 × l_dWidth pixels
            // across before foreshortening. Returns false when settings are off or an input is
            // null.
            if (!m_bSettings) return m_bSettings;
            if (l_dStartPoint == null || l_dDirection == null || l_dRefDirection == null) return false;
            double[] normal = new double[3];
            double[] ExtraPoint = new double[3];
            double[] ExtraPointReversed = new double[3];
            double[] Corner1 = new double[3];
            double[] Corner2 = new double[3];
            double[] Corner3 = new double[3];
            double[] Corner4 = new double[3];

            // Both directions are normalised first, so ComputeLineEnd's foreshortening factor is a
            // true cosine.
            Vector.Normalize(ref l_dDirection);
            Vector.Normalize(ref l_dRefDirection);
            normal = Vector.Cross(l_dDirection, l_dRefDirection);

            if (l_dWidth <= 0)
                l_dWidth = 25;
            GlUtility.ComputeLineEnd(l_dStartPoint, l_dRefDirection, (int)Math.Abs(l_dWidth), ExtraPoint);
            // Negating l_dRefDirection in place gives the opposite side. The array is left negated
            // afterwards.
            for (int i = 0; i < 3; i++)
                l_dRefDirection[i] = l_dRefDirection[i] * -1;
            GlUtility.ComputeLineEnd(l_dStartPoint, l_dRefDirection, (int)Math.Abs(l_dWidth), ExtraPointReversed);

            GlUtility.ComputeLineEnd(ExtraPoint, normal, (int)Math.Abs(l_dWidth), Corner1);
            GlUtility.ComputeLineEnd(ExtraPointReversed, normal, (int)Math.Abs(l_dWidth), Corner2);
            for (int i = 0; i < 3; i++)
                normal[i] = normal[i] * -1;
            GlUtility.ComputeLineEnd(ExtraPoint, normal, (int)Math.Abs(l_dWidth), Corner3);
            GlUtility.ComputeLineEnd(ExtraPointReversed, normal, (int)Math.Abs(l_dWidth), Corner4);

            // With bDrawFace set, plfcRGBA must not be null. Four entries give the face colour;
            // any other length falls back to translucent yellow. The quad is drawn unculled in the
            // order 4, 2, 1, 3, which goes once round the square.
            if (bDrawFace)
            {
                if (plfcRGBA.GetLength(0) == 4)
                    gl.Color4f(plfcRGBA[0], plfcRGBA[1], plfcRGBA[2], plfcRGBA[3]);
                else
                    gl.Color4f(1.0f, 1.0f, 0.0f, 0.75f);
                gl.Disable(gl.CULL_FACE);
                gl.Begin(gl.QUADS);
                gl.Vertex3d(Corner4[0], Corner4[1], Corner4[2]);
                gl.Vertex3d(Corner2[0], Corner2[1], Corner2[2]);
                gl.Vertex3d(Corner1[0], Corner1[1], Corner1[2]);
                gl.Vertex3d(Corner3[0], Corner3[1], Corner3[2]);
                gl.End();
                gl.Enable(gl.CULL_FACE);
            }
            // Outline in a four-entry RGBA at LineWidth, going 1, 2, 4, 3, then the saved width is
            // restored.
            gl.Color4f(RGBA[0], RGBA[1], RGBA[2], RGBA[3]);

            double[] width = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, width);
            gl.LineWidth(LineWidth);
            DrawLine(Corner1, Corner2);
            DrawLine(Corner2, Corner4);
            DrawLine(Corner4, Corner3);
            DrawLine(Corner3, Corner1);
            gl.LineWidth((float)width[0]);
            width = null;
            ExtraPointReversed = null;
            ExtraPoint = null;
            normal = null;
            Corner1 = null;
            Corner2 = null;
            Corner3 = null;
            Corner4 = null;
            return true;
        }
        #endregion

        #region DrawAxis
        /// <summary>
        /// Stippled axis line from l_dLocation along l_dNormal, about l_dWidth pixels long (25 when
        /// 0 or less), at LineWidth. The previous width is restored afterwards.
        /// </summary>
        public static bool DrawAxis(double[] l_dLocation, double[] l_dNormal, int l_dWidth, float[] RGBA, float LineWidth)
        {
            if (!m_bSettings) return m_bSettings;
            double[] linkPT1 = new double[3];
            if (l_dWidth <= 0)
                l_dWidth = 25;
            GlUtility.ComputeLineEnd(l_dLocation, l_dNormal, l_dWidth, linkPT1);

            double[] width = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, width);
            gl.LineWidth(LineWidth);
            DrawAxisLine(l_dLocation, linkPT1, RGBA);
            gl.LineWidth((float)width[0]);
            width = null;
            linkPT1 = null;
            return true;
        }

        /// <summary>
        /// Draws a triad at l_dLocation: Z along l_dNormal, X along l_dRefDirection and Y along
        /// their cross product. Each axis is l_Length pixels long, drawn by DrawArrow in its own
        /// four-entry colour, with heads when bNeedHead is set. DrawArrow skips any axis parallel
        /// to the view direction. Returns false only when settings are off.
        /// </summary>
        public static bool DrawCoordinate(double[] l_dLocation, double[] l_dNormal, double[] l_dRefDirection, int l_Length, float[] XAxisClr, float[] YAxisClr, float[] ZAxisClr, float LineWidth, bool bNeedHead)
        {
            if (!m_bSettings) return m_bSettings;
            double[] yaxis = new double[3];
            // Y is l_dNormal × l_dRefDirection, that is Z × X, which gives a right-handed unit
            // triad when the two inputs are perpendicular unit vectors.
            yaxis = Vector.Cross(l_dNormal, l_dRefDirection);
            double[] width = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, width);
            // DrawArrow's default width argument of 1 leaves the current width alone, so this
            // LineWidth applies to all three axes.
            gl.LineWidth(LineWidth);
            float[] temp;
            temp = new float[4] { ZAxisClr[0], ZAxisClr[1], ZAxisClr[2], ZAxisClr[3] };
            DrawArrow(l_dLocation, l_dNormal, bNeedHead, l_Length, temp);
            temp[0] = XAxisClr[0];
            temp[1] = XAxisClr[1];
            temp[2] = XAxisClr[2];
            temp[3] = XAxisClr[3];
            DrawArrow(l_dLocation, l_dRefDirection, bNeedHead, l_Length, temp);
            temp[0] = YAxisClr[0];
            temp[1] = YAxisClr[1];
            temp[2] = YAxisClr[2];
            temp[3] = YAxisClr[3];
            DrawArrow(l_dLocation, yaxis, bNeedHead, l_Length, temp);
            gl.LineWidth((float)width[0]);
            width = null;
            yaxis = null;
            return true;
        }
        #endregion

        #region 3DAnnotationNotes
        ///<summary>
        ///This method computes the transformation matrix for given model point and directions provided.
        ///</summary>
        ///<param name="txtPos">Given Text Position for which transformation is being computed.</param>
        ///<param name="refDir1">Reference Direction1 for computing trnasformation matrix.</param>
        ///<param name="refDir2">Reference Direction2 for computing transformation matrix.</param>
        ///<param name="normalDir">Normal/Third Direction for computing transformatin matrix.</param>
        ///<param name="glTransformation">Output Transformation matrix.</param>
        public static void Set3DTextTransfMatrix(double[] txtPos, double[] refDir1, double[] refDir2, double[] normalDir, ref double[] glTransformation)
        {
            // Fills a 16-entry matrix in row-major order. refDir1, refDir2 and normalDir become
            // columns 0, 1 and 2 (indexes 0/4/8, 1/5/9, 2/6/10), txtPos the fourth column
            // (3/7/11), and the last row is 0, 0, 0, 1. Draw3DLine, Draw3DAnnotationNotes and
            // TransFormPointThroPlane read this layout; GetColumnMajorMatrixWithotTranslation
            // converts it for glMultMatrixd. A null array is replaced and returned through the
            // ref.
            if (glTransformation == null) glTransformation = new double[16];
            glTransformation[0] = refDir1[0];
            glTransformation[4] = refDir1[1];
            glTransformation[8] = refDir1[2];

            glTransformation[1] = refDir2[0];
            glTransformation[5] = refDir2[1];
            glTransformation[9] = refDir2[2];

            glTransformation[2] = normalDir[0];
            glTransformation[6] = normalDir[1];
            glTransformation[10] = normalDir[2];

            glTransformation[3] = txtPos[0];
            glTransformation[7] = txtPos[1];
            glTransformation[11] = txtPos[2];

            glTransformation[12] = glTransformation[13] = glTransformation[14] = 0;
            glTransformation[15] = 1;
        }
        /// <summary>
        /// Draws a 3D Annotation Note using the given font
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="TextDirection"></param>
        /// <param name="DisplayFont"></param>
        /// <returns></returns>
        public static double Draw3DAnnotationNotes(double[] Location, double[] glTransformation, double[] TextDirection, IEsFont DisplayFont)
        {
            // Font-object form: sets up the same translation, plane and in-plane rotation as the
            // string overload, then calls DisplayFont.StartFontDisplay inside that frame and
            // returns its value. With a null DisplayFont nothing is drawn and 0 is returned.
            double actualIncX = 0;
            if (DisplayFont != null)
            {
                bool rotated = false;
                // Translating to Location and taking the translation out of glTransformation makes
                // the plane rotation pivot about Location. The negative translate at the end
                // undoes this, since it lies outside the push/pop pairs.
                gl.Translatef((float)Location[0], (float)Location[1], (float)Location[2]);
                //To eliminate the translations in transformaion matrix
                if (glTransformation != null)
                {
                    double[] Tempo = new double[glTransformation.Length];
                    // Tempo holds the transposed axes only. SetGLTransformationMatrix pushes the
                    // modelview before multiplying, so each push here has a matching pop below.
                    GetColumnMajorMatrixWithotTranslation(glTransformation, ref Tempo);
                    SetGLTransformationMatrix(Tempo);
                    Tempo = null;
                }
                //rotation about plane normal to get the required text direction
                if (TextDirection != null)
                {
                    // A non-null TextDirection is measured against glTransformation's axes, so it
                    // also needs a non-null glTransformation.
                    double[] refXdir = new double[3];
                    double[] refZdir = new double[3];
                    refXdir[0] = glTransformation[0]; refXdir[1] = glTransformation[4]; refXdir[2] = glTransformation[8];
                    refZdir[0] = glTransformation[2]; refZdir[1] = glTransformation[6]; refZdir[2] = glTransformation[10];
                    // The angle between the plane's x axis and TextDirection. A result of −1 is
                    // treated as no rotation.
                    double Angle = Vector.FindAngleBtwn2Vect(refXdir, TextDirection);
                    if (Angle == -1) Angle = 0;
                    double[] axisT = new double[3];
                    // When refX × TextDirection points against the plane normal, the turn is
                    // clockwise about the normal, so it is expressed as 2π − Angle
                    // counterclockwise. For example, a 90° clockwise turn becomes 270°.
                    axisT = Vector.Cross(refXdir, TextDirection);
                    Vector.Normalize(ref axisT);
                    double dotProd = Vector.Dot(new Vector(refZdir), new Vector(axisT));
                    if (dotProd < 0)
                    {
                        double Temp = Vector.FindAngleBtwn2Vect(refZdir, axisT);
                        if (Temp > Math.PI / 2)
                        {
                            Angle = 2.0 * Math.PI - Angle;
                        }
                    }
                    axisT = null;
                    refXdir = null;
                    refZdir = null;
                    if (Angle > 0)
                    {
                        rotated = true;
                        // Column-major rotation by Angle about the plane's local z axis,
                        // counterclockwise seen from the normal, pushed like the plane matrix.
                        double[] tratransMat = new double[16];
                        tratransMat[0] = Math.Cos(Angle);
                        tratransMat[1] = Math.Sin(Angle);
                        tratransMat[2] = 0;
                        tratransMat[3] = 0;

                        tratransMat[4] = Math.Sin(Angle) * (-1);
                        tratransMat[5] = Math.Cos(Angle);
                        tratransMat[6] = 0.0f;
                        tratransMat[7] = 0.0f;

                        tratransMat[8] = 0.0f;
                        tratransMat[9] = 0.0f;
                        tratransMat[10] = 1.0f;
                        tratransMat[11] = 0.0f;

                        tratransMat[12] = 0.0f;
                        tratransMat[13] = 0.0f;
                        tratransMat[14] = 0.0f;
                        tratransMat[15] = 1.0f;
                        SetGLTransformationMatrix(tratransMat);
                        tratransMat = null;
                    }
                }
                //using to apply a new font if the application wants to display text with different font.
                //Call to write the text should be between the application specific push and pop.
                //In case of only transalation in x then Start Position has to be calaculated by transformation
                //and sent to text display point
                actualIncX = DisplayFont.StartFontDisplay();
                // Pops in reverse order of the pushes: the rotation first when one was made, then
                // the plane matrix.
                if (rotated && TextDirection != null) SetGLCurrentMatrix();
                if (glTransformation != null) SetGLCurrentMatrix();
                gl.Translatef((float)(-1 * Location[0]), (float)(-1 * Location[1]), (float)(-1 * Location[2]));
            }
            return actualIncX;
        }
        /// <summary>
        /// Draws a 3D Annotation Note using the inbuilt font.
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="Color"></param>
        /// <param name="Text"></param>
        /// <param name="glTransformation"></param>
        /// <param name="TextDirection"></param>
        /// <returns></returns>
        public static double Draw3DAnnotationNotes(double[] Location, float[] Color, string Text, double[] glTransformation, double[] TextDirection = null)
        {
            // Draws Text as 3D outline glyphs at Location in the plane of glTransformation,
            // optionally turned so its baseline follows TextDirection, in a four-entry Color.
            // Returns the text's advance width in world units from GlStringLength. Null or empty
            // text draws nothing and returns 0.
            double actualIncX = 0;
            if (Text != null && Text.Length > 0)
            {
                bool rotated = false;
                gl.Translatef((float)Location[0], (float)Location[1], (float)Location[2]);
                //To eliminate the translations in transformaion matrix
                if (glTransformation != null)
                {
                    double[] Tempo = new double[glTransformation.Length];
                    GetColumnMajorMatrixWithotTranslation(glTransformation, ref Tempo);
                    SetGLTransformationMatrix(Tempo);
                    Tempo = null;
                }
                //rotation about plane normal to get the required text direction
                if (TextDirection != null)
                {
                    double[] refXdir = new double[3];
                    double[] refZdir = new double[3];
                    refXdir[0] = glTransformation[0]; refXdir[1] = glTransformation[4]; refXdir[2] = glTransformation[8];
                    refZdir[0] = glTransformation[2]; refZdir[1] = glTransformation[6]; refZdir[2] = glTransformation[10];
                    double Angle = Vector.FindAngleBtwn2Vect(refXdir, TextDirection);
                    if (Angle == -1) Angle = 0;
                    double[] axisT = new double[3];
                    axisT = Vector.Cross(refXdir, TextDirection);
                    Vector.Normalize(ref axisT);
                    double dotProd = Vector.Dot(new Vector(refZdir), new Vector(axisT));
                    if (dotProd < 0)
                    {
                        double Temp = Vector.FindAngleBtwn2Vect(refZdir, axisT);
                        if (Temp > Math.PI / 2)
                        {
                            Angle = 2.0 * Math.PI - Angle;
                        }
                    }
                    axisT = null;
                    refXdir = null;
                    refZdir = null;
                    if (Angle > 0)
                    {
                        rotated = true;
                        double[] tratransMat = new double[16];
                        tratransMat[0] = Math.Cos(Angle);
                        tratransMat[1] = Math.Sin(Angle);
                        tratransMat[2] = 0;
                        tratransMat[3] = 0;

                        tratransMat[4] = Math.Sin(Angle) * (-1);
                        tratransMat[5] = Math.Cos(Angle);
                        tratransMat[6] = 0.0f;
                        tratransMat[7] = 0.0f;

                        tratransMat[8] = 0.0f;
                        tratransMat[9] = 0.0f;
                        tratransMat[10] = 1.0f;
                        tratransMat[11] = 0.0f;

                        tratransMat[12] = 0.0f;
                        tratransMat[13] = 0.0f;
                        tratransMat[14] = 0.0f;
                        tratransMat[15] = 1.0f;
                        SetGLTransformationMatrix(tratransMat);
                        tratransMat = null;
                    }
                }
                //using default text drawing routines
                gl.Color4f(Color[0], Color[1], Color[2], Color[3]);
                // Glyphs are scaled by twice GL3DTextHeight, 0.006 with the default 0.003. The
                // reciprocal scale afterwards undoes this without a push/pop, leaving only
                // rounding differences in the matrix.
                float ScaleX = (float)(GL3DTextHeight * 2.0);
                SetTextScale(ScaleX, ScaleX, ScaleX);
                actualIncX = Display3DString(Location, Text);
                SetTextScale(1.0f / ScaleX, 1.0f / ScaleX, 1.0f / ScaleX);
                if (rotated && TextDirection != null) SetGLCurrentMatrix();
                if (glTransformation != null) SetGLCurrentMatrix();
                gl.Translatef((float)(-1 * Location[0]), (float)(-1 * Location[1]), (float)(-1 * Location[2]));
            }
            return actualIncX;
        }
        /// <summary>
        /// Used to set the given Transformation as Column-major as 
        /// Open GL uses column major matrices.
        /// </summary>
        /// <param name="glTransformation"></param>
        /// <param name="glColumTransformation"></param>
        private static void GetColumnMajorMatrixWithotTranslation(double[] glTransformation, ref double[] glColumTransformation)
        {
            // Transposes the row-major matrix from Set3DTextTransfMatrix into GL's column-major
            // order and drops its translation. Outputs 0–2, 4–6 and 8–10 are the three axis
            // columns, outputs 12–14 are zeroed, and input indexes 3, 7 and 11 are not read. The
            // result turns local x, y and z onto refDir1, refDir2 and normalDir. Nothing happens
            // when either array is null.
            if (glTransformation != null && glColumTransformation != null)
            {
                glColumTransformation[0] = glTransformation[0]; glColumTransformation[1] = glTransformation[4];
                glColumTransformation[2] = glTransformation[8]; glColumTransformation[3] = glTransformation[12];
                glColumTransformation[4] = glTransformation[1]; glColumTransformation[5] = glTransformation[5];
                glColumTransformation[6] = glTransformation[9]; glColumTransformation[7] = glTransformation[13];
                glColumTransformation[8] = glTransformation[2]; glColumTransformation[9] = glTransformation[6];
                glColumTransformation[10] = glTransformation[10]; glColumTransformation[11] = glTransformation[14];
                glColumTransformation[12] = 0.0f; glColumTransformation[13] = 0.0f;
                glColumTransformation[14] = 0.0f; glColumTransformation[15] = glTransformation[15];
            }
        }

        #endregion

        #region DrawAnnotationNotes

        /// <summary>
        /// Draws Text in the 2D bitmap font at Location in a four-entry Color, using the lists
        /// Set2DTextStyle built. Returns false for null or empty text.
        /// </summary>
        public static bool DrawAnnotationNotes(double[] Location, Font CurntFont, float[] Color, string Text)
        {
            if (Text != null && Text.Length > 0)
            {
                gl.Color4f(Color[0], Color[1], Color[2], Color[3]);
                DisplayString(Location, Text);
                return true;
            }
            return false;
        }

        #endregion

        #region Draw GL PMI Notes
        /// <summary>
        /// This method draws the PMI Tolerance Symbol "Squareness".
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolSquareness(double[] Location, float[] ColorData, double[] glTransformation, double Angle)
        {
            // Draws a square of side 2/3 × GL3DSymbolWidth (0.002 by default) in the symbol plane,
            // going from Location along x and then up. Like the other PMI symbols, offsets go
            // through TransFormPointThroPlane on a copy of glTransformation, turned in-plane by
            // Angle first when Angle is positive; zero and negative angles leave it unturned.
            double[] one = new double[3];
            double[] two = new double[3];
            double[] three = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            // Clone gives a separate copy, so the turned matrix never touches the caller's
            // glTransformation.
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, (2 * GL3DSymbolWidth) / 3, 0, 0, ref one);
            TransFormPointThroPlane(Location, glTransformationTmp, 0, (2 * GL3DSymbolWidth) / 3, 0, ref two);
            TransFormPointThroPlane(two, glTransformationTmp, (2 * GL3DSymbolWidth) / 3, 0, 0, ref three);

            DRARINIX.OpenGL.gl.Color3f(ColorData[0], ColorData[1], ColorData[2]);
            DRARINIX.OpenGL.gl.Begin(OpenGL.gl.LINE_STRIP);
            DRARINIX.OpenGL.gl.Vertex3d(Location[0], Location[1], Location[2]);
            DRARINIX.OpenGL.gl.Vertex3d(one[0], one[1], one[2]);
            DRARINIX.OpenGL.gl.Vertex3d(three[0], three[1], three[2]);
            DRARINIX.OpenGL.gl.Vertex3d(two[0], two[1], two[2]);
            DRARINIX.OpenGL.gl.Vertex3d(Location[0], Location[1], Location[2]);
            DRARINIX.OpenGL.gl.End();
            two = null;
            one = null;
            three = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method draws PMI Tolerance Symbol "Flatness".
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolFlatness(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // Draws a parallelogram: a base of 2/3 × GL3DSymbolWidth along x, and sides slanted at
            // 1 radian (about 57.3°). The side vector is (2/3 W cos 1, 2/3 H sin 1), about (0.36
            // W, 0.56 H) in plane units.
            double[] one = new double[3];
            double[] two = new double[3];
            double[] three = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, (2 * GL3DSymbolWidth) / 3, 0, 0, ref one);
            TransFormPointThroPlane(Location, glTransformationTmp, (2 * GL3DSymbolWidth) / 3 * Math.Cos(1), (2 * GL3DSymbolHeight) / 3 * Math.Sin(1), 0, ref two);
            TransFormPointThroPlane(two, glTransformationTmp, (2 * GL3DSymbolWidth) / 3, 0, 0, ref three);

            gl.Color3f(Color[0], Color[1], Color[2]);
            gl.Begin(OpenGL.gl.LINE_STRIP);
            gl.Vertex3d(Location[0], Location[1], Location[2]);
            gl.Vertex3d(one[0], one[1], one[2]);
            gl.Vertex3d(three[0], three[1], three[2]);
            gl.Vertex3d(two[0], two[1], two[2]);
            gl.Vertex3d(Location[0], Location[1], Location[2]);
            gl.End();
            two = null;
            one = null;
            three = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method draws PMI Tolerance Symbol "Plus mark".
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolPlusMark(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // A plus W wide and W tall, in GL3DSymbolWidth units: a horizontal stroke at height
            // W/2 from 0 to W, and a vertical one at x = W/2 from 0 to W.
            double[] LeftMost = new double[3];
            double[] rightmost = new double[3];
            double[] TopMost = new double[3];
            double[] OtherEnd = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, 0, GL3DSymbolWidth / 2, 0, ref LeftMost);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 2, 0, 0, ref OtherEnd);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth, GL3DSymbolWidth / 2, 0, ref rightmost);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 2, GL3DSymbolWidth, 0, ref TopMost);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(LeftMost, rightmost);
            DrawLine(OtherEnd, TopMost);
            LeftMost = null;
            rightmost = null;
            TopMost = null;
            OtherEnd = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method Draws PMI Tolerance symbol "symmetry".
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolSymmetry(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // Three horizontal strokes, with W and H the symbol width and height: a full-width one
            // at H/2, and ones from W/4 to 3W/4 at H/4 and at 3H/4.
            double[] one = new double[3];
            double[] two = new double[3];
            double[] three = new double[3];
            double[] four = new double[3];
            double[] five = new double[3];
            double[] six = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, 0, GL3DSymbolHeight / 2, 0, ref one);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth, GL3DSymbolHeight / 2, 0, ref two);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 4, GL3DSymbolHeight / 4, 0, ref three);
            TransFormPointThroPlane(Location, glTransformationTmp, 3 * GL3DSymbolWidth / 4, GL3DSymbolHeight / 4, 0, ref four);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 4, 3 * GL3DSymbolHeight / 4, 0, ref five);
            TransFormPointThroPlane(Location, glTransformationTmp, 3 * GL3DSymbolWidth / 4, 3 * GL3DSymbolHeight / 4, 0, ref six);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(three, four);
            DrawLine(one, two);
            DrawLine(five, six);
            one = null;
            two = null;
            three = null;
            four = null;
            five = null;
            six = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Circular Runout".
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolCircularRunout(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // A short shaft from Location to (3/8 TW, 3/8 H) and a triangle at (3/4 TW, 3/4 H),
            // (1/2 TW, 1/4 H) and (1/4 TW, 1/2 H), where TW is GL3DTextWidth and H is
            // GL3DSymbolHeight.
            double[] Bot1 = new double[3];
            double[] Top1 = new double[3];
            double[] Left1 = new double[3];
            double[] Right1 = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, 3 * GL3DTextWidth / 8, 3 * GL3DSymbolHeight / 8, 0, ref Bot1);
            TransFormPointThroPlane(Location, glTransformationTmp, 3 * GL3DTextWidth / 4, 3 * GL3DSymbolHeight / 4, 0, ref Top1);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DTextWidth / 4, GL3DSymbolHeight / 2, 0, ref Left1);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DTextWidth / 2, GL3DSymbolHeight / 4, 0, ref Right1);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(Location, Bot1);
            DrawLine(Top1, Right1);
            DrawLine(Right1, Left1);
            DrawLine(Left1, Top1);
            Bot1 = null;
            Top1 = null;
            Left1 = null;
            Right1 = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// used to find text size under GlUtility.
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="TextSize"></param>
        /// <returns></returns>
        public static double[] GetPMITextSizeCentre(double[] Location, SizeF TextSize)
        {
            // Returns the world point half the text height right of and above the projected
            // Location, at its depth. Both offsets are TextSize.Height / 2, so 20 px tall text
            // gives 10 px right and 10 px up.
            double[] TextCentre = new double[3];
            double[] tempLocation = new double[3];
            double[] ScreenTemp = new double[3];
            ConvertGlPntToScreenPnt(Location, tempLocation);
            ScreenTemp[0] = tempLocation[0] + TextSize.Height / 2.0f;
            ScreenTemp[1] = tempLocation[1] + TextSize.Height / 2.0f;
            ScreenTemp[2] = tempLocation[2];
            ConvertScreenPntToGlPnt(ScreenTemp, TextCentre);
            tempLocation = null;
            ScreenTemp = null;
            return TextCentre;
        }

        /// <summary>
        /// This method draws PMI Tolerance Symbol "Total Runout".
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolTotalRunout(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // Two circular runout marks, the second shifted GL3DTextWidth / 2.5 along world x
            // rather than along the plane's x axis. A line from Location to the shifted point
            // joins them, in the colour the second mark set.
            double[] Location1 = new double[3];
            DrawPMISymbolCircularRunout(Location, Color, glTransformation, Angle);
            Location1[0] = Location[0] + GL3DTextWidth / 2.5;
            Location1[1] = Location[1];
            Location1[2] = Location[2];
            DrawPMISymbolCircularRunout(Location1, Color, glTransformation, Angle);
            DrawLine(Location, Location1);
            Location1 = null;
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Perpendicularity" 
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolPerpendicularity(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // A base from 0 to W along x, and an upright H tall rising from its middle at x = W/2.
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            double[] TopMost = new double[3];
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 2, 0, 0, ref TopMost);
            double[] Left = new double[3];//left middle point
            TransFormPointThroPlane(TopMost, glTransformationTmp, GL3DSymbolWidth / 2, 0, 0, ref Left);
            double[] BottomMost = new double[3];
            TransFormPointThroPlane(TopMost, glTransformationTmp, 0, GL3DSymbolHeight, 0, ref BottomMost);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(Location, Left);
            DrawLine(TopMost, BottomMost);
            TopMost = null;
            Left = null;
            BottomMost = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Angularity"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolAngularity(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // Two strokes from Location: one W along x, and one to (W, H/2).
            double[] Left = new double[3];
            double[] BottomMost = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth, 0, 0, ref Left);
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth, GL3DSymbolHeight / 2, 0, ref BottomMost);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(Location, Left);
            DrawLine(Location, BottomMost);
            BottomMost = null;
            Left = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Cylinder City"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static double[] DrawPMISymbolCylinderCity(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // Draws the parallelism mark at Location and returns Location1, the point (H cos 1,
            // H/2 sin 1), about (0.54 H, 0.42 H), along the turned plane axes. Parallelism gets
            // the original glTransformation and Angle and applies the turn itself.
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            double[] Location1 = new double[3];
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolHeight * Math.Cos(1), (GL3DSymbolHeight / 2) * Math.Sin(1), 0, ref Location1);
            DrawPMISymbolParallelism(Location, Color, glTransformation, Angle);
            glTransformationTmp = null;
            return Location1;
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Parallelism"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolParallelism(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // Two parallel strokes, each H long at 1 radian from the plane's x axis. The first
            // starts at Location. The second starts at Location1, which takes the first stroke's
            // world x end and Location's y and z, so the two are offset along world x.
            double[] Location1 = new double[3];
            double[] temp = new double[3];
            double[] temp2 = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolHeight * Math.Cos(1), GL3DSymbolHeight * Math.Sin(1), 0, ref temp);
            Location1[0] = temp[0];
            Location1[1] = Location[1];
            Location1[2] = Location[2];
            TransFormPointThroPlane(Location1, glTransformationTmp, GL3DSymbolHeight * Math.Cos(1), GL3DSymbolHeight * Math.Sin(1), 0, ref temp2);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(Location, temp);
            DrawLine(Location1, temp2);
            temp = null;
            Location1 = null;
            temp2 = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Vertical Line"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolVerticalLine(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // One upright stroke, H tall, at x = W/2.
            double[] temp = new double[3];
            double[] temp2 = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 2, 0, 0, ref temp);
            TransFormPointThroPlane(temp, glTransformationTmp, 0, GL3DSymbolHeight, 0, ref temp2);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(temp, temp2);
            temp = null;
            temp2 = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// used to transform cordinate system by finding the points based on their offsets given.
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="GlTransformation"></param>
        /// <param name="XoffSet"></param>
        /// <param name="YoffSet"></param>
        /// <param name="ZoffSet"></param>
        /// <param name="TransformedPoint"></param>
        public static void TransFormPointThroPlane(double[] Point, double[] GlTransformation,
                                                        double XoffSet, double YoffSet, double ZoffSet, ref double[] TransformedPoint)
        {
            // Adds local offsets along the three axes of GlTransformation to Point: X along
            // indexes 0/4/8, Y along 1/5/9 and Z along 2/6/10, which are rows 0, 1 and 2 of the 2D
            // form. With an x axis of (0,1,0), X = 0.002 moves (1,2,3) to (1, 2.002, 3). Each
            // output coordinate uses only the same coordinate of Point, so Point and
            // TransformedPoint can be one array.
            double[,] Temp = null;
            ConvertOneDimToTwoDim(GlTransformation, ref Temp);
            TransformedPoint[0] = Point[0] + Temp[0, 0] * XoffSet + Temp[1, 0] * YoffSet + Temp[2, 0] * ZoffSet;
            TransformedPoint[1] = Point[1] + Temp[0, 1] * XoffSet + Temp[1, 1] * YoffSet + Temp[2, 1] * ZoffSet;
            TransformedPoint[2] = Point[2] + Temp[0, 2] * XoffSet + Temp[1, 2] * YoffSet + Temp[2, 2] * ZoffSet;
            Temp = null;
        }

        public static void ApplyAngle4TransformationMatrix(double Angle, double[] TransformationMatrix, ref double[] AngleAppliedTransformation)
        {
            // Turns the first two axes of a Set3DTextTransfMatrix-layout matrix by Angle within
            // their plane. Rows 0 and 1 of the 2D form are those axes, and combining them with
            // RotX as RotX times MatX gives new x = cos·x + sin·y and new y = −sin·x + cos·y. For
            // example, Angle π/2 makes the new x the old y and the new y the old −x. The result is
            // a new array; a null TransformationMatrix does nothing.
            if (TransformationMatrix != null)
            {
                if (AngleAppliedTransformation != null)
                {
                    AngleAppliedTransformation = null;
                }
                double[,] MatX = new double[4, 4];
                double[,] RotX = new double[4, 4];
                double[,] Temp = new double[4, 4];
                RotX[0, 0] = Math.Cos(Angle);
                RotX[0, 1] = Math.Sin(Angle);
                RotX[0, 2] = 0.0;
                RotX[0, 3] = 0;

                RotX[1, 0] = Math.Sin(Angle) * (-1);
                RotX[1, 1] = Math.Cos(Angle);
                RotX[1, 2] = 0.0;
                RotX[1, 3] = 0;

                RotX[2, 0] = 0.0;
                RotX[2, 1] = 0.0;
                RotX[2, 2] = 1;
                RotX[2, 3] = 0.0;

                RotX[3, 0] = 0.0;
                RotX[3, 1] = 0.0;
                RotX[3, 2] = 0.0;
                RotX[3, 3] = 1.0;

                ConvertOneDimToTwoDim(TransformationMatrix, ref MatX);
                DRARINIX.MathUtil.Matrix4X4.Product(RotX, MatX, ref Temp);
                ConvertTwoDimToOneDim(Temp, ref AngleAppliedTransformation);
                MatX = null;
                RotX = null;
                Temp = null;
            }
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Less than or equal to "
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolLessthanOrEqual(double[] Location, float[] ColorData, double[] glTransformation, double Angle)
        {
            // A horizontal stroke W long at the base, and two W-long strokes from a joint at x =
            // 0, y = GL3DSpacing/2 + H/2, at the two fixed angles written below.
            if (Location != null)
            {
                double[] horizontalEnd = new double[3];
                double[] JointPoint = new double[3];
                double[] FirstEnd = new double[3];
                double[] SecondEnd = new double[3];
                double[] glTransformationTmp = new double[glTransformation.Length];
                glTransformationTmp = (double[])glTransformation.Clone();
                if (Angle > 0)
                {
                    ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
                }
                TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth, 0, 0, ref horizontalEnd);
                TransFormPointThroPlane(Location, glTransformationTmp, 0, GL3DSpacing / 2, 0, ref JointPoint);
                TransFormPointThroPlane(JointPoint, glTransformationTmp, 0, GL3DSymbolHeight / 2, 0, ref JointPoint);
                TransFormPointThroPlane(JointPoint, glTransformationTmp,
                                        GL3DSymbolWidth * Math.Cos(0.5235987755982988),
                                        GL3DSymbolWidth * Math.Sin(0.5235987755982988), 0, ref FirstEnd);
                TransFormPointThroPlane(JointPoint, glTransformationTmp,
                                        GL3DSymbolWidth * Math.Cos(5.759586531581287),
                                        GL3DSymbolWidth * Math.Sin(5.759586531581287), 0, ref SecondEnd);
                gl.Color3f(ColorData[0], ColorData[1], ColorData[2]);
                DrawLine(Location, horizontalEnd);
                DrawLine(JointPoint, FirstEnd);
                DrawLine(JointPoint, SecondEnd);
                SecondEnd = null;
                FirstEnd = null;
                JointPoint = null;
                horizontalEnd = null;
                glTransformationTmp = null;
            }
        }

        /// <summary>
        /// This method Draws symbol "+" for PMI Notes.
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolPlus(double[] Location, float[] ColorData, double[] glTransformation, double Angle)
        {
            // A plus drawn with 2 px strokes. The vertical stroke is at x = W/4, from y =
            // GL3DSpacing/4 up H/2. The horizontal stroke runs from x = 0 to W/2 at a quarter of H
            // above that base, so it crosses the vertical at its middle.
            if (Location != null)
            {
                double[] zeroEnd = new double[3];
                double[] Lowest = new double[3];
                double[] TopEnd = new double[3];
                double[] ZeroLowest = new double[3];
                double[] glTransformationTmp = new double[glTransformation.Length];
                glTransformationTmp = (double[])glTransformation.Clone();
                if (Angle > 0)
                {
                    ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
                }
                TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 4, 0, 0, ref ZeroLowest);
                TransFormPointThroPlane(ZeroLowest, glTransformationTmp, 0, GL3DSpacing / 4, 0, ref ZeroLowest);
                TransFormPointThroPlane(ZeroLowest, glTransformationTmp, 0, GL3DSymbolHeight / 2, 0, ref TopEnd);
                TransFormPointThroPlane(ZeroLowest, glTransformationTmp, 0, GL3DSymbolHeight / 4, 0, ref zeroEnd);
                TransFormPointThroPlane(zeroEnd, glTransformationTmp, GL3DSymbolWidth / 4 * -1, 0, 0, ref zeroEnd);
                TransFormPointThroPlane(zeroEnd, glTransformationTmp, GL3DSymbolWidth / 2, 0, 0, ref Lowest);
                gl.Color3f(ColorData[0], ColorData[1], ColorData[2]);
                DrawLine(ZeroLowest, TopEnd,2.0);
                DrawLine(zeroEnd, Lowest,2.0);
                glTransformationTmp = null;
                zeroEnd = null;
                Lowest = null;
                TopEnd = null;
                ZeroLowest = null;
            }
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Minus"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolMinus(double[] Location, float[] ColorData, double[] glTransformation, double Angle)
        {
            // One 2 px stroke from x = W/4 to 3W/4 at Location's height.
            if (Location != null)
            {
                double[] zeroEnd = new double[3];
                double[] Lowest = new double[3];
                double[] glTransformationTmp = new double[glTransformation.Length];
                glTransformationTmp = (double[])glTransformation.Clone();
                if (Angle > 0)
                {
                    ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
                }
                TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 4, 0, 0, ref zeroEnd);
                TransFormPointThroPlane(zeroEnd, glTransformationTmp, GL3DSymbolWidth / 2, 0, 0, ref Lowest);
                gl.Color3f(ColorData[0], ColorData[1], ColorData[2]);
                DrawLine(zeroEnd, Lowest,2.0);
                glTransformationTmp = null;
                zeroEnd = null;
                Lowest = null;
            }
        }

        /// <summary>
        /// This method Draws PMI Tolerance symbol "Plus and Minus"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolPlusOrMinus(double[] Location, float[] ColorData, double[] glTransformation, double Angle)
        {
            // Draws a minus raised by GL3DSpacing/2, then a plus shifted a further W/4 along x.
            // Both shifts are written into Location, so the caller's array ends moved by (W/4,
            // GL3DSpacing/2) in plane units. The inner calls each apply Angle to glTransformation
            // themselves.
            if (Location != null)
            {
                double[] glTransformationTmp = new double[glTransformation.Length];
                glTransformationTmp = (double[])glTransformation.Clone();
                if (Angle > 0)
                {
                    ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
                }
                TransFormPointThroPlane(Location, glTransformationTmp, 0, GL3DSpacing / 2, 0, ref Location);
                DrawPMISymbolMinus(Location, ColorData, glTransformation, Angle);
                TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth / 4, 0, 0, ref Location);
                DrawPMISymbolPlus(Location, ColorData, glTransformation, Angle);
                glTransformationTmp = null;
            }
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "greater than or equal to"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolGreaterthanOrEqual(double[] Location, float[] ColorData, double[] glTransformation, double Angle)
        {
            // Mirror layout of the less-or-equal symbol: a base stroke from 0 to W, a joint above
            // the base's right end at GL3DSpacing/2 + H/2, and two W-long strokes at the two fixed
            // angles below.
            if (Location != null)
            {
                double[] horizontalEnd = new double[3];
                double[] JointPoint = new double[3];
                double[] FirstEnd = new double[3];
                double[] SecondEnd = new double[3];
                double[] glTransformationTmp = new double[glTransformation.Length];
                glTransformationTmp = (double[])glTransformation.Clone();
                if (Angle > 0)
                {
                    ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
                }
                TransFormPointThroPlane(Location, glTransformationTmp, GL3DSymbolWidth, 0, 0, ref horizontalEnd);
                TransFormPointThroPlane(horizontalEnd, glTransformationTmp, 0, GL3DSpacing / 2, 0, ref JointPoint);
                TransFormPointThroPlane(JointPoint, glTransformationTmp, 0, GL3DSymbolHeight / 2, 0, ref JointPoint);
                TransFormPointThroPlane(JointPoint, glTransformationTmp,
                                        GL3DSymbolWidth * Math.Cos(2.6179938779914944),
                                        GL3DSymbolWidth * Math.Sin(2.6179938779914944), 0, ref FirstEnd);
                TransFormPointThroPlane(JointPoint, glTransformationTmp,
                                        GL3DSymbolWidth * Math.Cos(3.665191429188092),
                                        GL3DSymbolWidth * Math.Sin(3.665191429188092), 0, ref SecondEnd);
                gl.Color3f(ColorData[0], ColorData[1], ColorData[2]);
                DrawLine(Location, horizontalEnd);
                DrawLine(JointPoint, FirstEnd);
                DrawLine(JointPoint, SecondEnd);
                SecondEnd = null;
                FirstEnd = null;
                JointPoint = null;
                horizontalEnd = null;
                glTransformationTmp = null;
            }
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Straightness"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolStraightness(double[] Location, float[] Color, double[] glTransformation, double Angle)
        {
            // One stroke W long at half the symbol height.
            double[] TestPoint = new double[3];
            double[] LeftEnd = new double[3];
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            TransFormPointThroPlane(Location, glTransformationTmp, 0, GL3DSymbolHeight / 2, 0, ref TestPoint);
            TransFormPointThroPlane(TestPoint, glTransformationTmp, GL3DSymbolWidth, 0, 0, ref LeftEnd);
            gl.Color3f(Color[0], Color[1], Color[2]);
            DrawLine(TestPoint, LeftEnd);
            LeftEnd = null;
            TestPoint = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// used to convert column matrix to row matrix.
        /// </summary>
        /// <param name="InputMatrix"></param>
        /// <param name="OutPutMatrix"></param>
        public static void ConvertTwoDimToOneDim(double[,] InputMatrix, ref double[] OutPutMatrix)
        {
            // Flattens an n × n array column by column, out[n·j + k] = in[k, j], the inverse of
            // ConvertOneDimToTwoDim, so a 4 × 4 round trip gives back the original flat order. A
            // new array is always allocated; a null input leaves OutPutMatrix as it was.
            if (InputMatrix != null)
            {
                if (OutPutMatrix != null)
                {
                    OutPutMatrix = null;
                }
                double temp = Math.Sqrt((double)(InputMatrix.Length));
                int i = 0;
                OutPutMatrix = new double[(int)(temp * temp)];
                for (int j = 0; j < (int)temp; j++)
                {
                    for (int k = 0; k < (int)temp; k++)
                    {
                        OutPutMatrix[i++] = InputMatrix[k, j];
                    }
                }
            }
        }

        /// <summary>
        /// used to convert a flat square matrix to a two dimensional one
        /// </summary>
        /// <param name="InputMatrix"></param>
        /// <param name="OutPutMatrix"></param>
        public static void ConvertOneDimToTwoDim(double[] InputMatrix, ref double[,] OutPutMatrix)
        {
            // Rebuilds an n × n array from a flat one of length n², reading in order into out[k,
            // j] with j outermost. For 16 entries, row 0 is inputs 0, 4, 8 and 12. A length that
            // is not a perfect square, such as 12, or a null input gives null.
            if (InputMatrix != null)
            {
                double temp = Math.Sqrt((double)(InputMatrix.Length));
                if (((temp - Math.Ceiling(temp)) == 0))
                {
                    OutPutMatrix = new double[(int)temp, (int)temp];
                    int i = 0;
                    for (int j = 0; j < (int)temp; j++)
                    {
                        for (int k = 0; k < (int)temp; k++)
                        {
                            OutPutMatrix[k, j] = InputMatrix[i++];
                        }
                    }
                }
                else
                {
                    OutPutMatrix = null;
                }
            }
            else
            {
                OutPutMatrix = null;
            }
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Circularity"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="Color"></param>
        /// <param name="PointList"></param>
        public static void DrawPMISymbolCircularity(double[] Location, float[] Color, ArrayList PointList)
        {
            // Polyline through PointList's world double[3] points, in Color's RGB; the shape comes
            // entirely from PointList.
            gl.Color3f(Color[0], Color[1], Color[2]);
            gl.Begin(gl.LINE_STRIP);
            if (PointList != null)
            {
                for (int i = 0; i < PointList.Count; i++)
                {
                    double[] c = new double[3];
                    c = (double[])PointList[i];
                    gl.Vertex3d(c[0], c[1], c[2]);
                    c = null;
                }
            }
            gl.End();
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Strip Circularity"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="Color"></param>
        /// <param name="PointList"></param>
        public static void DrawPMISymbolStripCircularity(double[] Location, float[] Color, ArrayList PointList)
        {
            // The same polyline with stippling at factor 1, enabled only for this draw.
            gl.Color3f(Color[0], Color[1], Color[2]);
            gl.Enable(gl.LINE_STIPPLE);
            gl.LineStipple(1, 0x000F);
            gl.Begin(gl.LINE_STRIP);
            if (PointList != null)
            {
                for (int i = 0; i < PointList.Count; i++)
                {
                    double[] c = new double[3];
                    c = (double[])PointList[i];
                    gl.Vertex3d(c[0], c[1], c[2]);
                    c = null;
                }
            }
            gl.End();
            gl.Disable(gl.LINE_STIPPLE);
        }

        /// <summary>
        /// This method Draws PMI Tolerance Symbol "Diameter"
        /// </summary>
        /// <param name="Location"></param>
        /// <param name="glTransformation"></param>
        /// <param name="Color"></param>
        public static void DrawPMISymbolDiameter(double[] Location, float[] Color, double Radius,
                                                 double[] glTransformation, double Angle, ArrayList PointList)
        {
            // A circle from PointList, plus a slash through Location from 5R/3 at 1 radian to 5R/3
            // at 4 radians in the turned plane. The two angles are 3 radians (about 172°) apart,
            // so the ends lie nearly opposite; R = 0.003 puts them 0.005 from the centre.
            double[] glTransformationTmp = new double[glTransformation.Length];
            glTransformationTmp = (double[])glTransformation.Clone();
            if (Angle > 0)
            {
                ApplyAngle4TransformationMatrix(Angle, glTransformation, ref glTransformationTmp);
            }
            DrawPMISymbolCircularity(Location, Color, PointList);
            double ZoffSet = (5 * Radius) / 3;
            double[] One = new double[3];
            TransFormPointThroPlane(Location, glTransformationTmp, ZoffSet * Math.Cos(1), ZoffSet * Math.Sin(1), 0, ref One);
            double[] Two = new double[3];
            TransFormPointThroPlane(Location, glTransformationTmp, ZoffSet * Math.Cos(4), ZoffSet * Math.Sin(4), 0, ref Two);
            DrawLine(Two, One);
            One = null;
            Two = null;
            glTransformationTmp = null;
        }

        /// <summary>
        /// This method Draws Straight Arrow Head both for Geometric draft and PMI Tolerance.
        /// </summary>
        /// <param name="SharpPoint"></param>
        /// <param name="ArrowTopPoint"></param>
        /// <param name="ArrowBottomPoint"></param>
        public static void DrawArrowHead(double[] SharpPoint, double[] ArrowTopPoint, double[] ArrowBottomPoint)
        {
            // Filled triangle in the current colour, with culling suspended and then enabled
            // again.
            gl.Disable(gl.CULL_FACE);
            gl.Begin(gl.TRIANGLES);
            gl.Vertex3d(ArrowTopPoint[0], ArrowTopPoint[1], ArrowTopPoint[2]);
            gl.Vertex3d(ArrowBottomPoint[0], ArrowBottomPoint[1], ArrowBottomPoint[2]);
            gl.Vertex3d(SharpPoint[0], SharpPoint[1], SharpPoint[2]);
            gl.End();
            gl.Enable(gl.CULL_FACE);
        }

        #region


        /// <summary>
        /// Starts compiling, not executing, commands into ListId. Each call must be closed by
        /// EndList before another list is begun.
        /// </summary>
        public static void CreateNewList(uint ListId)
        {
            gl.NewList(ListId, gl.COMPILE);

        }

        public static void EndList()
        {
            gl.EndList();
        }
        public static void CallList(uint ListID)
        {
            gl.CallList(ListID);
        }

        /// <summary>
        /// True when listId names an existing display list.
        /// </summary>
        public static bool IsGLList(uint listId)
        {
            return gl.IsList(listId);
        }

        /// <summary>
        /// Deletes one list if it exists; a second call or an unknown id does nothing.
        /// </summary>
        public static void DeleteGLList(uint listId)
        {
            if (GlUtility.IsGLList(listId))
            {
                gl.DeleteLists(listId, 1);
            }
        }

        /// <summary>
        /// Used for deletion of an object. Before deleting the object this method deletes 
        /// the Uniqueid Generator and frees the generated Id and then deletes the list of objects
        /// </summary>
        /// <param name="list">Opengl List of an object</param>
        /// <param name="range">Range of objects</param>
        public static void DelGLListAndId(uint list, int range = 1)
        {
            // The id goes back to UniqueIDGenerator only for a single list; for a range, only the
            // lists are deleted. Deletion is skipped when the first id is no longer a list.
            if (range == 1)
            {
                UniqueIDGenerator.DeleteUniqueId((int)list);
            }
            //Added to check OpenGL already freed the Lists
            if (!gl.IsList(list)) return;
            gl.DeleteLists(list, range);
        }
        #endregion
        #region Compilation
        /// <summary>
        /// Sets the opengl transformation matrix.
        /// </summary>
        /// <param name="transMatrix"></param>
        public static bool SetGLTransformationMatrix(double[] transMatrix)
        {
            // Pushes the current matrix and multiplies it by transMatrix, which must be
            // column-major as glMultMatrixd expects. Each true return needs one
            // SetGLCurrentMatrix. A null matrix returns false without pushing, so no pop should
            // follow it.
            if (transMatrix == null) return false;
            gl.PushMatrix();
            gl.MultMatrixd(transMatrix);
            return true;
        }

        public static bool SetGLCurrentMatrix()
        {
            // Pops the current matrix stack; always returns true.
            gl.PopMatrix();
            return true;
        }

        public static bool SetTesselationColor(float[] Color)
        {
            // Green ambient material when Color is null; alpha is fixed at 1.
            if (Color == null)
            {
                gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT,
                                new float[] { 0.0f, 1.0f, 0.0f, 1.0f });
            }
            else
            {
                gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT,
                                new float[] { Color[0], Color[1], Color[2], 1.0f });
            }
            return true;
        }

        public static bool DrawFanStrip(List<float> Vertex, List<float> Normal,
                                         List<int> VertexIndices, List<int> NormalIndices)
        {
            // Draws a triangle fan from flat x, y, z float lists, addressed by index × 3. With one
            // normal index per vertex, it sends those normals. Otherwise vertex 0 takes the normal
            // of triangle (0, 1, 2), vertices 1 and 2 keep it, and each later vertex i takes the
            // normal of (0, i−1, i), the triangle it closes. Returns false for null or empty
            // VertexIndices; the computed path needs at least three indices.
            if (VertexIndices != null && VertexIndices.Count > 0
                && NormalIndices != null && NormalIndices.Count == VertexIndices.Count)
            {
                gl.Begin(gl.TRIANGLE_FAN);
                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int vertexIndex = VertexIndices[i] * 3;
                    int normalIndex = NormalIndices[i] * 3;
                    gl.Normal3f(Normal[normalIndex], Normal[normalIndex + 1], Normal[normalIndex + 2]);
                    gl.Vertex3f(Vertex[vertexIndex], Vertex[vertexIndex + 1], Vertex[vertexIndex + 2]);
                }
                gl.End();
                return true;
            }
            else if (VertexIndices != null && VertexIndices.Count > 0)
            {
                gl.Begin(gl.TRIANGLE_FAN);
                int index1 = VertexIndices[0] * 3;
                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int index = VertexIndices[i] * 3;
                    if (i == 0 || i > 2)
                    {
                        int index2;
                        int index3;
                        if (i == 0)
                        {
                            index2 = VertexIndices[1] * 3;
                            index3 = VertexIndices[2] * 3;
                        }
                        else
                        {
                            index2 = VertexIndices[i - 1] * 3;
                            index3 = index;
                        }
                        double[] vect1 = new double[3];
                        // The normal of (v1, v2, v3) is (v2 − v1) × (v3 − v1), normalised. For
                        // example, v1 (0,0,0), v2 (1,0,0) and v3 (0,1,0) give (0,0,1).
                        vect1[0] = (double)Vertex[index2] - Vertex[index1];
                        vect1[1] = (double)Vertex[index2 + 1] - Vertex[index1 + 1];
                        vect1[2] = (double)Vertex[index2 + 2] - Vertex[index1 + 2];
                        double[] vect2 = new double[3];
                        vect2[0] = (double)Vertex[index3] - Vertex[index1];
                        vect2[1] = (double)Vertex[index3 + 1] - Vertex[index1 + 1];
                        vect2[2] = (double)Vertex[index3 + 2] - Vertex[index1 + 2];
                        double[] normal = new double[3];
                        normal = VectorMath.VectorCross(vect1, vect2);
                        normal = VectorMath.VectorNormalise(normal);
                        gl.Normal3d(normal[0], normal[1], normal[2]);
                    }
                    gl.Vertex3f(Vertex[index], Vertex[index + 1], Vertex[index + 2]);
                }
                gl.End();
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is called to draw triangle strip when the matrix that stores the normal is passed
        /// </summary>
        /// <param name="Vertex"></param>
        /// <param name="Normal"></param>
        /// <param name="VertexIndices"></param>
        /// <param name="NormalIndices"></param>
        /// <returns></returns>
        public static bool DrawTriangeStripNew(List<float> Vertex, List<float> Normal,
                                        List<int> VertexIndices, List<int> NormalIndices)
        {
            ///In this method we use Vertex Array-it is faster than OpenGl Immediate Mode.
            if (VertexIndices != null && VertexIndices.Count > 0
                && NormalIndices != null && NormalIndices.Count == VertexIndices.Count)
            {
                // Copies the indexed data into contiguous arrays so vertex i and normal i pair up,
                // then draws them with indices 0 to n−1 in one DrawElements call. Both client
                // arrays are disabled afterwards whatever their earlier state. It needs a normal
                // index per vertex; otherwise it draws nothing and returns false.
                float[] vertexPointer = new float[VertexIndices.Count * 3];
                float[] normalPointer = new float[VertexIndices.Count * 3];
                uint[] indexPointer = new uint[VertexIndices.Count];

                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int vertexIndex = VertexIndices[i] * 3;
                    int normalIndex = NormalIndices[i] * 3;
                    vertexPointer[i * 3] = Vertex[vertexIndex];
                    vertexPointer[i * 3 + 1] = Vertex[vertexIndex + 1];
                    vertexPointer[i * 3 + 2] = Vertex[vertexIndex + 2];
                    normalPointer[i * 3] = Normal[normalIndex];
                    normalPointer[i * 3 + 1] = Normal[normalIndex + 1];
                    normalPointer[i * 3 + 2] = Normal[normalIndex + 2];
                    indexPointer[i] = (uint)i;
                }
                gl.EnableClientState(gl.GL_VERTEX_ARRAY);
                gl.VertexPointer(3, gl.FLOAT, 0, vertexPointer);

                gl.EnableClientState(gl.GL_NORMAL_ARRAY);
                gl.NormalPointer(gl.FLOAT, 0, normalPointer);

                gl.DrawElements(gl.GL_TRIANGLE_STRIP, VertexIndices.Count, gl.GL_UNSIGNED_INT, indexPointer);

                // turn off the arrays
                gl.DisableClientState(gl.GL_VERTEX_ARRAY);
                gl.DisableClientState(gl.GL_NORMAL_ARRAY);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is called to draw triangle strip when the matrix that stores the normal can not be passed
        /// </summary>
        /// <param name="Vertex"></param>
        /// <param name="Normal"></param>
        /// <param name="VertexIndices"></param>
        /// <param name="NormalIndices"></param>
        /// <returns></returns>
        public static bool DrawTriangeStrip(List<float> Vertex, List<float> Normal,
                                        List<int> VertexIndices, List<int> NormalIndices)
        {
            // Immediate-mode strip. With normal indices, glNormal is sent only when the index
            // changes, because the current normal persists from one vertex to the next.
            if (VertexIndices != null && VertexIndices.Count > 0
                && NormalIndices != null && NormalIndices.Count == VertexIndices.Count)
            {
                gl.Begin(gl.TRIANGLE_STRIP);
                int prevNormal = -1;
                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int vertexIndex = VertexIndices[i] * 3;
                    int normalIndex = NormalIndices[i] * 3;
                    if (prevNormal != normalIndex)
                    {
                        gl.Normal3f(Normal[normalIndex], Normal[normalIndex + 1], Normal[normalIndex + 2]);
                        prevNormal = normalIndex;
                    }
                    gl.Vertex3f(Vertex[vertexIndex], Vertex[vertexIndex + 1], Vertex[vertexIndex + 2]);
                }
                gl.End();
                return true;
            }
            else if (VertexIndices != null && VertexIndices.Count > 0)
            {
                gl.Begin(gl.TRIANGLE_STRIP);
                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int index = VertexIndices[i] * 3;
                    // Computed path: vertex 0 gets the normal of (0, 1, 2), and vertices 1 and 2
                    // keep it. Each later vertex i gets the normal of the triangle it completes,
                    // with the order swapped on odd i to follow the strip's alternating winding:
                    // even i uses (i, i−2, i−1), odd i uses (i, i−1, i−2). Needs at least three
                    // indices.
                    if (i == 0 || i > 2)
                    {
                        int index1;
                        int index2;
                        int index3;
                        index1 = index;
                        if (i == 0)
                        {
                            index2 = VertexIndices[1] * 3;
                            index3 = VertexIndices[2] * 3;
                        }
                        else if (i % 2 == 0)
                        {
                            index2 = VertexIndices[i - 2] * 3;
                            index3 = VertexIndices[i - 1] * 3;
                        }
                        else
                        {
                            index2 = VertexIndices[i - 1] * 3;
                            index3 = VertexIndices[i - 2] * 3;
                        }
                        double[] vect1 = new double[3];
                        vect1[0] = (double)Vertex[index2] - Vertex[index1];
                        vect1[1] = (double)Vertex[index2 + 1] - Vertex[index1 + 1];
                        vect1[2] = (double)Vertex[index2 + 2] - Vertex[index1 + 2];
                        double[] vect2 = new double[3];
                        vect2[0] = (double)Vertex[index3] - Vertex[index1];
                        vect2[1] = (double)Vertex[index3 + 1] - Vertex[index1 + 1];
                        vect2[2] = (double)Vertex[index3 + 2] - Vertex[index1 + 2];
                        double[] normal = new double[3];
                        normal = VectorMath.VectorCross(vect1, vect2);
                        normal = VectorMath.VectorNormalise(normal);
                        gl.Normal3d(normal[0], normal[1], normal[2]);
                    }
                    gl.Vertex3f(Vertex[index], Vertex[index + 1], Vertex[index + 2]);
                }
                gl.End();
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method will check for where given matrix has Normal and Vertex and render accordingly.
        /// </summary>
        /// <param name="Vertex"></param>
        /// <param name="Normal"></param>
        /// <param name="VertexIndices"></param>
        /// <param name="NormalIndices"></param>
        /// <returns></returns>
        public static bool DrawPolyStrip(List<float> Vertex, List<float> Normal,
                                        List<int> VertexIndices, List<int> NormalIndices
                                      )
        {
            if (VertexIndices != null && VertexIndices.Count > 0
                && NormalIndices != null && NormalIndices.Count == VertexIndices.Count)
            {
                // Quad strip with the same normal de-duplication as DrawTriangeStrip.
                gl.Begin(gl.QUAD_STRIP);
                int prevNormal = -1;
                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int vertexIndex = VertexIndices[i] * 3;
                    int normalIndex = NormalIndices[i] * 3;
                    if (prevNormal != normalIndex)
                    {
                        gl.Normal3f(Normal[normalIndex], Normal[normalIndex + 1], Normal[normalIndex + 2]);
                        prevNormal = normalIndex;
                    }
                    gl.Vertex3f(Vertex[vertexIndex], Vertex[vertexIndex + 1], Vertex[vertexIndex + 2]);
                }
                gl.End();
                return true;
            }
            else if (VertexIndices != null && VertexIndices.Count > 0)
            {
                gl.Begin(gl.QUAD_STRIP);
                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int index = VertexIndices[i] * 3;
                    // Computed path: the normal at vertex 0 comes from (0, 1, 2), and from vertex
                    // 4 on (i / 2 ≥ 2 in integer division) from (i, i−2, i−1). Vertices 1 to 3
                    // keep the first normal.
                    if (i == 0 || (i / 2) >= 2)
                    {
                        int index1;
                        int index2;
                        int index3;
                        index1 = index;
                        if (i == 0)
                        {
                            index2 = VertexIndices[1] * 3;
                            index3 = VertexIndices[2] * 3;
                        }
                        else
                        {
                            index2 = VertexIndices[i - 2] * 3;
                            index3 = VertexIndices[i - 1] * 3;
                        }
                        double[] vect1 = new double[3];
                        vect1[0] = (double)Vertex[index2] - Vertex[index1];
                        vect1[1] = (double)Vertex[index2 + 1] - Vertex[index1 + 1];
                        vect1[2] = (double)Vertex[index2 + 2] - Vertex[index1 + 2];
                        double[] vect2 = new double[3];
                        vect2[0] = (double)Vertex[index3] - Vertex[index1];
                        vect2[1] = (double)Vertex[index3 + 1] - Vertex[index1 + 1];
                        vect2[2] = (double)Vertex[index3 + 2] - Vertex[index1 + 2];
                        double[] normal = new double[3];
                        normal = VectorMath.VectorCross(vect1, vect2);
                        normal = VectorMath.VectorNormalise(normal);
                        gl.Normal3d(normal[0], normal[1], normal[2]);
                    }
                    gl.Vertex3f(Vertex[index], Vertex[index + 1], Vertex[index + 2]);
                }
                gl.End();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws a line strip through the indexed vertices.
        /// </summary>
        /// <param name="Vertex"></param>
        /// <param name="VertexIndices"></param>
        /// <returns></returns>
        public static bool DrawLineStrip(List<float> Vertex, List<int> VertexIndices)
        {
            // Line strip through indexed vertices of a flat x, y, z list. An empty index list
            // draws an empty strip and still returns true.
            if (Vertex != null && VertexIndices != null)
            {
                gl.Begin(gl.LINE_STRIP);
                for (int i = 0; i < VertexIndices.Count; i++)
                {
                    int vertexIndex = VertexIndices[i] * 3;
                    gl.Vertex3f(Vertex[vertexIndex], Vertex[vertexIndex + 1], Vertex[vertexIndex + 2]);
                }
                gl.End();
                return true;
            }
            return false;
        }
        public static bool DrawLineStrip(List<float> VerticesPoint)
        {
            // Reads three floats per vertex, so the count needs to be a multiple of 3.
            if (VerticesPoint != null && VerticesPoint.Count > 0)
            {
                int length = VerticesPoint.Count;
                gl.Begin(gl.LINE_STRIP);
                for (int i = 0; i < length; i = i + 3)
                {
                    gl.Vertex3f(VerticesPoint[i], VerticesPoint[i + 1], VerticesPoint[i + 2]);
                }
                gl.End();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the Strips color
        /// </summary>
        /// <param name="Red"></param>
        /// <param name="Green"></param>
        /// <param name="Blue"></param>
        /// <returns></returns>
        public static bool SetStripColor(float Red, float Green, float Blue)
        {
            // Ambient material on both faces with alpha 1; it shows only while lighting is on.
            gl.Materialfv(gl.FRONT_AND_BACK, gl.AMBIENT,
                           new float[] { Red, Green, Blue, 1.0f });
            return true;
        }

        public static bool SetStripColor(double Red, double Green, double Blue)
        {
            return GlUtility.SetStripColor((float)Red, (float)Green, (float)Blue);
        }

        /// <summary>
        /// Used for Picking n Selection Begin
        /// </summary>
        /// <param name="NameTag"></param>
        public static void GlPushName(uint NameTag)
        {
            // Pushes a name for selection-mode picking; each push needs a GlPopName.
            gl.PushName(NameTag);
        }

        public static void GlPopName()
        {
            gl.PopName();
        }

        #endregion
        #endregion

        #region GL Render
        /// <summary>
        /// Used to set the render properties and render a item which has wire frame properties
        /// </summary>
        /// <param name="GlFaceList"></param>
        /// <param name="WireFrameColor"></param>
        public static void RenderWireFrameMode(uint GlFaceList, float[] WireFrameColor)
        {
            // Draws the face list as unlit outlines 1.4 px wide with culling off, so back edges
            // show too. Afterwards it sets fill mode, back-face culling, a 1.0 width and lighting
            // as fixed values, not the earlier state.
            LightsOFF();
            gl.Disable(gl.CULL_FACE);
            gl.Color3f(WireFrameColor[0], WireFrameColor[1], WireFrameColor[2]);
            gl.PolygonMode(gl.FRONT_AND_BACK, gl.LINE);
            gl.LineWidth(1.4f);
            gl.CallList(GlFaceList);
            gl.PolygonMode(gl.FRONT_AND_BACK, gl.FILL);
            gl.CullFace(gl.BACK);
            gl.Enable(gl.CULL_FACE);
            gl.LineWidth(1.0f);
            LightsON();
        }

        /// <summary>
        /// Used to set render properties required to display screen in Hidden line remove mode
        /// </summary>
        /// <param name="GlFaceList"></param>
        /// <param name="GlEdgeList"></param>
        public static void RenderHiddenLineRemoveMode(uint GlFaceList, uint GlEdgeList)
        {
            // Hidden-line display: the face list is drawn with colour writes off, so it only fills
            // depth, then the edges are drawn in black 1.4 px lines against it with the GREATER
            // comparison this class uses for the model (see BlendOFF). When the edge list does not
            // exist, the face list is drawn again in line polygon mode instead. The depth function
            // stays GREATER and the width is set to 1.0 on exit.
            bool fill = true;
            uint list = GlEdgeList;
            if (!gl.IsList(GlEdgeList))
            {
                fill = false;
                list = GlFaceList;
            }
            // Colour writes are masked, so the faces leave only depth values, not pixels.
            gl.ColorMask(false, false, false, false);
            gl.CallList(GlFaceList);
            gl.ColorMask(true, true, true, true);
            LightsOFF();
            gl.CullFace(gl.BACK);
            if (!fill)
            {
                gl.PolygonMode(gl.FRONT_AND_BACK, gl.LINE);
            }
            gl.DepthFunc(gl.GREATER);
            gl.Color3f(0.0f, 0.0f, 0.0f);
            gl.LineWidth(1.4f);
            gl.CallList(list);
            if (!fill)
            {
                gl.PolygonMode(gl.FRONT_AND_BACK, gl.FILL);
            }
            gl.LineWidth(1.0f);
            LightsON();

        }

        /// <summary>
        /// Used to set render properties required to display screen in Hidden line with gray mode
        /// </summary>
        /// <param name="GlFaceList"></param>
        /// <param name="GlEdgeList"></param>
        public static void RenderHiddenLineWithGrayMode(uint GlFaceList, uint GlEdgeList)
        {
            // First draws every edge, or the face list as lines when no edge list exists, in light
            // grey, or stippled dark grey when NeedCADBackGroundColor is set, with line polygon
            // offset on. It then clears the depth buffer and lets RenderHiddenLineRemoveMode draw
            // the visible edges in black over the grey. The polygon offset is left at (−1, −1).
            bool fill = true;
            uint list = GlEdgeList;
            if (!gl.IsList(GlEdgeList))
            {
                list = GlFaceList;
                fill = false;
            }

            gl.Enable(gl.POLYGON_OFFSET_LINE);
            if (!fill)
            {
                gl.PolygonMode(gl.FRONT_AND_BACK, gl.LINE);
            }
            GlUtility.LightsOFF();
            // Polygon offset affects line-mode polygons only while POLYGON_OFFSET_LINE is enabled.
            // It applies to the face list drawn in line mode, not to true line primitives.
            gl.PolygonOffset(-2.0f, -2.0f);

            if (GeneralSettings.CommonSettings.NeedCADBackGroundColor == true)
            {
                gl.LineStipple(1, 0x9249);
                gl.Enable(gl.LINE_STIPPLE);
                gl.LineWidth(0.3f);
                gl.Color3f(0.2f, 0.2f, 0.2f);
            }
            else
            {
                gl.Color3f(0.7f, 0.7f, 0.7f);
            }
            gl.CallList(list);
            if (!fill)
            {
                gl.PolygonMode(gl.FRONT_AND_BACK, gl.FILL);
            }
            GlUtility.LightsON();
            if (GeneralSettings.CommonSettings.NeedCADBackGroundColor == true)
            {
                gl.Disable(gl.LINE_STIPPLE);
            }
            gl.Disable(gl.POLYGON_OFFSET_LINE);
            gl.PolygonOffset(-1.0f, -1.0f);
            // Clearing depth discards everything the grey pass and earlier drawing wrote, so the
            // black pass rebuilds face depth from scratch.
            gl.Clear(gl.DEPTH_BUFFER_BIT);
            RenderHiddenLineRemoveMode(GlFaceList, GlEdgeList);
        }

        /// <summary>
        /// Used to set render properties required to display screen 
        /// which should remove the Silhouette edges are should not display.
        /// </summary>
        /// <param name="GlFaceList"></param>
        /// <param name="GlSilHouteEdgeList"></param>
        public static void RenderSillohuteEdge(uint GlFaceList, uint GlSilHouteEdgeList)
        {
            if (!gl.IsList(GlSilHouteEdgeList))
                return;
            gl.ColorMask(false, false, false, false);
            gl.CallList(GlFaceList);
            gl.ColorMask(true, true, true, true);
            LightsOFF();

            gl.CullFace(gl.BACK);
            gl.DepthFunc(gl.GREATER);
            gl.Color3f(0.0f, 0.0f, 0.0f);
            gl.LineWidth(1.4f);
            gl.CallList(GlSilHouteEdgeList);
            gl.LineWidth(1.0f);
            LightsON();
        }

        /// <summary>
        /// Used to set render properties required to display screen in Hidden line with gray mode
        /// </summary>
        /// <param name="GlFaceList"></param>
        /// <param name="GlSilHouteEdgeList"></param>
        public static void RenderSillohuteEdgeHiddenGrayMode(uint GlFaceList, uint GlSilHouteEdgeList)
        {
            if (!gl.IsList(GlSilHouteEdgeList)) return;
            gl.ColorMask(false, false, false, false);
            gl.CallList(GlFaceList);
            gl.ColorMask(true, true, true, true);
            LightsOFF();
            gl.DepthFunc(gl.GREATER);
            gl.Color3f(0.0f, 0.0f, 0.0f);
            gl.LineWidth(1.4f);
            gl.CallList(GlSilHouteEdgeList);
            gl.LineWidth(1.0f);
            gl.DepthFunc(gl.LESS);
            if (GeneralSettings.CommonSettings.NeedCADBackGroundColor == true)
            {
                gl.LineStipple(1, 0x9249);
                gl.Enable(gl.LINE_STIPPLE);
                gl.LineWidth(0.3f);
                gl.Color3f(0.2f, 0.2f, 0.2f);
            }
            else
            {
                gl.Color3f(0.7f, 0.7f, 0.7f);
            }
            gl.CallList(GlSilHouteEdgeList);
            gl.LineWidth(1.0f);
            if (GeneralSettings.CommonSettings.NeedCADBackGroundColor == true)
            {
                gl.Disable(gl.LINE_STIPPLE);
            }
            LightsON();
        }
        #endregion

        #region Text and Picking

        public static void Set3DTextStyle(int currentDC, Font RequiredFont)
        {
            if (RequiredFont == null)
            {
                RequiredFont = new Font("Courier New", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter);
            }
            m_glypFloat = new wgl.GLYPHMETRICSFLOAT[256];
            Windows.SelectObject(currentDC, RequiredFont.ToHfont());
            wgl.UseFontOutlines((IntPtr)currentDC, 0, 255, m_3DListBase, 0.0f, 0.0f, 1, m_glypFloat);
        }

        public static void Set2DTextStyle(int currentDC, Font RequiredFont)
        {
            if (RequiredFont == null)
            {
                RequiredFont = new Font("Arial", 10.0f, FontStyle.Regular);
            }
            Windows.SelectObject(currentDC, RequiredFont.ToHfont());
            wgl.UseFontBitmaps((IntPtr)currentDC, 0, 255, m_2DListBase);
        }

        /// <summary>
        /// Used to set the scaling factor to display text
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public static void SetTextScale(float x, float y, float z)
        {
            gl.Scalef(x, y, z);
        }

        /// <summary>
        /// used to display text in 3d world, and now it is only for use of annotation.
        /// </summary>
        /// <param name="StringLoc"></param>
        /// <param name="Text"></param>
        public static double Display3DString(double[] StringLoc, string Text)
        {
            gl.ListBase(m_3DListBase);
            gl.Disable(gl.CULL_FACE);
            double actWidth = GlStringLength(Text);
            gl.CallLists(Text.Length, gl.UNSIGNED_BYTE, Text);
            gl.Enable(gl.CULL_FACE);
            return actWidth;
        }

        /// <summary>
        /// this method returns the Actual IncX for the given string excluding any extra spacing.
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static double GlStringLength(string Text)
        {
            double strLen = 0;
            if (Text != null)
            {
                for (int i = 0; i < Text.Length; i++)
                {
                    if ((int)Text[i] <= 255)
                    {
                        strLen = strLen + (m_glypFloat[(int)Text[i]].gmfCellIncX * GL3DTextHeight * 2);
                    }
                }
            }
            return strLen;
        }

        public static double GlStringWidth(string Text)
        {
            double strLen = 0;
            if (Text != null)
            {
                for (int i = 0; i < Text.Length; i++)
                {
                    if ((int)Text[i] <= 255 && (m_glypFloat[(int)Text[i]].gmfCellIncX * GL3DTextHeight * 2) > strLen)
                    {
                        strLen = (m_glypFloat[(int)Text[i]].gmfCellIncX * GL3DTextHeight * 2);
                    }
                }
            }
            return strLen;
        }

        public static void SetSolidFaceProperty()
        {
            gl.FrontFace(gl.CCW);
            gl.CullFace(gl.BACK);
            gl.Enable(gl.CULL_FACE);
            gl.Disable(gl.NORMALIZE);
        }

        public static void DrawPolyLineData(ArrayList pointList, float[] color)
        {
            if (color != null)
            {
                gl.Color4f(color[0], color[1], color[2], color[3]);
            }
            gl.Begin(gl.LINE_STRIP);
            for (int i = 0; i < pointList.Count; i++)
            {
                double[] point = (double[])pointList[i];
                gl.Vertex3dv(point);
                point = null;
            }
            gl.End();
        }

        public static void Setup2DText(int currentDC)
        {
            Set2DTextStyle(currentDC, new Font("Arial", 10.0f, FontStyle.Regular));
        }

        public static void Setup3DText(int currentDC)
        {
            Set3DTextStyle(currentDC, new Font("Courier New", 3.5f, FontStyle.Bold, GraphicsUnit.Millimeter));
        }

        /// <summary>
        /// Sets the 3D text and symbol sizes from the given width
        /// </summary>
        /// <param name="Width"></param>
        public static void SetGlTextSize(double Width)
        {
            if (Width <= 0 || Width < 1e-9)
            {
                Width = 0.003;
            }
            GL3DTextHeight = Width;
            GL3DTextWidth = Width;
            GL3DSymbolHeight = GL3DTextWidth;
            GL3DSymbolWidth = GL3DTextWidth;
            GL3DSpacing = GL3DTextWidth / 2;
        }

        /// <summary>
        /// This method Computes the required transformation
        /// </summary>
        /// <param name="ScreenX"></param>
        /// <param name="ScreenY"></param>
        /// <param name="Gl3dPosition"></param>
        public static void GetGl3dPickPosition(int ScreenX, int ScreenY, double[] ViewPortTrans, ref double[] Gl3dPosition)
        {
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];

            int[] oDepthFunc = new int[1];
            gl.GetIntegerv(gl.DEPTH_FUNC, oDepthFunc);

            gl.Enable(gl.DEPTH_TEST);
            gl.DepthFunc(gl.GREATER);

            gl.MatrixMode(gl.MODELVIEW);
            gl.PushMatrix();
            if (ViewPortTrans != null)
            {
                gl.Translated(-ViewPortTrans[0], -ViewPortTrans[1], -ViewPortTrans[2]);
            }

            gl.GetDoublev(gl.MODELVIEW_MATRIX, Modelmat);
            gl.GetDoublev(gl.PROJECTION_MATRIX, Projmat);
            gl.GetIntegerv(gl.VIEWPORT, viewport);

            // window pos comes in as top left
            // glReadPixels start from bottom left
            gl.ReadBuffer(gl.FRONT);
            gl.DepthRange(0.0, 1.0);
            float[] depths = new float[4];
            int y = viewport[3] - ScreenY;

            gl.ReadPixels_1(ScreenX, y, 1, 1, gl.GL_DEPTH_COMPONENT, gl.GL_FLOAT, depths);
            float depthMin = depths[0];
            //Gets the depth
            if (depthMin > depths[1])
                depthMin = depths[1];
            if (depthMin == 0)
            {
                gl.ReadBuffer(gl.BACK);
                gl.ReadPixels_1(ScreenX, y, 2, 2, gl.GL_DEPTH_COMPONENT, gl.GL_FLOAT, depths);
            }
            depthMin = depths[0];
            glu.UnProject(ScreenX, y, depthMin, Modelmat,
                          Projmat, viewport,
                          out Gl3dPosition[0],
                          out Gl3dPosition[1], out Gl3dPosition[2]);
            Modelmat = null;
            Projmat = null;
            viewport = null;
            gl.PopMatrix();
            gl.DepthFunc(oDepthFunc[0]);

        }

        public static void GetGl3dPickPosition(int ScreenX, int ScreenY, float Depth, double[] ViewPortTrans, ref double[] Gl3dPosition)
        {
            double[] Modelmat = new double[16];
            double[] Projmat = new double[16];
            int[] viewport = new int[4];
            int[] oDepthFunc = new int[1];
            gl.GetIntegerv(gl.DEPTH_FUNC, oDepthFunc);

            gl.MatrixMode(gl.MODELVIEW);
            gl.PushMatrix();
            if (ViewPortTrans != null)
            {
                gl.Translated(-ViewPortTrans[0], -ViewPortTrans[1], -ViewPortTrans[2]);
            }

            gl.GetDoublev(gl.MODELVIEW_MATRIX, Modelmat);
            gl.GetDoublev(gl.PROJECTION_MATRIX, Projmat);
            gl.GetIntegerv(gl.VIEWPORT, viewport);


            glu.UnProject(ScreenX, ScreenY, Depth, Modelmat,
                          Projmat, viewport,
                          out Gl3dPosition[0],
                          out Gl3dPosition[1], out Gl3dPosition[2]);
            Modelmat = null;
            Projmat = null;
            viewport = null;
            gl.PopMatrix();
            gl.DepthFunc(oDepthFunc[0]);

        }

        #region PMI Draw Utilities

        /// <summary>
        /// used to apply the L shaped Leader
        /// </summary>
        /// <param name="LeaderLocation"></param>
        /// <param name="dTxtHeight"></param>
        /// <param name="TextToDispaly"></param>
        /// <param name="LeaderReference"></param>
        /// <param name="IsWithPoint"></param>
        public static bool Draw3DAnnotationTextBoxWithLeader(double[] LeaderLocation, double dTxtHeight,
                                                            string TextToDispaly, double[] LeaderReference,
                                                            bool IsWithPoint)
        {
            if (!m_bSettings) return m_bSettings;
            double[] glScreenStart = new double[3];
            glScreenStart[0] = LeaderReference[0];
            glScreenStart[1] = LeaderReference[1];
            glScreenStart[2] = LeaderReference[2];
            double[] ScreenTextLocation = new double[3];
            double[] glScreenStart1 = new double[3];
            double[] glTransformation = new double[16];
            double[] gl3dPoint3 = new double[3];
            double[] gl3dPoint4 = new double[3];
            Vector.FindEndPoint(LeaderLocation, GL3DTextHeight * 5, glScreenStart, gl3dPoint3);
            gl3dPoint4[0] = gl3dPoint3[0] + GL3DTextHeight * 5;
            gl3dPoint4[1] = gl3dPoint3[1];
            gl3dPoint4[2] = gl3dPoint3[2];
            Vector.FindUnitVector(gl3dPoint3, gl3dPoint4, glScreenStart);
            Vector.Normalize(ref glScreenStart);
            Vector.FindUnitVector(LeaderLocation, gl3dPoint4, glScreenStart1);
            double[] yaxis = Vector.Cross(glScreenStart, glScreenStart1);
            Vector.Normalize(ref yaxis);
            glScreenStart1 = Vector.Cross(yaxis, glScreenStart);
            Vector.Normalize(ref glScreenStart1);
            glTransformation[0] = glScreenStart[0];
            glTransformation[4] = glScreenStart[1];
            glTransformation[8] = glScreenStart[2];
            glTransformation[1] = glScreenStart1[0];
            glTransformation[5] = glScreenStart1[1];
            glTransformation[9] = glScreenStart1[2];
            glTransformation[2] = yaxis[0];
            glTransformation[6] = yaxis[1];
            glTransformation[10] = yaxis[2];
            glTransformation[3] = LeaderLocation[0];
            glTransformation[7] = LeaderLocation[1];
            glTransformation[11] = LeaderLocation[2];
            glTransformation[12] = glTransformation[13] = glTransformation[14] = 0.0f;
            glTransformation[15] = 1.0f;
            double[] linewidth = new double[1];
            gl.GetDoublev(gl.LINE_WIDTH, linewidth);
            gl.LineWidth(1.5f);
            Draw3DLeader(LeaderLocation, dTxtHeight, glTransformation, ScreenTextLocation, LeaderReference, IsWithPoint);
            gl.LineWidth((float)linewidth[0]);
            linewidth = null;
            if (dTxtHeight > 0)
            {
                SetGlTextSize(dTxtHeight);
            }
            glScreenStart1[0] = -1 * glScreenStart1[0];
            glScreenStart1[1] = -1 * glScreenStart1[1];
            glScreenStart1[2] = -1 * glScreenStart1[2];
            Vector.FindEndPoint(ScreenTextLocation, dTxtHeight / 2, glScreenStart1, ScreenTextLocation);
            GlUtility.Draw3DAnnotationNotes(ScreenTextLocation, new float[4] { 0.0f, 0.0f, 0.0f, 1.0f }, TextToDispaly, glTransformation, glScreenStart);
            SetGlTextSize(dTxtHeight);
            ScreenTextLocation = null;
            glTransformation = null;
            glScreenStart = null;
            glScreenStart1 = null;
            yaxis = null;
            glTransformation = null;
            gl3dPoint3 = null;
            gl3dPoint4 = null;
            return true;
        }
        /// <summary>        
        /// Used to apply an specific L shaped Leader in space from the First Leader Location.
        /// </summary>
        /// <param name="LeaderLocation"></param>
        /// <param name="glTransformation"></param>
        /// <param name="GlTextHeight"></param>
        /// <param name="LeaderEndPoint"></param>
        /// <param name="LeaderReference"></param>
        /// <param name="IsWithPoint"></param>
        public static bool Draw3DLeader(double[] LeaderLocation, double GlTextHeight, double[] glTransformation,
                                        double[] LeaderEndPoint, double[] LeaderReference, bool IsWithPoint)
        {
            if (!m_bSettings) return m_bSettings;
            double[] zdir = new double[3];
            zdir[0] = glTransformation[0];
            zdir[1] = glTransformation[4];
            zdir[2] = glTransformation[8];
            double[] Point = new double[3];
            Vector.FindEndPoint(LeaderLocation, GlTextHeight * 3.5, LeaderReference, Point);
            LeaderEndPoint[0] = Point[0] + GlTextHeight * 5;
            LeaderEndPoint[1] = Point[1];
            LeaderEndPoint[2] = Point[2];
            Draw3DLine(LeaderLocation, 1, Point, 0, glTransformation, new float[4] { 1.0f, 0.0f, 0.0f, 1.0f });
            Draw3DLine(Point, 0, LeaderEndPoint, 0, glTransformation, new float[4] { 1.0f, 0.0f, 0.0f, 1.0f });
            if (IsWithPoint == true)
            {
                GlUtility.DrawPoint(LeaderLocation);
            }
            Point = null;
            zdir = null;
            return true;
        }
        #endregion

        #endregion
        #region Variables
        private static int m_ArrowLength = 18;
        private static int m_ArrowWidth = 6;
        private static bool m_bSettings = false;
        private static int m_2DListBase = 0;
        private static int m_3DListBase = 0;
        private static float m_GLInitialLineWidth = 1.0f;
        private static float m_GLInitialPointSize = 1.0f;
        private static double[] mXDir = { 1.0, 0.0, 0.0 };
        private static double[] mYDir = { 0.0, 1.0, 0.0 };
        private static double[] mZDir = { 0.0, 0.0, 1.0 };
        public enum PICK_POSITION
        {
            NONE,
            APPROX,
            EXACT,
            // The pick modes the display control and the features set.
            ABSOLUTE,
            BLOCK_ON_FACE_3D,
            BODY,
            DRARINIX_POINT_ON_CURVE,
            ENSUITE_PICK_MOUSE_POINT,
            FACE,
            HIGHLIGHTING_COMPONENT_POINT_ENABLE,
            ON_3D,
            ON_GEOMETRY,
            ORIGINAL_POSITION,
            PICK_ALL_POINTS,
            PICK_BOTH,
            PICK_ENT,
            PICK_FREE,
            PICK_MIDDLE,
            PICK_POINT_MULTI,
            PICK_REAL,
            P_FIRST
        }
        #endregion
    }
}
