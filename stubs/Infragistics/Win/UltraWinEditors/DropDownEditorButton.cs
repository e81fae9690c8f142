// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.DropDownEditorButton (commercial WinForms library, served by no
// registry): an editor button that shows its Control in a drop-down below the editor.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class DropDownEditorButton : EditorButtonBase
    {
        private static readonly Dictionary<Control, DropDownEditorButton> buttonsOfControls = new Dictionary<Control, DropDownEditorButton>();
        private readonly EmbeddableTextBoxWithButtons editor = new EmbeddableTextBoxWithButtons();
        private ToolStripDropDown dropDown;
        private Control control;

        public DropDownEditorButton()
        {
        }

        public DropDownEditorButton(string key)
        {
            Key = key;
        }

        /// <summary>Raised before the drop-down opens; a handler may cancel it.</summary>
        public event BeforeEditorButtonDropDownEventHandler BeforeDropDown;

        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean RightAlignDropDown { get; set; }

        public EmbeddableTextBoxWithButtons Editor
        {
            get { return editor; }
        }

        /// <summary>The control shown in the drop-down.</summary>
        public Control Control
        {
            get { return control; }
            set
            {
                if (control != null)
                    buttonsOfControls.Remove(control);
                control = value;
                if (control != null)
                    buttonsOfControls[control] = this;
            }
        }

        /// <summary>The drop-down button whose drop-down shows control, or null.</summary>
        public static DropDownEditorButton FromControl(Control control)
        {
            DropDownEditorButton button;
            return control != null && buttonsOfControls.TryGetValue(control, out button) ? button : null;
        }

        /// <summary>Opens the drop-down under the owning editor, after BeforeDropDown and the editor's BeforeEditorButtonDropDown.</summary>
        public void DropDown()
        {
            BeforeEditorButtonDropDownEventArgs e = new BeforeEditorButtonDropDownEventArgs(this);
            if (BeforeDropDown != null)
                BeforeDropDown(this, e);
            UltraTextEditor owner = editor.Owner;
            if (owner != null)
                owner.RaiseBeforeEditorButtonDropDown(e);
            if (e.Cancel || control == null)
                return;
            if (dropDown == null)
            {
                // The control keeps its own font: Mono's ToolStripDropDown (11 pt) would pass on one
                // that a TreeView, its nodes measured already, draws wrapped over each other.
                dropDown = new ToolStripDropDown { Font = control.Font };
                dropDown.Items.Add(new ToolStripControlHost(control) { AutoSize = false, Size = control.Size });
            }
            if (owner != null && owner.IsHandleCreated)
                dropDown.Show(owner, RightAlignDropDown == DefaultableBoolean.True ? owner.Width - control.Width : 0, owner.Height);
            else
                dropDown.Show(Cursor.Position);
        }

        public void CloseUp()
        {
            if (dropDown != null)
                dropDown.Close();
        }
    }
}
