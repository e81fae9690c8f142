// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.CancelableNodeEventArgs (commercial WinForms library, served by no registry).
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; private set; }
    }
}
