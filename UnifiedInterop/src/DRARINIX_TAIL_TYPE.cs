using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_TAIL_TYPE
    {
        /// <summary>
        /// Explicit codes; zero means no tail type.
        /// </summary>
        DRARINIX_TAIL_TYPE_NONE = 0,
        DRARINIX_TAIL_UNTILTEXT = 1,
        DRARINIX_TAIL_FIXEDLENGTH = 2,

        // Further names the model tree (MelveTor) uses, values of their own.
        TailNone = 1000,
        TailLine,
        DRARINIX_NO_TAIL,
        DRARINIX_TAIL_NONE,
    };
}
