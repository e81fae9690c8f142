namespace DRARINIX.LorlaLio
{
    /// <summary>A set of radio buttons, one per item; CheckedIndex is the checked one.</summary>
    public class DRARINIXRadioButton : Infragistics.Win.UltraWinEditors.UltraOptionSet
    {
    }
}
