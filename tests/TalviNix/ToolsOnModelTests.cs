using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using Infragistics.Win.UltraWinToolbars;
using Pair = System.Web.UI.Pair;
using PLMComponents.Parasolid.PK_.Unsafe;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>
    /// The feature tools on a model, as a user runs them: the program's main window opens a block
    /// that the geometry kernel made and saved as a Parasolid part, and each ribbon tool starts its
    /// feature in the 3D document's feature panel and is ended by the document.
    /// (The bounding box runs as a WPF panel and move component needs an assembly: not here.)
    /// </summary>
    public unsafe class ToolsOnModelTests
    {
        /// <summary>Runs the main window (licence check and kernel start), opens the model and hands the window and its document to the job.</summary>
        internal static void OnModel(Action<Express3DClass, Document> job)
        {
            string folder = Path.Combine(Path.GetTempPath(), "model" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var window = new Express3DClass(new string[0]);
            Exception failure = null;
            // The licence pages are answered with the one button they offer.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form page in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                    page.Close();
            };
            // After the window's OnShown has run the licence check and started the kernel.
            window.Shown += (s, e) => window.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    var basis = new AXIS2_sf_t { location = new VECTOR_t(0, 0, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
                    BODY_t block;
                    Assert.Equal(ERROR.code_t.no_errors, BODY.create_solid_block(40, 20, 10, &basis, &block));
                    PsUtility.SavePSFile(new ArrayList { block.Value }, Path.Combine(folder, "block"));
                    window.ViewFile(new[] { Path.Combine(folder, "block.x_b") }, false, new ArrayList());
                    job(window, Assert.IsType<Document>(Assert.Single(window.GetDocumentsList().Cast<object>())));
                }
                catch (Exception x) { failure = x; }
                window.Close();
            }));
            // A fault while the window paints or handles events fails the test too.
            ThreadExceptionEventHandler onError = (s, e) => failure = failure ?? e.Exception;
            Application.ThreadException += onError;
            timer.Start();
            Application.Run(window);
            Application.ThreadException -= onError;
            timer.Dispose();
            Directory.Delete(folder, true);
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// Clicks the document's display with the left button at the screen point of a point of the
        /// face's box off its centre and diagonals (inside the face, for the block's planar faces, and
        /// away from its facet edges), through the display's own mouse handling: its pick operation
        /// selects what lies there and hands it to the active feature. What is picked is what the
        /// view shows at that point, so the face must face the viewer (after opening, the block's
        /// top, front (-Y) and +X faces do).
        /// </summary>
        internal static void PickFace(Document document, int faceTag)
        {
            OpenGlDisplayControl display = document.DisplayControl;
            DRARINIX.EnSuiteUIUtility.Box3D box = PsUtility.GetBoundingBox(faceTag);
            ViewPortData view = display.CurrentViewPortData;
            // The display draws the model moved by minus the view's centre.
            double[] point = { box.xmin + (box.xmax - box.xmin) * 0.3 - view.centX, box.ymin + (box.ymax - box.ymin) * 0.6 - view.centY, box.zmin + (box.zmax - box.zmin) * 0.45 - view.centZ };
            double[] screen = new double[3];
            display.MakeRenderingContextCurrent();
            display.RefreshDisplay();
            GlUtility.ConvertGlPntToScreenPnt(point, screen);
            try
            {
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(display,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)screen[0], display.Height - (int)screen[1], 0) });
            }
            catch (TargetInvocationException x)
            {
                ExceptionDispatchInfo.Capture(x.InnerException).Throw();
            }
            Application.DoEvents();
        }

        /// <summary>The opened block's top face (at z = 10, or the height given).</summary>
        internal static int TopFace(Document document, double height = 10)
        {
            var faces = new System.Collections.Generic.List<int>();
            PsUtility.GetFaceList(((EntityItemNode)document.GetTree().Nodes[0].Nodes[0]).GetOriginalBody(), ref faces);
            return faces.Single(f => PsUtility.GetBoundingBox(f).zmin == height);
        }

        /// <summary>Starts the ribbon tool in the active document and gives the feature it started.</summary>
        internal static object Start(Express3DClass window, string tool)
        {
            CADDocumentBase document = (CADDocumentBase)window.ActiveMdiChild;
            window.InfrastructureItemsToolClick(window.ApplicationMenu, new ToolClickEventArgs(window.ApplicationMenu.Tools[tool]));
            Application.DoEvents();
            return document.ActiveFeature;
        }

        /// <summary>
        /// A pick completed on these entities at the model point, handed on as the display's picking
        /// hands it (Picking.OnButtonDown): validated by the active feature, the first valid one
        /// selected, then given to the feature. Returns how many passed the validation.
        /// </summary>
        internal static int Pick(CADDocumentBase document, double[] point, params Pair[] entities)
        {
            Picking picking = (Picking)document.DisplayControl.m_OperationObjList[DRARINIXOperations.OP_PICK];
            ArrayList ids = new ArrayList(entities);
            Func<string, Delegate> handler = name => (Delegate)typeof(Picking).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(picking);
            ((OnPickValidate)handler("eventPickedValidate"))?.Invoke(ref ids);
            int passed = ids.Count;
            if (passed > 0)
                document.AddSelectedEntity(ids[0]);
            ((OnPickSelected)handler("eventpicked"))?.Invoke(new PickEventArgs(MouseButtons.Left, ids, point, new double[3]));
            Application.DoEvents();
            return passed;
        }

        /// <summary>
        /// The opened block is drawn in the document's view, and clicks on its faces pick them for
        /// the measure tool: the first click selects the top face, the second one the front face,
        /// and the tool shows the angle between them and the distance between the clicked points.
        /// </summary>
        [Fact]
        public void ClicksOnTheDrawnBlockPickFacesForTheMeasureTool()
        {
            OnModel((window, document) =>
            {
                EntityItemNode body = (EntityItemNode)document.GetTree().Nodes[0].Nodes[0];
                var faces = new System.Collections.Generic.List<int>();
                PsUtility.GetFaceList(body.GetOriginalBody(), ref faces);
                int top = faces.Single(f => PsUtility.GetBoundingBox(f).zmin == 10);
                int front = faces.Single(f => PsUtility.GetBoundingBox(f).ymax == -10);
                window.InfrastructureItemsToolClick(window.ApplicationMenu, new ToolClickEventArgs(window.ApplicationMenu.Tools["Distance/Angle"]));
                // The measure's Distance option, as the document's measure toolbar sets it.
                document.ActiveFeature.SetSubOption("Distance", true);
                Application.DoEvents();

                // The view shows the block: its middle is drawn over the background's gradient.
                using (Bitmap view = document.DisplayControl.GetDocumentBitMap())
                    Assert.NotEqual(view.GetPixel(1, view.Height / 2), view.GetPixel(view.Width / 2, view.Height / 2));

                PickFace(document, top);
                Pair picked = Assert.IsType<Pair>(Assert.Single(document.DisplayControl.SelectedList.Cast<object>()));
                Assert.Equal(top, picked.First);
                Assert.Same(body, picked.Second);
                Control panel = (Control)document.ActiveFeature;
                Assert.Equal("Select second entity", panel.Controls.Find("UserActionLabel", true).Single().Text);

                // PickFace clicks (-8, 2, 10) on the top face and (-8, -10, 4.5) on the front face,
                // 13.2 apart: metres in the part file, shown in millimetres.
                PickFace(document, front);
                DataGridView results = (DataGridView)panel.Controls.Find("measureInfoGrid", true).Single();
                var rows = results.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[1].Value, r => (string)r.Cells[2].Value);
                Assert.Equal("90.000 degree", rows["Angle"]);
                Assert.InRange(double.Parse(rows["Point to Point"].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 13000, 13400);
            });
        }

        /// <summary>The Parasolid part opens as a 3D document whose file node holds the block as a solid body of six faces.</summary>
        [Fact]
        public void PartFileOpensAsA3dDocumentWithItsBody()
        {
            OnModel((window, document) =>
            {
                EntityItemNode body = Assert.IsType<EntityItemNode>(Assert.Single(document.GetTree().Nodes[0].Nodes.Cast<object>()));
                Assert.True(PsUtility.IsSolidBody(body.GetOriginalBody()));
                var faces = new System.Collections.Generic.List<int>();
                PsUtility.GetFaceList(body.GetOriginalBody(), ref faces);
                Assert.Equal(6, faces.Count);
            });
        }

        /// <summary>
        /// Each ribbon tool starts the feature of the application profile in the active document:
        /// its panel is shown in the document, and the document's reset ends and disposes it.
        /// </summary>
        [Theory]
        [InlineData("Distance/Angle", "DRARINIXMeasure")]
        [InlineData("Fillet/Chamfer", "DRARINIXMeasureFeature")]
        [InlineData("Wall Thickness", "DRARINIXMeasureFeature")]
        [InlineData("Section View", "DRARINIXSectionView")]
        [InlineData("Geometric Information", "DRARINIXGeometricInfo")]
        [InlineData("List of Faces", "DRARINIXListofFaces")]
        [InlineData("Statistics", "Statistics")]
        [InlineData("Explode", "DRARINIXExplode")]
        public void RibbonToolStartsInTheFeaturePanelAndEnds(string tool, string feature)
        {
            OnModel((window, document) =>
            {
                window.InfrastructureItemsToolClick(window.ApplicationMenu, new ToolClickEventArgs(window.ApplicationMenu.Tools[tool]));
                Application.DoEvents();

                Control panel = Assert.IsAssignableFrom<Control>(document.ActiveFeature);
                Assert.Equal(feature, panel.GetType().Name);
                // Docked in the document, or in the document's floating feature window.
                Assert.True(panel.Visible);
                Assert.True(panel.FindForm() == document || panel.FindForm() is FloatingFeatureForm);

                document.ResetFeature();
                Application.DoEvents();
                Assert.Null(document.ActiveFeature);
                Assert.True(panel.IsDisposed);
            });
        }
    }
}
