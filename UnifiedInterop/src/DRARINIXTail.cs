using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// The point collection length is DRARINIXTail_NoPoints.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIXTail
    {
        // tail type
        public DRARINIX_TAIL_TYPE DRARINIXTail_Type;

        // tail direction
        public DRARINIX_TAIL_DIRECTION DRARINIXTail_Direction;

        // no. of points in the struct
        public Int32 DRARINIXTail_NoPoints;

        //an array of points in the struct
        public unsafe DRARINIX_Point* DRARINIXTail_PointCollection;
    }
}
