// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTab (commercial WinForms library, served by no registry).
namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>A tab of a tab control and the page it shows.</summary>
    public class UltraTab
    {
        private UltraTabPageControl tabPage;
        private Appearance appearance;
        private string text;

        public UltraTab()
        {
        }

        public UltraTab(string key, string text)
        {
            Key = key;
            Text = text;
        }

        public string Key { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string ToolTipText { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (TabControl != null)
                    TabControl.Invalidate();
            }
        }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set
            {
                tabPage = value;
                if (value != null)
                    value.Tab = this;
            }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        /// <summary>The tab control holding the tab.</summary>
        public UltraTabControl TabControl { get; internal set; }

        public int Index
        {
            get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); }
        }

        public bool Selected
        {
            get { return TabControl != null && TabControl.SelectedTab == this; }
            set
            {
                if (value && TabControl != null)
                    TabControl.SelectedTab = this;
            }
        }
    }
}
