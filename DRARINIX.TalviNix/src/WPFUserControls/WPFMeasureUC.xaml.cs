/*
 * Code-behind for a WPF user control whose content is defined in its XAML. It adds no behaviour
 * beyond loading that markup.
 */
using System.ComponentModel.Design.Serialization;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using System.Xml.Serialization;
using DRARINIX.TalviNix;


namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFMeasureUC.xaml
    /// </summary>
    public partial class WPFMeasureUC : System.Windows.Controls.UserControl
    {
        public WPFMeasureUC()
        {
            // Builds the element tree from the XAML, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
