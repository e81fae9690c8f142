// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraCheckEditor (commercial WinForms library, served by no
// registry): a WinForms check box with the Infragistics appearance properties.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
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
    }
}
