// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.SpinButtonClickEventArgs (commercial WinForms library, served by no registry).
using System;

namespace Infragistics.Win.UltraWinEditors
{
    public class SpinButtonClickEventArgs : EventArgs
    {
        public SpinButtonClickEventArgs(SpinButtonItem buttonType)
        {
            ButtonType = buttonType;
        }

        /// <summary>Which spin button was clicked.</summary>
        public SpinButtonItem ButtonType { get; private set; }

        /// <summary>Set by a handler that did the step itself, so the editor does not step too.</summary>
        public bool Handled { get; set; }
    }
}
