/*
 * Converts an angle from radians to degrees, computing in double and returning a float.
 */
using System;

namespace DRARINIX.MathUtil
{
    /// <summary>Angle unit conversions.</summary>
    public static class MU
    {
        public static float radToDeg(float radians)
        {
            return (float)(radians * 180.0 / Math.PI);
        }
    }
}
