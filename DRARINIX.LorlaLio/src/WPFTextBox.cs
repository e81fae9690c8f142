namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF text box.</summary>
    public class WPFTextBox : System.Windows.Controls.TextBox
    {
    }
}
