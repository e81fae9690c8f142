namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF list view.</summary>
    public class WPFListView : System.Windows.Controls.ListView
    {
    }
}
