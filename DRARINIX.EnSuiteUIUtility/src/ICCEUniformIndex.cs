namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The uniform block indices a core-profile display hands to its renderer when buffers are built.</summary>
    public interface ICCEUniformIndex
    {
    }
}
