using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.OpenGL;
using PLMComponents.Parasolid.PK_.Unsafe;
using Tests.TalviNix;
using Xunit;

namespace Tests.DisplayComponent
{
    /// <summary>
    /// What the 3D view of a document draws, read back from the view itself: the selection, a
    /// point cloud and the model compare's parts.
    /// </summary>
    public class ModelViewDrawingTests
    {
        /// <summary>
        /// The view's colour at the screen point of a model point, with no entity highlighted (the
        /// mouse pointer's place on the test's screen would highlight what lies under it).
        /// </summary>
        internal static Color ColorAt(OpenGlDisplayControl display, double[] point)
        {
            display.ClearHighLightedEntities();
            ViewPortData view = display.CurrentViewPortData;
            double[] screen = new double[3];
            display.MakeRenderingContextCurrent();
            display.RefreshDisplay();
            GlUtility.ConvertGlPntToScreenPnt(new[] { point[0] - view.centX, point[1] - view.centY, point[2] - view.centZ }, screen);
            using (Bitmap image = display.GetDocumentBitMap())
                return image.GetPixel((int)screen[0], display.Height - (int)screen[1]);
        }

        /// <summary>How many of the view's pixels pass the test.</summary>
        internal static int Count(OpenGlDisplayControl display, Func<Color, bool> test)
        {
            display.MakeRenderingContextCurrent();
            int count = 0;
            using (Bitmap image = display.GetDocumentBitMap())
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                        if (test(image.GetPixel(x, y)))
                            count++;
            return count;
        }

        static bool Red(Color c) => c.R > 150 && c.G < 80 && c.B < 80;

        /// <summary>
        /// A click on the block's top face draws that face in the selection colour and leaves the
        /// +X face as it was; selecting the body in the model tree draws all its faces so.
        /// </summary>
        [Fact]
        public void PickedFaceAndTreeSelectedBodyAreDrawnInTheSelectionColour()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                EntityItemNode body = (EntityItemNode)document.GetTree().Nodes[0].Nodes[0];
                int top = ToolsOnModelTests.TopFace(document);
                double[] onTop = { 5, 3, 10 }, onSide = { 20, 2, 4 };
                Color before = ColorAt(document.DisplayControl, onTop);
                Assert.False(Red(before), before.ToString());

                ToolsOnModelTests.PickFace(document, top);
                Color picked = ColorAt(document.DisplayControl, onTop), other = ColorAt(document.DisplayControl, onSide);
                Assert.True(Red(picked), picked.ToString());
                Assert.False(Red(other), other.ToString());

                // The user clicks the body in the model tree (the pick may have left it selected there).
                body.Selected = false;
                document.GetTree().ActiveNode = body;
                body.Selected = true;
                Application.DoEvents();
                Color selected = ColorAt(document.DisplayControl, onSide);
                Assert.True(Red(selected), selected.ToString());
            });
        }

        /// <summary>
        /// Normal To on a selected edge of a tessellated body: a circular edge turns the view to
        /// look along the circle's axis in the model; an edge that is neither straight nor
        /// circular, whose curve has no axis, leaves the view as it was.
        /// </summary>
        [Fact]
        public void NormalToOnAnEdgeLooksAlongItsAxisOrLeavesTheView()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                var file = (FileItemNode)document.GetTree().Nodes[0];
                bool created = false;
                var edges = (TesselationItemNode)document.GetMelveTorObject().CreateNewNode(file, UnifiedInterop.NODETYPE.PLMNODE_TESSELATION, "Edges", ref created);
                // A zigzag in the XY plane, then a unit circle in the YZ plane.
                edges.SetStripData(new List<float> { 0, 0, 0, 1, 1, 0, 2, 0, 0, 3, 1, 0, 0, 1, 0, 0, 0, 1, 0, -1, 0, 0, 0, -1 }, null);
                ((TesselationStrip)edges.CreateNewShapeNode(UnifiedInterop.TESSELATIONSTRIPTYPE.LINE_STRIP)).SetStripIndices(new List<int> { 0, 1, 2, 3 }, null);
                ((TesselationStrip)edges.CreateNewShapeNode(UnifiedInterop.TESSELATIONSTRIPTYPE.LINE_STRIP)).SetStripIndices(new List<int> { 4, 5, 6, 7, 4 }, null);
                // The part is turned a quarter turn about Z: the circle's axis, X in the part, is Y in the model.
                file.SetTransformationMatrix(new double[] { 0, 1, 0, 0, -1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
                file.CreateDisplayItem();
                OpenGlDisplayControl display = document.DisplayControl;
                double[] view = new double[16];

                display.AddSelectedEntity(new System.Web.UI.Pair((int)edges.TESSELATED_EDGELIST[1], edges));
                TestDisplay.ClickTool(display, "Normal To");
                display.MakeRenderingContextCurrent();
                gl.GetDoublev(gl.MODELVIEW_MATRIX, view);
                // Model Y lands on the screen's depth axis (column-major: row 2 of column 1).
                Assert.Equal(1.0, Math.Abs(view[6]), 6);

                display.ClearSelectedEntities();
                double[] before = new double[16], after = new double[16];
                gl.GetDoublev(gl.MODELVIEW_MATRIX, before);
                display.AddSelectedEntity(new System.Web.UI.Pair((int)edges.TESSELATED_EDGELIST[0], edges));
                TestDisplay.ClickTool(display, "Normal To");
                display.MakeRenderingContextCurrent();
                gl.GetDoublev(gl.MODELVIEW_MATRIX, after);
                Assert.Equal(before, after);
            });
        }

        /// <summary>An opened point cloud's points are drawn in the view (blue GL points).</summary>
        [Fact]
        public void PointCloudPointsAreDrawn()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                string cloud = Path.Combine(Path.GetDirectoryName(document.SourceFileName), "cloud.xyz");
                File.WriteAllLines(cloud, Enumerable.Range(0, 400).Select(i => (i % 20) + " " + (i / 20) + " " + (i % 7)));
                window.ViewFile(new[] { cloud }, false, new ArrayList());
                Application.DoEvents();
                var cloudDocument = Assert.IsAssignableFrom<CADDocumentBase>(window.ActiveMdiChild);
                Assert.NotSame(document, cloudDocument);
                Assert.True(Count(cloudDocument.DisplayControl, c => c.B > 200 && c.R < 60 && c.G < 60) > 100);
            });
        }
    }
}
