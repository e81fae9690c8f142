using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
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
using Infragistics.Win.UltraWinToolbars;
using PLMComponents.Parasolid.PK_.Unsafe;
using Tests.DisplayComponent;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>
    /// The assembly, annotation and reference tools run to their results as a user runs them: the
    /// main window makes a new ES3D assembly, the Insert Component tool puts two block parts in it,
    /// each ribbon tool is started on it, its fields are typed in, entities are picked through the
    /// pick handlers the document gives the active feature, and its OK button is clicked.
    /// </summary>
    public class AssemblyToolsOnModelTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Any).GetValue(owner);
        }

        internal static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        internal static void Click(object feature, string handler)
        {
            Call(feature, handler, null, EventArgs.Empty);
            Application.DoEvents();
        }

        static object Start(Express3DClass window, string tool) => ToolsOnModelTests.Start(window, tool);

        static void Pick(CADDocumentBase document, double[] point, params Pair[] entities) => ToolsOnModelTests.Pick(document, point, entities);

        internal static List<FileItemNode> Components(CADDocumentBase document)
        {
            return document.GetTree().Nodes[0].Nodes.Cast<object>().OfType<FileItemNode>().ToList();
        }

        internal static EntityItemNode Body(DRARINIXTreeNode node)
        {
            return node.Nodes.Cast<object>().OfType<EntityItemNode>().First();
        }

        static double[] Translation(FileItemNode node)
        {
            double[,] m = node.LocalTransformMatrix;
            return new[] { Math.Round(m[0, 3], 6), Math.Round(m[1, 3], 6), Math.Round(m[2, 3], 6) };
        }

        /// <summary>A part of two blocks side by side (the kernel's), saved in the model's folder and opened; its document.</summary>
        internal static unsafe Document OpenTwoBlockPart(Express3DClass window, string folder)
        {
            ArrayList bodies = new ArrayList();
            foreach (double x in new[] { 0.0, 0.1 })
            {
                AXIS2_sf_t basis = new AXIS2_sf_t { location = new VECTOR_t(x, 0, 0), axis = new VECTOR1_t(0, 0, 1), ref_direction = new VECTOR1_t(1, 0, 0) };
                BODY_t block;
                Assert.Equal(ERROR.code_t.no_errors, BODY.create_solid_block(0.04, 0.02, 0.01, &basis, &block));
                bodies.Add(block.Value);
            }
            PsUtility.SavePSFile(bodies, Path.Combine(folder, "blocks"));
            window.ViewFile(new[] { Path.Combine(folder, "blocks.x_b") }, false, new ArrayList());
            return (Document)window.ActiveMdiChild;
        }

        /// <summary>The job, after which a tool it left open (a failed step) is ended, so that the window closes.</summary>
        internal static Action<Express3DClass, Document> Ending(Action<Express3DClass, Document> job)
        {
            return (window, document) =>
            {
                try
                {
                    job(window, document);
                }
                finally
                {
                    foreach (CADDocumentBase open in window.GetDocumentsList().OfType<CADDocumentBase>())
                        open.ResetFeature();
                }
            };
        }

        /// <summary>A new assembly with two block parts (block.x_b, plate.x_b) inserted by the Insert Component tool.</summary>
        internal static void OnAssembly(Action<Express3DClass, Document> job)
        {
            ToolsOnModelTests.OnModel((window, model) =>
            {
                string folder = Path.GetDirectoryName(model.SourceFileName);
                File.Copy(model.SourceFileName, Path.Combine(folder, "plate.x_b"));
                window.CreateAssembly(Path.Combine(folder, "frame.ES3D"));
                Document assembly = (Document)window.ActiveMdiChild;
                object insert = Start(window, "Insert Component");
                foreach (string part in new[] { "block.x_b", "plate.x_b" })
                {
                    ((Control)Field(insert, "insertComponentEditBox")).Text = Path.Combine(folder, part);
                    Click(insert, "okButton_Click");
                }
                assembly.ResetFeature();
                Ending(job)(window, assembly);
            });
        }

        /// <summary>
        /// Each part inserted with OK becomes a component of the assembly, after its WCS, with the
        /// block body the Parasolid reader gives it, its six faces made ready for the view.
        /// </summary>
        [Fact]
        public void InsertComponentPutsEachPartUnderTheAssembly()
        {
            OnAssembly((window, assembly) =>
            {
                Assert.Equal(new[] { "WCS", "block.x_b", "plate.x_b" }, assembly.GetTree().Nodes[0].Nodes.Cast<TreeNode>().Select(c => c.Text).ToArray());
                Assert.True(((FileItemNode)assembly.GetTree().Nodes[0]).IsAssembly);
                Assert.All(Components(assembly), c => Assert.Equal(6, ((EntityItemObject)Body(c).OriginalDataObject).m_GLFaceTag.Count));
            });
        }

        /// <summary>Explode opens a copy of the assembly whose parts are pushed away from the assembly's centre of gravity by their own offset from it.</summary>
        [Fact]
        public void ExplodeOpensACopyWithThePartsPushedFromTheCentre()
        {
            OnAssembly((window, assembly) =>
            {
                Components(assembly)[1].UpdateLocalMatrix(new double[,] { { 1, 0, 0, 100 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } });
                Start(window, "Explode");

                CADDocumentBase exploded = (CADDocumentBase)window.GetDocumentsList()[window.GetDocumentsList().Count - 1];
                Assert.Equal("frame_Exploded.ES3D", exploded.Text);
                List<FileItemNode> parts = Components(exploded);
                Assert.Equal(new[] { -50.0, 0, 0 }, Translation(parts[0]));
                Assert.Equal(new[] { 150.0, 0, 0 }, Translation(parts[1]));
                Assert.Equal(new[] { "block.x_b", "plate.x_b" }, parts.Select(p => p.Text).ToArray());
                Assert.Equal(new[] { 0.0, 0, 0 }, Translation(Components(assembly)[0]));
            });
        }

        /// <summary>A note typed at a point picked on a face of the part and placed with OK becomes the model's annotation PMI.</summary>
        [Fact]
        public void AnnotationTypedAtAPickedFacePointIsPlacedInTheModel()
        {
            ToolsOnModelTests.OnModel(Ending((window, model) =>
            {
                object annotations = StartAnnotationAt(window, model, new[] { 0.01, 0.02, 0.0 });
                // The leader's end: a pick on empty space.
                Pick(model, new[] { 0.05, 0.05, 0.0 });
                ((Control)Field(annotations, "drarinixAnnotTextBox")).Text = "Note 1";
                Call(annotations, "Button_Click", Field(annotations, "drarinixAnnotOkButton"), EventArgs.Empty);

                PMIItemNode note = Assert.Single(model.GetTree().Nodes[0].Nodes.Cast<object>().OfType<PMIItemNode>());
                Assert.Equal("Annotation", note.Text);
                Assert.Null(model.ActiveFeature);
            }));
        }

        /// <summary>A click fixing the leader's end puts it under the mouse (the end clicked at the start's own screen point is the start).</summary>
        [Fact]
        public void AnnotationLeaderEndsUnderTheClick()
        {
            ToolsOnModelTests.OnModel(Ending((window, model) =>
            {
                double[] start = { 15, -5, 10 };
                object annotations = StartAnnotationAt(window, model, start);
                // The display hands a click on in window coordinates, y from the bottom.
                var view = model.DisplayControl.CurrentViewPortData;
                double[] screen = new double[3];
                model.DisplayControl.MakeRenderingContextCurrent();
                model.DisplayControl.RefreshDisplay();
                DRARINIX.DisplayUtility.GlUtility.ConvertGlPntToScreenPnt(new[] { start[0] - view.centX, start[1] - view.centY, start[2] - view.centZ }, screen);
                Call(annotations, "PickedEntity", new PickEventArgs(MouseButtons.Left, new ArrayList(), new double[3], new[] { Math.Round(screen[0]), Math.Round(screen[1]), 1 }));

                double[] end = (double[])Field(annotations, "m_dLeaderEndPoint");
                Assert.True(DRARINIX.MathUtil.Vector.Distance(start, end) < 1, string.Join(", ", end));
            }));
        }

        /// <summary>Starts Annotations and picks its location at the point on a face of the model's body.</summary>
        static object StartAnnotationAt(Express3DClass window, Document model, double[] point)
        {
            object annotations = Start(window, "Annotations");
            EntityItemNode body = Body((DRARINIXTreeNode)model.GetTree().Nodes[0]);
            List<int> faces = new List<int>();
            PsUtility.GetFaceList(body.GetOriginalBody(), ref faces);
            Call(annotations, "drarinixAnnotLocationCtrl_FocusInfoEvent", Field(annotations, "drarinixAnnotLocationCtrl"), "Location");
            Pick(model, point, new Pair(faces[0], body));
            return annotations;
        }

        /// <summary>Each reference the Create References tool makes, at the typed location, joins the model's root.</summary>
        [Theory]
        [InlineData("Co-ordinate System", "CsysLocationCtrl", "okButton_Click", "RefCoordSysNode")]
        [InlineData("Axis", "AxisLocationCtrl", "drarinixAxisOkButton_Click", "RefAxisNode")]
        [InlineData("Plane", "CreateplaneLocationCtrl", "PlaneOKButton_Click", "RefPlaneNode")]
        [InlineData("Point", "PointTypeLocationCtrl", "drarinixPointOkButton_Click", "ReferencePointNode")]
        public void ReferenceIsCreatedAtTheTypedLocation(string kind, string location, string ok, string nodeType)
        {
            OnAssembly((window, assembly) =>
            {
                IFeatureUI tool = (IFeatureUI)Start(window, "Create Coordinate System");
                tool.SetSubOption(kind, true);
                dynamic place = Field(tool, location);
                place.X_Location = "10";
                place.Y_Location = "20";
                place.Z_Location = "30";
                if (kind == "Axis")
                    ((dynamic)Field(tool, "AxisLocationCtrl2")).Z_Location = "40";
                Click(tool, ok);

                DRARINIXTreeNode created = assembly.GetTree().Nodes[0].Nodes.Cast<DRARINIXTreeNode>().Last(n => n.GetType().Name == nodeType);
                double[] at = ((dynamic)created).GetTransformedLocation().coord;
                Assert.Equal(new[] { 0.01, 0.02, 0.03 }, at.Select(v => Math.Round(v, 6)).ToArray());
            });
        }

        /// <summary>The BOM tool opens the assembly's bill of materials as a document of its own.</summary>
        [Fact]
        public void BomOpensTheAssemblysBillOfMaterials()
        {
            OnAssembly((window, assembly) =>
            {
                Start(window, "BOM");
                BOMDocument bom = Assert.IsType<BOMDocument>(window.GetDocumentsList()[window.GetDocumentsList().Count - 1]);
                Assert.Contains("frame", bom.Text);
            });
        }

        /// <summary>A component picked with Assembly Relations is named and lists the assembly as its parent.</summary>
        [Fact]
        public void AssemblyRelationsListThePickedComponentsParentAndChildren()
        {
            OnAssembly((window, assembly) =>
            {
                object relations = Start(window, "Assembly Relations");
                FileItemNode component = Components(assembly)[1];
                Pick(assembly, new double[3], new Pair(-1, component));

                Assert.Equal("Component : plate.x_b", ((Control)Field(relations, "assemblyRelationForLabel")).Text);
                Assert.Equal(new[] { "frame" }, ((ListView)Field(relations, "ParentListView")).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
            });
        }

        /// <summary>A part in two instances of one subassembly lists that subassembly once as its parent.</summary>
        [Fact]
        public void AssemblyRelationsListAParentOfTwoInstancesOnce()
        {
            OnAssembly((window, assembly) =>
            {
                bool processed = false;
                FileItemNode sub = null, part = null;
                for (int i = 0; i < 2; i++)
                {
                    sub = (FileItemNode)assembly.GetMelveTorObject().CreateNewFileNode((FileItemNode)assembly.GetTree().Nodes[0], "Sub", "", ref processed);
                    part = (FileItemNode)assembly.GetMelveTorObject().CreateNewFileNode(sub, "Part", "", ref processed);
                }
                // The two instances of each share their data: its name, and the subassembly's kind.
                sub.IsAssembly = true;
                sub.AddInternalProperty(UnifiedInterop.PROPERTY.NAME, "Sub");
                part.AddInternalProperty(UnifiedInterop.PROPERTY.NAME, "Part");
                object relations = Start(window, "Assembly Relations");
                Pick(assembly, new double[3], new Pair(-1, part));

                Assert.Equal(new[] { "Sub" }, ((ListView)Field(relations, "ParentListView")).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
            });
        }

        /// <summary>Multibody to Assembly opens the part as an assembly of one component per body, each with its body.</summary>
        [Fact]
        public void MultibodyPartBecomesAnAssemblyOfItsBodies()
        {
            ToolsOnModelTests.OnModel(Ending((window, model) =>
            {
                Document part = OpenTwoBlockPart(window, Path.GetDirectoryName(model.SourceFileName));
                object tool = Start(window, "Multibody to Assembly");
                Click(tool, "okButton_Click");

                CADDocumentBase assembly = (CADDocumentBase)window.GetDocumentsList()[window.GetDocumentsList().Count - 1];
                Assert.Equal("blocks.x_b_As Assembly.ES3D", assembly.Text);
                List<FileItemNode> components = Components(assembly);
                Assert.Equal(2, components.Count);
                Assert.All(components, c => Assert.True(PsUtility.IsSolidBody(Body(c).GetOriginalBody())));
            }));
        }

        /// <summary>
        /// Move Component about a C-Sys: the component chosen, the assembly's WCS picked, a
        /// displacement typed along X, or a turn about X or Z (+90 turns +Y into +Z, +X into +Y);
        /// OK keeps the component moved.
        /// </summary>
        [Theory]
        [InlineData(0, "ccecomptransfdispXEditBox", "10", new[] { 0.04, 0, 0.01 }, new[] { 0.05, 0, 0.01 })]
        [InlineData(1, "rotateSpinCtrl", "90", new[] { 0.04, 0, 0.01 }, new[] { 0.04, -0.01, 0 })]
        [InlineData(3, "rotateSpinCtrl", "90", new[] { 0.04, 0, 0.01 }, new[] { 0, 0.04, 0.01 })]
        public void MoveComponentMovesOrTurnsItAboutThePickedCSys(int moveType, string valueField, string value, double[] point, double[] moved)
        {
            OnAssembly((window, assembly) =>
            {
                IFeatureUI tool = (IFeatureUI)Start(window, "Move Component");
                tool.SetSubOption("Move/Rotate component", true);
                FileItemNode component = Components(assembly)[1];
                dynamic components = Field(tool, "ccecomptransfcompnameComboBox");
                components.SelectedIndex = ((ArrayList)Field(tool, "m_FileItemNodeList")).IndexOf(component);
                ((dynamic)Field(tool, "ccecomptransfmovetypeComboBox")).SelectedIndex = moveType;
                Call(tool, "FocusInfoEvent", Field(tool, "drarinixAboutCSysPickCtrl"), "C-Sys");
                Pick(assembly, new double[3], new Pair(-1, assembly.GetTree().Nodes[0].Nodes.Cast<object>().OfType<RefCoordSysNode>().Single()));
                object field = Field(tool, valueField);
                if (field is Control && !(field is DRARINIX.LorlaLio.DRARINIXNumericSpinControl))
                    ((Control)field).Text = value;
                else
                    ((dynamic)field).ultraNumericEditor1.Value = double.Parse(value);
                Application.DoEvents();
                Click(tool, "ccecomptransOKButton_Click");

                double[] at = DRARINIX.MathUtil.Matrix4X4.TransformPoint(component.LocalTransformMatrix, point);
                Assert.Equal(moved, at.Select(v => Math.Round(v, 6)).ToArray());
            });
        }

        /// <summary>
        /// Move Component between two C-Sys: from the WCS to one C-Sys (10 mm along X), then to
        /// another picked in its place (at the origin, turned 90 degrees about Z); OK leaves the
        /// component where the second alone puts it (+X into +Y).
        /// </summary>
        [Fact]
        public void MoveComponentBetweenCSysEndsAtTheLastDestinationPicked()
        {
            OnAssembly((window, assembly) =>
            {
                object references = Start(window, "Create Coordinate System");
                ((IFeatureUI)references).SetSubOption("Co-ordinate System", true);
                foreach (string[] frame in new[] { new[] { "10", "1", "0" }, new[] { "0", "0", "1" } })
                {
                    ((dynamic)Field(references, "CsysLocationCtrl")).X_Location = frame[0];
                    ((dynamic)Field(references, "CsysDirectionCtrl1")).X_Direction = frame[1];
                    ((dynamic)Field(references, "CsysDirectionCtrl1")).Y_Direction = frame[2];
                    Click(references, "okButton_Click");
                }
                assembly.ResetFeature();
                List<RefCoordSysNode> frames = assembly.GetTree().Nodes[0].Nodes.Cast<object>().OfType<RefCoordSysNode>().ToList();
                IFeatureUI tool = (IFeatureUI)Start(window, "Move Component");
                tool.SetSubOption("Component move about C-Sys", true);
                FileItemNode component = Components(assembly)[1];
                ((dynamic)Field(tool, "ccecompmovecsyscompnameComboBox")).SelectedIndex = ((ArrayList)Field(tool, "m_FileItemNodeList")).IndexOf(component);
                Call(tool, "FocusInfoEvent", Field(tool, "drarinixMoveCompSourceCSysPickCtrl"), "C-Sys");
                Pick(assembly, new double[3], new Pair(-1, frames[0]));
                Call(tool, "FocusInfoEvent", Field(tool, "drarinixMoveCompDestinationCSysPickCtrl"), "C-Sys");
                Pick(assembly, new double[3], new Pair(-1, frames[1]));
                Pick(assembly, new double[3], new Pair(-1, frames[2]));
                Click(tool, "ccecompmovecsysOKButton_Click");

                double[] at = DRARINIX.MathUtil.Matrix4X4.TransformPoint(component.LocalTransformMatrix, new[] { 0.04, 0, 0.01 });
                Assert.Equal(new[] { 0, 0.04, 0.01 }, at.Select(v => Math.Round(v, 6)).ToArray());
            });
        }

        /// <summary>
        /// Move Component's displacement fields show whole; a component moved along the WCS's X by
        /// its own length (40 m, typed in the document's millimetres) is drawn there, its top face
        /// beside the other's.
        /// </summary>
        [Fact]
        public void MovedComponentIsDrawnAtItsNewPlace()
        {
            OnAssembly((window, assembly) =>
            {
                IFeatureUI tool = (IFeatureUI)Start(window, "Move Component");
                tool.SetSubOption("Move/Rotate component", true);
                ((dynamic)Field(tool, "ccecomptransfcompnameComboBox")).SelectedIndex = ((ArrayList)Field(tool, "m_FileItemNodeList")).IndexOf(Components(assembly)[1]);
                Call(tool, "FocusInfoEvent", Field(tool, "drarinixAboutCSysPickCtrl"), "C-Sys");
                Pick(assembly, new double[3], new Pair(-1, assembly.GetTree().Nodes[0].Nodes.Cast<object>().OfType<RefCoordSysNode>().Single()));
                Control x = (Control)Field(tool, "ccecomptransfdispXEditBox");
                Assert.True(x.Bottom <= x.Parent.Height, x.Bounds + " in " + x.Parent.Size);
                x.Text = "40000";
                Application.DoEvents();
                Click(tool, "ccecomptransOKButton_Click");

                Assert.Equal(ModelViewDrawingTests.ColorAt(assembly.DisplayControl, new double[] { 0, 0, 10 }),
                    ModelViewDrawingTests.ColorAt(assembly.DisplayControl, new double[] { 40, 0, 10 }));
            });
        }

        /// <summary>Flatten Assembly (single level, to a new document, its bodies kept apart) opens the assembly as one part holding both bodies where they stood.</summary>
        [Fact]
        public void FlattenOpensTheAssemblyAsOnePartWithItsBodies()
        {
            OnAssembly((window, assembly) =>
            {
                Components(assembly)[1].UpdateLocalMatrix(new double[,] { { 1, 0, 0, 100 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } });
                object flatten = Start(window, "Flatten Assembly");
                ((CheckBox)Field(flatten, "SolidBodyCheckBox_dup")).Checked = false;
                Click(flatten, "okButton_Click");

                CADDocumentBase part = (CADDocumentBase)window.GetDocumentsList()[window.GetDocumentsList().Count - 1];
                Assert.Equal("frame_As Part.ES3D", part.Text);
                FileItemNode root = (FileItemNode)part.GetTree().Nodes[0];
                Assert.False(root.IsAssembly);
                List<EntityItemNode> bodies = root.Nodes.Cast<object>().OfType<EntityItemNode>().ToList();
                Assert.Equal(2, bodies.Count);
                Assert.Equal(new[] { -20.0, 80 }, bodies.Select(b => Math.Round(PsUtility.GetBoundingBox(b.GetOriginalBody()).xmin, 6)).OrderBy(x => x).ToArray());
            });
        }

        /// <summary>Flatten Assembly (in place) keeps a folder of a sub-assembly: it comes up to the assembly with its body, moved where the sub-assembly held it.</summary>
        [Fact]
        public void FlattenKeepsASubAssemblysFolderWithItsBody()
        {
            OnAssembly((window, assembly) =>
            {
                FileItemNode block = Components(assembly)[0];
                block.IsAssembly = true;
                block.UpdateLocalMatrix(new double[,] { { 1, 0, 0, 100 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } });
                bool created = false;
                FolderItemNode pack = (FolderItemNode)assembly.GetMelveTorObject().CreateNewNode(block, UnifiedInterop.NODETYPE.FOLDER, "Pack", ref created);
                EntityItemNode body = Body(block);
                body.Remove();
                pack.Nodes.Add(body);
                object flatten = Start(window, "Flatten Assembly");
                ((CheckBox)Field(flatten, "CreateNewDocCheckBox")).Checked = false;
                Click(flatten, "okButton_Click");

                FolderItemNode kept = assembly.GetTree().Nodes[0].Nodes.Cast<object>().OfType<FolderItemNode>().Single();
                Assert.Equal(80, Math.Round(PsUtility.GetBoundingBox(Body(kept).GetOriginalBody()).xmin, 6));
            });
        }
    }
}
