using System;
using System.Runtime.CompilerServices;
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
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [TypeLibImportClass(typeof(ApplicationAssociationRegistrationUI))]
    [CoClass(typeof(ApplicationAssociationRegistrationUI))]
    public interface IApplicationAssociationRegistrationUI
    {
        /// <summary>
        /// Takes the name the application is registered under in the RegisteredApplications key.
        /// </summary>
        void LaunchAdvancedAssociationUI([MarshalAs(UnmanagedType.LPWStr)] string appRegistryName);
    }

    /// <summary>
    /// Windows shell coclass; creating it with new calls CoCreateInstance on this CLSID.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("1968106d-f3b5-44cf-890e-116fcb9ecef1")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ApplicationAssociationRegistrationUI : IApplicationAssociationRegistrationUI
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void LaunchAdvancedAssociationUI(string appRegistryName);
    }
}
#endregion
