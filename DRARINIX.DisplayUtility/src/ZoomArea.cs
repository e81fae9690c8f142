/*
 * Implements rubber-band zooming as a small state machine driven by mouse events. A left press
 * records the start point, each move redraws a dashed reversible frame in screen coordinates, and
 * the release erases the frame and asks the display control to zoom to the press and release
 * points. m_lastFrame remembers the frame on screen so it can be erased, with Rectangle.Empty
 * meaning none is drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayUtility
{
    /// <summary>
    /// The zoom window operation: a drag shows a rubber band rectangle, and on release the
    /// display zooms to the rectangle between the press and release points.
    /// </summary>
    public class ZoomArea : IMouseEvents
    {
        private ICADDisplayControlBase m_displayControl;
        private Point m_startPoint;
        private Rectangle m_lastFrame;
        /// <summary>
        /// Set only by a left-button press, so moves and releases after any other press do nothing.
        /// </summary>
        private bool m_isDragging;

        public ZoomArea(ICADDisplayControlBase displayControl)
        {
            m_displayControl = displayControl;
        }

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            m_startPoint = e;
            m_lastFrame = Rectangle.Empty;
            // A press with any other button clears the flag, so its later moves and release are
            // ignored.
            m_isDragging = Mousebutton == MouseButtons.Left;
        }

        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            if (!m_isDragging)
            {
                return;
            }
            // Drawing the same reversible frame twice erases it, so the previous one goes first.
            Control control = m_displayControl as Control;
            if (control == null)
            {
                return;
            }
            EraseFrame();
            // DrawReversibleFrame works in screen coordinates, so both client points are
            // converted. Min and Max normalise the corners so a drag up or left still gives a
            // positive size, e.g. start (50,40) and end (10,90) give left 10, top 40, right 50,
            // bottom 90.
            Point start = control.PointToScreen(m_startPoint);
            Point end = control.PointToScreen(e);
            m_lastFrame = Rectangle.FromLTRB(System.Math.Min(start.X, end.X), System.Math.Min(start.Y, end.Y),
                System.Math.Max(start.X, end.X), System.Math.Max(start.Y, end.Y));
            ControlPaint.DrawReversibleFrame(m_lastFrame, Color.Black, FrameStyle.Dashed);
        }

        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            if (!m_isDragging)
            {
                return;
            }
            // Cleared before zooming so that moves after the release draw no frame.
            m_isDragging = false;
            EraseFrame();
            // The zoom gets the original client points, not the screen rectangle.
            m_displayControl.ZoomArea(m_startPoint, e);
        }

        public void OnMouseWheel(int NoofPixelsToMove)
        {
        }

        public Cursor GetCursor()
        {
            return Cursors.Cross;
        }

        private void EraseFrame()
        {
            // Empty means nothing is on screen, and redrawing then would draw a frame instead of
            // erasing one.
            if (m_lastFrame != Rectangle.Empty)
            {
                ControlPaint.DrawReversibleFrame(m_lastFrame, Color.Black, FrameStyle.Dashed);
                m_lastFrame = Rectangle.Empty;
            }
        }
    }
}
