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
        DRARINIX_PMI_STANDARD_JIS,

        // Further names the model tree (MelveTor) uses, values of their own.
        NOTSET = 1000,
        ISO,
        ANSI,
        JIS,
        ENUM_START,
        PMI_STANDARD_ANSI,
        PMI_STANDARD_ISO,
        PMI_STANDARD_NAS9300_5,
    };
}
