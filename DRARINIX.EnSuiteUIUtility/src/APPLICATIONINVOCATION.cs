namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>How the application was started.</summary>
    public enum APPLICATIONINVOCATION
    {
        BYCOMMAND,
        COMMANDLINE,
        FILE_EXPLORER
    }
}
