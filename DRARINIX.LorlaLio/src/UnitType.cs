namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Enumerates the unit types
    /// </summary>
    public enum UnitType { None = 0, LinearUnits = 1, AngularUnits = 2, Linear = LinearUnits, Angular = AngularUnits,
        // Names the feature tools (002) use.
        AngularType = AngularUnits,
        LinearType = LinearUnits,
        LENGTH = LinearUnits,
        Length = LinearUnits,
        Angle = AngularUnits,
     // Names the analysis tools (002) use.
     ANGULAR = AngularUnits, DRARINIX_UNIT_ANGULAR = AngularUnits, LINEAR = LinearUnits, SHORTLENGTH = LinearUnits,
     UT_LINEAR = LinearUnits, linearDistance = LinearUnits,
 }
}
