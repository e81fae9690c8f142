/*
 * Code-behind for a WPF user control whose constructor does nothing but load the layout declared
 * in its paired XAML.
 */
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.LorlaLio;
using System.Windows;
using System.Windows.Controls;

namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFBoundingBoxUC.xaml
    /// </summary>
    public partial class WPFBoundingBoxUC : UserControl
    {
        public WPFBoundingBoxUC()
        {
            // Builds the XAML-declared elements, so they exist before anything uses them.
            InitializeComponent();
        }
    }
}
