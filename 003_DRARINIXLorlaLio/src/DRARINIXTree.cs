using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.LorlaLio
{
    /// <summary>The product's tree control; a document's model tree is one.</summary>
    public class DRARINIXTree : Infragistics.Win.UltraWinTree.UltraTree, IEntityTree
    {
    }
}
