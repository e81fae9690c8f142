using Microsoft.Win32;

namespace DRARINIX.EnSuiteUIUtility
{
    public static partial class GeneralUtility
    {
        /// <summary>
        /// True when the component is installed: its installer registers it as a key of its name
        /// under the product's key, HKEY_LOCAL_MACHINE\SOFTWARE\IXLARA-E.
        /// </summary>
        public static bool CheckComponentInstallStatus(string componentName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\IXLARA-E\\" + componentName))
            {
                return key != null;
            }
        }
    }
}
