namespace DRARINIX.LorlaLio
{
    /// <summary>The product's check box.</summary>
    public class DRARINIXCheckBox : Infragistics.Win.UltraWinEditors.UltraCheckEditor
    {
    }
}
