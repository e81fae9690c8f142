namespace DRARINIX.TalviNix.WPFUserControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WPFFootPrintUC.xaml
    /// </summary>
    public partial class WPFFootPrintUC : UserControl
    {
        #region [Constructor]
        /// <summary>
        /// WPF Foot Print User Control Constructor.
        /// </summary>
        public WPFFootPrintUC()
        {
            // Loads the XAML and sets the named fields. Until then, footPrintAreaTextBox and
            // others are null.
            InitializeComponent();
        }
        #endregion [Constructor]
    }
}
