// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraNumericEditor (commercial WinForms library, served by no
// registry): a text box for a number with optional up/down buttons at its right.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Built from a WinForms TextBox and two buttons marked + and -, where the Infragistics editor
    /// draws its own edit area and spin buttons. Appearance, ButtonAppearance, DisplayStyle,
    /// BorderStyle, PromptChar, AlwaysInEditMode and MaskDisplayMode are only stored here.
    /// </summary>
    public class UltraNumericEditor : Control, ISupportInitialize
    {
        private readonly TextBox textBox = new TextBox();
        private readonly Button upButton = new Button();
        private readonly Button downButton = new Button();
        private readonly EditorButtonsCollection buttonsRight = new EditorButtonsCollection();
        private object value = 0;
        private string maskInput = string.Empty;
        private ButtonDisplayStyle spinButtonDisplayStyle = ButtonDisplayStyle.Never;
        private Appearance appearance;

        public event EventHandler ValueChanged;
        public event SpinButtonClickEventHandler EditorSpinButtonClick;

        public UltraNumericEditor()
        {
            // Infragistics controls take a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBox.Leave += delegate { CommitText(); };
            textBox.KeyDown += TextBox_KeyDown;
            textBox.Enter += delegate { OnEnter(EventArgs.Empty); };
            upButton.Text = "+";
            downButton.Text = "-";
            upButton.Click += delegate { OnSpin(SpinButtonItem.NextItem); };
            downButton.Click += delegate { OnSpin(SpinButtonItem.PreviousItem); };
            Controls.Add(textBox);
            Controls.Add(upButton);
            Controls.Add(downButton);
            buttonsRight.Changed += delegate { LayoutParts(); };
            MinValue = double.MinValue;
            MaxValue = double.MaxValue;
            SpinIncrement = 1;
            Size = new Size(100, 21);
            ShowValue();
            LayoutParts();
        }

        /// <summary>The number held; setting it shows it and raises ValueChanged when it differs.</summary>
        public object Value
        {
            get { return value; }
            set
            {
                object old = this.value;
                this.value = value;
                ShowValue();
                if (!object.Equals(old, value) && ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Resets the value to its default: no number when Nullable, else zero of the numeric type.</summary>
        public void ResetValue()
        {
            Value = Nullable ? null : NumericType == NumericType.Double ? 0.0 : (object)0;
        }

        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public object SpinIncrement { get; set; }

        /// <summary>Input mask such as "nnnn.nnn": the digits after the point set the decimals shown.</summary>
        public string MaskInput
        {
            get { return maskInput; }
            // Here the mask only sets the number of decimals shown and does not limit typing,
            // unlike the Infragistics mask.
            set { maskInput = value ?? string.Empty; ShowValue(); }
        }

        public ButtonDisplayStyle SpinButtonDisplayStyle
        {
            get { return spinButtonDisplayStyle; }
            // Only Always shows the buttons here, besides a SpinEditorButton in ButtonsRight, and
            // every other style acts as Never. In the Infragistics editor, the other styles show
            // the buttons on focus or hover.
            set { spinButtonDisplayStyle = value; LayoutParts(); }
        }

        public EditorButtonsCollection ButtonsRight
        {
            get { return buttonsRight; }
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        /// <summary>
        /// This property reads null until it is set, whereas Infragistics creates appearances on
        /// first read.
        /// </summary>
        public Appearance ButtonAppearance { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public char PromptChar { get; set; }
        public bool AlwaysInEditMode { get; set; }
        public MaskMode MaskDisplayMode { get; set; }
        /// <summary>The type of the number held; a number held before it is set to Double becomes a double.</summary>
        public NumericType NumericType
        {
            get { return numericType; }
            set
            {
                numericType = value;
                if (value == NumericType.Double && this.value != null && !(this.value is double))
                    this.value = Convert.ToDouble(this.value, CultureInfo.InvariantCulture);
            }
        }
        private NumericType numericType;
        public ButtonAlignment SpinButtonAlignment { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        /// <summary>Whether the editor may be left empty.</summary>
        public bool Nullable { get; set; }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// A click raises EditorSpinButtonClick. The editor steps by SpinIncrement itself only for its own
        /// spin buttons (no SpinEditorButton in ButtonsRight) and when no handler marked the click handled.
        /// </summary>
        protected virtual void OnSpin(SpinButtonItem item)
        {
            SpinButtonClickEventArgs e = new SpinButtonClickEventArgs(item);
            if (EditorSpinButtonClick != null)
                EditorSpinButtonClick(this, e);
            if (e.Handled || HasSpinEditorButton())
                return;
            double current = Convert.ToDouble(value, CultureInfo.CurrentCulture);
            double step = Convert.ToDouble(SpinIncrement, CultureInfo.CurrentCulture);
            current += item == SpinButtonItem.NextItem ? step : -step;
            current = Math.Max(Convert.ToDouble(MinValue), Math.Min(Convert.ToDouble(MaxValue), current));
            Value = current;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            textBox.Font = Font;
        }

        private bool HasSpinEditorButton()
        {
            foreach (EditorButtonBase button in buttonsRight)
            {
                if (button is SpinEditorButton)
                    return true;
            }
            return false;
        }

        private void LayoutParts()
        {
            bool spin = HasSpinEditorButton() || spinButtonDisplayStyle == ButtonDisplayStyle.Always;
            int buttonWidth = spin ? Math.Min(16, Width / 3) : 0;
            upButton.Visible = downButton.Visible = spin;
            textBox.SetBounds(1, 1, Math.Max(0, Width - buttonWidth - 2), Math.Max(0, Height - 2));
            upButton.SetBounds(Width - buttonWidth, 0, buttonWidth, Height / 2);
            downButton.SetBounds(Width - buttonWidth, Height / 2, buttonWidth, Height - Height / 2);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                CommitText();
            else if (e.KeyCode == Keys.Up)
                OnSpin(SpinButtonItem.NextItem);
            else if (e.KeyCode == Keys.Down)
                OnSpin(SpinButtonItem.PreviousItem);
        }

        /// <summary>Typed text becomes the value when it is a number; other text is replaced by the value.</summary>
        private void CommitText()
        {
            double typed;
            if (double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out typed))
                Value = typed;
            else
                ShowValue();
        }

        private void ShowValue()
        {
            if (value == null)
            {
                textBox.Text = string.Empty;
                return;
            }
            int point = maskInput.IndexOf('.');
            if (point >= 0 && (value is double || value is float || value is decimal))
            {
                int decimals = maskInput.Length - point - 1;
                textBox.Text = Convert.ToDouble(value).ToString("F" + decimals, CultureInfo.CurrentCulture);
            }
            else
            {
                textBox.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }
    }
}
