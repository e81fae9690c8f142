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
        DRARINIX_DIM_TEXTFRAME_VALUETOLERENCETEXT,

        // Further names the model tree (MelveTor) uses, values of their own.
        DTF_RECTANGLE = 1000,
        DTF_TRIANGLE,
        DTF_ROUNDED_RECTANGLE,
        DRARINIX_DIMENSION_NOFRAME,
    };
}
