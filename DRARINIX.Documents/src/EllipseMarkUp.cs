/*
 * Lets the user draw an ellipse markup by dragging with the left button on an ImageControl and
 * paints it, with edit boxes when it is selected. Button down fixes StartPoint and EndPoint at the
 * same absolute point, moves inside the picture box shift EndPoint and invalidate, and button up
 * marks the markup valid only if the two points differ. Draw scales the stored points to display
 * size through UpdateMarkUp, which rebuilds GraphicsPath, ArrowPath, EditRectangles and
 * CalloutPoint, and skips painting when the scaled points coincide.
 */
namespace DRARINIX.Documents
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DRARINIX.EnSuiteUIUtility;
    using DRARINIX.DisplayUtility;

    /// <summary>
    /// Class to represent ellipse
    /// </summary>
    public class EllipseMarkUp : MarkUpBase, IMouseEvents, IMarkUp
    {

        #region Data Members
        /// <summary>
        /// Set on left button down; moves and button up are ignored until a drag has started here.
        /// </summary>
        private bool isMouseDown = false;
        #endregion

        #region Constructor

        public EllipseMarkUp(ImageControl ctrl) : base(ctrl)
        {
            this.Name = this.GetName();
            // Copies the control's current pen colour and width when the markup is created.
            this.PenColor = ctrl.PenColor;
            this.BrushWidth = ctrl.BrushWidth;
        }

        #endregion

        #region Events

        public void OnMouseWheel(int NoofPixelsToMove)
        {

        }

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;

            this.isMouseDown = true;
            // Both points start at the same absolute point, so a click without a drag gives an
            // empty shape.
            this.EndPoint = StartPoint = this.GetAbsolutePoint(e);
        }

        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;

            if (!this.isMouseDown)
                return;

            if (!m_PictureBox.ClientRectangle.Contains(e))
                return;


            this.EndPoint = this.GetAbsolutePoint(e);
            this.m_ImageControl.m_PictureBox.Invalidate();
        }

        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;

            if (!this.isMouseDown)
                return;

            // A click with no movement is flagged invalid rather than kept as a zero-size ellipse.
            if (this.StartPoint.Equals(this.EndPoint))
            {
                this.IsValidMarkUp = false;
                return;
            }
            this.IsValidMarkUp = true;

        }

        #endregion

        #region IMouseEvents Members

        public Cursor GetCursor()
        {
            return new Cursor(this.GetType(), "Cursors.Ellipse.cur");
        }

        public void Draw(Graphics graphics)
        {
            try
            {
                if (!this.UpdateMarkUp())
                    return;
                Pen pen = null;
                // Line width scales with the display ratio and a highlight adds 2, e.g. width 3 at
                // ratio 0.5 draws 1.5, or 3.5 when highlighted.
                float w = this.BrushWidth * this.m_ImageControl.AspectRatio;
                if (this.IsHighlight)
                    pen = new Pen(this.PenColor, w + 2);
                else
                    pen = new Pen(this.PenColor, w);

                //Draw Markup region
                graphics.DrawPath(pen, this.GraphicsPath);

                //Draw edit boxes if this markup is active/selected.
                if (this.IsSelected)
                {
                    SolidBrush solidBrush = new SolidBrush(Color.LightYellow);
                    Pen boundryPen = new Pen(Color.Black, 1 * this.m_ImageControl.AspectRatio);
                    graphics.FillRectangles(solidBrush, this.EditRectangles);
                    graphics.DrawRectangles(boundryPen, this.EditRectangles);
                    boundryPen.Dispose();
                    solidBrush.Dispose();
                }
                pen.Dispose();
            }
            catch 
            {
                // Any drawing exception only asks for another paint.
                m_PictureBox.Invalidate();
            }
        }
        public string GetName()
        {
            return "ELLIPSE";
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false without touching the path when the scaled points coincide, so Draw skips
        /// painting. The callout point is scaled to display, may be changed by
        /// GetEllipseGraphicsPath through ref, and is scaled back; rounding can move it, e.g. X 301
        /// at ratio 0.5 becomes 150 and returns as 300.
        /// </summary>
        private bool UpdateMarkUp()
        {
            double AWidth = this.m_ImageControl.AspectRatioX;
            double AHeight = this.m_ImageControl.AspectRatioY;
            Point newStartPoint = new Point(Convert.ToInt32(this.StartPoint.X * AWidth), Convert.ToInt32(this.StartPoint.Y * AHeight));
            Point newEndPoint = new Point(Convert.ToInt32(this.EndPoint.X * AWidth), Convert.ToInt32(this.EndPoint.Y * AHeight));
            if (newStartPoint.Equals(newEndPoint)) //Empty Rectangle
                return false;

            Point newCalloutPoint = new Point(Convert.ToInt32(this.CalloutPoint.X * AWidth), Convert.ToInt32(this.CalloutPoint.Y * AHeight));
            System.Drawing.Drawing2D.GraphicsPath arrowPath = null;
            Rectangle[] editRects = null;
            this.GraphicsPath = ImageUtility.GetEllipseGraphicsPath(newStartPoint, newEndPoint, ref newCalloutPoint, ref editRects, this.Callout,ref arrowPath, this.m_ImageControl.AspectRatio);
            this.CalloutPoint = new Point(Convert.ToInt32(newCalloutPoint.X / AWidth), Convert.ToInt32(newCalloutPoint.Y / AHeight));
            this.ArrowPath = arrowPath;
            this.EditRectangles = editRects;
            return true;
        }

        /// <summary>
        /// Builds a new instance for the same control and copies each property across, overwriting
        /// the pen colour and width the constructor took from the control. The private drag flag is
        /// not copied, so the clone starts outside a drag.
        /// </summary>
        public override object  Clone()
        {
 	        EllipseMarkUp newMarkUp = new EllipseMarkUp(this.m_ImageControl);
            newMarkUp.Name = this.Name;
            newMarkUp.ID = this.ID;
            newMarkUp.Text = this.Text;
            newMarkUp.Font = this.Font;
            newMarkUp.PenColor = this.PenColor;
            newMarkUp.TextColor = this.TextColor;
            newMarkUp.BrushWidth = this.BrushWidth;
            newMarkUp.IsHighlight = this.IsHighlight;
            newMarkUp.IsSelected = this.IsSelected;
            newMarkUp.StartPoint = this.StartPoint;
            newMarkUp.EndPoint = this.EndPoint;
            newMarkUp.CalloutPoint = this.CalloutPoint;
            newMarkUp.GraphicsPath = this.GraphicsPath;
            newMarkUp.ArrowStyle=this.ArrowStyle;
            newMarkUp.ArrowPath = this.ArrowPath;
            newMarkUp.Callout=this.Callout;
            newMarkUp.EditRectangles = this.EditRectangles;
            newMarkUp.MarkUpRegion = this.MarkUpRegion;
            newMarkUp.TextRegion = this.TextRegion;
            newMarkUp.IsValidMarkUp=this.IsValidMarkUp;
            return newMarkUp;
        }
        #endregion
    }
}
