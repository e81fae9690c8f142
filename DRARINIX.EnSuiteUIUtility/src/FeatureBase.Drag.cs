using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    public partial class FeatureBase
    {
        private bool m_bDialogDragging;
        private Point m_DialogDragStart;

        /// <summary>A press of the left button on the feature's header starts moving its floating window.</summary>
        protected void myDialog_MouseDown(object sender, MouseEventArgs e)
        {
            m_bDialogDragging = e.Button == MouseButtons.Left && !IsFeatureUIDocked();
            m_DialogDragStart = e.Location;
        }

        protected void myDialog_MouseUp(object sender, MouseEventArgs e)
        {
            m_bDialogDragging = false;
        }

        /// <summary>Moves the floating window that holds the feature by the mouse's travel since the press.</summary>
        protected void myDialog_MouseMove(object sender, MouseEventArgs e)
        {
            Form window = FindForm();
            if (!m_bDialogDragging || window == null)
                return;
            window.Location = new Point(window.Left + e.X - m_DialogDragStart.X, window.Top + e.Y - m_DialogDragStart.Y);
        }
    }
}
