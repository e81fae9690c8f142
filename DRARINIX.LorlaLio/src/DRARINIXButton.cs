namespace DRARINIX.LorlaLio
{
    /// <summary>The product's push button.</summary>
    public class DRARINIXButton : Infragistics.Win.Misc.UltraButton
    {
    }
}
