// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewSubItemColumnsCollection (commercial WinForms library, served by no registry).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewSubItemColumnsCollection : List<UltraListViewSubItemColumn>
    {
        public UltraListViewSubItemColumn this[string key]
        {
            get { return Find(c => c.Key == key); }
        }
    }
}
