// Stand-in for Infragistics' Infragistics.Win.UIElementEventArgs (commercial WinForms library, served by no registry): the drawn element an event is about.
using System;

namespace Infragistics.Win
{
    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element)
        {
            Element = element;
        }

        public UIElement Element { get; private set; }
    }
}
