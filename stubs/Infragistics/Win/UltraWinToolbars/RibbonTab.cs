// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.RibbonTab (commercial WinForms library, served by no
// registry): a ribbon tab and its groups.
namespace Infragistics.Win.UltraWinToolbars
{
    public class RibbonTab
    {
        private readonly RibbonGroupCollection groups;
        private bool visible;

        public RibbonTab(string key)
        {
            Key = key;
            Caption = key;
            visible = true;
            groups = new RibbonGroupCollection(this);
        }

        internal Ribbon Ribbon { get; set; }

        public string Key { get; private set; }
        public string Caption { get; set; }
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Ribbon != null)
                    Ribbon.Refresh();
            }
        }

        public RibbonGroupCollection Groups
        {
            get { return groups; }
        }
    }
}
