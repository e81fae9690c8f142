/*
 * Declares delegate types for passing install details, starting installation, checking whether the
 * installer is busy and killing the application.
 */
namespace WelvoZo
{
    public delegate void SetInstallationDetails(string strXMLFilePath, bool bInstallCase, string strAppName, string ExePath);
    public delegate void StartInstallation();
    public delegate bool IsInstallerBusy();
    public delegate void KillApplication();
}
