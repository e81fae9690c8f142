/*
 * Fifteen type codes with explicit values 0 through 14, written several to a line; the numbers run
 * consecutively with no gaps.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum CCETYPEVALUE
    {
        DRARINIX_NOTE_TYPE = 0, DRARINIX_DIM_TYPE = 1, DRARINIX_FCF_TYPE = 2, DRARINIX_DFS_TYPE = 3, DRARINIX_DTARGET_TYPE = 4, DRARINIX_DATUM_LOC_TYPE = 5,
        DRARINIX_LINE_WELD_TYPE = 6, DRARINIX_SPOT_WELD_TYPE = 7, DRARINIX_SURF_FINISH_TYPE = 8, DRARINIX_MEAS_PT_TYPE = 9, DRARINIX_CSYSTEM_TYPE = 10,
        DRARINIX_REF_AXIS_TYPE = 11, DRARINIX_REF_PLANE_TYPE = 12, DRARINIX_REF_PT_TYPE = 13, DRARINIX_REF_GEOM_TYPE = 14

    };
}
