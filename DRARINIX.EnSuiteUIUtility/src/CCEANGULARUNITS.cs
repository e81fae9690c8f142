namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Angular units of a model or of the display.</summary>
    public enum CCEANGULARUNITS
    {
        DEGREE = 0,
        DEGREES = DEGREE,
        RADIAN = 1,
        RADIANS = RADIAN,
        // Names the assembly and coordinate-system tools (002) use.
        DEGREE_MINUTE_SECOND = 2,
        CCEANGULARUNITS_DEGREES = DEGREE, DRARINIX_DEGREE = DEGREE, drarinixANGULAR_DEGREE = DEGREE,
        CCEANGULARUNITS_RADIANS = RADIAN, DRARINIX_RADIAN = RADIAN, drarinixANGULAR_RADIAN = RADIAN,
        // Names the analysis tools (002) use.
        CCEANGULARUNITS_DEG = DEGREE, DRARINIX_ANGULAR_DEGREES = DEGREE, DRARINIX_ANGULAR_RADIANS = RADIAN,
    }
}
