// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraComboEditor (commercial WinForms library, served
// by no registry): a WinForms combo box listing ValueListItems; ValueChanged follows the selection.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A WinForms ComboBox, where the Infragistics editor draws its own edit area; DisplayStyle,
    /// Appearance and BorderStyle are only stored here.
    /// </summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        public DefaultableBoolean UseOsThemes { get; set; }

        private readonly ValueListItemsCollection items = new ValueListItemsCollection();

        public UltraComboEditor()
        {
            // Infragistics controls take a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            items.Changed += delegate
            {
                base.Items.Clear();
                base.Items.AddRange(items.ToArray());
            };
        }

        public event EventHandler ValueChanged;

        public new ValueListItemsCollection Items
        {
            get { return items; }
        }

        public new DropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// This property reads null until it is set, whereas Infragistics appearance properties
        /// create an Appearance on first read.
        /// </summary>
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }

        public new ValueListItem SelectedItem
        {
            get { return base.SelectedItem as ValueListItem; }
            set { base.SelectedItem = value; }
        }

        /// <summary>The text shown while nothing is selected.</summary>
        public string NullText { get; set; }

        public object Value
        {
            get { return SelectedItem is ValueListItem ? SelectedItem.DataValue : null; }
            set { SelectedItem = items.Find(item => Equals(item.DataValue, value)); }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
