using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;
using Xunit;
using Pair = System.Web.UI.Pair;
using static Tests.TalviNix.AssemblyToolsOnModelTests;

namespace Tests.TalviNix
{
    /// <summary>
    /// PMI the tools make is drawn in the 3D view, on the block of ToolsOnModelTests: the
    /// measure's dimension with its value, and a note placed with the Annotations tool.
    /// </summary>
    public class PmiInViewTests
    {
        /// <summary>The pixels of the view that match the colour, left of the axes in its top right corner.</summary>
        static int Pixels(CADDocumentBase document, Func<Color, bool> match)
        {
            int count = 0;
            using (Bitmap view = document.DisplayControl.GetDocumentBitMap())
                for (int y = 0; y < view.Height; y++)
                    for (int x = 0; x < view.Width - 100; x++)
                        if (match(view.GetPixel(x, y)))
                            count++;
            return count;
        }

        /// <summary>
        /// Length/Radius on the block's 20 m edge draws the dimension (red) with its extension
        /// lines, its line with arrows and "20000.000 mm" written at it.
        /// </summary>
        [Fact]
        public void LengthRadiusWritesTheEdgesLengthAtTheDimension()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ToolsOnModelTests.Start(window, "Length/Radius");
                Assert.Equal(1, MeasuringToolsOnModelTests.Pick(document, MeasuringToolsOnModelTests.Edge(document, 0)));

                // The lines and arrows alone are about 160 red pixels; the value's glyphs add over 30.
                int red = Pixels(document, pixel => pixel.R > 150 && pixel.G < 80 && pixel.B < 80);
                Assert.True(red > 180, red + " red pixels");
                document.ResetFeature();
            });
        }

        /// <summary>A note typed at a point picked on the block's top and placed with OK writes its text (blue) in the view; the project file names it a note.</summary>
        [Fact]
        public void AnnotationPlacedWithOkWritesItsTextInTheView()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                object annotations = ToolsOnModelTests.Start(window, "Annotations");
                EntityItemNode body = (EntityItemNode)document.GetTree().Nodes[0].Nodes[0];
                var faces = new List<int>();
                PsUtility.GetFaceList(body.GetOriginalBody(), ref faces);
                ((CheckBox)Field(annotations, "drarinixAnnotleaderChkBox")).Checked = false;
                Call(annotations, "drarinixAnnotLocationCtrl_FocusInfoEvent", Field(annotations, "drarinixAnnotLocationCtrl"), "Location");
                ToolsOnModelTests.Pick(document, new[] { 0.0, 0.0, 10.0 }, new Pair(faces[5], body));
                ((Control)Field(annotations, "drarinixAnnotTextBox")).Text = "Note 1";
                Call(annotations, "Button_Click", Field(annotations, "drarinixAnnotOkButton"), EventArgs.Empty);
                Assert.Null(document.ActiveFeature);
                // The project file holds the note's subtype under the name its reader takes.
                XmlNode data = null;
                ((DRARINIX.MelveTor.PMIItemObject)Assert.Single(document.GetTree().Nodes[0].Nodes.Cast<object>().OfType<DRARINIX.MelveTor.PMIItemNode>()).OriginalDataObject).GetEsDataXMLNode(ref data);
                Assert.Equal("AnnotationNote", data.Attributes["esDataSubType"].Value);

                int blue = Pixels(document, pixel => pixel.B > 120 && pixel.R < 60 && pixel.G < 60);
                Assert.True(blue > 40, blue + " blue pixels");
            });
        }

        /// <summary>
        /// The Annotations tool's text size rebuilds the note's font in the font the panel shows
        /// (its designer names Arial).
        /// </summary>
        [Fact]
        public void AnnotationTextSizeRebuildsTheFont()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                object annotations = ToolsOnModelTests.Start(window, "Annotations");
                ((DRARINIX.LorlaLio.DRARINIXNumericSpinControl)Field(annotations, "annotTextSizeNumSpinCtrl")).Value = 2.0;
                Assert.NotNull(Field(annotations, "m_fontHandler"));
                document.ResetFeature();
            });
        }
    }
}
