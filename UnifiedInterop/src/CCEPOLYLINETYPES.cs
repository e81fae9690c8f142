/*
 * Polyline kinds in two ranges: explicit codes 0 to 9, then a run that starts at LINE = 1000 and
 * climbs by one per name.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum CCEPOLYLINETYPES
    {
        GeneralLine = 0,
        GeneralArrow = 1,
        GeneralCircle = 2,
        GeneralArc = 3,
        ExtendedLine1 = 4,
        ExtendedLine2 = 5,
        ExtendedArc = 6,
        ExtendedCircle = 7,
        TextLine = 8,
        TextString = 9,

        // Further names the model tree (MelveTor) uses, values of their own.
        LINE = 1000,
        /// <summary>
        /// POLYLINE is 1001 and counting on gives TEXT_STRING 1013, so GENERAL_LINE is 1004 and
        /// differs from GeneralLine's 0.
        /// </summary>
        POLYLINE,
        POLYGON,
        ARROWFULL,
        GENERAL_LINE,
        GENERAL_ARROW,
        GENERAL_CIRCLE,
        GENERAL_ARC,
        EXTENDED_LINE1,
        EXTENDED_LINE2,
        EXTENDED_ARC,
        EXTENDED_CIRCLE,
        TEXT_LINE,
        TEXT_STRING,
    };
}
