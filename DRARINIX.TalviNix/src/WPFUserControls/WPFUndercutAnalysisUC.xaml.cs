/*
 * WPF user control code-behind whose constructor only loads the interface defined in the matching
 * XAML file.
 */
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.LorlaLio;
using System.Windows;
using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFUndercutAnalysisUC.xaml
    /// </summary>
    public partial class WPFUndercutAnalysisUC : UserControl
    {
        public WPFUndercutAnalysisUC()
        {
            // Builds the XAML elements, so named fields refer to real controls afterwards.
            InitializeComponent();
        }
    }
}
