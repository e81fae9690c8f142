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

        /// <summary>
        /// This property reads null until it is set, unlike the appearances around it and the
        /// Infragistics override, which creates every appearance on first read.
        /// </summary>
        public Appearance TemplateAddRowAppearance { get; set; }
        private Appearance cellButtonAppearance;

        public Appearance CellButtonAppearance
        {
            get { return cellButtonAppearance ?? (cellButtonAppearance = new Appearance()); }
            set { cellButtonAppearance = value; }
        }

        private Appearance m_activeCellAppearance;

        /// <summary>Made on first use, as the callers set its colours directly.</summary>
        public Appearance ActiveCellAppearance
        {
            get { return m_activeCellAppearance ?? (m_activeCellAppearance = new Appearance()); }
            set { m_activeCellAppearance = value; }
        }
        private Appearance m_activeRowAppearance;

        /// <summary>Made on first use, as the callers set its colours directly.</summary>
        public Appearance ActiveRowAppearance
        {
            get { return m_activeRowAppearance ?? (m_activeRowAppearance = new Appearance()); }
            set { m_activeRowAppearance = value; }
        }
        /// <summary>
        /// These row, cell and header settings are only stored; nothing here applies them to a
        /// grid, unlike the Infragistics override.
        /// </summary>
        public AllowColSizing AllowColSizing { get; set; }
        public ColumnSizingArea ColumnSizingArea { get; set; }

        public void ResetActiveRowAppearance()
        {
            ActiveRowAppearance = null;
        }
        private Appearance m_headerAppearance;

        /// <summary>Made on first use, as the callers set its colours directly.</summary>
        public Appearance HeaderAppearance
        {
            get { return m_headerAppearance ?? (m_headerAppearance = new Appearance()); }
            set { m_headerAppearance = value; }
        }
        private Appearance m_rowAppearance;

        /// <summary>Made on first use, as the callers set its colours directly.</summary>
        public Appearance RowAppearance
        {
            get { return m_rowAppearance ?? (m_rowAppearance = new Appearance()); }
            set { m_rowAppearance = value; }
        }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public int CellSpacing { get; set; }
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
