namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF text block.</summary>
    public class WPFTextBlock : System.Windows.Controls.TextBlock
    {
    }
}
