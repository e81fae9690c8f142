// Stand-in for Infragistics' Infragistics.Win.UltraWinListView.ToolTipDisplayingEventArgs (commercial WinForms library, served by no registry).
using System.ComponentModel;

namespace Infragistics.Win.UltraWinListView
{
    public class ToolTipDisplayingEventArgs : CancelEventArgs
    {
        public ToolTipDisplayingEventArgs(UltraListViewItem item)
        {
            Item = item;
        }

        public UltraListViewItem Item { get; private set; }
    }
}
