// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTabControl (commercial WinForms library, served by no
// registry): a row of tab headers above the selected tab's page; clicking a header selects its tab.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    public class UltraTabControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 22;
        private readonly UltraTabsCollection tabs;
        private readonly TabPageMargins tabPageMargins = new TabPageMargins();
        private UltraTab selectedTab;
        private UltraTabControlStyle style;
        private Appearance appearance;

        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event ActiveTabChangedEventHandler ActiveTabChanged;

        public UltraTabControl()
        {
            // Infragistics controls take a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            tabs = new UltraTabsCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public UltraTabsCollection Tabs
        {
            get { return tabs; }
        }

        /// <summary>The tab whose page is shown; setting it shows that page and raises SelectedTabChanged.</summary>
        public UltraTab SelectedTab
        {
            get { return selectedTab; }
            set
            {
                if (value == selectedTab)
                    return;
                UltraTab previous = selectedTab;
                selectedTab = value;
                ShowSelectedPage();
                Invalidate();
                if (SelectedTabChanged != null)
                    SelectedTabChanged(this, new SelectedTabChangedEventArgs(value, previous));
                if (ActiveTabChanged != null)
                    ActiveTabChanged(this, new ActiveTabChangedEventArgs(value, previous));
            }
        }

        public UltraTab ActiveTab
        {
            get { return selectedTab; }
            set { SelectedTab = value; }
        }

        /// <summary>Wizard hides the tab headers.</summary>
        public NavigationStyle NavigationStyle { get; set; }

        public UltraTabControlStyle Style
        {
            get { return style; }
            set { style = value; PerformLayout(); Invalidate(); }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        public TabPageMargins TabPageMargins
        {
            get { return tabPageMargins; }
        }

        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public TabLayoutStyle TabLayoutStyle { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnTabsChanged();
        }

        internal void OnTabsChanged()
        {
            if (selectedTab == null && tabs.Count > 0)
                SelectedTab = tabs[0];
            else
                ShowSelectedPage();
            Invalidate();
        }

        internal void OnTabRemoved(UltraTab tab)
        {
            if (tab == selectedTab)
                SelectedTab = tabs.Count > 0 ? tabs[0] : null;
            Invalidate();
        }

        private int HeaderSpace
        {
            get { return style == UltraTabControlStyle.Wizard ? 0 : HeaderHeight; }
        }

        private void ShowSelectedPage()
        {
            foreach (UltraTab tab in tabs)
            {
                if (tab.TabPage == null)
                    continue;
                bool shown = tab == selectedTab;
                if (shown)
                {
                    if (!Controls.Contains(tab.TabPage))
                        Controls.Add(tab.TabPage);
                    tab.TabPage.SetBounds(0, HeaderSpace, Width, Math.Max(0, Height - HeaderSpace));
                    tab.TabPage.BringToFront();
                }
                tab.TabPage.Visible = shown;
            }
            if (SharedControlsPage != null)
                SharedControlsPage.Visible = false;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (selectedTab != null && selectedTab.TabPage != null)
                selectedTab.TabPage.SetBounds(0, HeaderSpace, Width, Math.Max(0, Height - HeaderSpace));
        }

        private Rectangle HeaderBounds(int index)
        {
            int width = tabs.Count == 0 ? 0 : Math.Min(120, Width / tabs.Count);
            return new Rectangle(index * width, 0, width, HeaderHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (HeaderSpace == 0)
                return;
            for (int i = 0; i < tabs.Count; i++)
            {
                Rectangle bounds = HeaderBounds(i);
                e.Graphics.FillRectangle(tabs[i] == selectedTab ? SystemBrushes.Window : SystemBrushes.Control, bounds);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                TextRenderer.DrawText(e.Graphics, tabs[i].Text, Font, bounds, ForeColor);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; i < tabs.Count; i++)
            {
                if (HeaderSpace > 0 && HeaderBounds(i).Contains(e.Location) && tabs[i].Enabled)
                    SelectedTab = tabs[i];
            }
        }
    }
}
