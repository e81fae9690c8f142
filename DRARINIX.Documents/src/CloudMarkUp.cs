/*
 * Lets the user draw a cloud-shaped markup on an image control by dragging with the left button.
 * The mouse handlers record StartPoint and EndPoint in image coordinates through the base class's
 * GetAbsolutePoint, and mark the markup invalid when the drag has no extent. On each paint, Draw
 * calls UpdateMarkUp, which scales the points to the display and has ImageUtility build the cloud
 * path, arrow path and edit handles before the path is stroked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using System.Drawing.Drawing2D;

namespace DRARINIX.Documents
{
    public class CloudMarkUp : MarkUpBase, IMouseEvents, IMarkUp
    {
        #region "MEMBERS"
        /// <summary>
        /// A left press sets this, and the move and release handlers ignore input until it is true.
        /// </summary>
        private bool isMouseDown = false;

        public CloudMarkUp(ImageControl ctrl)
            : base(ctrl)
        {
            // The base constructor has already run IntialMarkUp, so these values from the control
            // replace its defaults; Clone then overwrites them with the source's values.
            this.Name = GetName();
            this.PenColor = ctrl.PenColor;
            this.BrushWidth = ctrl.BrushWidth;
        }

        #endregion
        #region "IMOUSEEVENTS"
        public void OnMouseWheel(int NoofPixelsToMove)
        {
            //unused
        }

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {

            if (Mousebutton != MouseButtons.Left)
                return;
            isMouseDown = true;
            // Both points start at the press, so a click without movement leaves them equal and
            // OnButtonUp marks the markup invalid.
            EndPoint = StartPoint = GetAbsolutePoint(e);
        }

        //continuously get X,Y coordinates until the left mouse button is released 
        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;
            if (!isMouseDown)
                return;
            // Moves outside the picture box are dropped rather than clamped, so EndPoint keeps the
            // last position inside it.
            if (!m_PictureBox.ClientRectangle.Contains(e))
                return;
            EndPoint = this.GetAbsolutePoint(e);
            m_ImageControl.m_PictureBox.Invalidate();
        }

        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;
            if (!isMouseDown)
                return;
            // This compares image-space points, so a drag of a pixel or two can pass here and
            // still round to equal display points in UpdateMarkUp, which then draws nothing.
            if (this.StartPoint.Equals(this.EndPoint))
            {
                this.IsValidMarkUp = false;
                return;
            }
            this.IsValidMarkUp = true;
        }
        #endregion
        #region "IMARKUP"
        public Cursor GetCursor()
        {
            // Loads the cursor as an embedded resource found relative to this type's namespace,
            // creating a new Cursor on every call.
            return new Cursor(this.GetType(), "Cursors.Cloud.cur");
        }

        public void Draw(Graphics graphics)
        {
            try
            {
                if (!UpdateMarkUp())
                    return;
                Pen myPen = null;
                // The line width follows the zoom: BrushWidth 2 at AspectRatio 1.5 gives 3, or 5
                // when highlighted.
                float myPenWidth = this.BrushWidth * m_ImageControl.AspectRatio;
                if (this.IsHighlight)
                {
                    myPen = new Pen(this.PenColor, myPenWidth + 2);
                }
                else
                {
                    myPen = new Pen(this.PenColor, myPenWidth);
                }
                graphics.DrawPath(myPen, GraphicsPath);
                // A selected markup shows its edit handles, the rectangles UpdateMarkUp got from
                // ImageUtility, filled light yellow with a black outline whose width also scales
                // with AspectRatio.
                if (IsSelected)
                {
                    SolidBrush brush = new SolidBrush(Color.LightYellow);
                    Pen handlePen = new Pen(Color.Black, (1f * m_ImageControl.AspectRatio));
                    graphics.FillRectangles(brush, EditRectangles);
                    graphics.DrawRectangles(handlePen, EditRectangles);
                    handlePen.Dispose();
                    brush.Dispose();
                }
                myPen.Dispose();
            }
            catch
            {
                // A drawing failure is swallowed and a repaint is requested instead.
                m_PictureBox.Invalidate();
            }
        }

        public string GetName()
        {
            return "CLOUD";
        }
        #endregion

        private bool UpdateMarkUp()
        {
            double aspectRatioX = m_ImageControl.AspectRatioX;
            double aspectRatioY = m_ImageControl.AspectRatioY;

            // Each axis is scaled separately, so StartPoint (100, 50) with ratios 0.5 and 2
            // becomes (50, 100); Convert.ToInt32 rounds halves to even, so 2.5 becomes 2.
            Point newStartPoint = new Point(Convert.ToInt32(StartPoint.X * aspectRatioX), Convert.ToInt32(StartPoint.Y * aspectRatioY));
            Point newEndPoint = new Point(Convert.ToInt32(EndPoint.X * aspectRatioX), Convert.ToInt32(EndPoint.Y * aspectRatioY));

            if (newStartPoint.Equals(newEndPoint))
                return false;

            Point newCalloutPoint = new Point(Convert.ToInt32(CalloutPoint.X * aspectRatioX), Convert.ToInt32(CalloutPoint.Y * aspectRatioY));
            GraphicsPath myArrowPath = null;
            Rectangle[] myEditRectangles = null;
            //tell image util to do the work
            GraphicsPath = ImageUtility.GetCloudGraphicsPath(newStartPoint, newEndPoint,
            ref newCalloutPoint, ref myEditRectangles, Callout, ref myArrowPath, m_ImageControl.AspectRatio);
            // The utility may move the callout point in display space, so it is divided back by
            // the ratios to keep CalloutPoint in image coordinates like the other points.
            CalloutPoint = new Point(Convert.ToInt32(newCalloutPoint.X / aspectRatioX), Convert.ToInt32(newCalloutPoint.Y / aspectRatioY));

            ArrowPath = myArrowPath;
            EditRectangles = myEditRectangles;
            return true;
        }

        public override object Clone()
        {
            // The clone uses the same image control, and the path, arrow path and edit-rectangle
            // array are references, so it shares those objects with this markup until UpdateMarkUp
            // replaces them.
            CloudMarkUp clone = new CloudMarkUp(this.m_ImageControl);

            clone.Name = Name;
            clone.ID = ID;
            clone.Text = Text;
            clone.Font = Font;
            clone.PenColor = PenColor;
            clone.TextColor = TextColor;
            clone.BrushWidth = BrushWidth;
            clone.IsHighlight = IsHighlight;
            clone.IsSelected = IsSelected;
            clone.StartPoint = StartPoint;
            clone.EndPoint = EndPoint;
            clone.CalloutPoint = CalloutPoint;
            clone.GraphicsPath = GraphicsPath;
            clone.ArrowStyle = ArrowStyle;
            clone.ArrowPath = ArrowPath;
            clone.Callout = Callout;
            clone.EditRectangles = EditRectangles;
            clone.MarkUpRegion = MarkUpRegion;
            clone.TextRegion = TextRegion;
            clone.IsValidMarkUp = IsValidMarkUp;

            return clone;
        }
    }
}
