namespace DRARINIX.TalviNix.WPFUserControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WPFInsertComponentUC.xaml
    /// </summary>
    public partial class WPFInsertComponentUC : UserControl
    {
        #region [Constructor]
        /// <summary>
        /// WPF Insert Component User Control Constructor.
        /// </summary>
        public WPFInsertComponentUC()
        {
            // Loads the XAML. pickTextBlock and insertComponentEditBox share grid column 0, so
            // they draw over each other.
            InitializeComponent();
        }
        #endregion [Constructor]
    }
}
