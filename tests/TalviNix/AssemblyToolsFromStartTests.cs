using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using Pair = System.Web.UI.Pair;
using Xunit;
using static Tests.TalviNix.AssemblyToolsOnModelTests;

namespace Tests.TalviNix
{
    /// <summary>
    /// Cope And Drag on a one-block part (a face picked, or a plane set in its popup), Multibody to
    /// Assembly (its component names, the bodies clicked in the view), and a C-Sys clicked in the
    /// model tree for Move Component, each started from the main window's ribbon.
    /// </summary>
    public class AssemblyToolsFromStartTests
    {
        /// <summary>
        /// The part's solid body is the pattern body: a planar face picked as the parting plane
        /// enables OK, which cuts the body into a new document of a cope and a drag part.
        /// </summary>
        [Fact]
        public void CopeAndDragCutsTheOneBlockPartAtThePickedFace()
        {
            ToolsOnModelTests.OnModel(Ending((window, model) =>
            {
                object tool = ToolsOnModelTests.Start(window, "Cope And Drag");
                Control ok = (Control)Field(tool, "okButton");
                Assert.False(ok.Enabled);
                EntityItemNode body = Body((DRARINIXTreeNode)model.GetTree().Nodes[0]);
                List<int> faces = new List<int>();
                PsUtility.GetFaceList(body.GetOriginalBody(), ref faces);
                int top = faces.Single(f => PsUtility.GetBoundingBox(f).zmin == 10);
                Assert.Equal(1, ToolsOnModelTests.Pick(model, new double[] { 0, 0, 10 }, new Pair(top, body)));
                Assert.True(ok.Enabled);
                Click(tool, "okButton_Click");

                CADDocumentBase result = (CADDocumentBase)window.GetDocumentsList()[window.GetDocumentsList().Count - 1];
                Assert.Equal("block.x_b_CopeAndDrag.ES3D", result.Text);
                List<FileItemNode> parts = Components(result);
                Assert.Equal(new[] { "Cope_block_x_b", "Drag_block_x_b" }, parts.Select(p => p.Text).ToArray());
                // The plane is the block's top: all of it lies behind, in the drag part.
                EntityItemNode drag = Assert.Single(parts[1].Nodes.Cast<object>().OfType<EntityItemNode>());
                Assert.True(PsUtility.IsSolidBody(drag.GetOriginalBody()));
                Assert.Equal("Solid1", drag.Text);
                Assert.Empty(parts[0].Nodes.Cast<object>().OfType<EntityItemNode>());
            }));
        }

        /// <summary>
        /// The Parting Plane's popup button opens the plane popup over the tool's floating window;
        /// the YZ plane chosen there and committed with its OK is the plane OK cuts the body at.
        /// </summary>
        [Fact]
        public void CopeAndDragCutsThePartAtThePlaneSetInItsPopup()
        {
            ToolsOnModelTests.OnModel(Ending((window, model) =>
            {
                object tool = ToolsOnModelTests.Start(window, "Cope And Drag");
                object plane = Field(tool, "drarinixCopeNDragPlanePickCtrl");
                Call(plane, "popUpButton_Click", Field(plane, "flipPlanepopUpButton"), EventArgs.Empty);
                Control popup = ((Form)Field(plane, "popupForm")).Controls[0];
                ((ComboBox)Field(popup, "drarinixSectionPlaneComboBox")).SelectedIndex = 1;
                Click(popup, "okButton_Click");
                Assert.Equal("YZ-Plane", ((dynamic)plane).Pick_Text);
                Click(tool, "okButton_Click");

                CADDocumentBase result = (CADDocumentBase)window.GetDocumentsList()[window.GetDocumentsList().Count - 1];
                Box3D[] halves = Components(result).Select(p => PsUtility.GetBoundingBox(Body(p).GetOriginalBody())).ToArray();
                Assert.Equal(new[] { 20.0, 20.0 }, halves.Select(b => Math.Round(b.xmax - b.xmin, 6)).ToArray());
                Assert.Equal(halves[0].xmax, halves[1].xmin, 6);
            }));
        }

