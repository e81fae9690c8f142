// Stand-in for Infragistics' Infragistics.Win.Appearance (commercial WinForms library, served by no registry).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Holds the look that the owning control applies when it paints.</summary>
    public class Appearance : AppearanceBase
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private object image;
        private FontData fontData;

        public Appearance()
        {
        }

        public override Color BackColor { get { return backColor; } set { backColor = value; NotifyChanged(); } }
        public override Color ForeColor { get { return foreColor; } set { foreColor = value; NotifyChanged(); } }
        public override object Image { get { return image; } set { image = value; NotifyChanged(); } }
        /// <summary>
        /// Only BackColor, ForeColor and Image call NotifyChanged in this stub; the plain
        /// properties from here on change silently, unlike Infragistics, where every appearance
        /// property raises a change notification.
        /// </summary>
        public string Key { get; set; }
        public Color BackColor2 { get; set; }
        public Color BackColorDisabled2 { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public Color BorderColor3DBase { get; set; }
        public short AlphaLevel { get; set; }
        public object ImageBackground { get; set; }
        public TextTrimming TextTrimming { get; set; }

        public void ResetAlphaLevel()
        {
            AlphaLevel = 0;
        }

        public void ResetForeColor()
        {
            ForeColor = Color.Empty;
        }
        public GradientStyle BackGradientStyle { get; set; }
        public BackHatchStyle BackHatchStyle { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public Cursor Cursor { get; set; }

        public string TextHAlignAsString
        {
            get { return TextHAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        public string TextVAlignAsString
        {
            get { return TextVAlign.ToString(); }
            set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        }

        public FontData FontData
        {
            get { return fontData ?? (fontData = new FontData()); }
        }

        public System.Drawing.Color ForeColorDisabled { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public System.Drawing.Color BackColorDisabled { get; set; }
        public Alpha BackColorAlpha { get; set; }
    }
}
