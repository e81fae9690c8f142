namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Called when a pick completes on a valid entity; true when the handler changed the display.</summary>
    public delegate bool OnPickSelected(PickEventArgs e);
}
