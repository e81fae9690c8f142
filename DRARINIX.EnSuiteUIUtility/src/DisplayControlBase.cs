/*
 * Dispatches mouse input for the document displays in a fixed order and keeps the last pointer
 * position. Down and move record CursorPosition before any receiver sees the event, so both
 * receivers read the new point. A release goes to the active IMouseEvents operation before the
 * display. The wheel reaches the display first, then CAD zoom, then the operation. The
 * IDisplayControlBase and ICADDisplayControlBase hooks apply only when a derived class implements
 * them.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Base of the document displays: holds the active mouse operation and the linked views, and
    /// routes the control's mouse input first to the display itself, then to the operation.
    /// </summary>
    public class DisplayControlBase : UserControl
    {
        /// <summary>
        /// Null means there is no active operation. Each handler then skips the operation call, and
        /// only the display hook runs.
        /// </summary>
        private IMouseEvents m_mouseEventInterface;
        private ArrayList m_sharedControls = new ArrayList();

        public IMouseEvents MouseEventInterface
        {
            get { return m_mouseEventInterface; }
            set
            {
                m_mouseEventInterface = value;
                // Assigning null keeps whatever cursor the last operation set.
                if (value != null)
                {
                    this.Cursor = value.GetCursor();
                }
            }
        }

        /// <summary>
        /// Returns the one list made at construction, not a copy, so callers change the linked
        /// views in place.
        /// </summary>
        public ArrayList SharedControls
        {
            get { return m_sharedControls; }
        }

        /// <summary>The last mouse position over the display, in its client coordinates.</summary>
        public Point CursorPosition { get; private set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            CursorPosition = e.Location;
            // DisplayControlBase doesn't implement IDisplayControlBase itself, so this cast
            // succeeds only in a derived display that does.
            IDisplayControlBase display = this as IDisplayControlBase;
            if (display != null)
            {
                display.OnDisplayMouseDown(e.Location, e.Button);
            }
            if (MouseEventInterface != null)
            {
                MouseEventInterface.OnButtonDown(e.Location, e.Button);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CursorPosition = e.Location;
            IDisplayControlBase display = this as IDisplayControlBase;
            if (display != null)
            {
                display.OnDisplayMouseMove(e.Location, e.Button);
            }
            if (MouseEventInterface != null)
            {
                MouseEventInterface.OnMouseMove(e.Location, e.Button);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The operation sees the release before the display restores the operation that a
            // middle-button drag replaced.
            if (MouseEventInterface != null)
            {
                MouseEventInterface.OnButtonUp(e.Location, e.Button);
            }
            IDisplayControlBase display = this as IDisplayControlBase;
            if (display != null)
            {
                display.OnDisplayMouseUp(e.Location, e.Button);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The wheel doesn't update CursorPosition, which stays at the point of the last down
            // or move event.
            base.OnMouseWheel(e);
            IDisplayControlBase display = this as IDisplayControlBase;
            if (display != null)
            {
                display.OnDisplayMouseWheel(e.Location, e.Button);
            }
            ICADDisplayControlBase cadDisplay = this as ICADDisplayControlBase;
            if (cadDisplay != null)
            {
                // e.Delta is positive when the wheel turns away from the user and negative toward
                // the user; one standard notch is 120.
                cadDisplay.ZoomWheel(e.Delta, e.Location);
            }
            if (MouseEventInterface != null)
            {
                MouseEventInterface.OnMouseWheel(e.Delta);
            }
        }
    }
}
