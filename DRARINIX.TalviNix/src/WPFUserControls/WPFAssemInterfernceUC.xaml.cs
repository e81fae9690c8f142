using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFAssemInterfernceUC.xaml: the interference panel that WPFAssemInterference hosts.
    /// </summary>
    public partial class WPFAssemInterfernceUC : UserControl
    {
        public WPFAssemInterfernceUC()
        {
            InitializeComponent();
        }
    }
}
