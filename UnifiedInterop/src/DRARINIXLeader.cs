using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// Native layout for one leader; the point array holds DRARINIXLeader_NoPoints entries.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIXLeader
    {

        // no. of points in the leader
        public Int32 DRARINIXLeader_NoPoints;

        // an array of the points, start from the opposite direction of the arrow
        public unsafe DRARINIX_Point* DRARINIXLeader_PointCollection;

        // arrow type
        public DRARINIX_ARROW_TYPE DRARINIXLeader_ArrowType;

    }
}
