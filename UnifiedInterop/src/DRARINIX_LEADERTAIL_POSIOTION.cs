/*
 * Leader and tail positions: NONE is explicitly 0, and the next ten follow implicitly up to
 * RIGHTBOTTOM at 10. A second run starts at HORIZONTAL = 1000.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_LEADERTAIL_POSIOTION
    {
        CCELEADERTAIL_NONE = 0,
        CCELEADERTAIL_AUTOMATIC,
        CCELEADERTAIL_LEFTTOP,
        CCELEADERTAIL_LEFTMIDDLE,
        CCELEADERTAIL_LEFTBOTTOM,
        CCELEADERTAIL_MIDDLETOP,
        CCELEADERTAIL_MIDDLEMIDDLE,
        CCELEADERTAIL_MIDDLEBOTTOM,
        CCELEADERTAIL_RIGHTTOP,
        CCELEADERTAIL_RIGHTMIDDLE,
        CCELEADERTAIL_RIGHTBOTTOM,

        // Further names the model tree (MelveTor) uses, values of their own.
        HORIZONTAL = 1000,
        /// <summary>
        /// Value 1001; each later name adds one, so Undefined ends the run at 1009.
        /// </summary>
        TopLeft,
        TopRight,
        BottomLeft,
        BottomMiddle,
        BottomRight,
        Middle,
        MiddleLeft,
        MiddleRight,
        Undefined,
    };
}
