// Stand-in for Infragistics' Infragistics.Win.Misc.UltraDropDownButton (commercial WinForms library, served by no registry): a button that drops down its pop-up item when clicked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A click opens PopupItem under the button, or closes it if shown. ButtonStyle, ShowOutline
    /// and UseOsThemes are only stored here, unlike Infragistics, where they change the button's
    /// look.
    /// </summary>
    public class UltraDropDownButton : Button
    {
        private Appearance appearance;

        public Appearance Appearance
        {
            get { return appearance ?? (appearance = new Appearance()); }
            set { appearance = value; }
        }

        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Size ImageSize { get; set; }

        /// <summary>The pop-up shown under the button.</summary>
        public UltraPopupControlContainer PopupItem { get; set; }

        public bool IsDroppedDown
        {
            get { return PopupItem != null && PopupItem.IsDisplayed; }
        }

        public void DropDown()
        {
            if (PopupItem != null)
                PopupItem.Show(this);
        }

        public void CloseUp()
        {
            if (PopupItem != null)
                PopupItem.Close();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (IsDroppedDown)
                CloseUp();
            else
                DropDown();
        }
    }
}
