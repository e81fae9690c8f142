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
using DRARINIX.CCECADControls;
using DRARINIX.TalviNix;
using DRARINIX_APP_FEATURES.SDAIPartObjViewerHelper;
using DRARINIX_APP_FEATURES.WPFUserControls;
using NS_DRARINIX_SESSION;
using NS_CPDISPLAYUTILITY;
using NS_DESIGN_UTILITY;
using NS_DMS_DICTIONARY;
using NS_ENTITY;
using NS_EXCHANGE_CADDATA;
using NS_EXCHANGE_DATA;
using NS_IModelAdaptor;
using NS_IModelAdaptor_UI;
using NS_IevloModelInterface;
using NS_SDAIPARTQUERY;


namespace DRARINIX.TalviNix.WPFUserControls
{
    /// <summary>
    /// Interaction logic for WPFMeasureUC.xaml
    /// </summary>
    public partial class WPFMeasureUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// InitializeComponent builds the named elements from the XAML, so MeasureGrid, the buttons
        /// and MaterialPopup are null until it has run; keep any setup after it.
        /// </summary>
        public WPFMeasureUC()
        {
            InitializeComponent();
        }
    }
}
