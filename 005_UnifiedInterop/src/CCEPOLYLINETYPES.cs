using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// The values are explicit codes stored in PolylineType; keep them stable.
    /// </summary>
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
        TextString = 9

    };
}
