namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>A feature that takes over the selection of model-tree nodes while it is active.</summary>
    public interface ITreeEvents
    {
        bool OnTreeNodeSelected(object sender, ITreeItem node);
    }
}
