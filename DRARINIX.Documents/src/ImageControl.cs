using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents
{
    /// <summary>
    /// Shows a picture and the markups drawn over it. The active markup tool (line, rectangle,
    /// rounded rectangle, ellipse, cloud, text, select or crop) gets the picture's mouse input;
    /// finished markups are kept in IMarkUpList in the coordinates of the fitted picture
    /// (ApparentImageSize) and scaled by the aspect ratios when the picture is shown at another size.
    /// </summary>
    public class ImageControl : UserControl
    {
        internal PictureBox m_PictureBox;
        private GraphicsList markUpList = new GraphicsList();
        private List<Command> history = new List<Command>();
        private int historyIndex;
        private MarkUpBase activeMarkUp;
        private string activeFeature;
        private Size apparentImageSize;
        private Size previousApparentImageSize;

        public ImageControl()
        {
            m_PictureBox = new PictureBox();
            m_PictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            m_PictureBox.MouseDown += delegate(object s, MouseEventArgs e) { MouseEvents(e, 0); };
            m_PictureBox.MouseMove += delegate(object s, MouseEventArgs e) { MouseEvents(e, 1); };
            m_PictureBox.MouseUp += delegate(object s, MouseEventArgs e) { MouseEvents(e, 2); };
            m_PictureBox.Paint += m_PictureBox_Paint;
            Controls.Add(m_PictureBox);
            BackColor = Color.Gray;
            PenColor = Color.Red;
            BrushWidth = 2;
        }

        public event EventHandler EditPropertyChanged;

        /// <summary>Pen colour, width and arrow type that new markups start with.</summary>
        public Color PenColor { get; set; }
        public float BrushWidth { get; set; }
        public int ArrowType { get; set; }

        /// <summary>The markups on the picture, newest first.</summary>
        public GraphicsList IMarkUpList
        {
            get { return markUpList; }
        }

        /// <summary>The name of the markup tool in use (see ProcessFeature), or null.</summary>
        public string ActiveFeature
        {
            get { return activeFeature; }
        }

        internal MarkUpBase ActiveMarkUp
        {
            get { return activeMarkUp; }
        }

        public Image Image
        {
            get { return m_PictureBox.Image; }
            set
            {
                m_PictureBox.Image = value;
                Fit();
            }
        }

        /// <summary>The picture's size when last fitted: the space the markup points are kept in.</summary>
        public Size ApparentImageSize
        {
            get { return apparentImageSize; }
        }

        public double AspectRatioX
        {
            get { return apparentImageSize.Width == 0 ? 1.0 : (double)m_PictureBox.Width / apparentImageSize.Width; }
        }

        public double AspectRatioY
        {
            get { return apparentImageSize.Height == 0 ? 1.0 : (double)m_PictureBox.Height / apparentImageSize.Height; }
        }

        public float AspectRatio
        {
            get { return (float)Math.Min(AspectRatioX, AspectRatioY); }
        }

        /// <summary>Selected markup's values for the edit properties (set through ShowEditProperty).</summary>
        public bool EditPropertyVisible { get; private set; }
        public bool EditPropertyIsCallOut { get; private set; }
        public string EditPropertyArrowStyle { get; private set; }
        public string EditPropertyPenThickness { get; private set; }
        public Color EditPropertyPenColor { get; private set; }

        public Color GetPenColor()
        {
            return PenColor;
        }

        /// <summary>Fits the picture in the control and makes that size the markups' space.</summary>
        public void Fit()
        {
            FitPictureBox();
            previousApparentImageSize = apparentImageSize;
            apparentImageSize = m_PictureBox.Size;
        }

        /// <summary>Moves the markups from the space of the previous fit to the current one.</summary>
        public void ReArrangePoints()
        {
            if (previousApparentImageSize.Width == 0 || previousApparentImageSize.Height == 0)
                return;
            double rx = (double)apparentImageSize.Width / previousApparentImageSize.Width;
            double ry = (double)apparentImageSize.Height / previousApparentImageSize.Height;
            for (int i = 0; i < markUpList.Count; i++)
            {
                MarkUpBase markUp = markUpList[i];
                markUp.StartPoint = Scale(markUp.StartPoint, rx, ry);
                markUp.EndPoint = Scale(markUp.EndPoint, rx, ry);
                if (!markUp.CalloutPoint.IsEmpty)
                    markUp.CalloutPoint = Scale(markUp.CalloutPoint, rx, ry);
            }
            m_PictureBox.Invalidate();
        }

        private static Point Scale(Point p, double rx, double ry)
        {
            return new Point(Convert.ToInt32(p.X * rx), Convert.ToInt32(p.Y * ry));
        }

        private void FitPictureBox()
        {
            Image image = m_PictureBox.Image;
            if (image == null || ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;
            double scale = Math.Min((double)ClientSize.Width / image.Width, (double)ClientSize.Height / image.Height);
            Size size = new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
            m_PictureBox.Bounds = new Rectangle((ClientSize.Width - size.Width) / 2, (ClientSize.Height - size.Height) / 2, size.Width, size.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (apparentImageSize.IsEmpty)
                Fit();
            else
                FitPictureBox();
            m_PictureBox.Invalidate();
        }

        /// <summary>
        /// Starts the markup tool: "Line", "Rectangle", "Rounded Rectangle", "Ellipse", "Cloud",
        /// "Text", "Select" or "Crop". The tool in use is ended first; any other name only ends it.
        /// </summary>
        public void ProcessFeature(string featureName)
        {
            EndFeature();
            switch (featureName)
            {
                case "Line": activeMarkUp = new LineMarkUp(this); break;
                case "Rectangle": activeMarkUp = new RectangleMarkUp(this); break;
                case "Rounded Rectangle": activeMarkUp = new RoundedRectangleMarkUp(this); break;
                case "Ellipse": activeMarkUp = new EllipseMarkUp(this); break;
                case "Cloud": activeMarkUp = new CloudMarkUp(this); break;
                case "Text": activeMarkUp = new InsertText(this); break;
                case "Select": activeMarkUp = new Select(this); break;
                case "Crop": activeMarkUp = new Crop(this); break;
                default: return;
            }
            activeFeature = featureName;
            m_PictureBox.Cursor = (activeMarkUp as IMouseEvents).GetCursor();
            m_PictureBox.Invalidate();
        }

        /// <summary>Starts a fresh markup of the tool in use.</summary>
        public void ReProcessFeature()
        {
            if (activeFeature == null)
                return;
            string featureName = activeFeature;
            activeMarkUp = null;
            ProcessFeature(featureName);
        }

        /// <summary>Keeps the finished markup and starts a fresh one of the same tool.</summary>
        public void AddandReProcessFeature(MarkUpBase markUp)
        {
            CommandAdd add = new CommandAdd(markUpList);
            markUpList.Add(markUp);
            AddCommandToHistory(add, markUpList);
            ReProcessFeature();
        }

        /// <summary>Ends the tool in use (a crop asks whether to keep it).</summary>
        public void EndFeature()
        {
            MarkUpBase markUp = activeMarkUp;
            activeMarkUp = null;
            activeFeature = null;
            if (markUp != null)
                markUp.End();
            m_PictureBox.Cursor = Cursors.Default;
            m_PictureBox.Invalidate();
        }

        /// <summary>Hands a sub option (pen width "1".."5", "MarkUp PenColor", arrow style, "Delete", "Edit Text") to the tool in use.</summary>
        public void SetSubOption(string subOption, bool checkedState)
        {
            if (activeMarkUp != null)
                activeMarkUp.SetSubOption(subOption, checkedState);
        }

        public void ShowEditProperty(bool show, bool isCallOut, string arrowStyle, string penThickness, Color penColor)
        {
            EditPropertyVisible = show;
            EditPropertyIsCallOut = isCallOut;
            EditPropertyArrowStyle = arrowStyle;
            EditPropertyPenThickness = penThickness;
            EditPropertyPenColor = penColor;
            if (EditPropertyChanged != null)
                EditPropertyChanged(this, EventArgs.Empty);
        }

        /// <summary>Records a change of the markup list so that Undo can take it back.</summary>
        public void AddCommandToHistory(Command command, GraphicsList list)
        {
            command.NewState(list);
            history.RemoveRange(historyIndex, history.Count - historyIndex);
            history.Add(command);
            historyIndex = history.Count;
        }

        public bool CanUndo
        {
            get { return historyIndex > 0; }
        }

        public bool CanRedo
        {
            get { return historyIndex < history.Count; }
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            history[--historyIndex].Undo(markUpList);
            m_PictureBox.Invalidate();
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            history[historyIndex++].Redo(markUpList);
            m_PictureBox.Invalidate();
        }

        /// <summary>The picture at its own size with the markups drawn on it.</summary>
        public Bitmap GetMarkedUpImage()
        {
            Image image = m_PictureBox.Image;
            Bitmap bitmap = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.ScaleTransform((float)image.Width / m_PictureBox.Width, (float)image.Height / m_PictureBox.Height);
                g.DrawImage(image, 0, 0, m_PictureBox.Width, m_PictureBox.Height);
                DrawMarkUps(g);
            }
            return bitmap;
        }

        private void DrawMarkUps(Graphics graphics)
        {
            for (int i = markUpList.Count - 1; i >= 0; i--)
                (markUpList[i] as IMarkUp).Draw(graphics);
        }

        private void m_PictureBox_Paint(object sender, PaintEventArgs e)
        {
            DrawMarkUps(e.Graphics);
            if (activeMarkUp is Select || activeMarkUp is Crop || (activeMarkUp != null && !activeMarkUp.StartPoint.Equals(activeMarkUp.EndPoint)))
                (activeMarkUp as IMarkUp).Draw(e.Graphics);
        }

        /// <summary>Hands the picture's mouse input to the tool in use; a drawn shape that is finished is kept.</summary>
        private void MouseEvents(MouseEventArgs e, int action)
        {
            IMouseEvents mouseEvents = activeMarkUp as IMouseEvents;
            if (mouseEvents == null)
                return;
            if (action == 0)
                mouseEvents.OnButtonDown(e.Location, e.Button);
            else if (action == 1)
                mouseEvents.OnMouseMove(e.Location, e.Button);
            else
            {
                mouseEvents.OnButtonUp(e.Location, e.Button);
                MarkUpBase markUp = activeMarkUp;
                if (markUp == null || markUp is Select || markUp is Crop || markUp is InsertText)
                    return;
                if (e.Button == MouseButtons.Left && markUp.IsValidMarkUp && !markUp.StartPoint.Equals(markUp.EndPoint))
                    AddandReProcessFeature(markUp);
            }
        }
    }
}
