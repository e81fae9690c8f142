/*
 * Moves the form by hand with the mouse. BeginManualDrag stores the cursor's offset from the
 * form's screen position and hooks MouseMove and MouseUp on the given control. Each move places
 * the form at the cursor minus that offset, converted to parent client coordinates when the form
 * is not top-level. EndManualDrag unhooks the handlers, and a non-null m_DragControl marks a drag
 * in progress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.CADDocuments
{
    /// <summary>
    /// The drag of the borderless form where user32 is not there (Mono elsewhere than Windows):
    /// WinForms' own mouse events move the form, and each position is pulled back inside
    /// RectangleLimit as WndProc's WM_MOVING correction does on Windows.
    /// </summary>
    public partial class FloatingFeatureForm
    {
        private Point m_DragOffset;
        private Control m_DragControl;

        private static bool HasUser32
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private void BeginManualDrag(Control control)
        {
            // Any earlier drag is unhooked first, so a control never gets the handlers twice.
            EndManualDrag();
            Point screenLocation = TopLevel || Parent == null ? Location : Parent.PointToScreen(Location);
            m_DragOffset = new Point(Cursor.Position.X - screenLocation.X, Cursor.Position.Y - screenLocation.Y);
            m_DragControl = control;
            m_DragControl.MouseMove += DragMouseMove;
            m_DragControl.MouseUp += DragMouseUp;
        }

        private void DragMouseMove(object sender, MouseEventArgs e)
        {
            // A move with the left button already up ends the drag, so a missed MouseUp leaves no
            // handlers attached.
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                EndManualDrag();
                return;
            }
            int x = Cursor.Position.X - m_DragOffset.X;
            int y = Cursor.Position.Y - m_DragOffset.Y;
            // For example, with Left 0, Right 1000, Width 300 and x 850, x becomes min(850, 700) =
            // 700. If the form is wider than the limit, Max wins and the left edge stays at Left.
            x = Math.Max(RectangleLimit.Left, Math.Min(x, RectangleLimit.Right - Width));
            y = Math.Max(RectangleLimit.Top, Math.Min(y, RectangleLimit.Bottom - Height));
            Point screenLocation = new Point(x, y);
            Location = TopLevel || Parent == null ? screenLocation : Parent.PointToClient(screenLocation);
        }

        private void DragMouseUp(object sender, MouseEventArgs e)
        {
            EndManualDrag();
        }

        private void EndManualDrag()
        {
            // When no drag is active this returns at once, so repeated calls are harmless.
            if (m_DragControl == null)
                return;
            m_DragControl.MouseMove -= DragMouseMove;
            m_DragControl.MouseUp -= DragMouseUp;
            m_DragControl = null;
        }
    }
}
