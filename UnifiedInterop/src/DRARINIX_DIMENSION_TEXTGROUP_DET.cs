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
        DRARINIX_DIM_TEXTGROUP_GLOBAL,

        // Further names the model tree (MelveTor) uses, values of their own.
        DRARINIX_DIMENSION_TEXTGROUP_DET_DUAL_STACK = 1000,
        DTF_TEXT_RECTANGLE,
        DTF_TEXT_TRIANGLE,
        DTF_TEXT_CIRCLE,
        DRARINIX_DIMENSION_TEXTGROUP_NONE,
    };
}
