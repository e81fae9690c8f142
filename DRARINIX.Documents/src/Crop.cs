/*
 * Lets the user drag the corner boxes of a rectangle laid over the image in an ImageControl,
 * paints everything outside that rectangle white while drawing, and on End can replace the picture
 * box image with the selected part. The rectangle starts as the whole apparent image. A left
 * button down picks an edit box, moves update StartPoint and EndPoint through ResizeCrop, and Draw
 * rebuilds the path and boxes from those points scaled to display size. IsCropDone, set by any
 * left drag, decides whether End asks to apply the crop, and after a crop the image is refit and
 * the rectangle reset to cover the new image.
 */
namespace DRARINIX.Documents
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DRARINIX.LorlaLio;
    using DRARINIX.EnSuiteUIUtility;
    using DRARINIX.DisplayUtility;

    /// <summary>
    /// Class to represent crop
    /// </summary>


    public class Crop : MarkUpBase, IMouseEvents, IMarkUp
    {
        #region Data Members
        /// <summary>
        /// Index into EditRectangles of the box being dragged, or -1 when none; set by SelectVertex
        /// and cleared on left button up.
        /// </summary>
        int selectedVertex=-1;
        Rectangle selectedEditRect;
        /// <summary>
        /// True once the rectangle has been dragged; End only asks to apply the crop when this is
        /// set.
        /// </summary>
        bool isCropDone = false; 
        #endregion

        #region Public Methods

        public Crop(ImageControl ctrl) : base(ctrl) 
        {
           
            this.InitialCropValue();
        }
        public Rectangle CropedRegion 
        {
            get 
            {
                return this.MarkUpRegion;
            }
        }
        public bool IsCropDone 
        {
            get 
            {
                return isCropDone;
            }

            set
            {
                isCropDone = value;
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
            SelectVertex(e);
        }

        public void OnMouseMove(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;
            // Moves outside the picture box client area are ignored, so the rectangle cannot be
            // dragged past it.
            if (!m_PictureBox.ClientRectangle.Contains(e))
                return;
            ResizeCrop(e);
            // Set for any left drag inside the box, even when no edit box was grabbed and
            // ResizeCrop changed nothing.
            this.IsCropDone = true;
            this.m_ImageControl.m_PictureBox.Invalidate();
        }

        public void OnButtonUp(Point e, MouseButtons Mousebutton)
        {
            if (Mousebutton != MouseButtons.Left)
                return;
            // Releasing the button drops the grabbed box, so the next button down can pick one
            // again.
            selectedVertex = -1;
        }

        #endregion

        #region IMouseEvents Members

        public Cursor GetCursor()
        {
            // Loads the cursor from an embedded resource named relative to this type's namespace.
            return new Cursor(this.GetType(), "Cursors.Crop.cur");
        }

        public void Draw(Graphics graphics)
        {
            try
            {
                this.UpdateMarkUp();
                // The frame width follows the display scale, e.g. an AspectRatio of 0.5 gives a
                // 1-pixel pen.
                float w = 2 * this.m_ImageControl.AspectRatio;
                Pen pen = new System.Drawing.Pen(Color.Black, w);
                SolidBrush brush1 = new SolidBrush(Color.FromArgb(255, Color.White));

                // Everything outside the crop rectangle is painted opaque white first, so only the
                // kept area shows. The frame and edit boxes are drawn over it afterwards.
                GraphicsState state = graphics.Save();
                graphics.SetClip(this.GraphicsPath, CombineMode.Exclude);
                graphics.FillRectangle(brush1, 0, 0, this.m_PictureBox.Width, this.m_PictureBox.Height);
                graphics.Restore(state);

                //Draw Markup region
                graphics.DrawPath(pen, this.GraphicsPath);
                //Draw edit boxes
                SolidBrush solidBrush = new SolidBrush(Color.Black);
                graphics.FillRectangles(solidBrush, this.EditRectangles);
                graphics.DrawRectangles(pen, this.EditRectangles);
                solidBrush.Dispose();
                pen.Dispose();
                brush1.Dispose();
            }
            catch 
            {
                // Any exception while drawing makes the picture box repaint instead.
                m_PictureBox.Refresh();
            }
        }
        public string GetName()
        {
            return "CROP";
        }
        public int GetCount()
        {
            // A crop always has a single rectangle.
            return 1;
        }
        #endregion

        #region Private Methods
        internal override void End()
        {
            // Only a crop that was dragged prompts; otherwise End goes straight to the base.
            if (this.IsCropDone)
            {
                string Message = @"The image is cropped, do you want to make the changes permanent?<br/><br/>Click <span style=""font-weight:bold;"">Yes</span>, to make image changes permanent.<br/>Click <span style=""font-weight:bold;"">No</span>, if you have not completed Cropping.<br/><br/><br/><br/><br/><br/><br/><br/><br/><br/><span style=""color:Blue;"">Note:<br/>Once Yes is clicked, the image is resized and the previous size cannot be restored.</span>";
                System.Windows.Forms.DialogResult res = GeneralUI.ActivateWarningMsgWndWithYesNo(this.m_ImageControl.ParentForm, "Crop", "Crop Image", Message);
                // Any answer but Yes keeps the image as it is; base.End runs in both cases.
                if (res == System.Windows.Forms.DialogResult.Yes)
                    CropFromCurrentImage();
            }
            base.End();
        }

        /// <summary>
        /// Scales the stored points by AspectRatioX and AspectRatioY into picture box coordinates,
        /// e.g. StartPoint (100,40) with ratios 0.5 gives (50,20), then rebuilds GraphicsPath from
        /// the top-left and size that GetDragWindowSize reports.
        /// </summary>
        private void UpdateMarkUp()
        {
            double AWidth = this.m_ImageControl.AspectRatioX;
            double AHeight = this.m_ImageControl.AspectRatioY;
            Point newStartPoint = new Point(Convert.ToInt32(this.StartPoint.X * AWidth), Convert.ToInt32(this.StartPoint.Y * AHeight));
            Point newEndPoint = new Point(Convert.ToInt32(this.EndPoint.X * AWidth), Convert.ToInt32(this.EndPoint.Y * AHeight));
            // When the scaled points coincide, GraphicsPath and EditRectangles keep their previous
            // values.
            if (newStartPoint.Equals(newEndPoint)) //Empty Rectangle
                return;
            DragWindowInfo dragWinInfo = DocumentUtilities.GetDragWindowSize(newEndPoint, newStartPoint);
            // The drawn frame is held to at least 20 by 20 display pixels; the stored points are
            // not changed by this.
            if (dragWinInfo.WindowSize.Width < 20)
                dragWinInfo.WindowSize.Width = 20;
            if (dragWinInfo.WindowSize.Height < 20)
                dragWinInfo.WindowSize.Height = 20;
            Rectangle newRect = new Rectangle(dragWinInfo.TopLeft.X, dragWinInfo.TopLeft.Y, dragWinInfo.WindowSize.Width, dragWinInfo.WindowSize.Height);
            this.GraphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            this.GraphicsPath.StartFigure();
            this.GraphicsPath.AddRectangle(newRect);
            this.GraphicsPath.CloseFigure();
            // The edit boxes come from the raw start-to-end rectangle, which can have a negative
            // width or height, with a box size of 10.
            this.EditRectangles = ImageUtility.GetEditRectangle(new Rectangle(newStartPoint.X, newStartPoint.Y, newEndPoint.X - newStartPoint.X, newEndPoint.Y - newStartPoint.Y), 10, this.m_ImageControl.AspectRatio);
        }

        /// <summary>
        /// Resets the crop to span the apparent image: StartPoint sits one pixel above and left of
        /// the reported top-left, and EndPoint one pixel short of the reported size, e.g. a
        /// top-left of (0,0) and size 400 by 300 give (-1,-1) and (399,299).
        /// </summary>
        private void InitialCropValue()
        {
            Name = this.GetName();
            this.IsHighlight = false;
            DragWindowInfo dragWinInfo;
            Size AppImageSize=this.m_ImageControl.ApparentImageSize;
            dragWinInfo = DocumentUtilities.GetDragWindowSize(new Point(AppImageSize.Width, this.m_ImageControl.ApparentImageSize.Height), new Point(0, 0));
            Rectangle newRect = new Rectangle(dragWinInfo.TopLeft.X, dragWinInfo.TopLeft.Y, dragWinInfo.WindowSize.Width, dragWinInfo.WindowSize.Height);
            this.StartPoint = new Point(newRect.X - 1, newRect.Y - 1);
            this.EndPoint =  new Point(newRect.Width - 1, newRect.Height - 1);
        }

        /// <summary>
        /// Picks a box only when none is held; the first box containing the point wins, and a miss
        /// leaves selectedVertex at -1 so later moves do nothing.
        /// </summary>
        private void SelectVertex(Point absolutePoint)
        {

            if (selectedVertex == -1)
            {
                int idx = 0;
                foreach (Rectangle rect in this.EditRectangles)
                {
                    if (rect.Contains(absolutePoint))
                    {
                        selectedEditRect = rect;
                        selectedVertex = idx;
                        break;
                    }
                    idx++;
                }
            }

            return;
        }
     

        /// <summary>
        /// The held box index is read as a VERTEX value, so the order of EditRectangles must match
        /// that enum. FIRST moves StartPoint, SECOND moves EndPoint, THIRD moves the corner made of
        /// EndPoint's X and StartPoint's Y, and FOURTH the corner made of StartPoint's X and
        /// EndPoint's Y.
        /// </summary>
        private void ResizeCrop(Point location)
        {
            if (selectedVertex == -1)
                return;
            // Stored points are absolute, not the scaled display coordinates that Draw uses.
            Point ptToAdd = this.GetAbsolutePoint(location);
            switch ((VERTEX)selectedVertex)
            {
                case VERTEX.FIRST:
                    this.StartPoint = ptToAdd;
                    break;
                case VERTEX.SECOND:
                    this.EndPoint = ptToAdd;
                    break;
                case VERTEX.THIRD:
                    this.StartPoint = new Point(this.StartPoint.X, ptToAdd.Y);
                    this.EndPoint = new Point(ptToAdd.X, this.EndPoint.Y);
                    break;
                case VERTEX.FOURTH:
                    this.StartPoint = new Point(ptToAdd.X, this.StartPoint.Y);
                    this.EndPoint = new Point(this.EndPoint.X, ptToAdd.Y);
                    break;

            }
        }

        // After cropping, the selection rectangle returns to its initial state for the new image.
        private void CropFromCurrentImage()
        {
            // Fit runs first so the picture box size used for scaling below matches the current
            // image.
            this.m_ImageControl.Fit();
            DragWindowInfo dragWinInfo = DocumentUtilities.GetDragWindowSize(this.EndPoint, this.StartPoint);
            // A zero-width or zero-height selection leaves the image untouched.
            if (dragWinInfo.WindowSize.Width == 0 || dragWinInfo.WindowSize.Height == 0)
                return;
            Rectangle dest = new Rectangle(0, 0, dragWinInfo.WindowSize.Width, dragWinInfo.WindowSize.Height);
       

            // Source rectangle in picture box pixels, shifted one pixel right and down and grown
            // by one pixel from the drag window.
            Rectangle src = new Rectangle(dragWinInfo.TopLeft.X +1, dragWinInfo.TopLeft.Y+1,
                dragWinInfo.WindowSize.Width + 1, dragWinInfo.WindowSize.Height + 1);
            int actualWidthInPixels = this.m_PictureBox.Image.Width;
            int actualHeightInPixels = this.m_PictureBox.Image.Height;
            int ApparentWidthInPixels = this.m_PictureBox.Width;
            int ApparentHeightInPixels = this.m_PictureBox.Height;
            // Maps picture box pixels to image pixels, since a / (b / x) equals x * a / b. E.g. a
            // 1000 by 800 image in a 500 by 400 box with the drag window at (49,39), size 200 by
            // 100, gives src (50,40,201,101) and newSrc (100,80,402,202). A src.X of 0 makes the
            // inner division infinite and so gives a left of 0.
            double AWidth = (double)actualWidthInPixels / ((double)ApparentWidthInPixels / (double)src.X);
            double AHeight = (double)actualHeightInPixels / ((double)ApparentHeightInPixels / (double)src.Y);
            int left = Convert.ToInt32(AWidth);
            int top = Convert.ToInt32(AHeight);

            double AWidth1 = (double)actualWidthInPixels / ((double)ApparentWidthInPixels / (double)src.Width);
            double AHeight1 = (double)actualHeightInPixels / ((double)ApparentHeightInPixels / (double)src.Height);
            int width = Convert.ToInt32(AWidth1);
            int height = Convert.ToInt32(AHeight1);

            Rectangle newSrc = new Rectangle(left, top, width, height);

            // The new bitmap has the drag window's display size, so the kept area is resampled to
            // how large it looked on screen, e.g. 402 by 202 image pixels become 200 by 100.
            Bitmap img1 = new Bitmap(dragWinInfo.WindowSize.Width, dragWinInfo.WindowSize.Height);

            using (Graphics gr = Graphics.FromImage(img1))
            {
                gr.DrawImage(this.m_PictureBox.Image, dest, newSrc, GraphicsUnit.Pixel);
            }

            try
            {
                // Exceptions from here on are swallowed, so a failed refit leaves the new image in
                // place without resetting the rectangle.
                this.m_PictureBox.Image = img1;
               
                this.m_ImageControl.Fit();
                this.m_ImageControl.ReArrangePoints();
                this.InitialCropValue();
            }
            catch
            {
            }
        }
        #endregion

    }
}
