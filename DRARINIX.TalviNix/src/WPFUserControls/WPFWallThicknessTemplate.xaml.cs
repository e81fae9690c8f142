using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls.WPFWallThickness
{
    /// <summary>
    /// Interaction logic for WPFWallThicknessTemplate.xaml: the colour map options and buttons of one wall thickness mode.
    /// </summary>
    public partial class WPFWallThicknessTemplate : UserControl
    {
        public WPFWallThicknessTemplate()
        {
            InitializeComponent();
        }
    }
}
