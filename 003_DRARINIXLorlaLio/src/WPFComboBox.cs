namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF combo box.</summary>
    public class WPFComboBox : System.Windows.Controls.ComboBox
    {
    }
}
