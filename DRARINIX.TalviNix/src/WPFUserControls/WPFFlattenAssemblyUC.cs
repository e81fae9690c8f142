namespace DRARINIX.TalviNix.WPFUserControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WPFFlattenAssemblyUC.xaml
    /// </summary>
    public partial class WPFFlattenAssemblyUC : UserControl
    {
        #region [Constructor]
        /// <summary>
        /// WPF flatten Assembly User Control Constructor.
        /// </summary>
        public WPFFlattenAssemblyUC()
        {
            // Loads the XAML. Both panels occupy the same Grid cell and overlap unless one is
            // hidden.
            InitializeComponent();
        }
        #endregion [Constructor]
    }
}
