namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF toggle button.</summary>
    public class WPFToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
    }
}
