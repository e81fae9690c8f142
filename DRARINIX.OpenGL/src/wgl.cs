using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using TK = global::OpenTK.Graphics.OpenGL;

namespace DRARINIX.OpenGL
{
    /// <summary>
    /// The WGL font calls: one display list per character code, drawing the glyph of the font
    /// selected into the device context (Windows.SelectObject) and then moving on by its advance,
    /// as wglUseFontOutlines and wglUseFontBitmaps build them. The glyphs are System.Drawing's
    /// (GraphicsPath.AddString); codes are Latin-1 characters, as gl.CallLists takes a string's
    /// characters as bytes.
    /// </summary>
    public static class wgl
    {
        public const int WGL_FONT_LINES = 0;
        public const int WGL_FONT_POLYGONS = 1;

        [StructLayout(LayoutKind.Sequential)]
        public struct POINTFLOAT
        {
            public float x;
            public float y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct GLYPHMETRICSFLOAT
        {
            public float gmfBlackBoxX;
            public float gmfBlackBoxY;
            public POINTFLOAT gmfptGlyphOrigin;
            public float gmfCellIncX;
            public float gmfCellIncY;
        }

        /// <summary>
        /// Lists listBase + i for the codes first + i: the glyph's outline, in the font's em (1 unit
        /// high), in the plane z = 0 with its origin on the baseline, filled (WGL_FONT_POLYGONS,
        /// facing +z) or as line loops (WGL_FONT_LINES), then a move by its advance. Outlines
        /// deviate from the curves by at most deviation, by one design unit when it is 0;
        /// extrusion is not done (the callers' is 0). Fails when no font is selected into dc.
        /// </summary>
        public static bool UseFontOutlines(IntPtr dc, int first, int count, int listBase, float deviation, float extrusion, int format, GLYPHMETRICSFLOAT[] metrics)
        {
            Font font = Windows.SelectedFont(dc);
            if (font == null)
            {
                return false;
            }
            // The glyphs are taken at the size of the font's design units, then scaled to the em.
            float em = font.FontFamily.GetEmHeight(font.Style);
            float flatness = deviation > 0 ? deviation * em : 1.0f;
            using (Glyphs glyphs = new Glyphs(font, em))
            {
                for (int i = 0; i < count; i++)
                {
                    float advance;
                    RectangleF box;
                    List<PointF[]> contours = glyphs.Outline((char)(first + i), flatness, out advance, out box);
                    gl.NewList(listBase + i, gl.COMPILE);
                    if (format == WGL_FONT_LINES)
                    {
                        foreach (PointF[] contour in contours)
                        {
                            gl.Begin(gl.LINE_LOOP);
                            foreach (PointF point in contour)
                            {
                                gl.Vertex2f(point.X / em, point.Y / em);
                            }
                            gl.End();
                        }
                    }
                    else
                    {
                        gl.Normal3f(0, 0, 1);
                        glu.TessellateContours(contours, 1.0 / em);
                    }
                    gl.Translatef(advance / em, 0, 0);
                    gl.EndList();
                    if (metrics != null && i < metrics.Length)
                    {
                        metrics[i].gmfBlackBoxX = box.Width / em;
                        metrics[i].gmfBlackBoxY = box.Height / em;
                        metrics[i].gmfptGlyphOrigin.x = box.Left / em;
                        metrics[i].gmfptGlyphOrigin.y = box.Bottom / em;
                        metrics[i].gmfCellIncX = advance / em;
                        metrics[i].gmfCellIncY = 0;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lists listBase + i for the codes first + i: the glyph as a bitmap at the font's size in
        /// pixels of the 96 dpi screen, its origin on the baseline at the raster position, which it
        /// moves on by its advance. Fails when no font is selected into dc.
        /// </summary>
        public static bool UseFontBitmaps(IntPtr dc, int first, int count, int listBase)
        {
            Font font = Windows.SelectedFont(dc);
            if (font == null)
            {
                return false;
            }
            // The rows of a glyph are packed to bytes; GL unpacks them when the list is compiled.
            int alignment = TK.GL.GetInteger(TK.GetPName.UnpackAlignment);
            TK.GL.PixelStore(TK.PixelStoreParameter.UnpackAlignment, 1);
            using (Glyphs glyphs = new Glyphs(font, font.SizeInPoints * 96.0f / 72.0f))
            {
                for (int i = 0; i < count; i++)
                {
                    float advance;
                    RectangleF box;
                    List<PointF[]> contours = glyphs.Outline((char)(first + i), 0.25f, out advance, out box);
                    int left = (int)Math.Floor(box.Left);
                    int bottom = (int)Math.Floor(box.Top);
                    int width = contours.Count == 0 ? 0 : (int)Math.Ceiling(box.Right) - left;
                    int height = contours.Count == 0 ? 0 : (int)Math.Ceiling(box.Bottom) - bottom;
                    gl.NewList(listBase + i, gl.COMPILE);
                    TK.GL.Bitmap(width, height, -left, -bottom, (float)Math.Round(advance), 0, GlyphBits(contours, left, bottom, width, height));
                    gl.EndList();
                }
            }
            TK.GL.PixelStore(TK.PixelStoreParameter.UnpackAlignment, alignment);
            return true;
        }

        /// <summary>The filled contours as GL bitmap rows: from the bottom row up, one bit a pixel, the leftmost the highest.</summary>
        private static byte[] GlyphBits(List<PointF[]> contours, int left, int bottom, int width, int height)
        {
            int rowBytes = (width + 7) / 8;
            byte[] bits = new byte[Math.Max(1, rowBytes * height)];
            if (width == 0 || height == 0)
            {
                return bits;
            }
            using (Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (Graphics graphics = Graphics.FromImage(image))
            using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
            {
                foreach (PointF[] contour in contours)
                {
                    path.AddPolygon(contour);
                }
                // Image row 0 is the glyph's bottom row: the rows come out bottom up, as GL takes them.
                graphics.TranslateTransform(-left, -bottom);
                graphics.FillPath(Brushes.Black, path);
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        if (image.GetPixel(x, y).A >= 128)
                        {
                            bits[y * rowBytes + x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                }
            }
            return bits;
        }

        /// <summary>
        /// A font's glyphs at a size (its em in the path's units): each glyph's closed contours,
        /// flattened to points with y up and the origin on the baseline, and its advance.
        /// </summary>
        private sealed class Glyphs : IDisposable
        {
            private readonly FontFamily m_Family;
            private readonly FontStyle m_Style;
            private readonly float m_Size;
            private readonly float m_Baseline;
            private readonly StringFormat m_Format;
            private readonly Font m_SizedFont;
            private readonly Bitmap m_MeasureImage;
            private readonly Graphics m_Measure;

            public Glyphs(Font font, float size)
            {
                m_Family = font.FontFamily;
                m_Style = font.Style;
                m_Size = size;
                m_Format = (StringFormat)StringFormat.GenericTypographic.Clone();
                m_Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                m_SizedFont = new Font(m_Family, size, m_Style, GraphicsUnit.Pixel);
                m_MeasureImage = new Bitmap(1, 1);
                m_Measure = Graphics.FromImage(m_MeasureImage);
                // The path's baseline: the foot of "H", which stands on it (the text layout may place
                // it elsewhere than the family's cell ascent says), else the cell ascent.
                using (GraphicsPath letter = new GraphicsPath())
                {
                    letter.AddString("H", m_Family, (int)m_Style, m_Size, PointF.Empty, m_Format);
                    m_Baseline = letter.PointCount > 0 ? letter.GetBounds().Bottom
                        : m_Size * m_Family.GetCellAscent(m_Style) / m_Family.GetEmHeight(m_Style);
                }
            }

            /// <summary>
            /// The glyph's contours, its advance and its black box (Top the lowest y, Bottom the
            /// highest); control codes have none and do not advance.
            /// </summary>
            public List<PointF[]> Outline(char code, float flatness, out float advance, out RectangleF box)
            {
                List<PointF[]> contours = new List<PointF[]>();
                advance = 0;
                box = RectangleF.Empty;
                if (char.IsControl(code))
                {
                    return contours;
                }
                string text = code.ToString();
                advance = m_Measure.MeasureString(text, m_SizedFont, PointF.Empty, m_Format).Width;
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddString(text, m_Family, (int)m_Style, m_Size, PointF.Empty, m_Format);
                    if (path.PointCount == 0)
                    {
                        return contours;
                    }
                    path.Flatten(null, flatness);
                    PointF[] points = path.PathPoints;
                    byte[] types = path.PathTypes;
                    float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
                    List<PointF> contour = new List<PointF>();
                    for (int i = 0; i < points.Length; i++)
                    {
                        if ((types[i] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Start && contour.Count > 0)
                        {
                            AddContour(contours, contour);
                            contour.Clear();
                        }
                        PointF point = new PointF(points[i].X, m_Baseline - points[i].Y);
                        contour.Add(point);
                        minX = Math.Min(minX, point.X);
                        minY = Math.Min(minY, point.Y);
                        maxX = Math.Max(maxX, point.X);
                        maxY = Math.Max(maxY, point.Y);
                    }
                    AddContour(contours, contour);
                    box = RectangleF.FromLTRB(minX, minY, maxX, maxY);
                }
                return contours;
            }

            /// <summary>A contour of fewer than three points encloses nothing (some fonts' flattened glyphs have one) and is left out.</summary>
            private static void AddContour(List<PointF[]> contours, List<PointF> contour)
            {
                if (contour.Count >= 3)
                {
                    contours.Add(contour.ToArray());
                }
            }

            public void Dispose()
            {
                m_Measure.Dispose();
                m_MeasureImage.Dispose();
                m_SizedFont.Dispose();
                m_Format.Dispose();
            }
        }
    }

    /// <summary>The GDI call that selects a font into a device context, for the WGL font calls.</summary>
    public static class Windows
    {
        private static readonly Dictionary<IntPtr, Font> s_SelectedFonts = new Dictionary<IntPtr, Font>();

        [DllImport("gdiplus")]
        private static extern int GdipGetFamily(IntPtr font, out IntPtr family);

        [DllImport("gdiplus", CharSet = CharSet.Unicode)]
        private static extern int GdipGetFamilyName(IntPtr family, StringBuilder name, int language);

        [DllImport("gdiplus")]
        private static extern int GdipDeleteFontFamily(IntPtr family);

        [DllImport("gdiplus")]
        private static extern int GdipGetFontStyle(IntPtr font, out int style);

        [DllImport("gdiplus")]
        private static extern int GdipGetFontSize(IntPtr font, out float size);

        [DllImport("gdiplus")]
        private static extern int GdipGetFontUnit(IntPtr font, out int unit);

        /// <summary>
        /// Selects the font of the handle (Font.ToHfont) into the device context; other objects are
        /// not selected. Returns no previous object.
        /// </summary>
        public static IntPtr SelectObject(int dc, IntPtr gdiObject)
        {
            Font font = FontOfHandle(gdiObject);
            if (font != null)
            {
                lock (s_SelectedFonts)
                {
                    Font previous;
                    if (s_SelectedFonts.TryGetValue((IntPtr)dc, out previous))
                    {
                        previous.Dispose();
                    }
                    s_SelectedFonts[(IntPtr)dc] = font;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>The font last selected into the device context, or null.</summary>
        internal static Font SelectedFont(IntPtr dc)
        {
            lock (s_SelectedFonts)
            {
                Font font;
                return s_SelectedFonts.TryGetValue(dc, out font) ? font : null;
            }
        }

        /// <summary>
        /// The font a handle stands for. On Windows it is a GDI font (Font.FromHfont); under Mono,
        /// where Font.FromHfont does not read it back, ToHfont hands out libgdiplus's own font
        /// object, read here through libgdiplus (family name, style, size and unit).
        /// </summary>
        private static Font FontOfHandle(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return Font.FromHfont(handle);
            }
            IntPtr family;
            if (GdipGetFamily(handle, out family) != 0)
            {
                return null;
            }
            StringBuilder name = new StringBuilder(32);
            GdipGetFamilyName(family, name, 0);
            GdipDeleteFontFamily(family);
            int style;
            float size;
            int unit;
            GdipGetFontStyle(handle, out style);
            GdipGetFontSize(handle, out size);
            GdipGetFontUnit(handle, out unit);
            return new Font(name.ToString(), size, (FontStyle)style, (GraphicsUnit)unit);
        }
    }
}
