namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Values of the display quality's lightingScheme setting (an int).</summary>
    public static class DISPLAY_QUALITY_SCHEME_TYPE
    {
        public const int OLD = 2;
    }
}
