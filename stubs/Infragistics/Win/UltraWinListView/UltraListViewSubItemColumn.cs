// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinListView
{
    public class UltraListViewSubItemColumn : UltraListViewColumnBase
    {
        public UltraListViewSubItemColumn()
        {
        }

        public UltraListViewSubItemColumn(string key)
        {
            Key = key;
        }

        public Type DataType { get; set; }
        public string Format { get; set; }
    }
}
