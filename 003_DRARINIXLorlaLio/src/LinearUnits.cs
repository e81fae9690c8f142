namespace DRARINIX.LorlaLio
{
    /// <summary>Linear units the unit label and spin controls show.</summary>
    public enum LinearUnits { m, mm, cm, inch, meter, centimeter, millimeter }
}
