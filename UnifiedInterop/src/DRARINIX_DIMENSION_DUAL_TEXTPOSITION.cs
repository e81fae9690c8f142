using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
	public enum DRARINIX_DIMENSION_DUAL_TEXTPOSITION
    {
        /// <summary>
        /// Indicates that no dual text position is specified
        /// </summary>
        DRARINIX_DIMENSION_DUAL_NONE,
        /// <summary>
        /// Implicit values follow declaration order starting at 0; do not reorder.
        /// </summary>
        DRARINIX_DIMENSION_DUAL_UNSET,
        DRARINIX_DIMENSION_DUAL_BELOW,
        DRARINIX_DIMENSION_DUAL_FRACTIONAL,
        DRARINIX_DIMENSION_DUAL_SIDE_BY_SIDE,

        // Further names the model tree (MelveTor) uses, values of their own.
        DRARINIX_DIMENSION_DUAL_TEXTPOSITION_RIGHT = 1000,
        DRARINIX_DIMENSION_DUAL_TEXTPOSITION_LEFT_AND_CENTERED,
        DRARINIX_DIMENSION_DUAL_TEXTPOSITION_OVER,
        DRARINIX_DIMENSION_DUAL_TEXTPOSITION_UNDER,
        DRARINIX_DIMENSION_DUAL_TEXTPOSITION_LEFT,
        // Names the feature tools (002) use.
        DRARINIX_DIM_DUAL_TEXTPOS_AFTER = DRARINIX_DIMENSION_DUAL_SIDE_BY_SIDE,
    };
}
