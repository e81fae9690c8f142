namespace DRARINIX.LorlaLio
{
    /// <summary>Linear units the unit label and spin controls show.</summary>
    public enum LinearUnits { m, mm, cm, inch, meter, centimeter, millimeter, Meters = m, Millimeters = mm, Inches = inch, DecimalInches = inch,
        INCH = inch, MM = mm, MILLIMETER = mm, CENTIMETER = cm, METER = m, TENTH_FOOT = millimeter + 1, FEET_INCH,
        // Names the CAD documents (001) use.
        IN = inch, M = m, CM = cm,
        // Names the feature tools (002) use.
        FOOT = 20,
        Custom,
        Inch = inch,
        Meter = m,
        Millimeter = mm,
        // Names the assembly and annotation tools (002) use.
        MICRON = 30,
        CENTIMETERS = cm, Centimeter = cm, EN_INCH = inch, INCHES = inch, Inches_DecimalInches = inch,
        EN_METER = m, METERS = m, EN_MILIMETER = mm, MILIMETERS = mm, MILLIMETERS = mm, EN_UNKNOWN_UNIT = mm, FEET = FOOT,
        // Names the analysis tools (002) use. ANGULAR: a value of its own.
        ANGULAR = 40, Centimeters = cm,
    }
}
