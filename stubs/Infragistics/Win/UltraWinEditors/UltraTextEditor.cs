// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.UltraTextEditor (commercial WinForms library, served by no
// registry): a WinForms text box with the Infragistics appearance properties.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private Appearance appearance;

        public UltraTextEditor()
        {
            // Infragistics controls take a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set
            {
                appearance = value;
                if (appearance != null && !appearance.ForeColor.IsEmpty)
                    ForeColor = appearance.ForeColor;
            }
        }

        /// <summary>Raised when the text changes.</summary>
        public event System.EventHandler ValueChanged;

        /// <summary>Raised when the editor loses focus.</summary>
        public event System.EventHandler AfterExitEditMode;

        /// <summary>Raised when the editor takes the focus.</summary>
        public event System.EventHandler AfterEnterEditMode;

        /// <summary>The text shown in grey while the editor is empty and without focus.</summary>
        public string NullText { get; set; }
        public Appearance NullTextAppearance { get; set; }

        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);
            if (AfterEnterEditMode != null)
                AfterEnterEditMode(this, e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT: the null text is drawn over an empty editor that has no focus.
            if (m.Msg == 0x000F && string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(NullText) && !Focused)
                using (System.Drawing.Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, NullText, Font, ClientRectangle, System.Drawing.SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        public ScrollBars Scrollbars
        {
            get { return ScrollBars; }
            set { ScrollBars = value; }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            if (AfterExitEditMode != null)
                AfterExitEditMode(this, e);
        }

        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        /// <summary>The text shown, as the editor's value.</summary>
        public object Value
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        private EditorButtonsCollection buttonsRight;

        /// <summary>The buttons at the right; a drop-down button belongs to this editor once added, and a click on the editor opens it.</summary>
        public EditorButtonsCollection ButtonsRight
        {
            get
            {
                if (buttonsRight == null)
                {
                    buttonsRight = new EditorButtonsCollection();
                    buttonsRight.Changed += delegate
                    {
                        foreach (EditorButtonBase button in buttonsRight)
                            if (button is DropDownEditorButton)
                                ((DropDownEditorButton)button).Editor.Owner = this;
                    };
                }
                return buttonsRight;
            }
        }

        /// <summary>Raised before one of this editor's drop-down buttons opens.</summary>
        public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown;

        internal void RaiseBeforeEditorButtonDropDown(BeforeEditorButtonDropDownEventArgs e)
        {
            if (BeforeEditorButtonDropDown != null)
                BeforeEditorButtonDropDown(this, e);
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            if (buttonsRight != null)
                foreach (EditorButtonBase button in buttonsRight)
                    if (button is DropDownEditorButton)
                    {
                        ((DropDownEditorButton)button).DropDown();
                        break;
                    }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Raised when a button of the editor is clicked (PerformEditorButtonClick).</summary>
        public event EditorButtonEventHandler EditorButtonClick;

        public bool AlwaysInEditMode { get; set; }

        public void PerformEditorButtonClick(EditorButtonBase button)
        {
            if (EditorButtonClick != null && button.Enabled)
                EditorButtonClick(this, new EditorButtonEventArgs(button));
        }
    }
}
