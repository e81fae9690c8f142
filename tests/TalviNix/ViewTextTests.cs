using System.Drawing;
using Xunit;

namespace Tests.TalviNix
{
    /// <summary>Values the tools write into the 3D view, on the block of ToolsOnModelTests.</summary>
    public class ViewTextTests
    {
        /// <summary>
        /// Draft Angle on the block's top face draws an arc at each of its edges and writes the angle
        /// beside it in black, at the model's text size (the arcs are red and blue, the block olive).
        /// </summary>
        [Fact]
        public void DraftAngleWritesTheAnglesAtTheFaceEdges()
        {
            ToolsOnModelTests.OnModel((window, document) =>
            {
                ToolsOnModelTests.Start(window, "Draft Angle");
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
                document.ResetFeature();
            });
        }
    }
}
