// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.TreeEventManager (commercial WinForms library, served by
// no registry): switches a tree's events off and on.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
    public class TreeEventManager
    {
        private readonly HashSet<TreeEventIds> disabled = new HashSet<TreeEventIds>();

        public bool IsEnabled(TreeEventIds eventId)
        {
            return !disabled.Contains(eventId);
        }

        public void SetEnabled(TreeEventIds eventId, bool enabled)
        {
            if (enabled)
                disabled.Remove(eventId);
            else
                disabled.Add(eventId);
        }
    }
}
