// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewListSettings (commercial WinForms library, served by no registry):
// with check boxes, the list view draws its items with theirs.
namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewListSettings
    {
        public bool MultiColumn { get; set; }
        public System.Drawing.Size ImageSize { get; set; }
        private CheckBoxStyle checkBoxStyle;

        /// <summary>The list view of the settings.</summary>
        internal UltraListView Owner { get; set; }

        public CheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set
            {
                checkBoxStyle = value;
                if (Owner != null)
                    Owner.DrawMode = value == CheckBoxStyle.CheckBox ? System.Windows.Forms.DrawMode.OwnerDrawFixed : System.Windows.Forms.DrawMode.Normal;
            }
        }
        public int ColumnWidth { get; set; }
        public System.Windows.Forms.ImageList ImageList { get; set; }
    }
}
