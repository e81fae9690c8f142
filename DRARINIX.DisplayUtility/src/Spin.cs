using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayUtility
{
    /// <summary>The spin operation: dragging turns the view about the spin centre in the screen plane.</summary>
    public class Spin : DragOperation
    {
        public Spin(ICADDisplayControlBase displayControl) : base(displayControl)
        {
        }

        protected override void Apply(Point startPt, Point endPt)
        {
            m_displayControl.Spin(startPt, endPt);
        }
    }
}
