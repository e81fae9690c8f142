using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// A folder node of the tree; it adds no members to ITreeNode.
    /// </summary>
    [ComVisible(true)]
    [Guid("3E5A7FF5-06E5-4160-9FDC-CB664BC106CA")]
    public interface IFolderItemNode
    {
    }
}
