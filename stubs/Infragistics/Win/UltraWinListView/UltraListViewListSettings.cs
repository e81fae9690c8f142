// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewListSettings (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewListSettings
    {
        public bool MultiColumn { get; set; }
        public System.Drawing.Size ImageSize { get; set; }
        public CheckBoxStyle CheckBoxStyle { get; set; }
        public int ColumnWidth { get; set; }
        public System.Windows.Forms.ImageList ImageList { get; set; }
    }
}
