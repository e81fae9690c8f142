namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Angular units of a model or of the display.</summary>
    public enum CCEANGULARUNITS
    {
        DEGREE = 0,
        DEGREES = DEGREE,
        RADIAN = 1,
        RADIANS = RADIAN
    }
}
