using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.LorlaLio
{
    /// <summary>The product's tree control; a document's model tree is one.</summary>
    public class DRARINIXTree : Infragistics.Win.UltraWinTree.UltraTree, IEntityTree
    {
        /// <summary>Makes node the tree's one root (a document's model).</summary>
        public void SetParentNode(Infragistics.Win.UltraWinTree.UltraTreeNode node)
        {
            Nodes.Clear();
            if (node != null)
                Nodes.Add(node);
        }

        /// <summary>The tree's root node, or null for an empty tree.</summary>
        public Infragistics.Win.UltraWinTree.UltraTreeNode GetParentNode()
        {
            return Nodes.Count > 0 ? Nodes[0] : null;
        }
    }
}
