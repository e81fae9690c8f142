namespace DRARINIX.LorlaLio
{
    /// <summary>The product's progress bar.</summary>
    public class DRARINIXProgressBar : Infragistics.Win.UltraWinProgressBar.UltraProgressBar
    {
    }
}
