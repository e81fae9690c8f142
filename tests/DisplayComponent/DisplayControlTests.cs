/*
 * Runs an OpenGL display control inside a small CAD document form and checks what it draws, how it
 * fits and moves the view, and what it picks, judged from bitmaps of the view, the GL modelview
 * matrix and the display's viewport data. HostDocument answers the display's questions about tree,
 * units and bounding box. TestDisplay exposes mouse input and camera-toolbar clicks and records
 * picks made outside the tree. SquareNode and FaceList draw unlit red squares in eye coordinates,
 * so a pixel's colour shows whether geometry reached it. Each test gets a new form and display
 * from the constructor, which shows the form, makes the rendering context current and fits the
 * view; Dispose disposes the form.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using Pair = System.Web.UI.Pair;
using System.Windows.Forms;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor;
using DRARINIX.OpenGL;
using Xunit;

namespace Tests.DisplayComponent
{
    /// <summary>The CAD document form the display sits in: its tree and the model's bounding box.</summary>
    public class HostDocument : DocumentBase, ICADDocument
    {
        public readonly DRARINIXTree Tree = new DRARINIXTree();
        /// <summary>
        /// The default box is the cube from -1 to 1 centred on the origin; tests that need another
        /// view replace it and then call Fit.
        /// </summary>
        public Box3D Box = new Box3D { xmin = -1, ymin = -1, zmin = -1, xmax = 1, ymax = 1, zmax = 1 };
        public IEntityTree GetDocumentTree() { return Tree; }
        public void SetPickFilter(int pickFilter) { }
        public void ResetPickFilter() { }
        public bool HasTransparentEntities { get { return false; } }
        public double GetDisplayConverFactor() { return 1; }
        public CCEUNITS GetDocumentDisplayUnit() { return CCEUNITS.MILLIMETER; }
        public string GetDocumentDisplayUnitAsString() { return "mm"; }
        public int GetDocumentPrecession() { return 2; }
        public Box3D GetDocumentBoundingBox() { return Box; }
        public int ModelNumber { get; set; }
        public bool QuickViewMode { get; set; }
        public short GetDocumentType() { return DOCUMENTTYPE.CAD3D; }
        public string GetIcon() { return null; }
    }

    /// <summary>The display with its mouse input reachable, and picks outside the tree recorded.</summary>
    public class TestDisplay : OpenGlDisplayControl
    {
        protected override void AddOtherPickedData(int First, int pickFilter, ref HybridDictionary Entiy_PointTable, EsPoint EntityInterSecPoint, bool IsSelectOther)
        {
            // Each pick outside the tree is keyed by a Pair whose First is the GL name passed in,
            // mapped to the intersection point; PicksTheNearestEntityUnderTheCursor reads that
            // First back.
            Entiy_PointTable.Add(new Pair(First, null), EntityInterSecPoint);
        }

        /// <summary>Clicks the camera toolbar's button of that tool, as a user would.</summary>
        public void ClickTool(string key)
        {
            ClickTool(this, key);
        }

        /// <summary>Clicks the button of that tool on a display's camera toolbar, as a user would.</summary>
        internal static void ClickTool(OpenGlDisplayControl display, string key)
        {
            // Searches every tool strip in every dock area of the display's panel container; each
            // child of a dock area is cast to ToolStrip.
            foreach (Control dockArea in display.panelContainer.Controls)
                foreach (Control strip in dockArea.Controls)
                    ClickTool(((ToolStrip)strip).Items, key);
        }

        /// <summary>
        /// Clicks the first item in this collection whose Tag is an Infragistics tool with the
        /// given key, then returns; the return ends the search of this collection only, not of its
        /// callers.
        /// </summary>
        static void ClickTool(ToolStripItemCollection items, string key)
        {
            foreach (ToolStripItem item in items)
            {
                Infragistics.Win.UltraWinToolbars.ToolBase tool = item.Tag as Infragistics.Win.UltraWinToolbars.ToolBase;
                if (tool != null && tool.Key == key)
                {
                    item.PerformClick();
                    return;
                }
                ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                if (menu != null)
                {
                    // The drop-down is opened before its items are searched and closed again
                    // afterwards.
                    menu.ShowDropDown();
                    ClickTool(menu.DropDownItems, key);
                    menu.HideDropDown();
                }
            }
        }

        public void Drag(MouseButtons button, Point from, Point to)
        {
            // One down, one move and one up: the whole drag reaches the current mouse operation as
            // a single step from the start point to the end point.
            OnMouseDown(new MouseEventArgs(button, 1, from.X, from.Y, 0));
            OnMouseMove(new MouseEventArgs(button, 0, to.X, to.Y, 0));
            OnMouseUp(new MouseEventArgs(button, 1, to.X, to.Y, 0));
        }
    }

    /// <summary>A display node drawing an unlit red square over the middle of the view.</summary>
    public class SquareNode : IDisplayTreeNode
    {
        public int Draws;
        public UnifiedInterop.NODETYPE GetDisplayNodeType() { return UnifiedInterop.NODETYPE.DISPLAYNODE; }
        /// <summary>
        /// Draws counts calls to Draw, so a test can tell that the display drew its nodes.
        /// </summary>
        public void Draw() { Draws++; ReDraw(); }
        public void ReDraw()
        {
            // Lighting is off so the square keeps pure red, and the identity modelview puts it in
            // eye coordinates whatever the camera does.
            gl.Disable(gl.LIGHTING);
            gl.Color3f(1, 0, 0);
            gl.PushMatrix();
            gl.LoadIdentity();
            Square(0, 1.5);
            gl.PopMatrix();
        }
        public uint NODE_DRAW_GLLIST { get { return 0; } }
        public bool IsPickable() { return true; }

        /// <summary>A counter-clockwise square of half size h around the view axis, at eye depth z.</summary>
        public static void Square(double z, double h)
        {
            // Corners run counter-clockwise as seen from the positive z side.
            gl.Begin(gl.QUADS);
            gl.Vertex3d(-h, -h, z);
            gl.Vertex3d(h, -h, z);
            gl.Vertex3d(h, h, z);
            gl.Vertex3d(-h, h, z);
            gl.End();
        }
    }

    /// <summary>
    /// Tests in the "GL" collection run one at a time under xUnit, so the rendering contexts of
    /// different tests are never used together.
    /// </summary>
    [Collection("GL")]
    public class DisplayControlTests : IDisposable
    {
        readonly HostDocument document = new HostDocument();
        readonly TestDisplay display = new TestDisplay();

        public DisplayControlTests()
        {
            // The form is shown and its messages pumped before the context is made current, so the
            // display has been created and sized to the 400 x 300 client area.
            document.ClientSize = new Size(400, 300);
            display.Dock = DockStyle.Fill;
            document.Controls.Add(display);
            document.Show();
            Application.DoEvents();
            display.MakeRenderingContextCurrent();
            display.Fit();
        }

        public void Dispose()
        {
            document.Dispose();
        }

        Color Pixel(int x, int y)
        {
            // Reads one pixel of a bitmap of the whole view and disposes the bitmap afterwards.
            using (Bitmap bitmap = display.GetDocumentBitMap())
            {
                return bitmap.GetPixel(x, y);
            }
        }

        double[] ModelView()
        {
            // The 16 values come back in column-major order; the context is made current first so
            // the matrix read is this display's.
            double[] m = new double[16];
            display.MakeRenderingContextCurrent();
            gl.GetDoublev(gl.MODELVIEW_MATRIX, m);
            return m;
        }

        /// <summary>
        /// Compiles a face list of red squares of half size h named with the GL pick names parent
        /// and tags[i], the i-th one at eye depth i (nearer the viewer as i grows).
        /// </summary>
        uint FaceList(double h, int parent, params int[] tags)
        {
            // A unique tag serves as the display list's id.
            uint list = (uint)UniqueIDGenerator.GetUniqueTag();
            display.MakeRenderingContextCurrent();
            gl.NewList(list, gl.COMPILE);
            gl.Disable(gl.LIGHTING);
            gl.Color3f(1, 0, 0);
            gl.PushMatrix();
            gl.LoadIdentity();
            for (int i = 0; i < tags.Length; i++)
            {
                // Each square carries two names, parent and then its tag, so a hit record holds
                // both.
                gl.PushName((uint)parent);
                gl.PushName((uint)tags[i]);
                SquareNode.Square(i, h);
                gl.PopName();
                gl.PopName();
            }
            gl.PopMatrix();
            gl.EndList();
            return list;
        }

        [Fact]
        public void ShowsItsDisplayNodes()
        {
            SquareNode node = new SquareNode();
            // Adding the node and setting the flag make the display draw its nodes the next time
            // it renders, which the bitmap read in Pixel sets off.
            display.m_DisplayNodes.Add(node);
            display.NEED_DRAW_DISPLAY_NODES = true;
            Color middle = Pixel(200, 150);
            Assert.True(node.Draws > 0);
            Assert.True(middle.R > 200 && middle.G < 50 && middle.B < 50, middle.ToString());
            // A pixel at x = 5 lies outside the square and shows the background, whose green
            // exceeds 100.
            Color corner = Pixel(5, 150);
            Assert.True(corner.G > 100, corner.ToString());
        }

        [Fact]
        public void GivesABitmapOfTheViewOnlyInADocument()
        {
            using (Bitmap bitmap = display.GetDocumentBitMap())
            {
                // The bitmap has the display's size, that of the 400 x 300 client area.
                Assert.Equal(new Size(400, 300), bitmap.Size);
            }
            using (Form form = new Form())
            using (OpenGlDisplayControl loose = new OpenGlDisplayControl())
            {
                form.Controls.Add(loose);
                // A display not placed in a document form gives no bitmap.
                Assert.Null(loose.GetDocumentBitMap());
            }
        }

        [Fact]
        public void FitCentresTheModelsBoxAndSizesTheViewToIt()
        {
            // A 6 x 8 flat box: its centre is (3, 4, 0) and half its diagonal, sqrt(36 + 64) / 2,
            // gives the radius 5.
            document.Box = new Box3D { xmin = 0, ymin = 0, zmin = 0, xmax = 6, ymax = 8, zmax = 0 };
            display.Fit();
            ViewPortData view = display.CurrentViewPortData;
            Assert.Equal(new[] { 3.0, 4.0, 0.0 }, new[] { view.centX, view.centY, view.centZ });
            Assert.Equal(5.0, view.sphereRadius, 9);
            Assert.Equal(1.0, view.scale);
            // A box shrunk to a point still gives a view of non-zero size.
            document.Box = new Box3D { xmin = 2, ymin = 2, zmin = 2, xmax = 2, ymax = 2, zmax = 2 };
            display.Fit();
            Assert.True(display.CurrentViewPortData.sphereRadius > 0);
        }

        [Fact]
        public void FrontViewShowsXToTheRightAndZUp()
        {
            display.ClickTool("Front");
            double[] m = ModelView();
            // Column-major: model X lands on screen X and model Z on screen Y.
            Assert.Equal(1.0, m[0], 6);
            Assert.Equal(1.0, m[9], 6);
            Assert.Equal(StandardViewDirection.SVD_Front, display.ViewDirection);
            // In the top view both m[0] and m[5] are 1: model X lands on screen X and model Y on
            // screen Y.
            display.SetStandardView(StandardViewDirection.kTopView);
            m = ModelView();
            Assert.Equal(1.0, m[0], 6);
            Assert.Equal(1.0, m[5], 6);
        }

        [Fact]
        public void RotatesWithTheMouse()
        {
            display.SetStandardView(StandardViewDirection.kFrontView);
            display.MouseEventInterface = display.m_OperationObjList[DRARINIXOperations.rotate] as IMouseEvents;
            // 0.4 degrees per pixel: a 10 pixel drag to the right turns the view 4 degrees about
            // the screen's vertical axis.
            display.Drag(MouseButtons.Left, new Point(100, 100), new Point(110, 100));
            double[] m = ModelView();
            // For a 4 degree turn, m[0] is cos 4° ≈ 0.9976 and m[2], X's depth component, is sin
            // 4° ≈ 0.0698.
            Assert.Equal(Math.Cos(4 * Math.PI / 180), m[0], 6);
            Assert.Equal(Math.Sin(4 * Math.PI / 180), m[2], 6);
        }

        [Fact]
        public void PansAndZoomsWithTheMouse()
        {
            display.SetStandardView(StandardViewDirection.kFrontView);
            display.Fit();
            display.RefreshDisplay();
            ViewPortData before = display.CurrentViewPortData;
            display.MouseEventInterface = display.m_OperationObjList[DRARINIXOperations.pan] as IMouseEvents;
            display.Drag(MouseButtons.Left, new Point(100, 100), new Point(140, 100));
            // A full view width spans 2 * clipX, so 40 of 400 pixels move the centre a tenth of it
            // against the drag along model X.
            Assert.Equal(before.centX - 40.0 / 400 * 2 * before.clipX, display.CurrentViewPortData.centX, 6);

            display.MouseEventInterface = display.m_OperationObjList[DRARINIXOperations.zoomInOut] as IMouseEvents;
            // A 100 pixel drag downwards from scale 1 is expected to give scale 1.3.
            display.Drag(MouseButtons.Left, new Point(100, 100), new Point(100, 200));
            Assert.Equal(1.3, display.CurrentViewPortData.scale, 6);
            // A drag that would make the scale zero or negative is dropped.
            display.Drag(MouseButtons.Left, new Point(100, 1000), new Point(100, 0));
            Assert.Equal(1.3, display.CurrentViewPortData.scale, 6);
        }

        [Fact]
        public void MiddleButtonSpinsWhileHeldThenRestoresTheOperation()
        {
            // A Picking operation is set first so the test can check that the same object is
            // restored.
            IMouseEvents picking = new Picking(display);
            display.MouseEventInterface = picking;
            display.OnDisplayMouseDown(new Point(10, 10), MouseButtons.Middle);
            // Without Shift or Ctrl the middle button spins.
            Assert.IsType<Spin>(display.MouseEventInterface);
            display.OnDisplayMouseUp(new Point(10, 10), MouseButtons.Middle);
            // On release of the middle button the operation active before the spin returns, the
            // same instance.
            Assert.Same(picking, display.MouseEventInterface);
        }

        [Fact]
        public void ZoomWindowKeepsTheWholeBoxVisible()
        {
            display.Fit();
            display.RefreshDisplay();
            // A 200 x 60 box in a 400 x 300 view: the larger ratio, 0.5, is kept.
            display.ZoomArea(new Point(100, 100), new Point(300, 160));
            Assert.Equal(0.5, display.CurrentViewPortData.scale, 6);
            // A box without width or height changes nothing.
            display.ZoomArea(new Point(100, 100), new Point(100, 160));
            Assert.Equal(0.5, display.CurrentViewPortData.scale, 6);
        }

        [Fact]
        public void PicksTheNearestEntityUnderTheCursor()
        {
            // Faces are picked by their corners, so the squares are made small enough that all four
            // fall inside the pick radius.
            display.COMBINED_FACELIST_All = FaceList(0.001, 7, 10, 20);
            display.RefreshDisplay();
            HybridDictionary hits = display.GetPickedIDs(new Point(200, 150), 4, false);
            // Both squares lie under the centre, yet one key comes back: only the nearest is
            // reported, and its First is the tag 20.
            Assert.Single(hits.Keys);
            Pair pick = null;
            foreach (Pair key in hits.Keys) pick = key;
            Assert.Equal(20, (int)pick.First);
            // Nothing lies under a corner.
            Assert.Equal(0, display.GetPickedIDs(new Point(3, 3), 4, false).Count);
        }

        [Fact]
        public void PickFilterBitsAreAddedAndRemovedWithinTheLowByte()
        {
            Picking picking = new Picking(display);
            // The default filter is 236 (0xEC); removing 4 gives 0xE8 = 232 and adding 1 gives
            // 233.
            Assert.Equal(236, picking.GetPickFilter());
            picking.RemovePickFilter(4);
            Assert.Equal(232, picking.GetPickFilter());
            picking.AddPickFilter(1);
            Assert.Equal(233, picking.GetPickFilter());
            // Removing clears every bit above the low byte too.
            picking.SetPickFilter(0x1EC);
            picking.RemovePickFilter(4);
            Assert.Equal(0xE8, picking.GetPickFilter());
        }

        [Fact]
        public void ClipsWithTheSectionPlane()
        {
            display.SetStandardView(StandardViewDirection.kFrontView);
            display.Fit();
            // One red square of half size 1.5 at depth 0 named 1 and 2, covering the middle of the
            // front view.
            display.COMBINED_FACELIST_All = FaceList(1.5, 1, 2);
            Assert.True(Pixel(150, 150).R > 200);
            // Keep x >= 0 only: the model's left half goes.
            ClipPlane plane = new ClipPlane();
            // Coefficients a, b, c, d of the plane a·x + b·y + c·z + d; OpenGL keeps points where
            // this is at least zero, here x ≥ 0.
            plane.m_Coefficent = new double[] { 1, 0, 0, 0 };
            display.UpdateSectionviewData(plane);
            // In the front view model X runs to the right, so x = 150 lies left of the centre at
            // 200 and is cut away, while x = 250 stays red.
            Color left = Pixel(150, 150), right = Pixel(250, 150);
            Assert.True(left.G > 100, left.ToString());
            Assert.True(right.R > 200 && right.G < 50, right.ToString());
            // Closing the section view takes the plane away, and the left half is red again.
            display.CloseSectionView();
            Assert.True(Pixel(150, 150).R > 200);
        }

        [Fact]
        public void SectionViewPanelCutsTheModelAtTheBoxCentre()
        {
            DRARINIXSectionView panel = new DRARINIXSectionView(display, false, false, null);
            // The panel's update event is wired to the display, so the chosen plane reaches the
            // display's m_ClipInfoFromTool.
            panel.m_EvntSecVwUpdateSectVwData += display.UpdateSectionviewData;
            // Choosing the YZ plane puts it through the middle of the box, x = 0, facing along X.
            SetPlane(panel, "YZ - Plane");
            ClipPlane plane = (ClipPlane)display.m_ClipInfoFromTool[0];
            // The default box is centred on the origin, so the plane passes through x = 0 and d is
            // zero; the normal may point either way along X, hence the absolute value.
            Assert.Equal(1.0, Math.Abs(plane.m_Coefficent[0]), 9);
            Assert.Equal(0.0, plane.m_Coefficent[1], 9);
            Assert.Equal(0.0, plane.m_Coefficent[2], 9);
            Assert.Equal(0.0, plane.m_Coefficent[3], 3);
            Assert.Equal(ClipPlane.PlaneType.YZ, plane.m_PlaneType);
        }

        static void SetPlane(DRARINIXSectionView panel, string text)
        {
            // Sets the selection of every DRARINIXComboBox found under the panel; FindIndex gives
            // -1 where no item shows that text.
            foreach (Control control in AllControls(panel))
            {
                DRARINIXComboBox planes = control as DRARINIXComboBox;
                if (planes != null)
                    planes.SelectedIndex = planes.Items.FindIndex(item => item.DisplayText == text);
            }
        }

        /// <summary>
        /// Yields every descendant depth-first, each parent before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                    yield return grandChild;
            }
        }

        [Fact]
        public void MagnifierJoinsTheLinkedViews()
        {
            display.ClickTool("Magnifier");
            Magnifier magnifier = null;
            // The loop keeps the last Magnifier among the shared controls; clicking the tool is
            // expected to have added one with the display's own DisplayType.
            foreach (object shared in display.SharedControls) magnifier = shared as Magnifier ?? magnifier;
            Assert.NotNull(magnifier);
            Assert.Equal(display.DisplayType, magnifier.DisplayType);
        }
    }
}
