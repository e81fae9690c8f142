using System;
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// DRARINIXPointData holds a flat array of doubles; DRARINIXNoPoints is its count field.
    /// </summary>
    [ComVisible(true)]
    public struct DRARINIX_Point
    {
        public Int32 DRARINIXNoPoints;

        public unsafe Double* DRARINIXPointData;
    }

}
