namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF edit box.</summary>
    public class WPFEditBox : System.Windows.Controls.TextBox
    {
    }
}
