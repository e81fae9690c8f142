/*
 * Arrow direction flags numbered implicitly from 0, so OUTSIDE is 3.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_ARROW_DIRECTIONFLAG
    {
        DRARINIX_ARROE_DIRECTION_NONE,
        /// <summary>
        /// Value 1; DRARINIX_DIR_FINDUSINGPOINTS below is a second name for this same number.
        /// </summary>
        DRARINIX_ARROW_DIRECTION_AUTO,
        DRARINIX_ARROW_DIRECTION_INSIDE,
        DRARINIX_ARROW_DIRECTION_OUTSIDE,
        // Names the feature tools (002) use.
        DRARINIX_DIR_FINDUSINGPOINTS = DRARINIX_ARROW_DIRECTION_AUTO,
    }
}
