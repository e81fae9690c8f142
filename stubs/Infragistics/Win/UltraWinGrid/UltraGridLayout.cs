// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.UltraGridLayout (commercial WinForms library, served by no registry): the grid's
// bands and display settings.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridLayout
    {
        private readonly List<UltraGridBand> bands = new List<UltraGridBand>();
        private readonly UltraGridOverride layoutOverride = new UltraGridOverride();
        private readonly GroupByBox groupByBox = new GroupByBox();

        public List<UltraGridBand> Bands
        {
            get { return bands; }
        }

        internal UltraGrid Grid { get; set; }

        public RowsCollection Rows
        {
            get { return Grid.Rows; }
        }

        /// <summary>The designer adds its bands here.</summary>
        public List<UltraGridBand> BandsSerializer
        {
            get { return bands; }
        }

        public UltraGridOverride Override
        {
            get { return layoutOverride; }
        }

        public GroupByBox GroupByBox
        {
            get { return groupByBox; }
        }

        /// <summary>
        /// These settings are only stored here and nothing draws by them, unlike the Infragistics
        /// grid. Appearance reads null until it is set, while Infragistics creates one on first
        /// read.
        /// </summary>
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public AutoFitStyle AutoFitStyle { get; set; }

        /// <summary>The row of the grid's current cell, or null.</summary>
        public UltraGridRow ActiveRow
        {
            get { return Grid == null || Grid.CurrentCell == null ? null : Rows[Grid.CurrentCell.RowIndex]; }
        }
    }
}
