// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.UltraTabControl (commercial WinForms library, served by no
// registry): a row of tab headers above the selected tab's page (in the styles whose callers leave room for it); clicking a
// header selects its tab.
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
        public event ActiveTabChangingEventHandler ActiveTabChanging;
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
                if (ActiveTabChanging != null)
                {
                    ActiveTabChangingEventArgs changing = new ActiveTabChangingEventArgs(value);
                    ActiveTabChanging(this, changing);
                    if (changing.Cancel)
                        return;
                }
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

        /// <summary>The appearance of the area the tab pages show in.</summary>
        public Appearance ClientAreaAppearance { get; set; }

        public TabPageMargins TabPageMargins
        {
            get { return tabPageMargins; }
        }

        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public TabLayoutStyle TabLayoutStyle { get; set; }
        /// <summary>Where the tab headers stand; the headers are drawn above the pages in every orientation.</summary>
        public TabOrientation TabOrientation { get; set; }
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

        /// <summary>Only the Default, VisualStudio and VisualStudio2005 styles show headers (their callers lay pages out below
        /// them); in the others the callers size the pages to the whole control and switch them from code.</summary>
        private int HeaderSpace
        {
            get { return style == UltraTabControlStyle.Default || style == UltraTabControlStyle.VisualStudio || style == UltraTabControlStyle.VisualStudio2005 ? HeaderHeight : 0; }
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
            // The shared controls are shown on whichever page is selected: added behind the page's own
            // controls, the docked ones are docked before them (a page filled by its content fills what
            // they leave); the others are brought in front of them.
            if (selectedTab != null && selectedTab.TabPage != null)
            {
                foreach (Control control in sharedControls)
                {
                    if (control.Parent != selectedTab.TabPage)
                    {
                        selectedTab.TabPage.Controls.Add(control);
                        if (control.Dock == DockStyle.None)
                            control.BringToFront();
                    }
                }
            }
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

        private readonly System.Collections.Generic.List<System.Windows.Forms.Control> sharedControls = new System.Collections.Generic.List<System.Windows.Forms.Control>();

        /// <summary>Controls shown on every tab.</summary>
        public System.Collections.Generic.List<System.Windows.Forms.Control> SharedControls
        {
            get { return sharedControls; }
        }

        /// <summary>Moves the selection to the next or previous tab (from the last tab next is the first), or to the first or last tab.</summary>
        public void PerformAction(UltraTabControlAction action)
        {
            if (Tabs.Count == 0)
                return;
            int index = SelectedTab == null ? 0 : SelectedTab.Index;
            switch (action)
            {
                case UltraTabControlAction.SelectNextTab: index = (index + 1) % Tabs.Count; break;
                case UltraTabControlAction.SelectPrevTab: index = (index + Tabs.Count - 1) % Tabs.Count; break;
                case UltraTabControlAction.SelectFirstTab: index = 0; break;
                case UltraTabControlAction.SelectLastTab: index = Tabs.Count - 1; break;
            }
            SelectedTab = Tabs[index];
        }
    }
}
