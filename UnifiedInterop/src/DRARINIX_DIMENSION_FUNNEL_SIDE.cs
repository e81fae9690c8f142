/*
 * Funnel side values in two implicit runs: NONE to LEFTBOTTOM take 0 to 3, and the second run
 * starts at SIDE_TWO = 1000.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
	public enum DRARINIX_DIMENSION_FUNNEL_SIDE
    {
       DRARINIX_DIMENSION_FUNNEL_NONE,
        DRARINIX_DIMENSION_FUNNEL_BOTHSIDE,
        DRARINIX_DIMENSION_FUNNEL_RIGHTTOP,
        DRARINIX_DIMENSION_FUNNEL_LEFTBOTTOM,

        // Further names the model tree (MelveTor) uses, values of their own.
        DRARINIX_DIMENSION_FUNNEL_SIDE_TWO = 1000,
        /// <summary>
        /// Value 1001; counting on, SIDE_UNKNOWN lands on 1005, well apart from the first run's 0
        /// to 3.
        /// </summary>
        DRARINIX_DIMENSION_FUNNEL_SIDE_ONE,
        DRARINIX_DIMENSION_FUNNEL_SIDE_LEFT_BOTTOM,
        DRARINIX_DIMENSION_FUNNEL_SIDE_RIGHT_TOP,
        DRARINIX_DIMENSION_FUNNEL_SIDE_BOTH,
        DRARINIX_DIMENSION_FUNNEL_SIDE_UNKNOWN,
    };
}
