/*
 * Code-behind for a WPF user control with no logic of its own; its shown layout comes from the
 * paired XAML.
 */
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.LorlaLio;
using System.Windows;
using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFShrinkFeatureUC.xaml
    /// </summary>
    public partial class WPFShrinkFeatureUC : UserControl
    {

        public WPFShrinkFeatureUC()
        {
            // Instantiates the XAML-declared elements during construction.
            InitializeComponent();
        }
    }

}
