// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.EditorButtonEventArgs (commercial WinForms library, served by no registry): the editor button that was clicked.
using System;

namespace Infragistics.Win.UltraWinEditors
{
    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButtonBase button)
        {
            Button = button;
        }

        public EditorButtonBase Button { get; private set; }
    }
}
