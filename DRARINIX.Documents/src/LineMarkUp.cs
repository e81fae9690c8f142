/*
 * Implements the line markup. A press inside the draw area puts both ends on one image-coordinate
 * point, and moves while pressed drag the end. Release marks the line valid only if the two ends
 * differ. On each draw the stored ends are scaled to view coordinates and rebuilt into a path and
 * handle rectangles. The arrow style decides whether that path is also filled and which cursor is
 * shown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents
{
    public class LineMarkUp : MarkUpBase, IMouseEvents, IMarkUp
    {
        private bool isMouseDown;

        /// <summary>
        /// New lines take the pen colour, width and arrow style chosen on the control at creation
        /// time, so later changes on the control leave them alone. The control's arrow type integer
        /// is cast straight to ARROWTYPE.
        /// </summary>
        public LineMarkUp(ImageControl ctrl)
            : base(ctrl)
        {
            this.Name = this.GetName();
            this.PenColor = ctrl.PenColor;
            this.BrushWidth = ctrl.BrushWidth;
            this.ArrowStyle = (ARROWTYPE)ctrl.ArrowType;
        }

        #region IMouseEvents Members

        public void OnMouseWheel(int NoofPixelsToMove)
        {
        }

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            // Presses outside the draw area are ignored, so no stroke begins and isMouseDown keeps
            // its previous value.
            if (!this.IsPointInDrawArea(e, Mousebutton))
            {
                return;
            }

            this.isMouseDown = true;
            // Both ends start on the press point. A click without a drag leaves them equal, which
            // OnButtonUp flags as invalid.
            this.EndPoint = this.StartPoint = this.GetAbsolutePoint(e);
        }

        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            if (!this.IsPointInDrawArea(e, Mousebutton))
            {
                return;
            }
            if (!this.isMouseDown)
            {
                return;
            }

            this.EndPoint = this.GetAbsolutePoint(e);
            // Refresh repaints at once, so the line follows the pointer during the drag.
            this.m_ImageControl.m_PictureBox.Refresh();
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
            // Equality is tested on the stored image coordinates. Draw separately skips lines
            // whose scaled ends round to the same view point.
            if (this.StartPoint.Equals(this.EndPoint))
            {
                this.IsValidMarkUp = false;
                return;
            }

            this.IsValidMarkUp = true;
        }

        #endregion

        #region IMarkUp Members

        public Cursor GetCursor()
        {
            string fileName = "Cursors.Line.cur";
            // Any style not listed keeps the plain line cursor set above. Each call loads a new
            // Cursor from an embedded resource beside this type.
            switch (this.ArrowStyle)
            {
                case ARROWTYPE.None:
                    fileName = "Cursors.Line.cur";
                    break;
                case ARROWTYPE.SingleHead:
                    fileName = "Cursors.OneSideArrow.cur";
                    break;
                case ARROWTYPE.DoubleHead:
                    fileName = "Cursors.BothSideArrow.cur";
                    break;
            }


            return new Cursor(this.GetType(), fileName);
        }

        public void Draw(Graphics graphics)
        {
            try
            {
                if (!this.UpdateMarkUp())
                {
                    return;
                }

                Pen pen = null;
                // Pen width follows the zoom, so a width of 2 at an aspect ratio of 1.5 is drawn 3
                // pixels wide. A highlighted line adds 2 pixels regardless of zoom.
                float penWidth = this.BrushWidth * this.m_ImageControl.AspectRatio;
                if (this.IsHighlight)
                {
                    pen = new Pen(this.PenColor, penWidth + 2);
                }
                else
                {
                    pen = new Pen(this.PenColor, penWidth);
                }

                graphics.DrawPath(pen, this.GraphicsPath);
                // When an arrow style is set, the path is filled with the pen colour as well as
                // outlined.
                if (this.ArrowStyle != ARROWTYPE.None)
                {
                    graphics.FillPath(pen.Brush, this.GraphicsPath);
                }

                if (this.IsSelected)
                {
                    SolidBrush graphicsSelectionColor = new SolidBrush(Color.LightYellow);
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
                // Any drawing failure is swallowed and the picture box repainted, so no exception
                // leaves the paint handler.
                this.m_PictureBox.Refresh();
            }
        }

        public string GetName()
        {
            return "LINE";
        }

        #endregion

        private bool UpdateMarkUp()
        {
            double horizontalRatio = this.m_ImageControl.AspectRatioX;
            double verticalRatio = this.m_ImageControl.AspectRatioY;

            // Ends are scaled per axis, so (10,20) at ratios 1.5 and 2 becomes (15,40).
            // Convert.ToInt32 rounds halves to the nearest even number.
            Point startPoint = new Point(Convert.ToInt32(this.StartPoint.X * horizontalRatio), Convert.ToInt32(this.StartPoint.Y * verticalRatio));
            Point endPoint = new Point(Convert.ToInt32(this.EndPoint.X * horizontalRatio), Convert.ToInt32(this.EndPoint.Y * verticalRatio));

            // Returning false leaves GraphicsPath and EditRectangles at their previous values.
            if (startPoint.Equals(endPoint))
            {
                return false;
            }

            Rectangle[] arrRectangles = null;
            // The helper returns the path and fills the ref array with the handle rectangles that
            // Draw and the pick tool use. Unlike the rectangle markup, no callout point is passed
            // or adjusted.
            this.GraphicsPath = ImageUtility.GetLineGraphicsPath(startPoint, endPoint, ref arrRectangles, this.ArrowStyle, this.m_ImageControl.AspectRatio);
            this.EditRectangles = arrRectangles;
            return true;
        }

        internal override void SetSubOption(string subOption, bool checkedState)
        {
            switch (subOption)
            {
                case "None":
                case "SingleHead":
                case "DoubleHead":
                    {
                        // The cursor is updated at once to show the newly chosen style. The base
                        // handler runs afterwards for every sub-option, matched or not.
                        this.ArrowStyle = (ARROWTYPE)GetArrowType(subOption);
                        this.m_ImageControl.Cursor = this.GetCursor();
                    }
                    break;
            }
            base.SetSubOption(subOption, checkedState);
        }

        public override object Clone()
        {
            // The constructor takes style, colour and width from the control, and the copies below
            // override those defaults. Reference members such as GraphicsPath, EditRectangles and
            // Font are assigned, so the clone shares them with this markup.
            LineMarkUp cloneMarkUp = new LineMarkUp(this.m_ImageControl);
            cloneMarkUp.Name = this.Name;
            cloneMarkUp.ID = this.ID;
            cloneMarkUp.Text = this.Text;
            cloneMarkUp.Font = this.Font;
            cloneMarkUp.PenColor = this.PenColor;
            cloneMarkUp.TextColor = this.TextColor;
            cloneMarkUp.BrushWidth = this.BrushWidth;
            cloneMarkUp.IsHighlight = this.IsHighlight;
            cloneMarkUp.IsSelected = this.IsSelected;
            cloneMarkUp.StartPoint = this.StartPoint;
            cloneMarkUp.EndPoint = this.EndPoint;
            cloneMarkUp.CalloutPoint = this.CalloutPoint;
            cloneMarkUp.GraphicsPath = this.GraphicsPath;
            cloneMarkUp.ArrowStyle = this.ArrowStyle;
            cloneMarkUp.ArrowPath = this.ArrowPath;
            cloneMarkUp.Callout = this.Callout;
            cloneMarkUp.EditRectangles = this.EditRectangles;
            cloneMarkUp.MarkUpRegion = this.MarkUpRegion;
            cloneMarkUp.TextRegion = this.TextRegion; 
            cloneMarkUp.IsValidMarkUp = this.IsValidMarkUp;
            return cloneMarkUp;
        }
    }
}
