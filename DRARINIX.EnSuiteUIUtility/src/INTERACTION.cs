namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>What a selection control lets the user pick.</summary>
    public enum INTERACTION
    {
        NONE
    }
}
