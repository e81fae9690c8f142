using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayUtility
{
    /// <summary>The zoom in/out operation: dragging down zooms out and dragging up zooms in.</summary>
    public class ZoomInOut : DragOperation
    {
        public ZoomInOut(ICADDisplayControlBase displayControl) : base(displayControl)
        {
        }

        protected override void Apply(Point startPt, Point endPt)
        {
            m_displayControl.ZoomInOut(startPt, endPt);
        }

        public override Cursor GetCursor()
        {
            return Cursors.SizeNS;
        }
    }
}
