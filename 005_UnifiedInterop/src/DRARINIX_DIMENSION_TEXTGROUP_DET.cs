using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_DIMENSION_TEXTGROUP_DET
    {
       /// <summary>
       /// Implicit codes 0 to 4 in declaration order; keep the order.
       /// </summary>
       DRARINIX_DIM_TEXTGROUP_NONE,
    	DRARINIX_DIM_TEXTGROUP_MAIN,
    	DRARINIX_DIM_TEXTGROUP_DUAL,
    	DRARINIX_DIM_TEXTGROUP_MAIN_DUAL,
        DRARINIX_DIM_TEXTGROUP_GLOBAL
    };
}
