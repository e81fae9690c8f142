namespace DRARINIX.LorlaLio
{
    /// <summary>
    /// Enumerates the unit types
    /// </summary>
    public enum UnitType { None = 0, LinearUnits = 1, AngularUnits = 2, Linear = LinearUnits, Angular = AngularUnits }
}
