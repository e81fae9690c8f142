using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pair = System.Web.UI.Pair;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using DRARINIX.MelveTor;
using PLMComponents.Parasolid.PK_.Unsafe;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>
    /// The analysis tools on the opened block, run to their results: each is started from its
    /// ribbon tool, gets its picks by clicks on the display (or as the document's picking hands
    /// them on), and is run by its own button. (Section view, footprint and the core-profile wall
    /// thickness analysis: not here.)
    /// </summary>
    public class AnalysisToolsOnModelTests
    {
        /// <summary>Starts the ribbon tool in the document and gives its panel.</summary>
        static Control Start(Express3DClass window, Document document, string tool)
        {
            return Assert.IsAssignableFrom<Control>(ToolsOnModelTests.Start(window, tool));
        }

        /// <summary>
        /// A completed pick of these entities of the body at the point of the model under the
        /// mouse, as the display's picking hands it to the active feature.
        /// </summary>
        static void Pick(Document document, double[] point, params int[] entities) => PickOn(document, MeasuringToolsOnModelTests.Body(document), point, entities);

        /// <summary>The same, on the entities of the given node.</summary>
        static void PickOn(Document document, object node, double[] point, params int[] entities)
        {
            Assert.NotEqual(0, ToolsOnModelTests.Pick(document, point, entities.Select(id => new Pair(id, node)).ToArray()));
        }

        static List<int> Faces(Document document)
        {
            var faces = new List<int>();
            PsUtility.GetFaceList(MeasuringToolsOnModelTests.Body(document).GetOriginalBody(), ref faces);
            return faces;
        }

        /// <summary>The face of the block whose outward normal is the given direction.</summary>
        static int Face(Document document, double x, double y, double z) => Faces(document).Single(face =>
        {
            var normal = new double[3];
            PsUtility.FaceGetNormal(face, normal);
            return Math.Abs(normal[0] - x) + Math.Abs(normal[1] - y) + Math.Abs(normal[2] - z) < 1e-9;
        });

        /// <summary>The panel's control held in the field of that name.</summary>
        static T Find<T>(Control panel, string name) where T : Control
        {
            for (Type type = panel.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                    return Assert.IsAssignableFrom<T>(field.GetValue(panel));
            }
            throw new ArgumentException(name);
        }

        /// <summary>The user clicks into the named box of a pick control.</summary>
        static void Enter(Control control, string box)
        {
            Control target = control.Controls.Find(box, true).Single();
            target.FindForm().ActiveControl = target;
            Application.DoEvents();
        }

        static void Click(Control panel, string button)
        {
            Button control = Find<Button>(panel, button);
            Assert.True(control.Enabled, button + " is enabled");
            control.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Draft and undercut analysis, pulled along a face's normal: the grid counts the faces of
        /// each class (that face and its opposite one, drafted or seen along and against the pull;
        /// the four sides vertical), and the faces of the first class are drawn in that class's
        /// colour of the grid. The direction control's page (pick or edit) fills its tab control, which
        /// shows no headers (the page is switched from code).
        /// </summary>
        [Theory]
        [InlineData("Draft Analysis", "pullDirectionCtrl", "okButton", "(1)", "(1)", null, "positiveFacesColor")]
        [InlineData("Undercut Analysis", "undercutAnalysisDirectionCtrl", "undercutokButton", "(1)", "(1)", "(4)", "visibleFacesColor")]
        public void AnalysisColoursTheFacesByClass(string tool, string direction, string ok, string first, string second, string third, string firstColour)
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control panel = Start(window, document, tool);
                var tabs = Find<Infragistics.Win.UltraWinTabControl.UltraTabControl>(Find<Control>(panel, direction), "tabControl");
                Assert.Equal(new System.Drawing.Rectangle(System.Drawing.Point.Empty, tabs.Size), tabs.SelectedTab.TabPage.Bounds);
                Enter(Find<Control>(panel, direction), "pickEditBox");
                ToolsOnModelTests.PickFace(document, Face(document, 0, 0, 1));
                Click(panel, ok);
                UltraGrid grid = Find<UltraGrid>(panel, "colorSchemeInfoGrid");
                Assert.EndsWith(first, grid.Rows[0].Cells[1].Value.ToString());
                Assert.EndsWith(second, grid.Rows[1].Cells[1].Value.ToString());
                if (third != null)
                    Assert.EndsWith(third, grid.Rows[2].Cells[1].Value.ToString());
                System.Drawing.Color colour = grid.Rows[0].Cells[2].ButtonAppearance.BackColor;
                Assert.False(colour.IsEmpty);
                Assert.Equal(new[] { colour.R / 255f, colour.G / 255f, colour.B / 255f, 1f }, (float[])panel.GetType().GetField(firstColour, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel));
            });
        }

        /// <summary>Wall thickness (feature information): a point picked on the top face of the 10 high block (metres) measures 10 through it, shown in millimetres.</summary>
        [Fact]
        public void WallThicknessMeasuresThroughThePickedFace()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control panel = Start(window, document, "Wall Thickness");
                // The pick's point on the face as the picking finds it (the display's own depth
                // read is not exact enough for a thickness).
                Pick(document, new double[] { 5, 5, 10 }, Face(document, 0, 0, 1));
                document.RefreshDisplay();
                Application.DoEvents();
                Assert.Equal("Thickness: 10000.000 mm", (string)panel.GetType().GetField("m_FeatureInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel));
            });
        }

        /// <summary>
        /// Bounding box: the WinForms tool (the ribbon's Bounding Box runs the WPF one, which Mono
        /// cannot show) started by the document as the ribbon starts features; it boxes the model
        /// along the global C-Sys and gives the box's volume, 40 x 20 x 10.
        /// </summary>
        [Fact]
        public void BoundingBoxBoxesTheModel()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                document.ProcessFeature("TalviNix.dll", "DRARINIX.TalviNix.DRARINIXBoundingBox", window.ApplicationMenu.Tools["Bounding Box"], null);
                Application.DoEvents();
                Control panel = Assert.IsAssignableFrom<Control>(document.ActiveFeature);
                Assert.StartsWith("8000000000000.000 cubic", Find<Control>(panel, "BBoxVolabtCsysEditBox").Text);
            });
        }

        /// <summary>
        /// Thicken face: the top face of the block, thickened by 2000 mm (2 model units, metres),
        /// raises the block to 12 high. The preview draws the thickened block over it in light
        /// yellow (its whole top), and after OK the view draws the higher block.
        /// </summary>
        [Fact]
        public void ThickenFaceMovesThePickedFaceOut()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control panel = Start(window, document, "Thicken Face");
                Find<DRARINIX.LorlaLio.DRARINIXNumericSpinControl>(panel, "thicknessSpinCtrl").ultraNumericEditor1.Value = 2000.0;
                ToolsOnModelTests.PickFace(document, Face(document, 0, 0, 1));
                Func<System.Drawing.Color, bool> model = c => c.R > c.B + 60;
                int block = Tests.DisplayComponent.ModelViewDrawingTests.Count(document.DisplayControl, model);
                Click(panel, "previewBtn");
                Assert.True(Tests.DisplayComponent.ModelViewDrawingTests.Count(document.DisplayControl, c => c.G > 190 && c.B < 100) > block / 3);
                Click(panel, "okBtn");
                Box3D box = PsUtility.GetBoundingBox(MeasuringToolsOnModelTests.Body(document).GetOriginalBody());
                Assert.Equal(12, box.zmax, 6);
                Assert.Equal(0, box.zmin, 6);
                Assert.True(Tests.DisplayComponent.ModelViewDrawingTests.Count(document.DisplayControl, model) > block + 1000);
            });
        }

        /// <summary>
        /// Parts compare: the ribbon tool's compare dialog takes the other open part (a higher
        /// block) as the target, its points against the block, and opens the compare document,
        /// whose report gives the share of the points within and beyond the tolerances, and whose
        /// view frames the two parts and draws them (the block in the compare's blue).
        /// </summary>
        [Fact]
        public unsafe void PartsCompareComparesWithTheSecondPart()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                string other = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(document.SourceFileName), "other");
                var basis = new AXIS2_sf_t { location = new VECTOR_t(0, 0, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
                BODY_t block;
                BODY.create_solid_block(40, 20, 12, &basis, &block);
                PsUtility.SavePSFile(new ArrayList { block.Value }, other);
                window.ViewFile(new[] { other + ".x_b" }, false, new ArrayList());
                window.SetActiveDocument(document);
                Application.DoEvents();
                Exception failure = null;
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DRARINIXCompareDialog");
                    if (dialog == null) return;
                    timer.Stop();
                    try
                    {
                        // The target typed, then on the options page the points of the target against the block.
                        Find<Control>(dialog, "drarinixCompareTargetFileEditBox").Text = other + ".x_b";
                        Click(dialog, "drarinixButtonNext");
                        Find<DRARINIX.LorlaLio.DRARINIXRadioButton>(dialog, "compareGeomRadioButton").CheckedIndex = 1;
                        Click(dialog, "drarinixButtonNext");
                    }
                    catch (Exception x) { failure = x; dialog.Close(); }
                };
                timer.Start();
                Start(window, document, "Parts Compare");
                timer.Dispose();
                if (failure != null) throw failure;
                var compare = Assert.IsType<ModelCompareDocument>(window.GetDocumentsList().Cast<object>().Last());
                Control report = Assert.IsAssignableFrom<Control>(typeof(ModelCompareDocument).GetField("ActiveFeature", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(compare));
                Assert.Equal("DRARINIXPartsCompare", ((IFeatureUI)report).GetFeatureName());
                // The share of the target's points in each band: those up the higher block's
                // sides and on its top are off the block (not acceptable), the rest lie on it.
                var bands = ((System.Data.DataTable)report.GetType().GetField("acceptableTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report))
                    .Rows.Cast<System.Data.DataRow>().Select(r => double.Parse(r[2].ToString().TrimEnd('%', ' '), System.Globalization.CultureInfo.InvariantCulture)).ToList();
                Assert.True(int.Parse(Find<Control>(report, "ptCountLabel").Text) > 0);
                Assert.InRange(bands[2], 1, 99);
                Assert.Equal(100, bands[0] + bands[1] + bands[2], 0);
                OpenGlDisplayControl display = compare.GetDisplayControl();
                Box3D box = display.BoundingBox;
                Assert.Equal(new[] { -20.0, -10, 0, 20, 10, 12 }, new[] { box.xmin, box.ymin, box.zmin, box.xmax, box.ymax, box.zmax });
                Assert.True(Tests.DisplayComponent.ModelViewDrawingTests.Count(display, c => c.B > c.R + 60 && c.B > c.G + 60) > 1000);
            });
        }

        /// <summary>
        /// Parts compare's limits: a tight limit typed above the loose one is refused as its box is
        /// left, and the box shows again the limit it had.
        /// </summary>
        [Fact]
        public void PartsCompareKeepsTheLimitItRefuses()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Document other = ToolDrawingTests.OpenSecondPart(window, document);
                IDocument compare = window.CreateDocument(DOCUMENTTYPE.MODELCOMPARE, new object[] { document, other, 0, 0 });
                window.AddDocument(compare);
                Application.DoEvents();
                var report = (Control)typeof(ModelCompareDocument).GetField("ActiveFeature", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(compare);
                Control tight = Find<Control>(report, "l_textBox");
                Enter(report, "l_textBox");
                Enter(report, "g_textBox");
                string shown = tight.Text;
                Enter(report, "l_textBox");
                tight.Text = "5";
                Enter(report, "g_textBox");
                Assert.Equal(shown, tight.Text);
            });
        }

        /// <summary>
        /// Interference: in an assembly of three blocks side by side (components as the tree holds
        /// inserted ones), the first overlapping the second and touching the third, the picked first
        /// block lists the second as interfering, with the volume they share, and the third as
        /// touching, with the face they share.
        /// </summary>
        [Fact]
        public unsafe void InterferenceListsTheInterferingAndTouchingComponents()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                FileItemNode root = (FileItemNode)document.GetTree().Nodes[0];
                var blocks = new[] { 0.0, 30, 40 }.Select((x, i) =>
                {
                    bool processed = false;
                    var component = (FileItemNode)document.GetMelveTorObject().CreateNewFileNode(root, "Block" + i, "", ref processed);
                    component.Text = "Block" + i;
                    component.SetTransformation_local(new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } });
                    var basis = new AXIS2_sf_t { location = new VECTOR_t(x, 0, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
                    BODY_t block;
                    BODY.create_solid_block(40, 20, 10, &basis, &block);
                    var body = (EntityItemNode)document.GetMelveTorObject().CreateNewNode(component, UnifiedInterop.NODETYPE.PART_ENTITY, "Body" + i, ref processed);
                    body.AddEntity((uint)block.Value);
                    component.CreateDisplayItem();
                    return body;
                }).ToList();
                Control panel = Start(window, document, "Interference");
                PickOn(document, blocks[0], new double[3], blocks[0].GetOriginalBody());
                // The overlap of the first two, 10 x 20 x 10 model units (metres), in the display's millimetres.
                ListViewItem interfering = Assert.Single(Find<ListView>(panel, "AssemInterflistView").Items.Cast<ListViewItem>());
                Assert.Equal("2000000000000.000 cubic mm", interfering.SubItems[interfering.SubItems.Count - 1].Text);
                // The face they share, 20 x 10.
                ListViewItem touching = Assert.Single(Find<ListView>(panel, "AsssemTouchingListView").Items.Cast<ListViewItem>());
                Assert.Equal("200000000.000 square mm", touching.SubItems[touching.SubItems.Count - 1].Text);
            });
        }

        /// <summary>
        /// Shrink wrap: the wrap of the block, made in a new part document, is a faceted body with
        /// the block's own extent (a block is its own convex wrap), and the exact solid sewn from its
        /// facets (Convert to exact solid, checked at the start) holds the block's volume and is
        /// drawn in the new document; the new nodes carry their names.
        /// </summary>
        [Fact]
        public void ShrinkWrapWrapsTheModelInANewPart()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control panel = Start(window, document, "Shrink Wrap");
                Click(panel, "drarinixShrinkOkbtn");
                var wrapped = Assert.IsType<Document>(window.GetDocumentsList().Cast<object>().Last());
                Assert.EndsWith("_ShrinkedPart.ES3D", wrapped.Text);
                var root = wrapped.GetTree().Nodes[0];
                Assert.Equal(wrapped.Text, root.Text);
                var wrap = Assert.IsAssignableFrom<TesselationItemNode>(root.Nodes[0]);
                Assert.Equal("ShrinkBody_Tess", wrap.Text);
                Box3D box = wrap.GetNodeBoundingBox();
                Assert.Equal(new[] { -20.0, 20, -10, 10, 0, 10 }, new[] { box.xmin, box.xmax, box.ymin, box.ymax, box.zmin, box.zmax }.Select(v => Math.Round(v, 6)));
                var solid = Assert.IsType<EntityItemNode>(root.Nodes[1]);
                Assert.Equal("ShrinkBody", solid.Text);
                Assert.True(PsUtility.IsSolidBody(solid.GetOriginalBody()));
                double[] amount = new double[1], mass = new double[1], centre = new double[3], inertia = new double[9], periphery = new double[1];
                CLASS_t type = 0;
                Assert.True(PsUtility.GetTopologicalBodyProperties(1, new TOPOL_t[] { solid.GetOriginalBody() }, ref amount, ref mass, ref centre, ref inertia, ref periphery, ref type));
                Assert.Equal(8000, amount[0], 1);
                Assert.True(Tests.DisplayComponent.ModelViewDrawingTests.Count(wrapped.DisplayControl, c => c.R > c.B + 60) > 10000);
            });
        }
    }
}
