// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.NodeEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinTree
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; private set; }
    }
}
