namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF radio button.</summary>
    public class WPFRadioButton : System.Windows.Controls.RadioButton
    {
    }
}
