// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraPictureBox (commercial WinForms library, served by no registry): a picture box whose image can be scaled to fit.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraPictureBox : PictureBox
    {
        private Appearance appearance;

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        public Color BorderShadowColor { get; set; }

        public new UIElementBorderStyle BorderStyle { get; set; }

        public ScaleImage ScaleImage
        {
            get { return SizeMode == PictureBoxSizeMode.Zoom ? ScaleImage.Always : ScaleImage.Never; }
            set { SizeMode = value == ScaleImage.Never ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom; }
        }
    }
}
