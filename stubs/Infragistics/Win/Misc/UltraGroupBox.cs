// Stand-in for Infragistics' Infragistics.Win.Misc.UltraGroupBox (commercial WinForms library, served by no registry):
// a WinForms group box with the Infragistics appearance properties.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Unlike the Infragistics group box, which paints itself from all its appearances and style
    /// settings, this WinForms GroupBox takes only Appearance.BackColor and
    /// HeaderAppearance.ForeColor, and it only stores the other settings.
    /// </summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        private Appearance appearance;
        private Appearance contentAreaAppearance;
        private Appearance headerAppearance;

        public UltraGroupBox()
        {
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set
            {
                appearance = value;
                if (appearance != null && !appearance.BackColor.IsEmpty)
                    BackColor = appearance.BackColor;
            }
        }

        public Appearance ContentAreaAppearance
        {
            get { return contentAreaAppearance ?? (contentAreaAppearance = new Appearance()); }
            set { contentAreaAppearance = value; }
        }

        public Appearance HeaderAppearance
        {
            get { return headerAppearance ?? (headerAppearance = new Appearance()); }
            set
            {
                headerAppearance = value;
                if (headerAppearance != null && !headerAppearance.ForeColor.IsEmpty)
                    ForeColor = headerAppearance.ForeColor;
            }
        }

        public GroupBoxBorderStyle BorderStyle { get; set; }
        public bool WrapText { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }
        public GroupBoxHeaderPosition HeaderPosition { get; set; }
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
