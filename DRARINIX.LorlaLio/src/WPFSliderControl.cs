namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF slider.</summary>
    public class WPFSliderControl : System.Windows.Controls.Slider
    {
    }
}
