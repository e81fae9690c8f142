/*
 * WPF user control code-behind whose constructor only calls InitializeComponent, which loads the
 * layout defined in its XAML.
 */
using System.Windows.Controls;
using System.Linq.Expressions;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Interaction logic for WPFPartsCompareUI.xaml
    /// </summary>
    public partial class WPFPartsCompareUI : UserControl
    {
        public WPFPartsCompareUI()
        {
            InitializeComponent();
        }
    }
}
