namespace DRARINIX.LorlaLio
{
    /// <summary>Linear units the unit label and spin controls show.</summary>
    public enum LinearUnits { m, mm, cm, inch, meter, centimeter, millimeter, Meters = m, Millimeters = mm, Inches = inch, DecimalInches = inch,
        INCH = inch, MM = mm, MILLIMETER = mm, CENTIMETER = cm, METER = m, TENTH_FOOT = millimeter + 1, FEET_INCH,
        // Names the CAD documents (001) use.
        IN = inch, M = m, CM = cm }
}
