using System.Windows.Forms;

namespace DRARINIX.Documents
{
    /// <summary>A page of a publication in the page tree, with the page's editor.</summary>
    public class EsPubTreeItem : TreeNode
    {
        public EsPubTreeItem(Control presentationPage, string text)
            : base(text)
        {
            PresentationPage = presentationPage;
        }

        public Control PresentationPage { get; private set; }
    }
}
