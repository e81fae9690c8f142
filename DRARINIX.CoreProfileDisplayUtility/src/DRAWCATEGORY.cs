namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>What a core-profile draw of a node draws.</summary>
    public enum DRAWCATEGORY
    {
        NORMAL,
        NONSELECTED,
        ShadedMode,
        // What the move-component tools draw: their own temporary arrows.
        DRAWCATEGORY_FEATURE_TEMP,
    }
}
