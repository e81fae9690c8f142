using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
	public enum DRARINIX_DIMENSION_TEXTFRAME_DET
    {
       /// <summary>
       /// Implicit codes 0 to 3 in declaration order.
       /// </summary>
       DRARINIX_DIM_TEXTFRAME_NONE ,
        DRARINIX_DIM_TEXTFRAME_VALUE,
        DRARINIX_DIM_TEXTFRAME_VALUETOLERENCE,
        DRARINIX_DIM_TEXTFRAME_VALUETOLERENCETEXT
    };
}
