namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Shows a licence page; the host writes the button pressed into the last element of pSA.</summary>
    public delegate void TabChangeEventHandler(string[] pSA);
}
