/*
 * Two implicitly numbered angle sector values: NONE is 0 and FIRST is 1.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_ANGLESECTOR
    {
       DRARINIX_ANGLE_DIMENSION_NONE,
        DRARINIX_DIMENSION_FIRST
    };
}
