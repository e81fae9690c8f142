namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF button.</summary>
    public class WPFButton : System.Windows.Controls.Button
    {
    }
}
