namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Kind of file format a processor handles.</summary>
    public enum FORMATTYPE
    {
        CAD
    }
}
