// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewDetailsSettings, ...IconsSettings, ...ThumbnailsSettings, ...TilesSettings
// (commercial WinForms library, served by no registry): the settings of each view style that callers set.
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewDetailsSettings
    {
        public Size ImageSize { get; set; }
        public bool FullRowSelect { get; set; }
        public bool SubItemColumnsVisibleByDefault { get; set; }
        public UIElementBorderStyle ColumnHeaderBorderStyle { get; set; }
        public HeaderStyle ColumnHeaderStyle { get; set; }
        public SubItemTipStyle SubItemTipStyle { get; set; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnSizing { get; set; }
        public bool AllowColumnSorting { get; set; }
        public bool ColumnsShowSortIndicators { get; set; }
    }

    public class UltraListViewIconsSettings
    {
        public Size ImageSize { get; set; }
        public Size ItemSize { get; set; }
        public int MaxLines { get; set; }
    }

    public class UltraListViewThumbnailsSettings
    {
        public Size ImageSize { get; set; }
        public Size ItemSize { get; set; }
    }

    public class UltraListViewTilesSettings
    {
        public bool SubItemsVisibleByDefault { get; set; }
    }
}
