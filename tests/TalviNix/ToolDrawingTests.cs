using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.Express3D;
using DRARINIX.MelveTor;
using PLMComponents.Parasolid.PK_.Unsafe;
using Tests.DisplayComponent;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>
    /// What the tools draw in the document's view and how much of the document their panes take,
    /// on the opened 40 x 20 x 10 block.
    /// </summary>
    public class ToolDrawingTests
    {
        static bool Black(System.Drawing.Color c) => c.R < 40 && c.G < 40 && c.B < 40;

        /// <summary>
        /// Section View's Show Outline draws the section's outline: the edges round the block's cut
        /// through the middle, unlit lines where the view had none; it moves with the plane.
        /// </summary>
        [Fact]
        public void ShowOutlineDrawsTheSectionsOutline()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control panel = (Control)ToolsOnModelTests.Start(window, "Section View");
                int before = ModelViewDrawingTests.Count(document.DisplayControl, Black);
                ToolStripItem outline = SectionViewOnModelTests.Tool(panel, "Show Outline");
                outline.PerformClick();
                Application.DoEvents();
                int after = ModelViewDrawingTests.Count(document.DisplayControl, Black);
                Assert.True(after > before + 200, before + " -> " + after);

                // The outline follows the plane: moved above the block, the plane cuts nothing and
                // no outline is left at the old cut.
                ((DRARINIX.LorlaLio.DRARINIXNumericSpinControl)panel.Controls.Find("drarinixNumericSpinControl1", true).Single()).ultraNumericEditor1.Value = 12000.0;
                Assert.True(ModelViewDrawingTests.Count(document.DisplayControl, Black) < before + 200);
            });
        }

        /// <summary>The footprint of the block, looked at from its top face, is drawn with its edges (black lines).</summary>
        [Fact]
        public void FootprintDrawsItsEdges()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ToolsOnModelTests.Start(window, "Footprint");
                int before = ModelViewDrawingTests.Count(document.DisplayControl, Black);
                ToolsOnModelTests.PickFace(document, ToolsOnModelTests.TopFace(document));
                int after = ModelViewDrawingTests.Count(document.DisplayControl, Black);
                Assert.True(after > before + 200, before + " -> " + after);
            });
        }

        /// <summary>
        /// Wall Thickness Analysis, a tool with a UI height, shows in the floating feature window
        /// and leaves the view the whole document.
        /// </summary>
        [Fact]
        public void WallThicknessAnalysisLeavesTheViewItsShare()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ToolsOnModelTests.Start(window, "Wall Thickness Analysis");
                var split = (SplitContainer)typeof(CADDocumentBase).GetField("splitContainer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
                Assert.True(split.Panel2Collapsed);
                Assert.True(FloatingWindow(document).Visible);
            });
        }

        /// <summary>
        /// Wall Thickness Analysis, started after another tool, shows its own caption and its
        /// sub-toolbar's default option (At selected point): a click on the block's top face
        /// gives its height (10), one on its front face its depth (20), as the display shows them;
        /// its end leaves the text size as it found it.
        /// </summary>
        [Fact]
        public void WallThicknessAnalysisMeasuresTheClickedFace()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                DRARINIX.DisplayUtility.GlUtility.SetGlTextSize(0.002);
                ToolsOnModelTests.Start(window, "Volume/Weight");
                object feature = ToolsOnModelTests.Start(window, "Wall Thickness Analysis");
                Assert.Equal("Wall Thickness", ((Control)typeof(CADDocumentBase).GetField("featureBaseTitle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document)).Text);
                FieldInfo distance = feature.GetType().GetField("m_Distance1", BindingFlags.NonPublic | BindingFlags.Instance);
                ToolsOnModelTests.PickFace(document, ToolsOnModelTests.TopFace(document));
                Func<double> shown = () => Math.Round((double)distance.GetValue(feature) * document.GetDisplayConverFactor(), document.GetDocumentPrecession());
                Assert.Equal(10000, shown());
                var faces = new List<int>();
                PsUtility.GetFaceList(MeasuringToolsOnModelTests.Body(document).GetOriginalBody(), ref faces);
                ToolsOnModelTests.PickFace(document, faces.Single(f => PsUtility.GetBoundingBox(f).ymax == -10));
                Assert.Equal(20000, shown());
                // Its end puts back the text size it found.
                document.ResetFeature();
                Assert.Equal(0.002, DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth);
            });
        }

        /// <summary>
        /// After a shrink wrap, whose new document is closed again, every click of Wall Thickness
        /// Analysis on the block measures: the block's document, active again, makes its kernel
        /// partition the current one, where the tool marks and rolls back its probe (the probe's
        /// intersection takes the block with it).
        /// </summary>
        [Fact]
        public void WallThicknessAnalysisMeasuresEveryClickAfterAShrinkWrapsDocumentCloses()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control shrink = (Control)ToolsOnModelTests.Start(window, "Shrink Wrap");
                ((Button)shrink.Controls.Find("drarinixShrinkOkbtn", true).Single()).PerformClick();
                Application.DoEvents();
                ((Form)window.GetDocumentsList()[1]).Close();
                Application.DoEvents();
                MeasuresEveryClick(window, document);
            });
        }

        /// <summary>
        /// With a second part opened after the block, the block's document made active again as a
        /// click on its title bar or in its view makes it (Mono's MDI window manager brings it to
        /// the front, raising neither its Activated nor MdiChildActivate) measures every click of
        /// Wall Thickness Analysis, in its own partition and not in the second part's.
        /// </summary>
        [Fact]
        public void WallThicknessAnalysisMeasuresEveryClickInTheFirstPartMadeActiveAgain()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                OpenSecondPart(window, document);
                Activate(document);
                MeasuresEveryClick(window, document);
            });
        }

        /// <summary>
        /// Wall Thickness Analysis's floating window goes with its part's document: up in a second
        /// part, it leaves the screen (into that part's document, behind the first part made active,
        /// where the tool measures); the second part made active again shows it on top where it
        /// was, and it measures every click on that part's top face (8).
        /// </summary>
        [Fact]
        public void WallThicknessAnalysisWindowGoesWithItsPart()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Document second = OpenSecondPart(window, document);
                object feature = ToolsOnModelTests.Start(window, "Wall Thickness Analysis");
                System.Drawing.Rectangle place = FloatingWindow(second).Bounds;
                System.Drawing.Bitmap shown = Shot(place);
                Activate(document);
                Assert.True(Differing(shown, Shot(place)) > place.Width * place.Height / 2);
                MeasuresEveryClick(window, document);
                Activate(second);
                Assert.Equal(0, Differing(shown, Shot(place)));
                MeasuresEveryClick(feature, second, 8);
            });
        }

        /// <summary>
        /// Volume/Weight's floating window, made active again after each switch to the other part,
        /// shows the body's table as it showed it when its part was left (the earlier windows of its
        /// controls, left over the live ones by a handle made again, showed the empty "Select a Body"
        /// state, more of them at each switch).
        /// </summary>
        [Fact]
        public void VolumeWeightWindowShowsItsTableAgainAfterEachSwitch()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Document second = OpenSecondPart(window, document);
                ToolsOnModelTests.Start(window, "Volume/Weight");
                ToolsOnModelTests.PickFace(second, ToolsOnModelTests.TopFace(second, 8));
                System.Drawing.Rectangle place = FloatingWindow(second).Bounds;
                System.Drawing.Bitmap shown = Shot(place);
                for (int switches = 0; switches < 2; switches++)
                {
                    Activate(document);
                    Activate(second);
                    // All but the material cell's selection, which goes with the focus.
                    Assert.InRange(Differing(shown, Shot(place)), 0, place.Width * place.Height / 100);
                }
            });
        }

        /// <summary>The document's floating feature window.</summary>
        static Form FloatingWindow(Document document)
        {
            return (Form)typeof(CADDocumentBase).GetField("FloatingFeatureWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
        }

        /// <summary>What the screen shows in the rectangle.</summary>
        static System.Drawing.Bitmap Shot(System.Drawing.Rectangle rectangle)
        {
            var shot = new System.Drawing.Bitmap(rectangle.Width, rectangle.Height);
            using (var graphics = System.Drawing.Graphics.FromImage(shot))
                graphics.CopyFromScreen(rectangle.Location, System.Drawing.Point.Empty, rectangle.Size);
            return shot;
        }

        /// <summary>How many pixels of two shots of the same size differ.</summary>
        static int Differing(System.Drawing.Bitmap a, System.Drawing.Bitmap b)
        {
            int count = 0;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        count++;
            return count;
        }

        /// <summary>Opens a second part, a 60 x 30 x 8 block, beside the block's document: it becomes the active document.</summary>
        internal static unsafe Document OpenSecondPart(Express3DClass window, Document document)
        {
            string other = Path.Combine(Path.GetDirectoryName(document.SourceFileName), "other");
            var basis = new AXIS2_sf_t { location = new VECTOR_t(0, 0, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
            BODY_t block;
            BODY.create_solid_block(60, 30, 8, &basis, &block);
            PsUtility.SavePSFile(new ArrayList { block.Value }, other);
            window.ViewFile(new[] { other + ".x_b" }, false, new ArrayList());
            Application.DoEvents();
            return (Document)window.ActiveMdiChild;
        }

        /// <summary>Makes the document active as a click on its title bar or in its view does: Mono's MDI window manager brings it to the front.</summary>
        static void Activate(Document document)
        {
            object manager = typeof(Form).GetProperty("WindowManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
            manager.GetType().GetMethod("Activate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
            Application.DoEvents();
        }

        /// <summary>Wall Thickness Analysis, started in the active block's document, measures its height (10) at every click on its top face.</summary>
        static void MeasuresEveryClick(Express3DClass window, Document document)
        {
            MeasuresEveryClick(ToolsOnModelTests.Start(window, "Wall Thickness Analysis"), document, 10);
        }

        /// <summary>Wall Thickness Analysis measures the part's height at every click on its top face.</summary>
        static void MeasuresEveryClick(object feature, Document document, double height)
        {
            FieldInfo distance = feature.GetType().GetField("m_Distance1", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int click = 0; click < 2; click++)
            {
                distance.SetValue(feature, 0.0);
                ToolsOnModelTests.PickFace(document, ToolsOnModelTests.TopFace(document, height));
                Assert.Equal(height, (double)distance.GetValue(feature), 6);
            }
        }

        /// <summary>
        /// The per-face wall thickness of the block: every corner of the top face's strip measures
        /// the block's height (10) through it, and every face gets its values.
        /// </summary>
        [Fact]
        public void ThicknessAnalysisMeasuresEachFaceAtItsStripCorners()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                object feature = ToolsOnModelTests.Start(window, "Wall Thickness Analysis");
                EntityItemNode body = (EntityItemNode)document.GetTree().Nodes[0].Nodes[0];
                var thickness = new Dictionary<int, List<double>>();
                var progress = new DRARINIXProgress();
                object[] args = { body, thickness, progress, 1, 1 };
                feature.GetType().GetMethod("DoThicknessAnalysis", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(feature, args);
                progress.Dispose();
                thickness = (Dictionary<int, List<double>>)args[1];
                Assert.Equal(6, thickness.Count);
                List<double> top = thickness[ToolsOnModelTests.TopFace(document)];
                Assert.Equal(4, top.Count);
                Assert.All(top, value => Assert.Equal(10, value, 6));
            });
        }
    }
}
