using System.Drawing;
using System.Windows.Forms;
using DRARINIX.MelveTor;
using DRARINIX.OpenGL;
using Xunit;

namespace Tests.MelveTor
{
    // PMI text: the font handler builds one GL list per character on the current context and
    // measures and draws text with them.
    public class FontHandlerTests
    {
        [Fact]
        public void TextIsMeasuredAndDrawnWithTheGlyphLists()
        {
            using (Form form = new Form())
            {
                form.Show();
                using (Context context = new Context(form, 32, 24, 8))
                {
                    context.MakeCurrent();
                    DRARINIXFontHandler font = new DRARINIXFontHandler("Arial (TrueType), Western", 5, FontStyle.Regular, false);
                    font.SetUnitConversionFactor(1);
                    font.SetCurrentDC(0);
                    double one = font.GlStringLength("A");
                    Assert.True(one > 0);
                    Assert.Equal(2 * one, font.GlStringLength("AA"), 9);
                    // Characters past code 255 have no glyph and add nothing.
                    Assert.Equal(one, font.GlStringLength("A\u0100"), 9);
                    // The size only grows through SetFontDetail.
                    font.SetFontDetail(null, 2, FontStyle.Regular, 0);
                    Assert.Equal(one, font.GlStringLength("A"), 9);
                    font.SetFontDetail(null, 10, FontStyle.Regular, 0);
                    Assert.Equal(2 * one, font.GlStringLength("A"), 9);
                    Assert.Equal("Arial (TrueType), Western", font.FONTNAME);

                    font.SetDisplayText("AA");
                    Assert.Equal(4 * one, font.StartFontDisplay(), 9);
                    font.SetDisplayText(string.Empty);
                    Assert.Equal(-1, font.StartFontDisplay());
                    font.EndFontDisplay();
                }
            }
        }
    }
}
