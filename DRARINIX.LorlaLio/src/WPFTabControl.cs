namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF tab control.</summary>
    public class WPFTabControl : System.Windows.Controls.TabControl
    {
    }
}
