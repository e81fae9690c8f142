using System;
using System.Runtime.InteropServices;

namespace DRARINIX.OpenGL
{
    /// <summary>
    /// Plain stand-in for the Windows-only WGL font calls (no Windows GDI here): each character
    /// gets a display list that draws nothing and only advances by a fixed cell width, and
    /// UseFontOutlines reports that width in the glyph metrics, so text is measured and laid
    /// out but not drawn.
    /// </summary>
    public static class wgl
    {
        public const int WGL_FONT_LINES = 0;
        public const int WGL_FONT_POLYGONS = 1;

        /// <summary>Advance of every glyph, in em units (outline lists) and pixels (bitmap lists).</summary>
        private const float CellIncrement = 0.6f;
        private const float BitmapCellIncrement = 8.0f;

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

        public static bool UseFontOutlines(IntPtr dc, int first, int count, int listBase, float deviation, float extrusion, int format, GLYPHMETRICSFLOAT[] metrics)
        {
            for (int i = 0; i < count; i++)
            {
                gl.NewList(listBase + first + i, gl.COMPILE);
                gl.Translatef(CellIncrement, 0, 0);
                gl.EndList();
                if (metrics != null && i < metrics.Length)
                {
                    metrics[i].gmfBlackBoxX = CellIncrement * 0.8f;
                    metrics[i].gmfBlackBoxY = 0.7f;
                    metrics[i].gmfCellIncX = CellIncrement;
                    metrics[i].gmfCellIncY = 0;
                }
            }
            return true;
        }

        public static bool UseFontBitmaps(IntPtr dc, int first, int count, int listBase)
        {
            for (int i = 0; i < count; i++)
            {
                gl.NewList(listBase + first + i, gl.COMPILE);
                OpenTK.Graphics.OpenGL.GL.Bitmap(0, 0, 0, 0, BitmapCellIncrement, 0, new byte[1]);
                gl.EndList();
            }
            return true;
        }
    }

    /// <summary>Plain stand-in for the GDI call that selects a font into a device context.</summary>
    public static class Windows
    {
        public static IntPtr SelectObject(int dc, IntPtr gdiObject)
        {
            return IntPtr.Zero;
        }
    }
}
