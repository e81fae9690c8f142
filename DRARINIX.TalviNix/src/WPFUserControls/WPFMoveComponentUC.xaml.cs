/*
 * Code-behind for a WPF user control whose only shown behaviour is building the interface
 * described in its XAML.
 */
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.LorlaLio;
using System.Windows;
using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFMoveComponentUC.xaml
    /// </summary>
    public partial class WPFMoveComponentUC : UserControl
    {
        public WPFMoveComponentUC()
        {
            // Creates the declared elements; named fields stay null until it runs.
            InitializeComponent();
        }


    }
}
