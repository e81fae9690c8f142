namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The object through which picks reach the active selection control.</summary>
    public interface IInteraction
    {
    }
}
