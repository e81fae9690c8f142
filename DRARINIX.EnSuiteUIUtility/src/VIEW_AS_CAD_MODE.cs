namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Auto takes the front view from the View-as-CAD convention, Manual from the chosen directions.</summary>
    public enum VIEW_AS_CAD_MODE
    {
        Auto = 0,
        Manual = 1,
    }
}
