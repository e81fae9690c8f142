namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A node of a document's model tree.</summary>
    public interface ITreeItem
    {
    }
}
