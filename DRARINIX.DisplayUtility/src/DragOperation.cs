using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayUtility
{
    /// <summary>
    /// Base of the camera operations driven by a drag: each move with the left or middle button
    /// held hands the display the last and the new mouse point.
    /// </summary>
    public abstract class DragOperation : IMouseEvents
    {
        protected ICADDisplayControlBase m_displayControl;
        private Point m_lastPoint;
        private bool m_isDragging;

        protected DragOperation(ICADDisplayControlBase displayControl)
        {
            m_displayControl = displayControl;
        }

        protected abstract void Apply(Point startPt, Point endPt);

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            m_lastPoint = e;
            m_isDragging = Mousebutton == MouseButtons.Left || Mousebutton == MouseButtons.Middle;
        }

        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            if (!m_isDragging || Mousebutton == MouseButtons.None)
            {
                return;
            }
            Apply(m_lastPoint, e);
            m_lastPoint = e;
        }

        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            m_isDragging = false;
        }

        public void OnMouseWheel(int NoofPixelsToMove)
        {
        }

        public virtual Cursor GetCursor()
        {
            return Cursors.Default;
        }
    }
}
