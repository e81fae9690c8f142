// Stand-in for Infragistics' Infragistics.Win.UltraWinStatusBar.UltraStatusPanelsCollection (commercial WinForms library, served by no registry).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusPanelsCollection : List<UltraStatusPanel>
    {
        private readonly UltraStatusBar statusBar;

        internal UltraStatusPanelsCollection(UltraStatusBar statusBar)
        {
            this.statusBar = statusBar;
        }

        public new void AddRange(IEnumerable<UltraStatusPanel> panels)
        {
            foreach (UltraStatusPanel panel in panels)
            {
                panel.StatusBar = statusBar;
                Add(panel);
            }
            statusBar.Invalidate();
        }
    }
}
