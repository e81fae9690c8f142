// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinTabControl
{
    public class ActiveTabChangedEventArgs : EventArgs
    {
        public ActiveTabChangedEventArgs(UltraTab tab, UltraTab previousActiveTab)
        {
            Tab = tab;
            PreviousActiveTab = previousActiveTab;
        }

        /// <summary>The tab now active.</summary>
        public UltraTab Tab { get; private set; }
        public UltraTab PreviousActiveTab { get; private set; }
    }
}
