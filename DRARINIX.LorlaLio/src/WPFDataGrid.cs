namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF data grid.</summary>
    public class WPFDataGrid : System.Windows.Controls.DataGrid
    {
    }
}
