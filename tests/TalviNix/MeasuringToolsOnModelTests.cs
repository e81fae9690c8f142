using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using DRARINIXApplyMaterial;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using Pair = System.Web.UI.Pair;

namespace Tests.TalviNix
{
    /// <summary>
    /// The measuring and information tools on the 40 x 20 x 10 block of ToolsOnModelTests (the
    /// kernel's lengths are metres, the document shows millimetres): each is started from its
    /// ribbon tool, is handed picks as the document's pick handler hands them on, shows its
    /// result and is ended by the document. Faces 0 and 1 are the 20 x 10 ends at x = -20 and
    /// x = 20, face 5 the 40 x 20 top; edge 0 runs 20 along y.
    /// </summary>
    public class MeasuringToolsOnModelTests
    {
        private static ICADFeature Start(Express3DClass window, Document document, string tool)
        {
            return Assert.IsAssignableFrom<ICADFeature>(ToolsOnModelTests.Start(window, tool));
        }

        /// <summary>A completed pick of the entity, with the hit point in its middle. Returns how many picks passed the validation.</summary>
        internal static int Pick(Document document, int tag)
        {
            var box = PsUtility.GetBoundingBox(tag);
            return ToolsOnModelTests.Pick(document, new[] { (box.xmin + box.xmax) / 2, (box.ymin + box.ymax) / 2, (box.zmin + box.zmax) / 2 }, new Pair(tag, Body(document)));
        }

        internal static EntityItemNode Body(Document document)
        {
            return (EntityItemNode)document.GetTree().Nodes[0].Nodes[0];
        }

        internal static int Face(Document document, int index)
        {
            var faces = new List<int>();
            PsUtility.GetFaceList(Body(document).GetOriginalBody(), ref faces);
            return faces[index];
        }

        internal static int Edge(Document document, int index)
        {
            var edges = new List<int>();
            PsUtility.GetEdgeList(Body(document).GetOriginalBody(), ref edges);
            return edges[index];
        }

        /// <summary>The rows of the panel's grids, cells joined by " | ".</summary>
        internal static List<string> Rows(Control control)
        {
            var rows = new List<string>();
            if (control is DataGridView)
                foreach (DataGridViewRow row in ((DataGridView)control).Rows)
                    rows.Add(string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Select(c => "" + c.Value)));
            foreach (Control child in control.Controls)
                rows.AddRange(Rows(child));
            return rows;
        }

        private static T Find<T>(object feature, string name) where T : Control
        {
            return Assert.IsAssignableFrom<T>(Assert.Single(((Control)feature).Controls.Find(name, true)));
        }

        /// <summary>What a tool draws in the view (a dimension's text, a feature's label) is held in its own fields.</summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static DRARINIX.LorlaLio.DRARINIXComboBox Combo(object owner, string name)
        {
            for (var type = owner.GetType(); ; type = type.BaseType)
                if (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) != null)
                    return (DRARINIX.LorlaLio.DRARINIXComboBox)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void End(Document document)
        {
            Control panel = (Control)document.ActiveFeature;
            document.ResetFeature();
            Assert.Null(document.ActiveFeature);
            Assert.True(panel.IsDisposed);
        }

        /// <summary>
        /// The pick filter a tool sets lets the display pick the kind of entity it asks for: the
        /// body of a face under the cursor for a body tool, the face for a face tool, the edge
        /// for an edge tool, and nothing of another kind.
        /// </summary>
        [Theory]
        [InlineData("List of Faces", "face", "body")]
        [InlineData("Area / Perimeter", "face", "face")]
        [InlineData("Length/Radius", "edge", "edge")]
        [InlineData("Length/Radius", "face", null)]
        public void ToolsPickFilterPicksTheEntityKindItAsksFor(string tool, string under, string picked)
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Start(window, document, tool);
                var tags = new Dictionary<string, int> { { "face", Face(document, 0) }, { "edge", Edge(document, 0) }, { "body", Body(document).GetOriginalBody() } };
                int filter = ((DRARINIX.DisplayComponent.Picking)document.DisplayControl.m_OperationObjList[DRARINIXOperations.OP_PICKING]).GetPickFilter();

