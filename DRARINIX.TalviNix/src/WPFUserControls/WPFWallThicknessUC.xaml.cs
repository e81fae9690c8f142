using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls.WPFWallThickness
{
    /// <summary>
    /// Interaction logic for WPFWallThicknessUC.xaml: the wall thickness panel that WPFWallThickness hosts (face, body and point modes).
    /// </summary>
    public partial class WPFWallThicknessUC : UserControl
    {
        public WPFWallThicknessUC()
        {
            InitializeComponent();
        }
    }
}
