// Stand-in for Infragistics' Infragistics.Win.IGControls.IGMenuItem (commercial WinForms library, served by no registry).
using System;
using System.Windows.Forms;

namespace Infragistics.Win.IGControls
{
    /// <summary>A menu item that can carry a tag and the index of an image of its menu's image list.</summary>
    public class IGMenuItem : MenuItem
    {
        public IGMenuItem()
        {
        }

        public IGMenuItem(string text)
            : base(text)
        {
        }

        public IGMenuItem(string text, EventHandler onClick)
            : base(text, onClick)
        {
        }

        public object Tag { get; set; }

        /// <summary>Index of the item's image in the menu's ImageList; -1 for none.</summary>
        public int Image { get; set; } = -1;
    }
}
