// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.RibbonGroup (commercial WinForms library, served by no
// registry): a group of tools on a ribbon tab.
namespace Infragistics.Win.UltraWinToolbars
{
    public class RibbonGroup
    {
        private bool visible = true;

        public RibbonGroup(string key)
        {
            Key = key;
            Caption = key;
            Tools = new ToolsCollection(this);
        }

        public string Key { get; private set; }
        public string Caption { get; set; }

        internal RibbonTab Tab { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Tab != null && Tab.Ribbon != null)
                    Tab.Ribbon.Refresh();
            }
        }

        /// <summary>The group's instances of the manager's tools.</summary>
        public ToolsCollection Tools { get; private set; }
    }
}
