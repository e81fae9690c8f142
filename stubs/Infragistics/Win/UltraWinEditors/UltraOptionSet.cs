// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraOptionSet (commercial WinForms library, served by no
// registry): a set of radio buttons, one per item, of which CheckedIndex is the one checked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraOptionSet : Control, ISupportInitialize
    {
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();
        private int checkedIndex = -1;
        private int itemSpacingVertical;
        private int itemSpacingHorizontal;
        private bool updating;
        private Appearance appearance;

        /// <summary>Raised when the checked item changes, by the user or by code.</summary>
        public event EventHandler ValueChanged;

        public UltraOptionSet()
        {
            // Infragistics controls take a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            items.Changed += delegate { BuildButtons(); };
        }

        public ValueListItemsCollection Items
        {
            get { return items; }
        }

        /// <summary>Index of the checked item, -1 for none.</summary>
        public int CheckedIndex
        {
            get { return checkedIndex; }
            set
            {
                if (value == checkedIndex)
                    return;
                checkedIndex = value;
                SyncButtons();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        public ValueListItem CheckedItem
        {
            get { return checkedIndex >= 0 && checkedIndex < items.Count ? items[checkedIndex] : null; }
            set { CheckedIndex = items.IndexOf(value); }
        }

        public object Value
        {
            get { return CheckedItem == null ? null : CheckedItem.DataValue; }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        public Appearance ItemAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>Room between the items of a column, half of it above the first; the buttons are laid out again when it changes.</summary>
        public int ItemSpacingVertical
        {
            get { return itemSpacingVertical; }
            set { itemSpacingVertical = value; PerformLayout(); }
        }

        /// <summary>Room between columns; the buttons are laid out again when it changes.</summary>
        public int ItemSpacingHorizontal
        {
            get { return itemSpacingHorizontal; }
            set { itemSpacingHorizontal = value; PerformLayout(); }
        }

        public int TextIndentation { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void BuildButtons()
        {
            Controls.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                RadioButton button = new RadioButton();
                button.Text = items[i].ToString();
                button.AutoSize = true;
                button.Tag = i;
                button.CheckedChanged += Button_CheckedChanged;
                Controls.Add(button);
            }
            SyncButtons();
            PerformLayout();
        }

        /// <summary>
        /// The items go down a column, each in a row of its text's height and ItemSpacingVertical,
        /// its text in the row's middle; one that would end below the control starts the next column,
        /// ItemSpacingHorizontal to the right (a set as low as one item shows its items in a row).
        /// Done again as the size or the spacing changes.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int top = ItemSpacingVertical / 2, x = 0, y = top, columnWidth = 0;
            foreach (Control button in Controls)
            {
                int height = TextRenderer.MeasureText(button.Text, button.Font).Height;
                if (y > top && y + height > Height)
                {
                    x += columnWidth + ItemSpacingHorizontal;
                    y = top;
                    columnWidth = 0;
                }
                button.Location = new Point(x, y - (button.PreferredSize.Height - height) / 2);
                y += height + ItemSpacingVertical;
                columnWidth = Math.Max(columnWidth, button.PreferredSize.Width);
            }
        }

        private void SyncButtons()
        {
            updating = true;
            foreach (Control control in Controls)
            {
                RadioButton button = control as RadioButton;
                if (button != null)
                    button.Checked = (int)button.Tag == checkedIndex;
            }
            updating = false;
        }

        private void Button_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (!updating && button.Checked)
                CheckedIndex = (int)button.Tag;
        }

        public GlyphStyle GlyphStyle { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }

        public System.Drawing.Color BackColorInternal
        {
            get { return BackColor; }
            set { BackColor = value; }
        }
    }
}
