// Stand-in for Infragistics' Infragistics.Win.UltraWinTree.UltraTreeColumnSet (commercial WinForms library, served by no registry):
// the columns of a tree.
namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeColumnSet
    {
        private readonly UltraTreeNodeColumnsCollection columns = new UltraTreeNodeColumnsCollection();

        public UltraTreeNodeColumnsCollection Columns
        {
            get { return columns; }
        }
    }
}
