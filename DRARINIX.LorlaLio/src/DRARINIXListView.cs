namespace DRARINIX.LorlaLio
{
    /// <summary>The product's list view.</summary>
    public class DRARINIXListView : Infragistics.Win.UltraWinListView.UltraListView
    {
    }
}
