using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.Drivers;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>The footprint tool on the opened block, started from its ribbon tool.</summary>
    public class FootprintOnModelTests
    {
        /// <summary>
        /// A click on the top face of the 40 x 20 x 10 block (metres) looks down on it: the
        /// footprint is its 40 x 20 base, shown in millimetres with its area, and Add puts it in the
        /// model as a sheet, named in the tree.
        /// </summary>
        [Fact]
        public void PickedFaceGivesTheBlocksFootprint()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                window.InfrastructureItemsToolClick(window.ApplicationMenu, new ToolClickEventArgs(window.ApplicationMenu.Tools["Footprint"]));
                Application.DoEvents();
                Control panel = Assert.IsAssignableFrom<Control>(document.ActiveFeature);
                ToolsOnModelTests.PickFace(document, ToolsOnModelTests.TopFace(document));
                Func<string, string> text = name => panel.Controls.Find(name, true).Single().Text;
                Assert.Equal("40000.000 mm", text("footPrintLengthTextBox"));
                Assert.Equal("20000.000 mm", text("footPrintBreadthTextBox"));
                Assert.Equal("800000000.000 sq mm", text("footPrintAreaTextBox"));
                ((Button)panel.Controls.Find("AddFootPrintBtn", true).Single()).PerformClick();
                Application.DoEvents();
                var footprint = Assert.IsType<DRARINIX.CybeLor.EntityItemNode>(document.GetTree().Nodes[0].Nodes[1]);
                Assert.Equal("ES_gen_footprint", footprint.Tag);
                Assert.Equal("footprint_1", footprint.Text);
                double area = 0;
                var faces = new List<int>();
                PsUtility.GetFaceList(footprint.GetOriginalBody(), ref faces);
                Assert.True(PsUtility.FaceGetArea(Assert.Single(faces), ref area));
                Assert.Equal(800, area, 9);
            });
        }
    }
}