                var found = new System.Collections.Specialized.HybridDictionary();
                Body(document).AddPickedDataToList(tags[under], filter, ref found, new DRARINIX.MathUtil.EsPoint(new double[3]), false);
                Assert.Equal(picked == null ? new object[0] : new object[] { tags[picked] }, found.Keys.Cast<Pair>().Select(p => p.First));
                End(document);
            });
        }

        /// <summary>A picked face's area and perimeter, in square and plain display units.</summary>
        [Theory]
        [InlineData("Area / Perimeter", "Surface Area")]
        [InlineData("Geometric Information", "Surface area")]
        public void PickedFaceShowsItsAreaAndPerimeter(string tool, string area)
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Start(window, document, tool);
                Assert.Equal(1, Pick(document, Face(document, 0)));

                List<string> rows = Rows((Control)document.ActiveFeature);
                Assert.Contains(area + " | 200000000.000 square mm", rows);
                Assert.Contains("Perimeter | 60000.000 mm", rows);
                End(document);
            });
        }

        /// <summary>Area/Perimeter's grid, at its designer's size, shows the area and perimeter rows whole, with no scroll bar.</summary>
        [Fact]
        public void AreaPerimeterGridShowsBothRowsWhole()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature feature = Start(window, document, "Area / Perimeter");
                Pick(document, Face(document, 0));

                DataGridView grid = Find<DataGridView>(feature, "AreaPerimeterGrid");
                Assert.Equal(2, grid.DisplayedRowCount(false));
                Assert.Equal(2, grid.DisplayedColumnCount(false));
                End(document);
            });
        }

        /// <summary>Two faces give their normal distance and the angle between them; the document's units and decimal places apply to the next pick.</summary>
        [Fact]
        public void MeasureGivesDistanceAndAngleBetweenTwoFacesInTheDocumentUnits()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Start(window, document, "Distance/Angle");
                Pick(document, Face(document, 0));
                Pick(document, Face(document, 1));
                List<string> rows = Rows((Control)document.ActiveFeature);
                Assert.Contains(rows, r => r.Contains("Normal Distance | 40000.000 mm"));
                Assert.Contains(rows, r => r.Contains("Angle | 0 degree"));

                // The document's unit settings: display unit, decimal places, angular unit.
                Combo(document, "drarinixLinearUnitComboBox").SelectedIndex = (int)CCEUNITS.INCH;
                Combo(document, "drarinixDecimalPlacesComboBox").SelectedIndex = 2;
                Combo(document, "drarinixAngularUnitComboBox").SelectedIndex = (int)CCEANGULARUNITS.RADIAN;
                Pick(document, Face(document, 1));
                Pick(document, Face(document, 5));
                rows = Rows((Control)document.ActiveFeature);
                Assert.Contains(rows, r => r.Contains("Angle | 1.57 radian"));
                Pick(document, Face(document, 0));
                Pick(document, Face(document, 1));
                Assert.Contains(Rows((Control)document.ActiveFeature), r => r.Contains("Normal Distance | 1574.80 inch"));
                End(document);
            });
        }

        /// <summary>Length/Radius takes edges only and dimensions a straight edge with its length.</summary>
        [Fact]
        public void MeasureDimensionsAPickedEdgeWithItsLength()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature measure = Start(window, document, "Length/Radius");
                Assert.Equal(0, Pick(document, Face(document, 0)));
                Assert.Equal(1, Pick(document, Edge(document, 0)));

                Assert.Equal("20000.000 mm", ((DRARINIX.TalviNix.DRARINIXDimensionArrow)Field(measure, "m_dimArrow")).DimensionText);
                End(document);
            });
        }

        /// <summary>Volume/Weight takes a body and lists its volume, surface area and centre of gravity.</summary>
        [Fact]
        public void MeasureListsTheMassPropertiesOfAPickedBody()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Start(window, document, "Volume/Weight");
                Assert.Equal(0, Pick(document, Face(document, 0)));
                Assert.Equal(1, Pick(document, Body(document).GetOriginalBody()));

                List<string> rows = Rows((Control)document.ActiveFeature);
                Assert.Contains("Volume | 8000000000000.000 cubic mm", rows);
                Assert.Contains("Surface area | 2800000000.000 square mm", rows);
                Assert.Contains("Center of Gravity | ( 0.000, 0.000, 5000.000 ) mm", rows);
                End(document);
            });
        }

        /// <summary>
        /// A material chosen in the Material row's drop-down (the user's materials file, under its
        /// template name or MY MATERIALS) gives the weight and the density; every row shows, and
        /// only the material's editor lies over the grid.
        /// </summary>
        [Theory]
        [InlineData("MyMaterialTypes")]
        [InlineData("MY MATERIALS")]
        public void VolumeWeightShowsTheDensityOfTheChosenMaterial(string parent)
        {
            string file = Path.Combine(Path.GetTempPath(), "MyMaterialTypes.xml");
            File.WriteAllText(file, "<MyMaterials><MaterialTemplate Name=\"MY MATERIALS\"><MaterialCategory Category=\"Metals\"><Material><Name>Steel</Name><Density>7850</Density></Material></MaterialCategory></MaterialTemplate></MyMaterials>");
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature feature = Start(window, document, "Volume/Weight");
                MaterialExplorerTree.SetMyMaterialsXmlPath(file);
                Pick(document, Body(document).GetOriginalBody());
                DataGridView grid = Find<DataGridView>(feature, "massGrid");
                UltraTextEditor editor = Assert.Single(grid.Controls.OfType<UltraTextEditor>());
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { System.EventArgs.Empty });

                var tree = (MaterialExplorerTree)((DropDownEditorButton)editor.ButtonsRight[0]).Control;
                var steel = tree.Nodes[parent].Nodes[parent + "/Metals"].Nodes[parent + "//Metals//Steel"];
                steel.BringIntoView();
                steel.Selected = true;
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, steel.Bounds.X + 2, steel.Bounds.Y + 2, 0) });
                Application.DoEvents();

                List<string> rows = Rows(grid);
                Assert.Contains("Weight | 62800000000.000 gm", rows);
                Assert.Contains("Density | 0.008 gm/cubic mm", rows);
                Assert.Equal(rows.Count, grid.DisplayedRowCount(false));
                Assert.Equal("Steel", Assert.Single(grid.Controls.OfType<UltraTextEditor>()).Text);
                End(document);
            });
            File.Delete(file);
        }

        /// <summary>Feature information: the wall behind a picked face is measured along its normal; a planar face is no fillet or chamfer.</summary>
        [Fact]
        public void FeatureInformationMeasuresTheWallBehindAFace()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature feature = Start(window, document, "Wall Thickness");
                Assert.Equal(0, Pick(document, Edge(document, 0)));
                Pick(document, Face(document, 0));
                ((IFeatureUI)feature).ReDraw();
                Assert.Equal("Thickness: 40000.000 mm", Field(feature, "m_FeatureInfo"));

                feature = Start(window, document, "Fillet/Chamfer");
                Pick(document, Face(document, 0));
                Assert.Equal(0.0, Field(feature, "m_Distance1"));
                End(document);
            });
        }

        /// <summary>A picked body's faces are listed with their areas in square display units.</summary>
        [Fact]
        public void ListOfFacesListsThePickedBodysFacesWithTheirAreas()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                Start(window, document, "List of Faces");
                Pick(document, Face(document, 0));

                List<string> rows = Rows((Control)document.ActiveFeature);
                Assert.Equal(6, rows.Count);
                Assert.Equal(new[] { "200000000", "200000000", "400000000", "400000000", "800000000", "800000000" }, rows.Select(r => r.Split('|').Last().Trim()));
                End(document);
            });
        }

        /// <summary>Statistics counts the solids, sheets and wires of the picked body and the solids' faces.</summary>
        [Fact]
        public void StatisticsCountsThePickedBodyAndItsFaces()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature statistics = Start(window, document, "Statistics");
                Pick(document, Face(document, 0));

                Assert.Equal("1", Find<Label>(statistics, "solidsLbl").Text);
                Assert.Equal("0", Find<Label>(statistics, "sheetsLbl").Text);
                Assert.Equal("(6 faces)", Find<Label>(statistics, "solidFaceLbl").Text);
                End(document);
            });
        }

        /// <summary>Fillet and hole searches take only their own faces and find none on a block of planar faces.</summary>
        [Theory]
        [InlineData("Search Fillet", "drarinixFilletOKButton")]
        [InlineData("Search Holes", "drarinixHoleOKButton")]
        public void SearchFeaturesFindNoFilletOrHoleOnABlock(string tool, string search)
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature feature = Start(window, document, tool);
                Assert.Equal(0, Pick(document, Face(document, 0)));

                Find<Button>(feature, search).PerformClick();
                Assert.Empty(document.DisplayControl.SelectedList);
                End(document);
            });
        }

        /// <summary>Delete Fillets: after "equal to selected" (which resets the radius), a value option and the fillet type switched away and back to "with radius" give a radius search that waits for a radius.</summary>
        [Fact]
        public void DeleteFilletsSwitchesBackToARadiusSearch()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature feature = Start(window, document, "Delete Fillets");
                DRARINIX.LorlaLio.DRARINIXComboBox type = Combo(feature, "FillettypeComboBox"), option = Combo(feature, "drarinixSearchFilletOptionComboBox");
                type.SelectedIndex = 1;
                option.SelectedIndex = 3;
                option.SelectedIndex = 0;
                type.SelectedIndex = 0;
                type.SelectedIndex = 1;
                Assert.False(((Control)Field(feature, "drarinixFilletHighlightButton")).Enabled);
                End(document);
            });
        }

        /// <summary>Delete Faces: a block's face is part of no feature; chosen as a single face it is listed for deletion.</summary>
        [Fact]
        public void DeleteFacesListsThePickedFace()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature feature = Start(window, document, "Delete Faces");
                UltraListView faces = Find<UltraListView>(feature, "drarinixSearchFeatFaceDeleteListViw");
                Pick(document, Face(document, 0));
                Assert.Equal(0, faces.Items.Count);

                Combo(feature, "delfeaturetypeComboBox").SelectedIndex = 2;
                Pick(document, Face(document, 0));
                Assert.Equal(Face(document, 0).ToString(), Assert.Single(faces.Items.Cast<UltraListViewItem>()).Key);
                Assert.True(Find<Button>(feature, "FaceDelete_DeleteBtn").Enabled);
                End(document);
            });
        }

        /// <summary>The property manager lists the picked face, by the entity kind of its filter.</summary>
        [Fact]
        public void PropertyManagerListsThePickedFace()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ICADFeature feature = Start(window, document, "Property Manager");
                Assert.Equal(0, Pick(document, Edge(document, 0)));
                Pick(document, Face(document, 0));

                Assert.Equal("FACE<" + Face(document, 0) + ">", Assert.Single(Find<UltraListView>(feature, "entityListView").Items.Cast<UltraListViewItem>()).Text);
                End(document);
            });
        }
    }
}
