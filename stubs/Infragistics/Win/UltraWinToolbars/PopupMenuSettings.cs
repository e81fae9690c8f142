// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.PopupMenuSettings (commercial WinForms library, served by no registry): the look of
// menus.
namespace Infragistics.Win.UltraWinToolbars
{
    public class PopupMenuSettings
    {
        public Appearance Appearance { get; set; }
        public Appearance HotTrackAppearance { get; set; }
        public Appearance PressedAppearance { get; set; }
        public Appearance IconAreaAppearance { get; set; }
        public Appearance IconAreaExpandedAppearance { get; set; }
    }
}
