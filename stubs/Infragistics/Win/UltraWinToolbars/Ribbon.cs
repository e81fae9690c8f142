// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars.Ribbon (commercial WinForms library, served by no
// registry): the toolbars manager's ribbon, its tabs by key; the manager's top dock area shows it while it is visible.
namespace Infragistics.Win.UltraWinToolbars
{
    public class Ribbon
    {
        private readonly RibbonTabCollection tabs;
        private bool visible;

        internal Ribbon(UltraToolbarsManager manager)
        {
            Manager = manager;
            tabs = new RibbonTabCollection(this);
        }

        internal UltraToolbarsManager Manager { get; private set; }

        public RibbonTabCollection Tabs
        {
            get { return tabs; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Refresh(); }
        }

        /// <summary>Shows the ribbon's tabs, groups and tools again after a change.</summary>
        internal void Refresh()
        {
            Manager.RefreshDockAreas();
        }
    }
}
