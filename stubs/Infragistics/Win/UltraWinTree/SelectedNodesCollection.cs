// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.SelectedNodesCollection (commercial WinForms library, served by no registry).
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
    public class SelectedNodesCollection : List<UltraTreeNode>
    {
        public UltraTreeNode GetItem(int index)
        {
            return this[index];
        }

    }
}
