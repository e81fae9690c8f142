using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFCreateSectionUC.xaml: the section view panel that WPFCreateSectionView hosts.
    /// </summary>
    public partial class WPFCreateSectionUC : UserControl
    {
        public WPFCreateSectionUC()
        {
            InitializeComponent();
        }
    }
}
