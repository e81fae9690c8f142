using System.Collections;

namespace DRARINIX.DisplayComponent
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    using DRARINIX.OpenGL;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinEditors;
    using DRARINIX.EnSuiteUIUtility;
    using UnifiedInterop;
    using DRARINIX.DisplayUtility;

    public partial class OpenGlDisplayControl : DisplayControlBase, IDisplayControlBase, ICADDisplayControlBase
    {
        System.Collections.ArrayList IDisplayControlBase.SharedControls
        {
            get { return SharedControls; }
        }
        public delegate void CameraToolBarClickEventHandler(ToolBase tool);
        private delegate void ResetToolbarEventHandler();
    }
    public partial class SharedDisplayControl : OpenGlDisplayControl, ISharedDisplayControl
    {
        private OpenGlDisplayControl parentDisplay;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Initializes a new instance of the <see cref="SharedDisplayControl"/> class.
        /// </summary>
        public SharedDisplayControl(IDisplayControlBase parentDisplay)
        {
            InitializeComponent();
            InitializeUI(parentDisplay);
            ShowCameraToolbar = false;
        }
        private void InitializeUI(IDisplayControlBase parentDisplayBase)
        {
            parentDisplay = parentDisplayBase as OpenGlDisplayControl;
            int parentRC = parentDisplay.CurrentRenderingContext.RC;

            OpenGlList = parentDisplay.OpenGlList;
            bool status = CurrentRenderingContext.ShareBaseRC(parentRC);

            if (status == false)
            {
                return;
            }

            ViewDirection = parentDisplay.ViewDirection;
            CurrentViewPortData = parentDisplay.CurrentViewPortData;

            double[] curMat = new double[16];
            parentDisplay.MakeRenderingContextCurrent();
            gl.MatrixMode(gl.GL_MODELVIEW);
            gl.GetDoublev(gl.GL_MODELVIEW_MATRIX, curMat);
            if (IsTranslationEmbedded(curMat))
            {
                Fit();
            }

            MakeRenderingContextCurrent();
            gl.LoadIdentity();
            gl.MultMatrixd(curMat);
        }
        private bool IsTranslationEmbedded(double[] m)
        {
            if ((m[3] != 0) || (m[7] != 0) || (m[11] != 0) || (m[12] != 0) || (m[13] != 0) || (m[14] != 0))
            {
                return true;
            }
            return false;
        }
        public override Box3D BoundingBox
        {
            get
            {
                return parentDisplay.BoundingBox;
            }
        }
        public void UpdateSharedControls(IDisplayControlBase parent)
        {
            OpenGlDisplayControl parentCntrl = parent as OpenGlDisplayControl;
            if (parentCntrl == null)
            {
                return;
            }
            DisplayType = parentCntrl.DisplayType;
            CurrentViewPortData = parentCntrl.CurrentViewPortData;
            MakeRenderingContextCurrent();
            RefreshDisplay();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            parentDisplay = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SharedDisplayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "SharedDisplayControl";
            this.Size = new System.Drawing.Size(148, 148);
            this.ResumeLayout(false);

        }

        #endregion
    }
    public partial class Magnifier : SharedDisplayControl, ISharedDisplayControl
    {
        private Pen redPen = new Pen(Color.Red);
        private Pen blackPen = new Pen(Color.Black);
        private Brush tranparentBrush = new SolidBrush(Color.FromArgb(150, 255, 255, 255));
        private Point lastMousePosOfDragging = new Point(0, 0);
        private Rectangle highlightingRect = new Rectangle(0, 0, 0, 0);
        private Point lastMousePosOfMoving = new Point(0, 0);

        private int m_lineExt;
        private Cursor handCursor;
        private bool isDragging;
        private bool isMoving;
        private Rectangle hotSpotRectangle;
        private double[] m_actualProjMatrix = new double[16];
        private double[] m_actualViewPortCentre = new double[3];
        private double m_aspectRatio;
        private OpenGlDisplayControl m_parentControl;
        private Size m_MaximumSize;
        private Size m_MinimumSize;
        private Rectangle m_boundedRectangle;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Magnifier(IDisplayControlBase parent)
            : base(parent)
        {
            m_parentControl = parent as OpenGlDisplayControl;
            BACKGROUND_COLOR_TOP = m_parentControl.BACKGROUND_COLOR_TOP;
            BACKGROUND_COLOR_BOTTOM = m_parentControl.BACKGROUND_COLOR_BOTTOM;
            InitializeComponent();
            InitializeUI();
        }

        private Size RectMaximumSize
        {
            get { return m_MaximumSize; }
            set { m_MaximumSize = value; }
        }
        private Size RectMinimumSize
        {
            get { return m_MinimumSize; }
            set { m_MinimumSize = value; }
        }
        public void SetMagnifierSize(int newWidth, int newHeight)
        {
            double given_MajorDim = newWidth;
            double given_MinorDim = newHeight;
            double conv_MajorDim = System.Math.Min(given_MajorDim, given_MinorDim);
            double conv_MinorDim = Math.Max(given_MajorDim, given_MinorDim);
            AspectRatio = conv_MajorDim / conv_MinorDim;
            double new_MinorDim = conv_MinorDim * 0.25;
            double new_MajorDim = AspectRatio * new_MinorDim;

            if (conv_MinorDim == given_MajorDim)
            {
                Width = Convert.ToInt32(new_MinorDim);
                Height = Convert.ToInt32(new_MajorDim);
                m_MinimumSize.Width = Width / 10;
                m_MinimumSize.Height = Convert.ToInt32(AspectRatio * m_MinimumSize.Width);
            }
            else
            {
                Width = Convert.ToInt32(new_MajorDim);
                Height = Convert.ToInt32(new_MinorDim);
                m_MinimumSize.Height = Height / 10;
                m_MinimumSize.Width = Convert.ToInt32(AspectRatio * m_MinimumSize.Height);
            }

            m_MaximumSize.Width = Width;
            m_MaximumSize.Height = Height;

            int newX = (Width - m_MaximumSize.Width) / 2;
            int newY = (Height - m_MaximumSize.Height) / 2;
            m_boundedRectangle = new Rectangle(newX, newY, m_MaximumSize.Width, m_MaximumSize.Height);

            SetDefaultState();
        }

        private void InitializeUI()
        {
            BorderStyle = BorderStyle.None;

            String curFile = Application.StartupPath + @"\Cursors\Hand.cur";
            if (System.IO.File.Exists(curFile) == true)
            {
                handCursor = new Cursor(curFile);
            }
            SetMagnifierSize(m_parentControl.Width, m_parentControl.Height);
        }
        private void SetDefaultState()
        {
            Fit();

            RefreshDisplay();

            SetInitialRectangleSize();
            Refresh();

            MakeRenderingContextCurrent();
            gl.GetDoublev(gl.GL_PROJECTION_MATRIX, m_actualProjMatrix);

            m_actualViewPortCentre[0] = CurrentViewPortData.centX;
            m_actualViewPortCentre[1] = CurrentViewPortData.centY;
            m_actualViewPortCentre[2] = CurrentViewPortData.centZ;
        }
        private void SetInitialRectangleSize()
        {
            if (Width > Height)
            {
                highlightingRect.Width = Width / 5;
                highlightingRect.Height = Convert.ToInt32(AspectRatio * highlightingRect.Width);
            }
            else
            {
                highlightingRect.Height = Height / 5;
                highlightingRect.Width = Convert.ToInt32(AspectRatio * highlightingRect.Height);
            }
            int x = Width / 2 - highlightingRect.Width / 2;
            int y = Height / 2 - highlightingRect.Height / 2;
            highlightingRect.Location = new Point(x, y);
            SetHotSpotRectangle();

            ZoomParentControl();
        }
        private double AspectRatio
        {
            get
            {
                return m_aspectRatio;
            }
            set
            {
                m_aspectRatio = value;
            }
        }
        private void DisplayControlPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(tranparentBrush, highlightingRect);
            m_lineExt = Convert.ToInt32(highlightingRect.Width * 0.10);

            e.Graphics.DrawLine(blackPen, highlightingRect.X,
                                          highlightingRect.Y,
                                          highlightingRect.X + m_lineExt,
                                          highlightingRect.Y);
            e.Graphics.DrawLine(blackPen, highlightingRect.X,
                                          highlightingRect.Y,
                                          highlightingRect.X,
                                          highlightingRect.Y + m_lineExt);

            e.Graphics.DrawLine(blackPen, highlightingRect.X,
                                          highlightingRect.Y + highlightingRect.Height - 1,
                                          highlightingRect.X + m_lineExt,
                                          highlightingRect.Y + highlightingRect.Height - 1);
            e.Graphics.DrawLine(blackPen, highlightingRect.X,
                                          highlightingRect.Y + highlightingRect.Height - 1,
                                          highlightingRect.X,
                                          highlightingRect.Y + highlightingRect.Height - m_lineExt - 1);

            e.Graphics.DrawLine(blackPen, highlightingRect.X + highlightingRect.Width - 1,
                                          highlightingRect.Y,
                                          highlightingRect.X + highlightingRect.Width - m_lineExt - 1,
                                          highlightingRect.Y);
            e.Graphics.DrawLine(blackPen, highlightingRect.X + highlightingRect.Width - 1,
                                          highlightingRect.Y,
                                          highlightingRect.X + highlightingRect.Width - 1,
                                          highlightingRect.Y + m_lineExt);

            e.Graphics.DrawLine(redPen, highlightingRect.X + highlightingRect.Width - 1,
                                        highlightingRect.Y + highlightingRect.Height - 1,
                                        highlightingRect.X + highlightingRect.Width - m_lineExt - 1,
                                        highlightingRect.Y + highlightingRect.Height - 1);
            e.Graphics.DrawLine(redPen, highlightingRect.X + highlightingRect.Width - 1,
                                        highlightingRect.Y + highlightingRect.Height - 1,
                                        highlightingRect.X + highlightingRect.Width - 1,
                                        highlightingRect.Y + highlightingRect.Height - m_lineExt - 1);

            m_lineExt = Convert.ToInt32(m_lineExt * 0.5);
            e.Graphics.DrawLine(blackPen, highlightingRect.X + highlightingRect.Width / 2,
                                          highlightingRect.Y + highlightingRect.Height / 2 - m_lineExt,
                                          highlightingRect.X + highlightingRect.Width / 2,
                                          highlightingRect.Y + highlightingRect.Height / 2 + m_lineExt);
            e.Graphics.DrawLine(blackPen, highlightingRect.X + highlightingRect.Width / 2 - m_lineExt,
                                          highlightingRect.Y + highlightingRect.Height / 2,
                                          highlightingRect.X + highlightingRect.Width / 2 + m_lineExt,
                                          highlightingRect.Y + highlightingRect.Height / 2);

            e.Graphics.DrawLine(redPen, highlightingRect.X + highlightingRect.Width - 1 - m_lineExt,
                                        highlightingRect.Y + highlightingRect.Height - 1,
                                        highlightingRect.X + highlightingRect.Width - 1,
                                        highlightingRect.Y + highlightingRect.Height - 1 - m_lineExt);
            e.Graphics.DrawLine(redPen, highlightingRect.X + highlightingRect.Width - 1 - m_lineExt * 2,
                                        highlightingRect.Y + highlightingRect.Height - 1,
                                        highlightingRect.X + highlightingRect.Width - 1,
                                        highlightingRect.Y + highlightingRect.Height - 1 - m_lineExt * 2);
        }
        private void DisplayControlMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if ((isMoving.Equals(true)) || (isDragging.Equals(true)))
            {
                isMoving = false;
                isDragging = false;
                SetHotSpotRectangle();
            }
        }
        private void DisplayControlMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (hotSpotRectangle.Contains(e.X, e.Y))
            {
                isMoving = true;
                lastMousePosOfMoving = new Point(e.X, e.Y);
                return;
            }

            if (highlightingRect.Contains(e.X, e.Y))
            {
                isDragging = true;
                lastMousePosOfDragging = new Point(e.X, e.Y);
            }
        }
        private void DisplayControlMouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                if ((lastMousePosOfDragging.X != e.X) || (lastMousePosOfDragging.Y != e.Y))
                {
                    int xMovingTheta = e.X - lastMousePosOfDragging.X;
                    int yMovingTheta = e.Y - lastMousePosOfDragging.Y;

                    lastMousePosOfDragging = new Point(e.X, e.Y);

                    int X = highlightingRect.X + xMovingTheta;
                    int Y = highlightingRect.Y + yMovingTheta;

                    SetHighlightingRectangleLocation(X, Y, highlightingRect.Width, highlightingRect.Height);
                    ZoomParentControl();
                    SetHotSpotRectangle();
                    Refresh();
                }
            }

            if (isMoving)
            {
                if ((lastMousePosOfMoving.X != e.X) || (lastMousePosOfMoving.Y != e.Y))
                {
                    int xMovingTheta = e.X - lastMousePosOfMoving.X;
                    int yMovingTheta = e.Y - lastMousePosOfMoving.Y;

                    lastMousePosOfMoving = new Point(e.X, e.Y);

                    int width = highlightingRect.Width + xMovingTheta;
                    int height = highlightingRect.Height + yMovingTheta;

                    SetHighlightingRectangleSize(width, height);
                    ZoomParentControl();
                    SetHotSpotRectangle();
                    Refresh();
                }
            }

            if (hotSpotRectangle.Contains(e.X, e.Y))
            {
                this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                return;
            }
            else if (isDragging || highlightingRect.Contains(e.X, e.Y))
            {
                this.Cursor = handCursor;
                return;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void ZoomParentControl()
        {
            if (m_parentControl == null)
            {
                return;
            }

            Point startPt = new Point(highlightingRect.X, highlightingRect.Y);
            Point endPt = new Point(startPt.X + highlightingRect.Width,
                                    startPt.Y + highlightingRect.Height);
            int[] vp = new int[4];
            MakeRenderingContextCurrent();
            gl.GetIntegerv(gl.GL_VIEWPORT, vp);
            if ((startPt.X != endPt.X) && (startPt.Y != endPt.Y))
            {
                double dx = vp[2] - (startPt.X + endPt.X);
                double dy = (vp[3] - (startPt.Y + endPt.Y));

                ViewPortData viewportData = CurrentViewPortData;
                double xmove = dx / vp[2] * viewportData.clipX;
                double ymove = -dy / vp[3] * viewportData.clipY;

                double[] cm = new double[16];
                gl.GetDoublev(gl.GL_MODELVIEW_MATRIX, cm);

                viewportData.centX = viewportData.centX - ((cm[0] * xmove) + (cm[1] * ymove));
                viewportData.centY = viewportData.centY - ((cm[4] * xmove) + (cm[5] * ymove));
                viewportData.centZ = viewportData.centZ - ((cm[8] * xmove) + (cm[9] * ymove));


                double xscale = Math.Abs(startPt.X - endPt.X) / (double)vp[2];
                double yscale = Math.Abs(startPt.Y - endPt.Y) / (double)vp[3];
                double scale = xscale > yscale ? xscale : yscale;
                if (scale != 0)
                {
                    viewportData.scale = viewportData.scale * scale;
                }

                m_parentControl.CurrentViewPortData = viewportData;
                m_parentControl.NEED_DRAW_DISPLAY_NODES = true;
                m_parentControl.Refresh();
            }
        }
        private void ZoomModel(Rectangle rect)
        {
            Point startPt = new Point(rect.X, rect.Y);
            Point endPt = new Point(rect.X + rect.Width, rect.Y + rect.Height);

            int xLen = rect.Width;
            int yLen = rect.Height;

            if (xLen > RectMaximumSize.Width)
            {
                xLen = highlightingRect.Width;
            }
            if (yLen > RectMaximumSize.Height)
            {
                yLen = highlightingRect.Height;
            }

            if (xLen < RectMinimumSize.Width)
            {
                xLen = RectMinimumSize.Width;
            }
            if (yLen < RectMinimumSize.Height)
            {
                yLen = RectMinimumSize.Height;
            }

            double xscale = Math.Abs(startPt.X - endPt.X) / (double)xLen;
            double yscale = Math.Abs(startPt.Y - endPt.Y) / (double)yLen;
            double scale = xscale > yscale ? xscale : yscale;

            ViewPortData viewportData = CurrentViewPortData;
            if (scale != 0)
            {
                viewportData.scale = scale;
            }

            UpdateCurrentViewPort(viewportData);
        }
        private void PanModel(int xLoc, int yLoc)
        {
            MakeRenderingContextCurrent();

            Point panPos = new Point(xLoc, yLoc);
            ViewPortData viewportData = CurrentViewPortData;
            int xL = Width;
            int yL = Height;
            double xMovingTheta = (-(((double)panPos.X) / xL) * 2.0 * viewportData.clipX);
            double yMovingTheta = ((double)panPos.Y / yL) * 2.0 * viewportData.clipY;

            double[] cm = new double[16];
            gl.GetDoublev(gl.GL_MODELVIEW_MATRIX, cm);

            viewportData.centX = viewportData.centX - (float)((cm[0] * xMovingTheta) + (cm[1] * yMovingTheta));
            viewportData.centY = viewportData.centY - (float)((cm[4] * xMovingTheta) + (cm[5] * yMovingTheta));
            viewportData.centZ = viewportData.centZ - (float)((cm[8] * xMovingTheta) + (cm[9] * yMovingTheta));

            UpdateCurrentViewPort(viewportData);
        }
        private void UpdateCurrentViewPort(ViewPortData viewPort)
        {
            this.CurrentViewPortData = viewPort;
            MakeRenderingContextCurrent();

            NEED_DRAW_DISPLAY_NODES = true;

            RefreshDisplay();
        }
        private void SetHotSpotRectangle()
        {
            int hotSpotSize = Convert.ToInt32(highlightingRect.Width * 0.1 * 0.5);
            int X = highlightingRect.X + highlightingRect.Width - hotSpotSize;
            int Y = highlightingRect.Y + highlightingRect.Height - hotSpotSize;
            int width = 2 * hotSpotSize;
            int height = 2 * hotSpotSize;
            hotSpotRectangle = new Rectangle(X, Y, width, height);
        }
        private void SetHighlightingRectangle()
        {
            Rectangle rect = GetClippedRectangle(m_actualProjMatrix);

            bool needToZoom = NeedToZoomModel(rect);
            if (needToZoom == true)
            {
                ZoomModel(rect);

                MakeRenderingContextCurrent();
                double[] curProjMat = new double[16];
                gl.GetDoublev(gl.GL_PROJECTION_MATRIX, curProjMat);
                Rectangle cur_Rect = GetClippedRectangle(curProjMat);
                int xLoc = cur_Rect.X;
                int yLoc = cur_Rect.Y;
                GetRectanglePosWrtCameraPos(ref xLoc, ref yLoc);
                rect.X = xLoc;
                rect.Y = yLoc;
                rect.Width = cur_Rect.Width;
                rect.Height = cur_Rect.Height;

                if (IsRectangleWithinRange(ref rect) == true)
                {
                    SetHighlightingRectangleLocation(rect.X, rect.Y, rect.Width, rect.Height);
                    SetHighlightingRectangleSize(rect.Width, rect.Height);
                    SetHotSpotRectangle();
                    return;
                }

                int xInc = rect.X - highlightingRect.X;
                int yInc = rect.Y - highlightingRect.Y;
                PanModel(xInc, yInc);
            }
        }
        private bool NeedToZoomModel(Rectangle rect)
        {
            bool needToZoom = true;
            if (IsValidRectSize(rect.Width, rect.Height) == false)
            {
                return needToZoom;
            }

            ViewPortData viewportData = CurrentViewPortData;
            viewportData.scale = 1.0;
            UpdateCurrentViewPort(viewportData);

            double[] curViewPortCentre = new double[3];
            curViewPortCentre[0] = m_parentControl.CurrentViewPortData.centX;
            curViewPortCentre[1] = m_parentControl.CurrentViewPortData.centY;
            curViewPortCentre[2] = m_parentControl.CurrentViewPortData.centZ;
            if ((curViewPortCentre[0] == m_actualViewPortCentre[0]) &&
                (curViewPortCentre[1] == m_actualViewPortCentre[1]) &&
                (curViewPortCentre[2] == m_actualViewPortCentre[2]))
            {
                Fit();
            }

            int xLoc = rect.X;
            int yLoc = rect.Y;
            GetRectanglePosWrtCameraPos(ref xLoc, ref yLoc);
            rect.X = xLoc;
            rect.Y = yLoc;

            if (IsRectangleWithinRange(ref rect) == true)
            {
                needToZoom = false;
                SetHighlightingRectangleLocation(rect.X, rect.Y, rect.Width, rect.Height);
                SetHighlightingRectangleSize(rect.Width, rect.Height);
                SetHotSpotRectangle();
            }
            return needToZoom;
        }
        private bool IsRectangleWithinRange(ref Rectangle rect)
        {
            bool isWithinRange = false;
            if (m_boundedRectangle.Contains(rect))
            {
                isWithinRange = true;
            }
            return isWithinRange;
        }
        private bool IsValidRectSize(int rectWidth, int rectHeight)
        {
            bool isValid = false;
            if ((rectWidth <= RectMaximumSize.Width) &&
                (rectWidth >= RectMinimumSize.Width) &&
                (rectHeight <= RectMaximumSize.Height) &&
                (rectHeight >= RectMinimumSize.Height))
            {
                isValid = true;
            }
            return isValid;
        }
        private Rectangle GetClippedRectangle(double[] projMatrix)
        {
            Rectangle rectangle = new Rectangle(0, 0, Width, Height);

            double[] actualProjMatrix = new double[16];
            m_parentControl.MakeRenderingContextCurrent();
            m_parentControl.Refresh();
            gl.GetDoublev(gl.GL_PROJECTION_MATRIX, actualProjMatrix);

            double widthRatio = projMatrix[0] / actualProjMatrix[0];
            double heightRatio = projMatrix[5] / actualProjMatrix[5];

            rectangle.Width = Convert.ToInt32(widthRatio * Width);
            rectangle.Height = Convert.ToInt32(heightRatio * Height);
            if (rectangle.Width == 0)
            {
                rectangle.Width = 1;
            }
            if (rectangle.Height == 0)
            {
                rectangle.Height = 1;
            }

            rectangle.X = Width / 2 - rectangle.Width / 2;
            rectangle.Y = Height / 2 - rectangle.Height / 2;

            if ((Math.Abs(Width - rectangle.Width)) == 1)
            {
                rectangle.X = 0;
                rectangle.Width = Width;
            }
            if ((Math.Abs(Height - rectangle.Height)) == 1)
            {
                rectangle.Y = 0;
                rectangle.Height = Height;
            }
            return rectangle;
        }
        private void GetRectanglePosWrtCameraPos(ref int xLoc, ref int yLoc)
        {
            double[] curCamPos = new double[3];
            double[] curCamPosInScreenCord = new double[3];
            double[] actualCamPosInScreenCord = new double[3];

            MakeRenderingContextCurrent();
            curCamPos[0] = CurrentViewPortData.centX;
            curCamPos[1] = CurrentViewPortData.centY;
            curCamPos[2] = CurrentViewPortData.centZ;
            GlUtility.ConvertGlPntToScreenPnt(curCamPos, actualCamPosInScreenCord);

            curCamPos[0] = m_parentControl.CurrentViewPortData.centX;
            curCamPos[1] = m_parentControl.CurrentViewPortData.centY;
            curCamPos[2] = m_parentControl.CurrentViewPortData.centZ;
            GlUtility.ConvertGlPntToScreenPnt(curCamPos, curCamPosInScreenCord);

            double xInc = curCamPosInScreenCord[0] - actualCamPosInScreenCord[0];
            double yInc = -(curCamPosInScreenCord[1] - actualCamPosInScreenCord[1]);
            if ((curCamPos[0] == m_actualViewPortCentre[0]) &&
                (curCamPos[1] == m_actualViewPortCentre[1]) &&
                (curCamPos[2] == m_actualViewPortCentre[2]))
            {
                xInc = 0.0;
                yInc = 0.0;
            }
            xLoc += Convert.ToInt32(xInc);
            yLoc += Convert.ToInt32(yInc);
        }
        private void SetHighlightingRectangleSize(int rectWidth, int rectHeight)
        {
            int width = rectWidth;
            int height = rectHeight;

            if (Width > Height)
            {
                width = rectWidth;
                height = Convert.ToInt32(AspectRatio * width);
            }
            else
            {
                height = rectHeight;
                width = Convert.ToInt32(AspectRatio * height);
            }
            if (width < RectMinimumSize.Width)
            {
                width = RectMinimumSize.Width;
            }
            if (height < RectMinimumSize.Height)
            {
                height = RectMinimumSize.Height;
            }
            if (width > RectMaximumSize.Width)
            {
                width = RectMaximumSize.Width;
            }
            if (height > RectMaximumSize.Height)
            {
                height = RectMaximumSize.Height;
            }

            bool needToUpdate = true;
            int x = highlightingRect.Location.X;
            int y = highlightingRect.Location.Y;
            if ((x + width) > Width)
            {
                needToUpdate = false;
            }
            if ((y + height) > Height)
            {
                needToUpdate = false;
            }

            if (needToUpdate)
            {
                highlightingRect.Width = width;
                highlightingRect.Height = height;

                SetHotSpotRectangle();
            }
        }
        private void SetHighlightingRectangleLocation(int xLoc, int yLoc, int rectWidth, int rectHeight)
        {
            bool isLocationValid = false;

            if ((xLoc >= 0) && (xLoc <= (Width - rectWidth)))
            {
                highlightingRect.X = xLoc;
            }
            else
            {
                isLocationValid = true;
            }

            if ((yLoc >= 0) && (yLoc <= (Height - rectHeight)))
            {
                highlightingRect.Y = yLoc;
            }
            else
            {
                isLocationValid = true;
            }

            if (isLocationValid)
            {
                if (xLoc >= (Width - rectWidth))
                {
                    xLoc = xLoc + rectWidth - Width;
                }
                else if (xLoc > 0)
                {
                    xLoc = 0;
                }

                if (yLoc >= (Height - rectHeight))
                {
                    yLoc = yLoc + rectHeight - Height;
                }
                else if (yLoc > 0)
                {
                    yLoc = 0;
                }
                PanModel(xLoc, yLoc);
            }

            SetHotSpotRectangle();
        }
        

        #region ISharedDisplayControl Members
        public new void UpdateSharedControls(IDisplayControlBase parent)
        {
            OpenGlDisplayControl parentCntrl = parent as OpenGlDisplayControl;
            if (parentCntrl != null)
            {
                DisplayType = parentCntrl.DisplayType;
            }
            SetHighlightingRectangle();
            Refresh();
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            m_parentControl.MakeRenderingContextCurrent();
            m_parentControl.SharedControls.Clear();
            CurrentRenderingContext.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Geometric_Magnifier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "Geometric_Magnifier";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayControlMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DisplayControlMouseMove);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DisplayControlPaint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisplayControlMouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }

    internal class DRARINIXPair
    {
        private DRARINIXPair()
        {
        }
        public static bool Contains(System.Collections.Generic.List<System.Web.UI.Pair> list, System.Web.UI.Pair pairObj)
        {
            if (list.Count < 1)
            {
                return false;
            }
            if (pairObj != null)
            {
                DRARINIX.MelveTor.DRARINIXTreeNode pairObj_Node = pairObj.Second as DRARINIX.MelveTor.DRARINIXTreeNode;
                NODETYPE nodeType1 = pairObj_Node.GetNodeType();
                for (Int32 i = 0; i < list.Count; i++)
                {
                    System.Web.UI.Pair cur_PairObj = list[i];
                    DRARINIX.MelveTor.DRARINIXTreeNode cur_PairNode = cur_PairObj.Second as DRARINIX.MelveTor.DRARINIXTreeNode;
                    NODETYPE nodeType2 = cur_PairNode.GetNodeType();

                    if (nodeType1 == nodeType2)
                    {
                        switch (nodeType1)
                        {
                            case NODETYPE.NT_SHAPE_MODEL_NODE:
                            case NODETYPE.D_SHAPE_NODE:
                            case NODETYPE.D_SEISMIC_SHOT_NODE:
                            case NODETYPE.D_SEISMIC_REC_NODE:
                            case NODETYPE.D_SEISMIC_TRACE_NODE:
                                if (pairObj_Node.Key == cur_PairNode.Key)
                                {
                                    Int32 cur_PairNodeInstance = (Int32)cur_PairObj.First;
                                    Int32 pairObjInstance = (Int32)pairObj.First;
                                    if (cur_PairNodeInstance == pairObjInstance)
                                    {
                                        return true;
                                    }
                                }
                                break;

                            case NODETYPE.NT_CURVILINEAR_FEATURE_OBJECT_NODE:
                            case NODETYPE.NT_BLOCK:
                            case NODETYPE.NT_SURFACE_GROUP_TYPE:
                            case NODETYPE.NT_SURFACE_TYPE:
                            case NODETYPE.NT_DIRECTIONAL_SURFACE_TYPE:
                            case NODETYPE.NT_DIRECTION_GROUP_TYPE:

                                if (pairObj_Node.Key == cur_PairNode.Key)
                                {
                                    return true;
                                }
                                break;
                        }
                    }
                }
            }
            return false;
        }
    }
}
