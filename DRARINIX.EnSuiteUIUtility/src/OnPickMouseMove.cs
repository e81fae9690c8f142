namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Called while the mouse moves over the display during a pick; true when the display must be redrawn.</summary>
    public delegate bool OnPickMouseMove(PickEventArgs e);
}
