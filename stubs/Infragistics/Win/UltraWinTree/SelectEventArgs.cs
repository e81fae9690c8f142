// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.SelectEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinTree
{
    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections)
        {
            NewSelections = newSelections;
        }

        /// <summary>The nodes selected after the change.</summary>
        public SelectedNodesCollection NewSelections { get; private set; }
    }
}
