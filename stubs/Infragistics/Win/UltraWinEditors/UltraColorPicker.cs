// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraColorPicker (commercial WinForms library, served by no
// registry): a swatch of the chosen colour; a click opens the colour dialog and a new colour raises ColorChanged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraColorPicker : Control
    {
        private Color color = Color.Black;

        public event EventHandler ColorChanged;

        public Color Color
        {
            get { return color; }
            set
            {
                if (value == color)
                    return;
                color = value;
                Invalidate();
                if (ColorChanged != null)
                    ColorChanged(this, EventArgs.Empty);
            }
        }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, 2, 2, Width - 4, Height - 4);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = color;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Color = dialog.Color;
            }
        }
    }
}
