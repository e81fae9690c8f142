// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraColorPicker (commercial WinForms library, served by no
// registry): a swatch of the chosen colour; a click opens the colour dialog and a new colour raises ColorChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraColorPicker : Control, ISupportInitialize
    {
        private Color color = Color.Black;

        public event EventHandler ColorChanged;

        /// <summary>Raised with ColorChanged when the colour changes.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The colour the picker offers as its default.</summary>
        public Color DefaultColor { get; set; }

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
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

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
