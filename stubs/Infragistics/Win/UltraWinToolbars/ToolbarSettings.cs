// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars toolbar settings (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>Settings of a manager's toolbars, or of one toolbar.</summary>
    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingLeft { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance HotTrackAppearance { get; set; }
        public Appearance PressedAppearance { get; set; }
        public UIElementBorderStyle BorderStyleDocked { get; set; }
        public DefaultableBoolean UseLargeImages { get; set; }
        public int ToolSpacing { get; set; }
        public Appearance ToolAppearance { get; set; }

        /// <summary>Clears the toolbar appearances.</summary>
        public void Reset()
        {
            // This stub clears only ToolAppearance and leaves every other setting as it is,
            // whereas the library's Reset returns all of the toolbar settings to their defaults.
            ToolAppearance = null;
        }
    }
}
