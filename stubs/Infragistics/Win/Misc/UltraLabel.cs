// Stand-in for Infragistics' Infragistics.Win.Misc.UltraLabel (commercial WinForms library, served by no registry):
// a WinForms label whose Appearance sets its colours.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Label
    {
        private Appearance appearance;

        public UltraLabel()
        {
        }

        /// <summary>The label's look; its colours are applied to the control when set or changed.</summary>
        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    Appearance = new Appearance();
                return appearance;
            }
            set
            {
                if (appearance != null)
                    appearance.PropertyChanged -= Appearance_PropertyChanged;
                appearance = value;
                if (appearance != null)
                    appearance.PropertyChanged += Appearance_PropertyChanged;
                ApplyAppearance();
            }
        }

        public UIElementBorderStyle BorderStyleInner { get; set; }
        public UIElementBorderStyle BorderStyleOuter { get; set; }
        public Color BackColorInternal { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }

        private void Appearance_PropertyChanged(object sender, EventArgs e)
        {
            ApplyAppearance();
        }

        private void ApplyAppearance()
        {
            if (appearance == null)
                return;
            if (!appearance.ForeColor.IsEmpty)
                ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty)
                BackColor = appearance.BackColor;
            Invalidate();
        }

        public System.Drawing.Size ImageSize { get; set; }

        /// <summary>The space around the label's text, as a size (horizontal, vertical).</summary>
        public new System.Drawing.Size Padding
        {
            get { return new System.Drawing.Size(base.Padding.Left, base.Padding.Top); }
            set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
        }
    }
}
