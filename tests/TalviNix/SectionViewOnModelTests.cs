using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests.TalviNix
{
    public class SectionViewOnModelTests
    {
        /// <summary>
        /// The ribbon's Section View sections the opened 40 x 20 x 10 block on the display: first through
        /// the middle on the XY plane; with Select, a click on the top face puts the plane there, facing
        /// into the block, and an offset of 4 m (4000 mm shown) moves it to z = 6, keeping the block
        /// below; Section Info gives the cut's area and perimeter and the kept part's volume. Ending the
        /// tool takes the section off. Section Info's values, Retain Section and Cancel show whole.
        /// </summary>
        [Fact]
        public void SectionViewCutsTheBlockAtAPickedFaceAndItsOffset()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                int top = ToolsOnModelTests.TopFace(document);
                window.InfrastructureItemsToolClick(window.ApplicationMenu, new ToolClickEventArgs(window.ApplicationMenu.Tools["Section View"]));
                Application.DoEvents();
                Control panel = (Control)document.ActiveFeature;
                ClipPlane plane = (ClipPlane)Assert.Single(document.DisplayControl.m_ClipInfoFromTool.Cast<object>());
                Assert.Equal(new double[] { 0, 0, -1, 5 }, plane.m_Coefficent.Select(c => System.Math.Round(c, 3)));

                ((DRARINIXComboBox)panel.Controls.Find("drarinixSectionPlaneComboBox", true).Single()).SelectedIndex = 3;
                ToolsOnModelTests.PickFace(document, top);
                Assert.Equal(new double[] { 0, 0, -1, 10 }, plane.m_Coefficent.Select(c => System.Math.Round(c, 3)));
                ((DRARINIXNumericSpinControl)panel.Controls.Find("drarinixNumericSpinControl1", true).Single()).ultraNumericEditor1.Value = 4000.0;
                Assert.Same(plane, document.DisplayControl.m_ClipInfoFromTool[0]);
                Assert.Equal(new double[] { 0, 0, -1, 6 }, plane.m_Coefficent.Select(c => System.Math.Round(c, 3)));

                Tool(panel, "Section Info").PerformClick();
                // The section's properties: the 40 x 20 cut, its edge and the block's kept part below z = 6.
                Assert.Equal(new[] { "800000000.000 sq mm", "120000.000 mm", "4800000000000.000 cubic mm" },
                    new[] { "sectionAreaEditBox", "secPerimeterEditBox", "sectionOnesidVolEditBox" }.Select(box => panel.Controls.Find(box, true).Single().Text));
                // They show in the floating feature window with Retain Section and Cancel, each wholly inside the panels that hold it.
                Application.DoEvents();
                foreach (string name in new[] { "sectionAreaEditBox", "secPerimeterEditBox", "sectionOnesidVolEditBox", "RetainSectionBtn", "ResetSectionBtn2" })
                {
                    Control shown = panel.Controls.Find(name, true).Single();
                    Assert.True(shown.Visible, name);
                    Rectangle bounds = shown.RectangleToScreen(shown.ClientRectangle);
                    for (Control parent = shown.Parent; parent != null; parent = parent.Parent)
                        Assert.True(parent.RectangleToScreen(parent.ClientRectangle).Contains(bounds), name + " cut off by " + parent.GetType().Name + " " + parent.Name);
                }

                document.ResetFeature();
                Assert.Empty(document.DisplayControl.m_ClipInfoFromTool);
            });
        }

        /// <summary>
        /// With Show Outline on, moving the plane by its offset box leaves the view drawn with the
        /// outline (black) at the new plane: the frame last drawn is the one a new drawing gives.
        /// </summary>
        [Fact]
        public void OutlineIsDrawnAtThePlaneItMovesTo()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control panel = (Control)ToolsOnModelTests.Start(window, "Section View");
                Tool(panel, "Show Outline").PerformClick();
                ((DRARINIXNumericSpinControl)panel.Controls.Find("drarinixNumericSpinControl1", true).Single()).ultraNumericEditor1.Value = 2000.0;
                OpenGlDisplayControl display = document.DisplayControl;
                byte[] pixels = new byte[4 * display.Width * display.Height];
                GCHandle pin = GCHandle.Alloc(pixels, GCHandleType.Pinned);
                display.MakeRenderingContextCurrent();
                using (Bitmap shown = GlUtility.GLCaptureScreen(Point.Empty, display.Width, display.Height, ref pixels, ref pin))
                using (Bitmap drawn = display.GetDocumentBitMap())
                {
                    var points = Enumerable.Range(0, drawn.Width * drawn.Height).Select(i => new Point(i % drawn.Width, i / drawn.Width)).ToList();
                    int black = points.Count(p => drawn.GetPixel(p.X, p.Y).GetBrightness() < 0.1);
                    int changed = points.Count(p => shown.GetPixel(p.X, p.Y) != drawn.GetPixel(p.X, p.Y));
                    Assert.True(black > 100 && changed == 0, black + " black pixels, " + changed + " changed");
                }
                pin.Free();
                document.ResetFeature();
            });
        }

        /// <summary>
        /// Section Info's values are of the plane they were taken at: moving the plane unchecks
        /// Section Info, which folds them away, and Section Info then gives the moved plane's.
        /// </summary>
        [Fact]
        public void SectionInfoIsFoldedAwayWhenThePlaneMoves()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Control panel = (Control)ToolsOnModelTests.Start(window, "Section View");
                var offset = ((DRARINIXNumericSpinControl)panel.Controls.Find("drarinixNumericSpinControl1", true).Single()).ultraNumericEditor1;
                var info = (Infragistics.Win.Misc.UltraExpandableGroupBox)panel.Controls.Find("ShowHideTessGrpBox", true).Single();
                Control volume = panel.Controls.Find("sectionOnesidVolEditBox", true).Single();
                offset.Value = 2000.0;
                Tool(panel, "Section Info").PerformClick();
                Assert.True(info.Expanded);
                Assert.Equal("1600000000000.000 cubic mm", volume.Text);

                offset.Value = 8000.0;
                Assert.False(info.Expanded);
                Assert.False(((ToolStripButton)Tool(panel, "Section Info")).Checked);
                Tool(panel, "Section Info").PerformClick();
                Assert.True(info.Expanded);
                Assert.Equal("6400000000000.000 cubic mm", volume.Text);
                document.ResetFeature();
            });
        }

        internal static ToolStripItem Tool(Control panel, string name) => Descendants(panel).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name);

        static IEnumerable<Control> Descendants(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
}
