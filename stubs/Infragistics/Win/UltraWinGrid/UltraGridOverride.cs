// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridOverride (commercial WinForms library, served by no registry): the row and cell
// settings of a layout or band.
namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridOverride
    {
        private Appearance cellAppearance;
        private Appearance hotTrackRowCellAppearance;

        public UltraGridOverride()
        {
            DefaultRowHeight = 20;
        }

        public Appearance CellAppearance
        {
            get { return cellAppearance ?? (cellAppearance = new Appearance()); }
            set { cellAppearance = value; }
        }

        public Appearance HotTrackRowCellAppearance
        {
            get { return hotTrackRowCellAppearance ?? (hotTrackRowCellAppearance = new Appearance()); }
            set { hotTrackRowCellAppearance = value; }
        }

        public Appearance TemplateAddRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public int CellPadding { get; set; }
        public int DefaultColWidth { get; set; }
        public int DefaultRowHeight { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public HeaderStyle RowSelectorStyle { get; set; }
        public DefaultableBoolean SelectedAppearancesEnabled { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeRow { get; set; }
    }
}
