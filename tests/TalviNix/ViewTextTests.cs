using System.Drawing;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>Values the tools write into the 3D view, on the block of ToolsOnModelTests.</summary>
    public class ViewTextTests
    {
        /// <summary>
        /// Draft Angle (the ribbon's tool, and the stand-alone draft angle tool) on the block's top
        /// face draws an arc at each of its edges and writes the angle beside it in black, at the
        /// model's text size (the arcs are red and blue, the block olive), and puts the text size it
        /// found back after drawing and when it ends.
        /// </summary>
        [Theory]
        [InlineData("DRARINIX.TalviNix.DRARINIXMeasureFeature")]
        [InlineData("DRARINIX.TalviNix.DRARINIXDraftAngle")]
        public void DraftAngleWritesTheAnglesAtTheFaceEdges(string tool)
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                // The program's starting text size, which the tool must leave as it found it.
                DRARINIX.DisplayUtility.GlUtility.SetGlTextSize(0.002);
                document.ProcessFeature("TalviNix.dll", tool, window.ApplicationMenu.Tools["Draft Angle"], null);
                System.Windows.Forms.Application.DoEvents();
                // Face 5 is the top: its box is flat, so the pick's middle lies at its zmax.
                Assert.Equal(1, MeasuringToolsOnModelTests.Pick(document, MeasuringToolsOnModelTests.Face(document, 5)));

                int black = 0;
                using (Bitmap view = document.DisplayControl.GetDocumentBitMap())
                {
                    for (int y = 0; y < view.Height; y++)
                        for (int x = 0; x < view.Width; x++)
                        {
                            Color pixel = view.GetPixel(x, y);
                            if (pixel.R < 60 && pixel.G < 60 && pixel.B < 60)
                                black++;
                        }
                }
                // Four "90.000 degree" labels; without their glyphs only the axes' origin is black.
                Assert.True(black > 60, black + " black pixels");
                Assert.Equal(0.002, DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth);
                document.ResetFeature();
                Assert.Equal(0.002, DRARINIX.DisplayUtility.GlUtility.GL3DTextWidth);
            });
        }
    }
}
