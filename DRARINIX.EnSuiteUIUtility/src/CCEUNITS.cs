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
        FOOT = FEET,
        // Names the feature tools (002) use.
        DRARINIX_UNITS_DECIMAL_TENTH_OF_FOOT = 5,
        DRARINIX_UNITS_FEET_INCH,
        Custom,
        Inch = INCH,
        DRARINIX_UNITS_INCH = INCH,
        Meter = METER,
        Millimeter = MILLIMETER,
        DRARINIX_UNITS_MM = MILLIMETER,
        // Names the assembly and annotation tools (002) use.
        MICRON = 10,
        CCEUNITS_CM = CENTIMETER, Centimeter = CENTIMETER, CCEUNITS_INCH = INCH, DRARINIX_INCH = INCH,
        CCEUNITS_METRE = METER, DRARINIX_METER = METER, CCEUNITS_MILLIMETRE = MILLIMETER, DRARINIX_MILIMETER = MILLIMETER,
        MILIMETERS = MILLIMETER, DRARINIX_UNKNOWN_UNIT = NONE,
        // Names the analysis tools (002) use.
        CCEFEET = FEET, CCEINCHES = INCH, CCEMETERS = METER, CCEMILLIMETERS = MILLIMETER, Centimeters = CENTIMETER,
        DRARINIX_CM = CENTIMETER, DRARINIX_M = METER, DRARINIX_MM = MILLIMETER, Inches = INCH, MILIMETER = MILLIMETER,
        Meters = METER, Millimeters = MILLIMETER, UNDEFINED = NONE, centimeter = CENTIMETER, inch = INCH, meter = METER,
        millimeter = MILLIMETER,
    }
}
