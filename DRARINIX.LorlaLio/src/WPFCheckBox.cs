namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF check box.</summary>
    public class WPFCheckBox : System.Windows.Controls.CheckBox
    {
    }
}
