namespace DRARINIX.LorlaLio
{
    /// <summary>The product's label.</summary>
    public class DRARINIXLabel : Infragistics.Win.Misc.UltraLabel
    {
    }
}
