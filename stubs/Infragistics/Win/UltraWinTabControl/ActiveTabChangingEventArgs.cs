// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs (commercial WinForms library, served by no registry).
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>The tab about to become active; setting Cancel keeps the current one.</summary>
    public class ActiveTabChangingEventArgs : CancelEventArgs
    {
        public ActiveTabChangingEventArgs(UltraTab tab)
        {
            Tab = tab;
        }

        public UltraTab Tab { get; private set; }
    }
}
