namespace DRARINIX.LorlaLio
{
    /// <summary>The product's formatted label.</summary>
    public class DRARINIXLinkLabel : Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel
    {
    }
}
