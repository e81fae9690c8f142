/*
 * WPF user control code-behind whose constructor only turns the matching XAML markup into its
 * visual tree.
 */
using DRARINIX.LorlaLio;
using System.Windows;
using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFMultibodyToAssemblyUC.xaml
    /// </summary>
    public partial class WPFMultibodyToAssemblyUC : UserControl
    {
        public WPFMultibodyToAssemblyUC()
        {
            // Loads the XAML content before the control is shown.
            InitializeComponent();
        }
    }
}
