namespace DRARINIX.LorlaLio
{
    /// <summary>Angular units the unit label and spin controls show.</summary>
    public enum AngularUnits { deg, rad, DecimalDegrees = deg }
}
