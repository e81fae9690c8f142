using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_TAIL_DIRECTION
    {
        /// <summary>
        /// Explicit codes; zero means no direction.
        /// </summary>
        DRARINIX_TAIL_NONE = 0,
        DRARINIX_TAIL_TEXT_DIRECTION = 1,
        DRARINIX_TAIL_OPPTEXT_DIRECTION = 2,

        // Further names the model tree (MelveTor) uses, values of their own.
        TailPositveDirection = 1000,
        DRARINIX_NO_TAIL_DIRECTION,
    };
}
