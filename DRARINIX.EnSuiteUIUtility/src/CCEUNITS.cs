namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Linear units of a model or of the display. The numbers are the positions in the unit
    /// combo boxes (mm, inch, cm, m); the parts name the same unit in several ways.
    /// </summary>
    public enum CCEUNITS
    {
        NONE = -1,
        MILLIMETER = 0,
        MM = MILLIMETER,
        MILLIMETERS = MILLIMETER,
        UNIT_MILLIMETER = MILLIMETER,
        INCH = 1,
        INCHES = INCH,
        UNIT_INCH = INCH,
        CENTIMETER = 2,
        CM = CENTIMETER,
        CENTIMETERS = CENTIMETER,
        UNIT_CENTIMETER = CENTIMETER,
        METER = 3,
        METERS = METER,
        UNIT_METER = METER,
        UNIT_M = METER,
        UNIT_METRE = METER,
        FEET = 4,
        FOOT = FEET
    }
}
