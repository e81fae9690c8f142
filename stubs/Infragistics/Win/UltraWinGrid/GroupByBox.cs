// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.GroupByBox (commercial WinForms library, served by no registry): its look only.
namespace Infragistics.Win.UltraWinGrid
{
    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
    }
}
