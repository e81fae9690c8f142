namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// The licence module (RenlaNor.LicenseEntryClass), loaded by path and type name. Initialize2
    /// takes the licence environment and the callback that shows each licence page;
    /// DRARINIXValidateSubscriptionLicense then runs the local and server checks, giving the local
    /// result through regStatus (0 is a valid local licence).
    /// </summary>
    public interface ILicenseEntry
    {
        string DRARINIXGetCPUID();

        void Initialize2(string[] pSA, TabChangeEventHandler fpCallback);

        int DRARINIXValidateSubscriptionLicense(int iMode, ref int regStatus);
    }
}
