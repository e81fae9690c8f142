namespace DRARINIX.LorlaLio
{
    /// <summary>The product's group box.</summary>
    public class DRARINIXGroupBox : Infragistics.Win.Misc.UltraGroupBox
    {
    }
}
