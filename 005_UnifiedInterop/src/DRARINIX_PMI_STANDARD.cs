using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
	public enum DRARINIX_PMI_STANDARD
    {
        /// <summary>
        /// Implicit codes 0 to 3; NOTSET is 0.
        /// </summary>
        DRARINIX_PMI_STANDARD_NOTSET,
        DRARINIX_PMI_STANDARD_ISO,
        DRARINIX_PMI_STANDARD_ANSI,
        DRARINIX_PMI_STANDARD_JIS
    };
}
