using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
	public enum DRARINIX_DIMENSION_LINE_STYLE
    {
        /// <summary>
        /// Implicit codes 0 to 4; reordering changes meaning on the native side.
        /// </summary>
        DRARINIX_DIMENSION_LINE_NONE,
        DRARINIX_DIMENSION_LINE_REGULAR,
        DRARINIX_DIMENAION_LINE_TWOPARTS,
        DRARINIX_DIMENAION_LINE_LEADERONEPART,
        DRARINIX_DIMENAION_LINE_LEADERTWOPARTS,

        // Further names the model tree (MelveTor) uses, values of their own.
        DRARINIX_DIMENSION_LINE_STYLE_NONE = 1000,
    };
}
