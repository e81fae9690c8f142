namespace DRARINIX.LorlaLio
{
    /// <summary>The product's panel; its controls go into ClientArea.</summary>
    public class DRARINIXPanel : Infragistics.Win.Misc.UltraPanel
    {
    }
}
