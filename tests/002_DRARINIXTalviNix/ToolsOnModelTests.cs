using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.Express3D;
using Infragistics.Win.UltraWinToolbars;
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
        static void OnModel(Action<Express3DClass, Document> job)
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
        [InlineData("Measure", "DRARINIXMeasure")]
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
