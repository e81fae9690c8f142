// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinTabControl
{
    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab tab, UltraTab previousSelectedTab)
        {
            Tab = tab;
            PreviousSelectedTab = previousSelectedTab;
        }

        /// <summary>The tab now selected.</summary>
        public UltraTab Tab { get; private set; }
        public UltraTab PreviousSelectedTab { get; private set; }
    }
}
