using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFAssemRelationsUC.xaml: the assembly relations panel that WPFAssemRelations hosts.
    /// </summary>
    public partial class WPFAssemRelationsUC : UserControl
    {
        public WPFAssemRelationsUC()
        {
            InitializeComponent();
        }
    }
}
