/*
 * Sequential layout for one polyline: a point count, a pointer to Int32 point indices, and a
 * CCEPOLYLINETYPES tag for its kind.
 */
using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public struct CCEPMIPolyLine

    {
        public Int32 PolylinePointsCount;
        public unsafe Int32* PolyLinePointIndices;
        public CCEPOLYLINETYPES PolylineType;
    };
}
