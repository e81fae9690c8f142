using System;
using System.Drawing;
using System.Runtime.InteropServices;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;
using Xunit;

namespace Tests.DisplayUtility
{
    [Collection("GL")]
    public class TextTests
    {
        readonly GlWindow window;

        public TextTests(GlWindow window)
        {
            this.window = window;
        }

        /// <summary>
        /// Text in the view, as the display sets it up (Setup3DText, Setup2DText on its DC): a note's
        /// outline glyphs are drawn over the width GlStringLength measures for them, and bitmap text
        /// shows at its point.
        /// </summary>
        [Fact]
        public void TextIsDrawnWithTheGlyphsOfTheSelectedFont()
        {
            if (GlUtility.GL_2D_LISTBASE == 0)
                GlUtility.GL_2D_LISTBASE = UniqueIDGenerator.GetUniqueTags(256);
            GlUtility.Setup2DText(window.Context.DC);
            window.Begin();
            // Flat colour, as the view draws its text (the bounding box leaves the lights on).
            gl.Disable(gl.LIGHTING);
            GlUtility.SetGlTextSize(0.1);
            // The text's plane is the screen's (as Set3DTextTransfMatrix gives it for the view).
            double[] plane = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
            double width = GlUtility.Draw3DAnnotationNotes(new double[] { -0.8, 0.2, 0 }, new float[] { 0, 0, 0, 1 }, "Wall 12", plane);
            Assert.Equal(GlUtility.GlStringLength("Wall 12"), width, 9);
            gl.Color3f(0, 0, 0);
            GlUtility.DisplayString(new double[] { -0.8, -0.5, 0 }, "20.00 mm");
            gl.Flush();

            using (Bitmap shot = Shot())
            {
                // The note's baseline is row 80 (y = 0.2), its glyphs 0.2 high (two text sizes):
                // ink from its start (column 20) to the measured width's end, and none past it.
                int left, right;
                Ink(shot, 55, 80, out left, out right);
                int end = 20 + (int)Math.Round(width * GlWindow.Size / 2);
                Assert.InRange(left, 20, 26);
                Assert.InRange(right, end - 12, end);
                // The bitmap text starts at its point (column 20, row 150) and is a few rows high.
                Ink(shot, 135, 152, out left, out right);
                Assert.InRange(left, 20, 24);
                Assert.InRange(right, 60, 120);
            }
            window.Context.SwapBuffers();
        }

        /// <summary>
        /// A note in a plane tilted about x, written down its plane (clockwise of the plane's x
        /// axis), runs down the view from its point, not up.
        /// </summary>
        [Fact]
        public void NoteRunsAlongADirectionClockwiseOfItsPlanesXAxis()
        {
            window.Begin();
            gl.Disable(gl.LIGHTING);
            GlUtility.SetGlTextSize(0.1);
            double s = Math.Sin(Math.PI / 4), c = Math.Cos(Math.PI / 4);
            double[] plane = { 1, 0, 0, 0, 0, c, -s, 0, 0, s, c, 0, 0, 0, 0, 1 };
            GlUtility.Draw3DAnnotationNotes(new double[] { 0, 0.6, 0 }, new float[] { 0, 0, 0, 1 }, "Wall 12", plane, new[] { 0, -c, -s });
            gl.Flush();

            using (Bitmap shot = Shot())
            {
                // The point is row 40: the text's ink lies below it, none above.
                int left, right;
                Ink(shot, 0, 30, out left, out right);
                Assert.Equal(-1, left);
                Ink(shot, 50, 150, out left, out right);
                Assert.NotEqual(-1, left);
            }
            window.Context.SwapBuffers();
        }

        /// <summary>What the window shows, read as the display reads it (GLCaptureScreen).</summary>
        static Bitmap Shot()
        {
            byte[] pixels = new byte[4 * GlWindow.Size * GlWindow.Size];
            GCHandle handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            try
            {
                using (Bitmap shot = GlUtility.GLCaptureScreen(new Point(0, 0), GlWindow.Size, GlWindow.Size, ref pixels, ref handle))
                    return new Bitmap(shot);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>The first and last column with a dark pixel between the rows (-1 if none).</summary>
        static void Ink(Bitmap shot, int top, int bottom, out int left, out int right)
        {
            left = -1;
            right = -1;
            for (int x = 0; x < shot.Width; x++)
            {
                for (int y = top; y <= bottom; y++)
                {
                    if (shot.GetPixel(x, y).GetBrightness() < 0.5)
                    {
                        if (left < 0)
                            left = x;
                        right = x;
                        break;
                    }
                }
            }
        }
    }
}
