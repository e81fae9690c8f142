namespace DRARINIX.LorlaLio
{
    /// <summary>Angular units the unit label and spin controls show.</summary>
    public enum AngularUnits { deg, rad, DecimalDegrees = deg,
        // Names the feature tools (002) use.
        DEGREE = deg,
        DEGREES = deg,
        Degrees = deg,
        RADIAN = rad,
        Radian = rad,
        // Names the assembly and coordinate-system tools (002) use.
        DEGREE_MINUTE_SECOND = 10,
        DECIMAL_DEGREE = deg, Degrees_DecimalDegrees = deg, EN_DEGREE = deg, EN_RADIAN = rad, RADIANS = rad,
     // Names the analysis tools (002) use.
     Degree = deg, DRARINIX_UNIT_DECIMALDEGREE = deg, DRARINIX_UNIT_RAD = rad,
 }
}
