using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>
    /// The tools' panels and sub-toolbars as the user sees them on the opened block: a tool with a
    /// UI height shows in the document's floating feature window, its result panels take the size
    /// of what they show, and a tool that names a sub-toolbar gets it there with its default
    /// option checked.
    /// </summary>
    public class PanelsOnScreenTests
    {
        /// <summary>The tool's panel control of that name.</summary>
        static T Find<T>(object feature, string name) where T : Control
        {
            return Assert.IsAssignableFrom<T>(Assert.Single(((Control)feature).Controls.Find(name, true)));
        }

        /// <summary>The item of the sub-toolbar tool with the key, in the window that shows the feature.</summary>
        static ToolStripItem SubTool(object feature, string key)
        {
            return Strips(((Control)feature).FindForm()).SelectMany(strip => strip.Items.Cast<ToolStripItem>())
                .Single(item => item.Tag is StateButtonTool && ((ToolBase)item.Tag).Key == key);
        }

        /// <summary>The tool strips shown within the control.</summary>
        internal static IEnumerable<ToolStrip> Strips(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => child is ToolStrip ? new[] { (ToolStrip)child } : Strips(child));
        }

        /// <summary>
        /// Each measure mode shows its result in the floating feature window: the panel of the
        /// result takes the size of its grid (or labels), so the window stays shown and the values
        /// can be read.
        /// </summary>
        [Theory]
        [InlineData("Distance/Angle", "measureDistanceBGPanel", "measureInfoGrid")]
        [InlineData("Length/Radius", "EdgeInfoBGPanel", null)]
        [InlineData("Volume/Weight", "massMeasureBGPanel", "massGrid")]
        public void MeasureModeShowsItsResultInTheFeatureWindow(string tool, string panelName, string gridName)
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                object measure = ToolsOnModelTests.Start(window, tool);
                if (tool == "Distance/Angle")
                {
                    MeasuringToolsOnModelTests.Pick(document, MeasuringToolsOnModelTests.Face(document, 0));
                    MeasuringToolsOnModelTests.Pick(document, MeasuringToolsOnModelTests.Face(document, 5));
                }
                else if (tool == "Length/Radius")
                    MeasuringToolsOnModelTests.Pick(document, MeasuringToolsOnModelTests.Edge(document, 0));
                else
                    MeasuringToolsOnModelTests.Pick(document, MeasuringToolsOnModelTests.Body(document).GetOriginalBody());

                Form shown = ((Control)measure).FindForm();
                Assert.IsType<FloatingFeatureForm>(shown);
                Assert.True(shown.Visible);
                UltraPanel panel = Find<UltraPanel>(measure, panelName);
                Assert.True(panel.Width > 0 && panel.Height > 0, panelName + " " + panel.Size);
                if (gridName != null)
                {
                    UltraGrid grid = Find<UltraGrid>(measure, gridName);
                    Assert.True(panel.ClientArea.Height >= grid.Bottom && panel.ClientArea.Width >= grid.Right - 1, panelName + " " + panel.ClientArea.Size + " holds " + grid.Bounds);
                    Assert.NotEmpty(MeasuringToolsOnModelTests.Rows(grid));
                }
            });
        }

        /// <summary>
        /// Create Coordinate System shows its sub-toolbar with "Co-ordinate System" checked: OK
        /// makes a C-Sys at the typed location, and the sub-toolbar's Axis switches the tool to
        /// axes.
        /// </summary>
        [Fact]
        public void CreateCoordinateSystemMakesACSysAndSwitchesKindOnItsSubToolbar()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                object tool = ToolsOnModelTests.Start(window, "Create Coordinate System");
                ToolStripButton cSys = Assert.IsType<ToolStripButton>(SubTool(tool, "Co-ordinate System"));
                Assert.True(cSys.Checked && cSys.Visible);

                dynamic place = Find<Control>(tool, "CsysLocationCtrl");
                place.X_Location = "10";
                place.Y_Location = "20";
                place.Z_Location = "30";
                Find<Button>(tool, "okButton").PerformClick();
                Application.DoEvents();
                Assert.Contains(document.GetTree().Nodes[0].Nodes.Cast<object>(), node => node.GetType().Name == "RefCoordSysNode");

                SubTool(tool, "Axis").PerformClick();
                Application.DoEvents();
                Assert.True((bool)((FeatureBase)tool).FeatureSubOption["Axis"]);
                Assert.False((bool)((FeatureBase)tool).FeatureSubOption["Co-ordinate System"]);
                Assert.False(cSys.Checked);
            });
        }

        /// <summary>
        /// Geometric Information starts on "All Entities" (checked on its sub-toolbar), so a click
        /// on a face in the view picks it and the tool shows its area and perimeter.
        /// </summary>
        [Fact]
        public void GeometricInformationPicksAClickedFace()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                object tool = ToolsOnModelTests.Start(window, "Geometric Information");
                Assert.True(((ToolStripButton)SubTool(tool, "All Entities")).Checked);

                int top = MeasuringToolsOnModelTests.Face(document, 5);
                ToolsOnModelTests.PickFace(document, top);
                List<string> rows = MeasuringToolsOnModelTests.Rows((Control)tool);
                Assert.Contains("Surface area | 800000000.000 square mm", rows);
                Assert.Contains("Perimeter | 120000.000 mm", rows);
            });
        }
    }
}
