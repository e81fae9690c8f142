using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// A document's display: it redraws, fits, takes the raw mouse input before the active
    /// operation does, and keeps the linked views that share its GL lists.
    /// </summary>
    public interface IDisplayControlBase
    {
        ArrayList SharedControls { get; }
        void RefreshDisplay();
        void Fit();
        void ProcessEntities();
        void OnDisplayMouseDown(Point pt, MouseButtons mousebutton);
        void OnDisplayMouseMove(Point pt, MouseButtons mousebutton);
        void OnDisplayMouseUp(Point pt, MouseButtons mousebutton);
        void OnDisplayMouseWheel(Point pt, MouseButtons mousebutton);
    }
}
