namespace DRARINIX.LorlaLio
{
    /// <summary>The product's WPF combo box.</summary>
    public class WPFComboBox : System.Windows.Controls.ComboBox
    {
        /// <summary>
        /// The value of the selected item: the tools fill the box with combo box items whose Tag
        /// holds the value (a tree node) and cast SelectedValue back to it; an item of another
        /// kind (a font name) is its own value.
        /// </summary>
        public new object SelectedValue
        {
            get
            {
                System.Windows.Controls.ComboBoxItem item = SelectedItem as System.Windows.Controls.ComboBoxItem;
                return item != null ? item.Tag : base.SelectedValue;
            }
            set { base.SelectedValue = value; }
        }
    }
}
