using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFChangeAppearancesUC.xaml: the change-appearance panel that WPFChangeAppearance hosts.
    /// </summary>
    public partial class WPFChangeAppearancesUC : UserControl
    {
        public WPFChangeAppearancesUC()
        {
            InitializeComponent();
        }
    }
}
