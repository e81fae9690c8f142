namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The values a tree node's IsVisible gives: hidden (0) or visible (1).</summary>
    public static class VisualState
    {
        public const short Hidden = 0;
        public const short Visible = 1;
    }
}
