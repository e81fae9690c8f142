// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraCheckEditor (commercial WinForms library, served by no
// registry): a WinForms check box with the Infragistics appearance properties.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        /// <summary>The appearance of the box while it is checked.</summary>
        public Appearance CheckedAppearance { get; set; }

        private Appearance appearance;

        public UltraCheckEditor()
        {
        }

        public new Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set
            {
                appearance = value;
                if (appearance != null && !appearance.ForeColor.IsEmpty)
                    ForeColor = appearance.ForeColor;
            }
        }

        public Color BackColorInternal { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public GlyphStyle GlyphStyle { get; set; }

        /// <summary>Button shows the check editor as a push button that stays down while checked.</summary>
        public EditCheckStyle Style
        {
            get { return base.Appearance == System.Windows.Forms.Appearance.Button ? EditCheckStyle.Button : EditCheckStyle.CheckBox; }
            set { base.Appearance = value == EditCheckStyle.Button ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal; }
        }

        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
    }
}
