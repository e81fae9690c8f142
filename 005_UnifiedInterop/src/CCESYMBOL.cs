using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    /// <summary>
    /// Values are positional codes shared with native code; append new symbols at the end so
    /// existing codes stay put.
    /// </summary>
    [ComVisible(true)]
    public enum CCESYMBOL
    {
        Straightness = 0,
        Flatness = 1,
        Circularity = 2,
        Cylindricity = 3,
        ProfileOfLine = 4,
        ProfileOfSurface = 5,
        Angularity = 6,
        Perpendicularity = 7,
        Parallelism = 8,
        Position = 9,
        Concentricity = 10,
        Symmetry = 11,
        CicularRunout = 12,
        TotalRunout = 13,
        Diameter = 14,
        SphericalDiameter = 15,
        MaximumMaterialCondition = 16,
        LeastMaterialCondition = 17,
        RegardLessOfFeatureSize = 18,
        ProjectedTolerenceZone = 19,
        VerticalSeperator = 20,
        Degree = 21,
        Squareness = 22,
        LessthanOrEqual = 23,
        GreaterthanOrEqual = 24,
        Plus = 25,
        Minus = 26,
        PlusOrMinus = 27,
        StraightnessNew = 28


    };
}
