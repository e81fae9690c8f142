/*
 * Lets the user drag out a text box markup shaped as a rectangle, rounded rectangle, ellipse or
 * cloud, enter its text in a dialog, and draw the shape, arrow, text and edit boxes. Button down
 * closes any open text dialog, resets the markup to a rectangle and starts the drag; moves update
 * EndPoint; button up opens MarkUpTextForm for a drag that moved. The MarkUpType setter builds
 * Name as TEXT_ plus the upper-cased type, and UpdateMarkUp picks the shape builder by that Name,
 * so the two must stay in step. End closes the text dialog.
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
    /// Class to represent text messages
    /// </summary>
    /// 
    public class InsertText : MarkUpBase, IMouseEvents, IMarkUp
    {
        #region Data Members

        /// <summary>
        /// Set on left button down and required by moves and button up.
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// Copied by Clone; the drawn shape is chosen from Name, not from this flag.
        /// </summary>
        private bool isRoundedRect = false;
        private MarkUpBase._MODETYPE markUpMode;
        /// <summary>
        /// Defaults to RECTANGLE, the same type IntialMarkUp sets on every new drag.
        /// </summary>
        private string markUpType = "RECTANGLE"; 

        #endregion

        #region Constructor

        public InsertText(ImageControl ctrl) : base(ctrl) 
        {
            // Name is not set here; it is set when IntialMarkUp assigns MarkUpType on button down,
            // and Clone sets it directly.
            this.PenColor = ctrl.PenColor;
            this.BrushWidth = ctrl.BrushWidth;
        }

        #endregion

        #region Public Methods

        public bool IsRoundedRect
        {
            get
            {
                return this.isRoundedRect;
            }

            set
            {
                this.isRoundedRect = value;
            }
        }

        internal string MarkUpType
        {
            get
            {
                return this.markUpType;
            }
            set
            {
                // The value is upper-cased and Name is rebuilt, e.g. cloud gives MarkUpType CLOUD
                // and Name TEXT_CLOUD; a null value throws.
                markUpType = value.ToUpper();
                this.Name = this.GetName() + markUpType.ToUpper();
            }
        }

        /// <summary>
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        internal MarkUpBase._MODETYPE MarkUpMode
        {
            get
            {
                return this.markUpMode;
            }
            set
            {
                this.markUpMode = value;
            }
        }
        #endregion //Public Methods

        #region Events

        public void OnMouseWheel(int NoofPixelsToMove)
        {

        }

        public void OnButtonDown(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;

            this.isMouseDown = true;
            // Any dialog left open from an earlier text markup is closed before this one is reset.
            MarkUpTextForm.CloseMarkUpTextDialog();
            // Resets the markup and its type to RECTANGLE before the drag starts.
            this.IntialMarkUp();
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

            // A click without movement is invalid and opens no dialog.
            if (this.StartPoint.Equals(this.EndPoint))
            {
                this.IsValidMarkUp = false;
                return;
            }
            this.IsValidMarkUp = true;
            // The text dialog opens for this markup only once the shape is valid.
            MarkUpTextForm.ShowMarkUpTextDialog(this);
        }

        #endregion

        #region IMouseEvents Members

        public Cursor GetCursor()
        {
            return new Cursor(this.GetType(), "Cursors.InsertText.cur");
        }

        public void Draw(Graphics graphics)
        {
            try
            {
                bool updated = this.UpdateMarkUp();
                if (!updated)
                    return;

                Pen pen = null;
                // BrushWidth times AspectRatio, plus 2 when highlighted.
                float w = this.BrushWidth * this.m_ImageControl.AspectRatio;
                if (this.IsHighlight)
                    pen = new Pen(this.PenColor, w + 2);
                else
                    pen = new Pen(this.PenColor, w);
                
                //Draw Callout region
                graphics.DrawPath(pen, this.GraphicsPath);
                
                //Draw arrow
                if (this.ArrowPath != null)
                {
                    graphics.DrawPath(pen, this.ArrowPath);
                    graphics.FillPath(pen.Brush, this.ArrowPath);
                }

                // Draw string
                if (this.Text != string.Empty)
                {
                    SizeF size = this.TextRegion.Size;
                    Point p = new Point((int)this.TextRegion.X, (int)this.TextRegion.Y);
                    // Font size scales with the display, e.g. 12 points at ratio 0.5 draws at 6
                    // points.
                    Font newFont = new Font(this.Font.Name, this.Font.SizeInPoints * this.m_ImageControl.AspectRatio, this.Font.Style);
                    StringFormat strFormat = new StringFormat(StringFormatFlags.NoClip);
                    strFormat.LineAlignment = StringAlignment.Near;
                    strFormat.Alignment = StringAlignment.Near;
                    SolidBrush br = new SolidBrush(this.TextColor);

                    RectangleF rect = new RectangleF(p, size);
                    graphics.DrawString(Text, newFont, br, rect);
                }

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
                // Any exception while painting falls back to a full picture box refresh.
                m_PictureBox.Refresh();
            }
        }
        public string GetName()
        {
            return "TEXT_";
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Scales the points to display coordinates and builds the path for the shape named by
        /// Name. For a Name outside the four cases, GraphicsPath and TextRegion keep their old
        /// values while ArrowPath and EditRectangles become null. TextRegion is derived from
        /// MarkUpRegion, not from the new path.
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
            switch (Name)
            {
                case "TEXT_RECTANGLE":
                    this.GraphicsPath = ImageUtility.GetRectangleGraphicsPath(newStartPoint, newEndPoint, ref newCalloutPoint, ref editRects, this.Callout,ref arrowPath, this.m_ImageControl.AspectRatio, false);
                    this.TextRegion = ImageUtility.GetRectangleInnerRectangle(this.MarkUpRegion); 
                    break;
                case "TEXT_ROUNDED_RECTANGLE":
                    this.GraphicsPath = ImageUtility.GetRectangleGraphicsPath(newStartPoint, newEndPoint, ref newCalloutPoint, ref editRects, this.Callout, ref arrowPath, this.m_ImageControl.AspectRatio, true);
                    this.TextRegion = ImageUtility.GetRoundedRectangleInnerRectangle(this.MarkUpRegion); 
                    break;
                case "TEXT_ELLIPSE":
                    this.GraphicsPath = ImageUtility.GetEllipseGraphicsPath(newStartPoint, newEndPoint, ref newCalloutPoint, ref editRects, this.Callout,ref arrowPath, this.m_ImageControl.AspectRatio);
                    this.TextRegion = ImageUtility.GetEllipseInnerRectangle(this.MarkUpRegion); 
                    break;
                case "TEXT_CLOUD":
                    this.GraphicsPath = ImageUtility.GetCloudGraphicsPath(newStartPoint, newEndPoint, ref newCalloutPoint, ref editRects, this.Callout, ref arrowPath, this.m_ImageControl.AspectRatio);
                    this.TextRegion = ImageUtility.GetCloudInnerRectangle(this.MarkUpRegion); 
                    break;

            }

            // The callout point returned through ref is scaled back to absolute coordinates for
            // storage.
            this.CalloutPoint = new Point(Convert.ToInt32(newCalloutPoint.X / AWidth), Convert.ToInt32(newCalloutPoint.Y / AHeight));
            this.ArrowPath = arrowPath;
            this.EditRectangles = editRects;
            return true;
        }

        internal override void End()
        {
            // Only closes the text dialog; base.End is not called here.
            MarkUpTextForm.CloseMarkUpTextDialog();
        }

        protected override void IntialMarkUp()
        {
            // The base reset runs first, then the type goes back to RECTANGLE, which also rebuilds
            // Name.
            base.IntialMarkUp();
            this.MarkUpType = "RECTANGLE";
        }

        /// <summary>
        /// MarkUpType is set before Name because its setter rewrites Name; the explicit Name
        /// assignment after it keeps the copied Name even if the two disagree. The remaining
        /// properties are copied one by one; the drag flag and MarkUpMode are not.
        /// </summary>
        public override object  Clone()
        {
 	        InsertText newMarkUp = new InsertText(this.m_ImageControl);
            newMarkUp.IsRoundedRect = this.IsRoundedRect;
            newMarkUp.MarkUpType = this.MarkUpType;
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
            newMarkUp.ArrowStyle = this.ArrowStyle;
            newMarkUp.ArrowPath = this.ArrowPath;
            newMarkUp.Callout = this.Callout;
            newMarkUp.EditRectangles = this.EditRectangles;
            newMarkUp.MarkUpRegion = this.MarkUpRegion;
            newMarkUp.TextRegion = this.TextRegion;
            newMarkUp.IsValidMarkUp = this.IsValidMarkUp;
            return newMarkUp;
        }
        #endregion
    }
}
