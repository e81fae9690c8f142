/*
 * WPF user control code-behind that adds no logic and takes all its shown content from the paired
 * XAML markup.
 */
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.LorlaLio;
using System.Windows;
using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFDraftAnalysisUC.xaml
    /// </summary>
    public partial class WPFDraftAnalysisUC : UserControl
    {
        public WPFDraftAnalysisUC()
        {
            // Must run in the constructor so that named XAML elements are created.
            InitializeComponent();
        }
    }
}
