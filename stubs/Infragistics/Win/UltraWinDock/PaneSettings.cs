// Stand-in for Infragistics' Infragistics.Win.UltraWinDock pane settings (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinDock
{
    /// <summary>The look and behaviour of a dockable pane.</summary>
    public class PaneSettings
    {
        private Appearance tabAppearance, hotTrackingTabAppearance, captionAppearance, activeCaptionAppearance, appearance;

        public Appearance TabAppearance { get { return tabAppearance ?? (tabAppearance = new Appearance()); } set { tabAppearance = value; } }
        public Appearance HotTrackingTabAppearance { get { return hotTrackingTabAppearance ?? (hotTrackingTabAppearance = new Appearance()); } set { hotTrackingTabAppearance = value; } }
        public Appearance CaptionAppearance { get { return captionAppearance ?? (captionAppearance = new Appearance()); } set { captionAppearance = value; } }
        public Appearance ActiveCaptionAppearance { get { return activeCaptionAppearance ?? (activeCaptionAppearance = new Appearance()); } set { activeCaptionAppearance = value; } }
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; } }
        public DefaultableBoolean AllowClose { get; set; }
    }
}
