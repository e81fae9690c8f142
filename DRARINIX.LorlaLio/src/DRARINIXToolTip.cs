namespace DRARINIX.LorlaLio
{
    /// <summary>The product's tool tip manager.</summary>
    public class DRARINIXToolTip : Infragistics.Win.UltraWinToolTip.UltraToolTipManager
    {
    }
}
