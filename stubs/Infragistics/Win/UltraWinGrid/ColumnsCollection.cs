// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid.ColumnsCollection (commercial WinForms library, served by no registry).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    public class ColumnsCollection : List<UltraGridColumn>
    {
        public UltraGridColumn this[string key]
        {
            get { return Find(c => c.Key == key); }
        }
    }
}
