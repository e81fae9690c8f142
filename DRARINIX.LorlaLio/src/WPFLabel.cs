namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF label.</summary>
    public class WPFLabel : System.Windows.Controls.Label
    {
    }
}
