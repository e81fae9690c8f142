namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF group box.</summary>
    public class WPFGroupBox : System.Windows.Controls.GroupBox
    {
    }
}
