namespace DRARINIX.LorlaLio
{
    /// <summary>An item of a WPFComboBox.</summary>
    public class WPFComboBoxItem : System.Windows.Controls.ComboBoxItem
    {
    }
}
