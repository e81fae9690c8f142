using System;
using System.Runtime.InteropServices;

#region ApplicationAssociationsRegistration
namespace DRARINIX.CADDocuments.FileAssociation
{
    /// <summary>
    /// The GUID must match the IID that Windows defines; method order follows that interface's
    /// vtable.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1f76a169-f994-40ac-8fc8-0959e8874710")]
    public interface IApplicationAssociationRegistrationUI
    {
        /// <summary>
        /// Takes the name the application is registered under in the RegisteredApplications key.
        /// </summary>
        void LaunchAdvancedAssociationUI([MarshalAs(UnmanagedType.LPWStr)] string appRegistryName);
    }

    /// <summary>
    /// Stand-in for the Windows shell's coclass (CLSID 1968106d-f3b5-44cf-890e-116fcb9ecef1),
    /// which the runtime can create only on Windows: there it creates the shell's object and
    /// shows its dialog; elsewhere no such dialog exists and the call throws
    /// PlatformNotSupportedException (the settings page reports that it could not show it).
    /// </summary>
    public sealed class ApplicationAssociationRegistrationUI : IApplicationAssociationRegistrationUI
    {
        static readonly Guid s_Clsid = new Guid("1968106d-f3b5-44cf-890e-116fcb9ecef1");

        public void LaunchAdvancedAssociationUI(string appRegistryName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                throw new PlatformNotSupportedException("The file association manager is a Windows dialog.");
            object shellObject = Activator.CreateInstance(Type.GetTypeFromCLSID(s_Clsid, true));
            try
            {
                ((IApplicationAssociationRegistrationUI)shellObject).LaunchAdvancedAssociationUI(appRegistryName);
            }
            finally
            {
                Marshal.ReleaseComObject(shellObject);
            }
        }
    }
}
#endregion
