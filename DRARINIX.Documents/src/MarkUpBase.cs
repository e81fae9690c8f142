/*
 * Holds the state that every markup kind shares: identity, text, colours, width, highlight and
 * selection flags, the anchor points, and the cached display paths and handles. Points are stored
 * in image coordinates. MarkUpRegion and the subclasses scale them to the display with the
 * control's per-axis aspect ratios, and GetAbsolutePoint converts mouse positions the other way.
 * The constructor binds the markup to one ImageControl and its PictureBox, then resets its state
 * through the overridable IntialMarkUp. Subclasses supply drawing, cloning and mouse handling, and
 * SetSubOption lets options change the width and colour.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DRARINIX.Documents
{
    public class MarkUpBase
    {
        #region "DATATYPE DEFINITIONS"

        public enum ARROWTYPE
        {
            None,
            SingleHead,
            DoubleHead
        }

        public enum CALLOUT
        {
            /// <summary>
            /// Numbering starts at 1, so default(CALLOUT) is 0 and matches no member, which is why
            /// the callout field is initialised to NONE explicitly.
            /// </summary>
            NONE = 1,
            WITH_LEADER,
            WITH_ARROW
        }

        public enum VERTEX
        {
            FIRST,
            SECOND,
            THIRD,
            FOURTH,
            FIFTH
        }

        public struct MarkUpTextStruct
        {
            public string Text;
            public string Name;
            public MarkUpBase.CALLOUT Callout;
            public Font Font;
            public Color TextColor;
        }

        public enum _MODETYPE
        {
            NEW,
            EDIT
        }

        #endregion
        #region "CLASS ATTRIBUTES"

        /// <summary>
        /// The constructor sets this once, and derived markups read the zoom ratios and image size
        /// from it.
        /// </summary>
        internal ImageControl m_ImageControl = null;
        internal PictureBox m_PictureBox = null;

        #endregion
        #region "CLASS PROPERTIES"
        private string name;
        private string id;
        private string text = string.Empty;
        private Font font;
        /// <summary>
        /// This is opaque red. IntialMarkUp leaves this colour, the text colour and the width
        /// alone, so these initial values last until a subclass or SetSubOption replaces them.
        /// </summary>
        private Color penColor = Color.FromArgb(255, 255, 0, 0);
        private Color textColor = Color.Black;

        private float brushWidth = 2;

        private bool isHighlight = false;
        private bool isSelected = false;

        private Point startPoint;
        private Point endPoint;
        private Point calloutPoint;
        private GraphicsPath graphicsPath;

        private ARROWTYPE arrowStyle = ARROWTYPE.None;
        private GraphicsPath arrowPath = null;

        private CALLOUT callout = CALLOUT.NONE;

        private Rectangle[] editRectangles;
        private Rectangle markUpRegion;
        private RectangleF textRegion;
        private bool isValidMarkUp = true;

        public string Name
        {
            get { return name; }
            set { name = value; }

        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Color PenColor
        {
            get { return penColor; }
            set { penColor = value; }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public float BrushWidth
        {
            get { return brushWidth; }
            set { brushWidth = value; }
        }

        public bool IsHighlight
        {
            get { return isHighlight; }
            set
            {
                // The control repaints only when the value actually changes, so setting the same
                // value again triggers no redraw.
                if (isHighlight != value)
                {
                    isHighlight = value;
                    this.m_ImageControl.m_PictureBox.Invalidate();
                }
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public Point StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        public Point EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        public Point CalloutPoint
        {
            get { return calloutPoint; }
            set { calloutPoint = value; }
            
        }

        public GraphicsPath GraphicsPath
        {
            get { return graphicsPath; }
            set { graphicsPath = value; }
        }

        public ARROWTYPE ArrowStyle
        {
            get { return arrowStyle; }
            set { arrowStyle = value; }
        }

        public GraphicsPath ArrowPath
        {
            get { return arrowPath; }
            set { arrowPath = value; }
        }

        public CALLOUT Callout
        {
            get { return callout; }
            set { callout = value; }
        }

        public Rectangle[] EditRectangles
        {
            get { return editRectangles; }
            set { editRectangles = value; }
        }

        public Rectangle MarkUpRegion
        {
            get
            {
                // The region is computed on each read from StartPoint and EndPoint scaled to
                // display coordinates, so it follows the current zoom; DocumentUtilities derives
                // the corner and size from the two points.
                double aspectRatioX = m_ImageControl.AspectRatioX;
                double aspectRatioY = m_ImageControl.AspectRatioY;

                Point newStartPoint = new Point((Convert.ToInt32(this.StartPoint.X * aspectRatioX)), Convert.ToInt32(this.StartPoint.Y * aspectRatioY));
                Point newEndPoint = new Point((Convert.ToInt32(this.EndPoint.X * aspectRatioX)), Convert.ToInt32(this.EndPoint.Y * aspectRatioY));
                DragWindowInfo info = DocumentUtilities.GetDragWindowSize(newEndPoint, newStartPoint);
                return new Rectangle(info.TopLeft.X, info.TopLeft.Y, info.WindowSize.Width, info.WindowSize.Height);
            }
            set
            {
                markUpRegion = value;
            }
        }

        public RectangleF TextRegion
        {
            get { return textRegion; }
            set { textRegion = value; }
        }

        public bool IsValidMarkUp
        {
            get { return isValidMarkUp; }
            set { isValidMarkUp = value; }
        }

        #endregion

        public MarkUpBase(ImageControl ctrl)
        {
            this.m_ImageControl = ctrl;
            this.m_PictureBox = ctrl.m_PictureBox;
            // A virtual call from a constructor runs a subclass override before that subclass's
            // constructor body, so an override must not rely on fields the subclass constructor
            // sets.
            IntialMarkUp();
        }

        internal virtual void SetSubOption(string subOption, bool checkedState)
        {
            switch (subOption)
            {
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                    // Width options arrive as the strings "1" to "5" and become the pen width in
                    // image units; strings not listed are ignored.
                    brushWidth = float.Parse(subOption);
                    break;
                case "MarkUp PenColor":
                    // The colour is read from the control when this is called, not passed in with
                    // the option.
                    penColor = m_ImageControl.GetPenColor();
                    break;
            }
        }


        internal virtual void End()
        {
        }
        protected virtual void IntialMarkUp()
        {
            this.name = string.Empty;
            this.id = string.Empty;
            this.text = string.Empty;
            this.font = null;
            this.isHighlight = false;
            this.isSelected = false;
            // All three anchors start at (0, 0) and stay equal until a subclass sets them, so an
            // untouched markup has no extent.
            this.calloutPoint = this.endPoint = this.startPoint = Point.Empty;
            this.arrowPath = this.graphicsPath = null;
            this.callout = CALLOUT.NONE;
        }

        public virtual object Clone()
        {
            // The base returns null, and each markup kind supplies its own copy, as CloudMarkUp
            // does field by field.
            return null;
        }

        protected int GetArrowType(string sArrowType)
        {
            // Returns the ARROWTYPE ordinal for a name: 0 for None, 1 for SingleHead, 2 for
            // DoubleHead, and also 0 for any unknown name.
            int arrowType = 0;
            switch (sArrowType)
            {
                case "None":
                    arrowType = 0;
                    break;
                case "SingleHead":
                    arrowType = 1;
                    break;
                case "DoubleHead":
                    arrowType = 2;
                    break;
            }
            return arrowType;
        }

        protected Point GetAbsolutePoint(Point mPoint)
        {
            // Maps a picture-box position to image coordinates in integer arithmetic, multiplying
            // before dividing, then adds 1: with an apparent width of 1000 and a box width of 500,
            // x = 200 gives 200 * 1000 / 500 + 1 = 401.
            return new Point(mPoint.X * m_ImageControl.ApparentImageSize.Width / m_PictureBox.Width + 1, mPoint.Y * m_ImageControl.ApparentImageSize.Height / m_PictureBox.Height + 1);

        }

        /// <summary>
        /// CloudMarkUp's OnMouseMove does its own button and ClientRectangle checks rather than
        /// calling this.
        /// </summary>
        protected bool IsPointInDrawArea(Point e, MouseButtons Mousebutton)
        {
            //only the left mouse button draws
            if (Mousebutton != MouseButtons.Left)
                return false;
            //display rectangle is the size of the image
            if (!m_PictureBox.DisplayRectangle.Contains(e))
                return false;
            return true;
        }
    }
}
