// Stand-in for Infragistics' Infragistics.Win.Misc.UltraPopupControlContainer (commercial WinForms library, served by no registry): shows a control in a drop-down under the button that owns it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraPopupControlContainer : Component
    {
        private ToolStripDropDown dropDown;

        public UltraPopupControlContainer()
        {
        }

        public UltraPopupControlContainer(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>The control shown in the drop-down.</summary>
        public Control PopupControl { get; set; }

        public bool IsDisplayed
        {
            get { return dropDown != null && dropDown.Visible; }
        }

        /// <summary>Shows the pop-up control under owner.</summary>
        public void Show(Control owner)
        {
            if (PopupControl == null)
                return;
            if (dropDown == null)
            {
                dropDown = new ToolStripDropDown();
                dropDown.Items.Add(new ToolStripControlHost(PopupControl));
            }
            dropDown.Show(owner, new Point(0, owner.Height));
        }

        public void Close()
        {
            if (dropDown != null)
                dropDown.Close();
        }
    }
}
