/*
 * Draws a rectangle markup, optionally with rounded corners, that the user drags out with the left
 * mouse button over the image. A left press fixes both corners at the pressed point, moves inside
 * the picture box drag the end corner, and the release marks the markup valid unless the corners
 * coincide. Corners are stored as GetAbsolutePoint returns them. Each Draw scales them by the
 * control's aspect ratios and rebuilds the path, selection handles and arrow path through
 * ImageUtility. RoundedRectangleMarkUp changes only the name, cursor and corner style.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents
{
    public class RectangleMarkUp : MarkUpBase, IMouseEvents, IMarkUp
    {
        /// <summary>
        /// Set by a left press and cleared by a release with distinct corners; moves are ignored
        /// while it is false.
        /// </summary>
        private bool isMouseDown;
        private bool isRoundedRect;

        public RectangleMarkUp(ImageControl ctrl)
            : base(ctrl)
        {
            // Name, pen colour and width are taken from the control at creation, so later tool
            // settings do not alter an existing markup.
            this.Name = this.GetName();
            this.PenColor = ctrl.PenColor;
            this.BrushWidth = ctrl.BrushWidth;
        }

        public bool IsRoundedRect
        {
            get { return this.isRoundedRect; }
            set { this.isRoundedRect = value; }
        }


        #region IMouseEvents Members

        public void OnMouseWheel(int NoofPixelsToMove)
        {
        }

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
            {
                return;
            }

            this.isMouseDown = true;
            // Start and end are set equal, so a click without dragging leaves a zero-size
            // rectangle that UpdateMarkUp refuses to draw.
            this.EndPoint = this.StartPoint = this.GetAbsolutePoint(e);
        }

        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
            {
                return;
            }
            if (!this.isMouseDown)
            {
                return;
            }
            // Points outside the picture box's client area are dropped, so the end corner stays at
            // the last in-bounds position.
            if (!this.m_PictureBox.ClientRectangle.Contains(e))
            {
                return;
            }

            this.EndPoint = this.GetAbsolutePoint(e);
            this.m_ImageControl.m_PictureBox.Invalidate();
        }

        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
            {
                return;
            }
            if (!this.isMouseDown)
            {
                return;
            }
            // A release without movement leaves the markup invalid and isMouseDown still set.
            if (this.StartPoint.Equals(this.EndPoint))
            {
                this.IsValidMarkUp = false;
                return;
            }
            this.IsValidMarkUp = true;
            this.isMouseDown = false;
        }

        #endregion

        #region IMarkUp Members

        public Cursor GetCursor()
        {
            return new Cursor(this.GetType(), "Cursors.Rectangle.cur");
        }

        public void Draw(Graphics graphics)
        {
            try
            {
                // The path is rebuilt on every draw from the current corners and scale. Nothing is
                // drawn when the scaled corners coincide.
                if (!this.UpdateMarkUp())
                {
                    return;
                }

                Pen pen = null;
                float penWidth = this.BrushWidth * this.m_ImageControl.AspectRatio;
                // A highlighted markup draws 2 units wider. For example, width 3 at aspect ratio
                // 1.5 draws at 4.5, or at 6.5 when highlighted.
                if (this.IsHighlight)
                {
                    pen = new Pen(this.PenColor, penWidth + 2);
                }
                else
                {
                    pen = new Pen(this.PenColor, penWidth);
                }

                graphics.DrawPath(pen, this.GraphicsPath);

                // A selected markup also gets the edit handles that Select hit-tests for resizing,
                // filled light yellow with a black outline.
                if (this.IsSelected)
                {
                    SolidBrush graphicsSelectionColor = new SolidBrush(System.Drawing.Color.LightYellow);
                    Pen graphicsSelectionPen = new Pen(Color.Black, 1 * this.m_ImageControl.AspectRatio);
                    graphics.FillRectangles(graphicsSelectionColor, this.EditRectangles);
                    graphics.DrawRectangles(graphicsSelectionPen, this.EditRectangles);
                    graphicsSelectionPen.Dispose();
                    graphicsSelectionColor.Dispose();
                }

                pen.Dispose();
            }
            catch
            {
                // Any failure while drawing is swallowed, and the picture box is repainted
                // instead.
                this.m_PictureBox.Refresh();
            }
        }

        public string GetName()
        {
            return "RECTANGLE";
        }

        #endregion

        /// <summary>
        /// Scales the stored points to display coordinates before building the path. For example,
        /// with AspectRatioX 0.5 a StartPoint.X of 200 becomes 100.
        /// </summary>
        private bool UpdateMarkUp()
        {
            double horizontalRatio = this.m_ImageControl.AspectRatioX;
            double verticalRatio = this.m_ImageControl.AspectRatioY;

            Point startPoint = new Point(Convert.ToInt32(this.StartPoint.X * horizontalRatio), Convert.ToInt32(this.StartPoint.Y * verticalRatio));
            Point endPoint = new Point(Convert.ToInt32(this.EndPoint.X * horizontalRatio), Convert.ToInt32(this.EndPoint.Y * verticalRatio));

            if (startPoint.Equals(endPoint))
            {
                return false;
            }

            Point relativeCalloutPoint = new Point(Convert.ToInt32(this.CalloutPoint.X * horizontalRatio), Convert.ToInt32(this.CalloutPoint.Y * verticalRatio));
            GraphicsPath arrowPath = null;
            Rectangle[] arrRectangles = null;
            // The builder can move the callout point through its ref argument, and it also returns
            // the handle rectangles and the arrow path.
            this.GraphicsPath = ImageUtility.GetRectangleGraphicsPath(startPoint,
                                                                    endPoint,
                                                                    ref relativeCalloutPoint,
                                                                    ref arrRectangles,
                                                                    this.Callout,
                                                                    ref arrowPath,
                                                                    this.m_ImageControl.AspectRatio,
                                                                    this.isRoundedRect);
            // Dividing by the same ratios stores the adjusted callout back in unscaled
            // coordinates: a returned X of 150 at ratio 0.5 becomes 300.
            this.CalloutPoint = new Point(Convert.ToInt32(relativeCalloutPoint.X / horizontalRatio), Convert.ToInt32(relativeCalloutPoint.Y / verticalRatio));
            this.ArrowPath = arrowPath;
            this.EditRectangles = arrRectangles;
            return true;
        }

        /// <summary>
        /// Copies every markup field into a new instance on the same control. Select and
        /// GraphicsList edit such copies and write them back into the list.
        /// </summary>
        public override object Clone()
        {
            RectangleMarkUp cloneRectangle = new RectangleMarkUp(this.m_ImageControl);
            cloneRectangle.Name = this.Name;
            cloneRectangle.ID = this.ID;
            cloneRectangle.Text = this.Text;
            cloneRectangle.Font = this.Font;
            cloneRectangle.PenColor = this.PenColor;
            cloneRectangle.TextColor = this.TextColor;
            cloneRectangle.BrushWidth = this.BrushWidth;
            cloneRectangle.IsHighlight = this.IsHighlight;
            cloneRectangle.IsSelected = this.IsSelected;
            cloneRectangle.StartPoint = this.StartPoint;
            cloneRectangle.EndPoint = this.EndPoint;
            cloneRectangle.CalloutPoint = this.CalloutPoint;
            cloneRectangle.GraphicsPath = this.GraphicsPath;
            cloneRectangle.ArrowStyle = this.ArrowStyle;
            cloneRectangle.ArrowPath = this.ArrowPath;
            cloneRectangle.Callout = this.Callout;
            cloneRectangle.EditRectangles = this.EditRectangles;
            cloneRectangle.MarkUpRegion = this.MarkUpRegion;
            cloneRectangle.TextRegion = this.TextRegion;
            cloneRectangle.IsValidMarkUp = this.IsValidMarkUp;
            cloneRectangle.IsRoundedRect = this.IsRoundedRect;
            return cloneRectangle;
        }
    }

    /// <summary>
    /// Clone is inherited, so a copy of this markup is a RectangleMarkUp that carries the same Name
    /// and IsRoundedRect.
    /// </summary>
    public class RoundedRectangleMarkUp : RectangleMarkUp, IMouseEvents, IMarkUp
    {
        public RoundedRectangleMarkUp(ImageControl ctrl)
            : base(ctrl)
        {
            // The base constructor first sets Name to RECTANGLE, because RectangleMarkUp.GetName
            // is not virtual. This line overwrites it, and the next turns on rounded corners for
            // the path builder.
            this.Name = this.GetName();
            this.IsRoundedRect = true;
        }

        #region IMarkUp Members

        /// <summary>
        /// Because this class lists IMarkUp again, calls made through that interface reach these
        /// new methods. Calls made through a RectangleMarkUp reference still get the base versions.
        /// </summary>
        public new Cursor GetCursor()
        {
            return new Cursor(this.GetType(), "Cursors.RoundedRectangle.cur");
        }

        public new string GetName()
        {
            return "ROUNDED_RECTANGLE";
        }

        #endregion
    }
}
