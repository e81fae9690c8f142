namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Product category of the running application.</summary>
    public enum ApplicationCategory
    {
        VIEWER,
        EnCAMS_APP_VERSION_DW
    }
}
