// Stand-in for Infragistics' Infragistics.Win.Misc.UltraButton (commercial WinForms library, served by no registry):
// a WinForms button whose Appearance sets its colours.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button
    {
        private Appearance appearance;

        public UltraButton()
        {
        }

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
                appearance = value;
                // Colours are copied only when an Appearance is assigned, so a later change such
                // as Appearance.BackColor = Color.Red does not reach the button in this stub,
                // unlike Infragistics.
                if (appearance != null && !appearance.BackColor.IsEmpty)
                    BackColor = appearance.BackColor;
                if (appearance != null && !appearance.ForeColor.IsEmpty)
                    ForeColor = appearance.ForeColor;
            }
        }

        private Appearance hotTrackAppearance;
        private Appearance pressedAppearance;

        public Appearance HotTrackAppearance
        {
            get { return hotTrackAppearance ?? (hotTrackAppearance = new Appearance()); }
            set { hotTrackAppearance = value; }
        }

        public Appearance PressedAppearance
        {
            get { return pressedAppearance ?? (pressedAppearance = new Appearance()); }
            set { pressedAppearance = value; }
        }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public System.Drawing.Size ImageSize { get; set; }

        public DefaultableBoolean UseFlatMode { get; set; }
    }
}
