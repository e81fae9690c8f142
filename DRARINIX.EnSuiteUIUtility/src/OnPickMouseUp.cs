namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Called when the mouse button is released during a pick.</summary>
    public delegate bool OnPickMouseUp();
}
