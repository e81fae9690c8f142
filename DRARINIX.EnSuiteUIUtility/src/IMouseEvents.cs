using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// A mouse operation (pick, rotate, pan, zoom, markup tool) that a display control hands its
    /// mouse input to while the operation is active.
    /// </summary>
    public interface IMouseEvents
    {
        void OnButtonDown(Point e, MouseButtons Mousebutton);
        void OnMouseMove(Point e, MouseButtons Mousebutton);
        void OnButtonUp(Point e, MouseButtons Mousebutton);
        void OnMouseWheel(int NoofPixelsToMove);
        Cursor GetCursor();
    }
}
