/*
 * Checks the GL helpers against a real window whose view is known exactly, so expected pixels and
 * coordinates can be worked out by hand. GlWindow opens the form and its context once. xUnit
 * shares that one instance among every class in the "GL" collection and runs those classes one
 * after another, so GL state left by one test carries into the next. That is why each test calls
 * Begin first: it reloads the orthographic view and clears the buffers. The bounding-box tests
 * draw through BoundingBoxDisplay with a stub document that supplies only millimetre units and two
 * decimals, then read the drawn pixels back with GLCaptureScreen.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using Xunit;

namespace Tests.DisplayUtility
{
    /// <summary>A 200x200 window with a GL context (Mesa under Xvfb), looking down -z at [-1,1]².</summary>
    public sealed class GlWindow : IDisposable
    {
        /// <summary>
        /// Width and height in pixels. With the [-1,1] view one pixel is 0.01 model units, and
        /// model x maps to column (x + 1) × 100.
        /// </summary>
        public const int Size = 200;
        public readonly Form Form;
        public readonly Context Context;

        public GlWindow()
        {
            Form = new Form { ClientSize = new System.Drawing.Size(Size, Size), StartPosition = FormStartPosition.Manual };
            Form.Show();
            Application.DoEvents();
            Context = new Context(Form, 32, 24, 8);
            GlUtility.GL_3D_LISTBASE = UniqueIDGenerator.GetUniqueTags(256);
            GlUtility.Setup3DText(Context.DC);
        }

        /// <summary>Makes the context current with the standard view and clears to white.</summary>
        public void Begin()
        {
            // The context is made current first so that every GL call below acts on this window.
            Context.MakeCurrent();
            gl.Viewport(0, 0, Size, Size);
            gl.MatrixMode(gl.PROJECTION);
            gl.LoadIdentity();
            // x and y in [-1,1] fill the 200-pixel viewport, and z in [-1,1] maps onto depth 0 to
            // 1, so a point at z = 0 has depth 0.5.
            gl.Ortho(-1, 1, -1, 1, -1, 1);
            gl.MatrixMode(gl.MODELVIEW);
            gl.LoadIdentity();
            gl.ClearColor(1, 1, 1, 1);
            gl.Clear(gl.COLOR_BUFFER_BIT | gl.DEPTH_BUFFER_BIT);
        }

        public void Dispose()
        {
            // The context is released before the form it was created on.
            Context.Dispose();
            Form.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds one GlWindow for all classes marked [Collection("GL")], passes it to their
    /// constructors and disposes it after the last test; classes in one collection never run in
    /// parallel.
    /// </summary>
    [CollectionDefinition("GL")]
    public class GlCollection : ICollectionFixture<GlWindow>
    {
    }

    [Collection("GL")]
    public class GlUtilityTests
    {
        readonly GlWindow window;

        public GlUtilityTests(GlWindow window)
        {
            this.window = window;
        }

        [Fact]
        public void PickingRayRunsIntoTheScreenThroughTheClickedPoint()
        {
            window.Begin();
            PickingRay ray;
            // Top-left pixel of the window: y is flipped with the viewport height.
            GlUtility.GetPickingRay(new Point(0, 0), out ray, new double[] { 0, 0, 0 });
            // Pixel (0,0) flipped gives window y 200, so the ray starts at (-1, 1) on the near
            // plane z = -1 and points along +z into the view.
            Assert.Equal(-1, ray.ptX, 6);
            Assert.Equal(1, ray.ptY, 6);
            Assert.Equal(-1, ray.ptZ, 6);
            Assert.Equal(0, ray.dirX, 6);
            Assert.Equal(0, ray.dirY, 6);
            Assert.Equal(1, ray.dirZ, 6);
            // The centre offset moves the origin only.
            GlUtility.GetPickingRay(new Point(100, 100), out ray, new double[] { 5, 0, 0 });
            // (100,100) is the viewport's centre, model (0,0), so only the offset's 5 shows in x,
            // while the direction stays +z.
            Assert.Equal(5, ray.ptX, 6);
            Assert.Equal(1, ray.dirZ, 6);
        }

        [Fact]
        public void ScreenAndGlPointsConvertBothWays()
        {
            window.Begin();
            double[] screen = new double[3];
            GlUtility.ConvertGlPntToScreenPnt(new double[] { 0.5, -0.5, 0 }, screen);
            // Tracing the view: x 0.5 maps to column 150, y -0.5 to row 50 counted up from the
            // bottom, and z 0 to depth 0.5.
            Assert.Equal(150, screen[0], 6);
            Assert.Equal(50, screen[1], 6);
            Assert.Equal(0.5, screen[2], 6);
            // The same array serves as both input and output.
            GlUtility.ConvertScreenPntToGlPnt(screen, screen);
            Assert.Equal(0.5, screen[0], 6);
            Assert.Equal(-0.5, screen[1], 6);
            Assert.Equal(0, screen[2], 6);
            // One pixel spans 2/200 model units in this view.
            double[] end = new double[3];
            // 50 pixels along +x at 0.01 units each end at x = 0.5.
            GlUtility.ComputeLineEnd(new double[] { 0, 0, 0 }, new double[] { 1, 0, 0 }, 50, end);
            Assert.Equal(0.5, end[0], 6);
        }

        [Fact]
        public void BoundingBoxIsDrawnAndCapturedFromTheWindow()
        {
            window.Begin();
            Box3D box = new Box3D { xmin = -0.5, ymin = -0.5, zmin = -0.5, xmax = 0.5, ymax = 0.5, zmax = 0.5 };
            // Math.Sqrt(3) equals the diagonal of this unit box.
            using (BoundingBoxDisplay display = new BoundingBoxDisplay(box, new EsTransfMatrix(), new Document(), Math.Sqrt(3)))
            {
                GlUtility.ComputeScreenXYZAxesTransform();
                GlUtility.SetGlTextSize(0.002);
                display.BoxReDraw();
                // Each edge is 1 long, and the stub's factor 1, millimetres and precision 2 turn
                // each into "1.00 mm".
                Assert.Equal(new[] { "1.00 mm", "1.00 mm", "1.00 mm" }, display.BoundingBoxXYZValues);
                // The labels are drawn at the box's size; the text size is then put back.
                Assert.Equal(0.002, GlUtility.GL3DTextWidth);
            }
            // Flush sends the queued drawing to GL before the pixels are read back.
            gl.Flush();
            // Four bytes for each of the 200×200 pixels.
            byte[] pixels = new byte[4 * GlWindow.Size * GlWindow.Size];
            // The buffer is pinned so it stays at one address while the capture uses it; the
            // finally block frees the handle even when an assertion throws.
            GCHandle handle = GCHandle.Alloc(pixels, GCHandleType.Pinned);
            try
            {
                using (Bitmap shot = GlUtility.GLCaptureScreen(new Point(0, 0), GlWindow.Size, GlWindow.Size, ref pixels, ref handle))
                {
                    // The top edge (y = 0.5) is drawn red across row 50; inside the box stays white.
                    Assert.True(RedNear(shot, 100, 50), "no red box edge at the top");
                    Assert.True(RedNear(shot, 100, 150), "no red box edge at the bottom");
                    // (100,100) is the box's centre, inside its edges, and (10,10) lies outside
                    // the box, which spans columns and rows 50 to 150.
                    Assert.Equal(Color.White.ToArgb(), shot.GetPixel(100, 100).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), shot.GetPixel(10, 10).ToArgb());
                }
            }
            finally
            {
                handle.Free();
            }
            window.Context.SwapBuffers();
        }

        [Fact]
        public void FlatBoxReportsAnAreaAndNoThirdEdge()
        {
            window.Begin();
            // z is 0.25 at both ends, so the box is flat: 0.5 by 0.25 by 0.
            Box3D box = new Box3D { xmin = 0, ymin = 0, zmin = 0.25, xmax = 0.5, ymax = 0.25, zmax = 0.25 };
            // 0.56 is close to this box's diagonal, √(0.5² + 0.25²) ≈ 0.559.
            using (BoundingBoxDisplay display = new BoundingBoxDisplay(box, new EsTransfMatrix(), new Document(), 0.56))
            {
                GlUtility.ComputeScreenXYZAxesTransform();
                display.BoxReDraw();
                // For the flat box the volume property holds the area, 0.5 × 0.25 = 0.125.
                Assert.Equal(0.125, display.BoundingBoxVolume, 9);
                string[] edges = display.BoundingBoxXYZValues;
                // The zero-length z edge gets no label, so exactly one entry is null.
                Assert.Equal(1, Array.FindAll(edges, e => e == null).Length);
                Assert.Contains("0.50 mm", edges);
                Assert.Contains("0.25 mm", edges);
            }
        }

        /// <summary>
        /// True if any of the five pixels from y − 2 to y + 2 in column x is reddish, so an edge
        /// drawn a row or two off still counts. y must be at least 2 rows inside the bitmap, or
        /// GetPixel throws.
        /// </summary>
        static bool RedNear(Bitmap shot, int x, int y)
        {
            for (int dy = -2; dy <= 2; dy++)
            {
                Color c = shot.GetPixel(x, y + dy);
                if (c.R > 150 && c.G < 150 && c.B < 150)
                    return true;
            }
            return false;
        }

        /// <summary>A millimetre document with two decimals, as BoundingBoxDisplay reads its units.</summary>
        class Document : ICADDocument
        {
            /// <summary>
            /// Only the unit members return values BoundingBoxDisplay reads here; the rest are
            /// empty or return fixed defaults.
            /// </summary>
            public IEntityTree GetDocumentTree() { return null; }
            public void SetPickFilter(int pickFilter) { }
            public void ResetPickFilter() { }
            public bool HasTransparentEntities { get { return false; } }
            public double GetDisplayConverFactor() { return 1; }
            public CCEUNITS GetDocumentDisplayUnit() { return CCEUNITS.MILLIMETER; }
            public string GetDocumentDisplayUnitAsString() { return "mm"; }
            public int GetDocumentPrecession() { return 2; }
            public Box3D GetDocumentBoundingBox() { return null; }
            public int ModelNumber { get; set; }
            public bool QuickViewMode { get; set; }
            public bool PreProcessDocument() { return true; }
            public bool ShowDocument() { return true; }
            public short GetDocumentType() { return 0; }
            public string GetIcon() { return null; }
            public void RefreshDisplay() { }
            public void InitializeDocumentProperties() { }
            public void ClearDocumentProperties() { }
            public void AttachCallBackFunction() { }
            public void DetactCallBackFunction() { }
            public void CloseDocument() { }
            public void AddDocument(IDocument document) { }
            public SetDocumentProperties SetProperty { get { return null; } }
            public StoreDocumentProperties StoreProperty { get { return null; } }
            public bool ShowInNewTab { get; set; }
            public string DocumentName { get; set; }
            public bool IsActiveTab { get; set; }
        }
    }
}
