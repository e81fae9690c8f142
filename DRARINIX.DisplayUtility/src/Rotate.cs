using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayUtility
{
    /// <summary>The rotate operation: dragging turns the view about the screen axes.</summary>
    public class Rotate : DragOperation
    {
        public Rotate(ICADDisplayControlBase displayControl) : base(displayControl)
        {
        }

        protected override void Apply(Point startPt, Point endPt)
        {
            m_displayControl.Rotate(startPt, endPt);
        }
    }
}
