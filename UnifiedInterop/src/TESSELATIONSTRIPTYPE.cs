using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    /// <summary>
    /// Strip Types Enum
    /// - This enumeration denotes various kind of strips
    /// </summary>
    [ComVisible(true)]
    public enum TESSELATIONSTRIPTYPE
    {
        /// <summary>
        /// Shapes keep these values as their strip type, so the order must match the native
        /// enumeration.
        /// </summary>
        TRISTRIP,
        POLYSTRIP,
        LINESTRIP,
        FANSTRIP,

        // Other names the model tree (MelveTor) uses for the same values.
        TRIANGLE_STRIP = TRISTRIP,
        TRIANGULARSTRIP = TRISTRIP,
        POLYGON_STRIP = POLYSTRIP,
        LINE_STRIP = LINESTRIP,
        TESS_STRIP_LINE = LINESTRIP,
        TSTRIP_LINE = LINESTRIP,
        FAN_STRIP = FANSTRIP,
        TESS_STRIP_FAN = FANSTRIP,
        // Names the analysis tools (002) use.
        TESSELATIONSTRIPTYPE_TRIANGLE = TRISTRIP, TESSELATIONSTRIPTYPE_TRIANGLEFAN = FANSTRIP,
    } ;
}