        /// <summary>
        /// With "All solid bodies" unchecked, each body clicked in the view is listed, and OK makes
        /// the assembly of the listed bodies.
        /// </summary>
        [Fact]
        public void MultibodyToAssemblyTakesTheBodiesClickedInTheView()
        {
            ToolsOnModelTests.OnModel(Ending((window, model) =>
            {
                Document part = OpenTwoBlockPart(window, Path.GetDirectoryName(model.SourceFileName));
                object tool = ToolsOnModelTests.Start(window, "Multibody to Assembly");
                ((CheckBox)Field(tool, "ExportAllSolidsChckBox")).Checked = false;
                foreach (EntityItemNode body in part.GetTree().Nodes[0].Nodes.Cast<object>().OfType<EntityItemNode>())
                {
                    List<int> faces = new List<int>();
                    PsUtility.GetFaceList(body.GetOriginalBody(), ref faces);
                    ToolsOnModelTests.PickFace(part, faces.Single(f => PsUtility.GetBoundingBox(f).zmin == 0.01));
                }
                Assert.Equal(2, ((dynamic)Field(tool, "bodyListView")).Items.Count);
                Click(tool, "okButton_Click");

                CADDocumentBase assembly = (CADDocumentBase)window.GetDocumentsList()[window.GetDocumentsList().Count - 1];
                Assert.Equal(new[] { "Body1", "Body2" }, Components(assembly).Select(c => c.Text).ToArray());
            }));
        }

        /// <summary>Each component Multibody to Assembly makes is named after its body, in the tree, Interference and Assembly Relations.</summary>
        [Fact]
        public void MultibodyComponentsCarryTheirBodiesNames()
        {
            ToolsOnModelTests.OnModel(Ending((window, model) =>
            {
                OpenTwoBlockPart(window, Path.GetDirectoryName(model.SourceFileName));
                Click(ToolsOnModelTests.Start(window, "Multibody to Assembly"), "okButton_Click");

                CADDocumentBase assembly = (CADDocumentBase)window.GetDocumentsList()[window.GetDocumentsList().Count - 1];
                Assert.Equal(new[] { "Body1", "Body2" }, Components(assembly).Select(c => c.Text).ToArray());
                // The name Interference lists a component under.
                Assert.Equal(new[] { "Body1", "Body2" }, Components(assembly).Select(c => c.GetName()).ToArray());
                object relations = ToolsOnModelTests.Start(window, "Assembly Relations");
                ToolsOnModelTests.Pick(assembly, new double[3], new Pair(-1, Components(assembly)[1]));
                Assert.Equal("Component : Body2", ((Control)Field(relations, "assemblyRelationForLabel")).Text);
            }));
        }

        /// <summary>
        /// Move Component's C-Sys field, clicked, takes the C-Sys then clicked in the model tree;
        /// the tool stays, and a displacement along X with OK moves the component.
        /// </summary>
        [Fact]
        public void MoveComponentTakesTheCSysClickedInTheTree()
        {
            OnAssembly((window, assembly) =>
            {
                IFeatureUI tool = (IFeatureUI)ToolsOnModelTests.Start(window, "Move Component");
                tool.SetSubOption("Move/Rotate component", true);
                FileItemNode component = Components(assembly)[1];
                ((dynamic)Field(tool, "ccecomptransfcompnameComboBox")).SelectedIndex = ((ArrayList)Field(tool, "m_FileItemNodeList")).IndexOf(component);
                Control csys = (Control)Field(tool, "drarinixAboutCSysPickCtrl");
                Assert.True(csys.Height > 0);
                ((Control)Field(csys, "CSysEditBox")).Focus();
                Application.DoEvents();
                RefCoordSysNode wcs = assembly.GetTree().Nodes[0].Nodes.Cast<object>().OfType<RefCoordSysNode>().Single();
                assembly.GetTree().SelectedNode = wcs;
                Application.DoEvents();

                Assert.Same(tool, assembly.ActiveFeature);
                Assert.StartsWith("WCS", ((dynamic)csys).Pick_Text);
                ((Control)Field(tool, "ccecomptransfdispXEditBox")).Text = "10";
                Application.DoEvents();
                Click(tool, "ccecomptransOKButton_Click");
                double[] at = DRARINIX.MathUtil.Matrix4X4.TransformPoint(component.LocalTransformMatrix, new[] { 0.04, 0, 0.01 });
                Assert.Equal(new[] { 0.05, 0, 0.01 }, at.Select(v => Math.Round(v, 6)).ToArray());
            });
        }
    }
}
