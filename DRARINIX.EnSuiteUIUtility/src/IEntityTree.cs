namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The model tree control of a CAD document.</summary>
    public interface IEntityTree
    {
    }
}
