// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewColumnBase (commercial WinForms library, served by no registry): a column's key, caption and width.
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewColumnBase
    {
        private Appearance headerAppearance;

        public string Key { get; set; }
        public string Text { get; set; }
        public int Width { get; set; }
        public Sorting Sorting { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public Appearance SubItemAppearance { get; set; }

        public Appearance HeaderAppearance
        {
            get { return headerAppearance ?? (headerAppearance = new Appearance()); }
            set { headerAppearance = value; }
        }
    }
}
