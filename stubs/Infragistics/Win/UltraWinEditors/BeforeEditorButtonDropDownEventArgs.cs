// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventArgs (commercial WinForms library, served by no registry).
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors
{
    public class BeforeEditorButtonDropDownEventArgs : CancelEventArgs
    {
        public BeforeEditorButtonDropDownEventArgs(EditorButtonBase button)
        {
            Button = button;
        }

        /// <summary>The drop-down button about to open.</summary>
        public EditorButtonBase Button { get; private set; }
    }
}
