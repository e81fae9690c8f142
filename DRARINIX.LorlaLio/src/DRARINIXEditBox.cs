namespace DRARINIX.LorlaLio
{
    /// <summary>The product's edit box: a DRARINIXTextBox, numeric input included.</summary>
    public class DRARINIXEditBox : DRARINIXTextBox
    {
    }
}
