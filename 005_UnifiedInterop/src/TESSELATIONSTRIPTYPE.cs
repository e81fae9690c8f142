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

        // Further names the model tree (MelveTor) uses, values of their own.
        TESS_STRIP_FAN = 1000,
        TESS_STRIP_LINE,
        TSTRIP_LINE,
        TRIANGLE_STRIP,
        POLYGON_STRIP,
        LINE_STRIP,
        FAN_STRIP,
        TRIANGULARSTRIP,
    } ;
}
