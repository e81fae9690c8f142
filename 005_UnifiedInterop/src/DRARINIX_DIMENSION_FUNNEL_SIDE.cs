using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
	public enum DRARINIX_DIMENSION_FUNNEL_SIDE
    {
       /// <summary>
       /// Implicit codes 0 to 3 by declaration order.
       /// </summary>
       DRARINIX_DIMENSION_FUNNEL_NONE,
        DRARINIX_DIMENSION_FUNNEL_BOTHSIDE,
        DRARINIX_DIMENSION_FUNNEL_RIGHTTOP,
        DRARINIX_DIMENSION_FUNNEL_LEFTBOTTOM,
    };
}
