/*
 * Five implicitly numbered dimension text positions, from NONE at 0 to LEFT at 4.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
	public enum DRARINIX_DIMENSION_TEXTPOSITION
    {
        DRARINIX_DIM_TEXT_NONE,
        DRARINIX_DIM_TEXT_UP,
        DRARINIX_DIM_TEXT_DOWN,
        DRARINIX_DIM_TEXT_RIGHT,
        DRARINIX_DIM_TEXT_LEFT
    };
}
