using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// PolyLinePoints holds the coordinates for NoOfPolyLinePoints points, each with PolyDimension
    /// values; for example 4 points with dimension 3 take 12 doubles.
    /// </summary>
    [ComVisible(true)]
    public struct CCEPMIPolylineData
    {
        // Dimension of the poly line points
        public Int32 PolyDimension;

        // Total number of poly line points
        public Int32 NoOfPolyLinePoints;

        // poly line points array
        public unsafe Double* PolyLinePoints;

        // Number of poly lines
        public Int32 NoofPolylines;

        // Actual poly line data
        public unsafe CCEPMIPolyLine* IndividualPolyLinedata;
    };
}
