namespace DRARINIX.TalviNix
{
    /// <summary>
    /// The default colour of each measure (packed ARGB, alpha in the high byte), as the measure
    /// panel resets them: point to point red, centre distance yellow, shortest distance lime,
    /// angle blue, normal distance magenta.
    /// </summary>
    public enum Measures
    {
        eMeasurePointToPoint = unchecked((int)0xFFFF0000),
        eMeasureCenter = unchecked((int)0xFFFFFF00),
        eMeasureShortest = unchecked((int)0xFF00FF00),
        eMeasureAngle = unchecked((int)0xFF0000FF),
        eMeasureNormalDistance = unchecked((int)0xFFFF00FF)
    }
}
