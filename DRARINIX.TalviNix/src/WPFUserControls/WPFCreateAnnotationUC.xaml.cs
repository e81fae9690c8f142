using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFCreateAnnotationUC.xaml: the annotation panel that WPFCreateAnnotation hosts.
    /// </summary>
    public partial class WPFCreateAnnotationUC : UserControl
    {
        public WPFCreateAnnotationUC()
        {
            InitializeComponent();
        }
    }
}
