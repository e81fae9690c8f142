namespace DRARINIX.LorlaLio
{
    /// <summary>The product's combo box.</summary>
    public class DRARINIXComboBox : Infragistics.Win.UltraWinEditors.UltraComboEditor
    {
    }
}
