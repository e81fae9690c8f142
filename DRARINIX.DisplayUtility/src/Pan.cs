/*
 * Turns a mouse drag into a view pan: the DragOperation base supplies a start and end point to
 * Apply, which passes both unchanged to the display control's Pan, with a four-way arrow cursor.
 */
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.DisplayUtility
{
    /// <summary>The pan operation: dragging moves the view with the mouse.</summary>
    public class Pan : DragOperation
    {
        public Pan(ICADDisplayControlBase displayControl) : base(displayControl)
        {
        }

        protected override void Apply(Point startPt, Point endPt)
        {
            m_displayControl.Pan(startPt, endPt);
        }

        public override Cursor GetCursor()
        {
            return Cursors.SizeAll;
        }
    }
}
