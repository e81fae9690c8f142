// Stand-in for Infragistics' Infragistics.Win.AppearanceBase (commercial WinForms library, served by no registry).
using System;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>The look of a control or element: colours, image, alignment and font.</summary>
    public abstract class AppearanceBase
    {
        public abstract Color BackColor { get; set; }
        public abstract Color ForeColor { get; set; }
        public abstract object Image { get; set; }

        /// <summary>Raised when a property changes, so the owner can repaint.</summary>
        public event EventHandler PropertyChanged;

        protected void NotifyChanged()
        {
            if (PropertyChanged != null)
                PropertyChanged(this, EventArgs.Empty);
        }
    }
}
