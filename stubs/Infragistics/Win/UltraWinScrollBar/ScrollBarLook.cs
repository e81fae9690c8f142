// Stand-in for Infragistics' Infragistics.Win.UltraWinScrollBar.ScrollBarLook (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>The look of a control's scroll bars.</summary>
    public class ScrollBarLook
    {
        public Appearance Appearance { get; set; }
        public Appearance ButtonAppearance { get; set; }
        public Appearance ThumbAppearance { get; set; }
        public Appearance TrackAppearance { get; set; }
        public ScrollBarViewStyle ViewStyle { get; set; }
    }
}
