/*
 * Implements the interactive view operations of the OpenGL display control: pan, rotate, spin,
 * area zoom, drag zoom, zoom at the cursor and wheel zoom, plus setting the view from a face
 * normal. Pan and zoom change the view centre and scale in m_ViewportData. Rotate, Spin and
 * SetView rebuild the GL_MODELVIEW matrix directly and then copy it into every
 * SharedDisplayControl through UpdateSharedControlsMatrix. Each operation ends in RefreshDisplay,
 * which draws the scene and asks each shared control to update. While the middle button is held,
 * the mouse handlers swap MouseEventInterface for a pan, rotate or spin object and restore it on
 * release; the toolbar handlers dispatch by tool key and manage the saved-view dialog and popups.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;

namespace DRARINIX.DisplayComponent
{
    using VisualBasic = Microsoft.VisualBasic;


	public partial class OpenGlDisplayControl : DisplayControlBase, IDisplayControlBase, ICADDisplayControlBase
    {
        #region functions

        /// <summary>
        /// updates the rotation matrix to have the normal to the current view direction  parallel to either X,Y,Z,-X,-Y,-Z 
        /// </summary>
        /// <param name="bIsHorzRot">did view direction align TO Horizontal or Vertical </param>
        /// <param name="nrmlRotMatrix">Rotation Matrix</param>
        private void DoNormalDirAlignment(ref Boolean bIsHorzRot, ref double[,] nrmlRotMatrix)
        {

            // The current view normal is the cross product of the horizontal and vertical
            // direction vectors taken from m_ViewHorzDir and m_ViewVertDir, so swapping the
            // operands would flip it. DoHorzVertDirAlignment recomputes the same normal, so the
            // two methods agree on it.
            EsUnitVector horzVect = GetDirVector(m_ViewHorzDir);
            EsUnitVector vertVect = GetDirVector(m_ViewVertDir);
            EsUnitVector lastNrmlDir = ((EsVector)horzVect * (EsVector)vertVect).GetUnitVector();

            FRONT_VIEW_DIRECTIONS eViewNrmlDir = 0;
            // If the normal cannot be named as one of the six directions, the method returns early
            // and leaves both nrmlRotMatrix and bIsHorzRot exactly as the caller passed them.
            if (GetDirName(lastNrmlDir, ref eViewNrmlDir) == false)
            {
                return;
            }
            // Starts nrmlRotMatrix as a 4x4 identity; CreateRotationAboutOrigin then replaces this
            // array with a new one.
            nrmlRotMatrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    nrmlRotMatrix[i,j] = (i == j) ? 1 : 0;

            double dAngle = 0;
            EsUnitVector rotAroundVect = null;

            // Each pair of opposite directions shares one axis, and the sign or size of the angle
            // tells the two apart. FRONT and BACK turn about Y and mark the alignment as vertical;
            // the other four turn about X and mark it horizontal.
            switch (eViewNrmlDir)
            {
                case FRONT_VIEW_DIRECTIONS.FRONT:
                case FRONT_VIEW_DIRECTIONS.BACK:
                    rotAroundVect = new EsUnitVector(0, 1, 0);
                    bIsHorzRot = false;
                    // Worked case: FRONT gives +PI/2 (90 degrees) about Y, and BACK gives -PI/2
                    // about the same axis.
                    dAngle = (Math.PI / 2) * ((eViewNrmlDir == FRONT_VIEW_DIRECTIONS.FRONT) ? 1 : -1);
                    break;
                case FRONT_VIEW_DIRECTIONS.LEFT:
                case FRONT_VIEW_DIRECTIONS.RIGHT:
                    rotAroundVect = new EsUnitVector(1, 0, 0);
                    bIsHorzRot = true;
                    dAngle = (Math.PI / 2) * ((eViewNrmlDir == FRONT_VIEW_DIRECTIONS.RIGHT) ? 1 : -1);
                    break;
                case FRONT_VIEW_DIRECTIONS.TOP:
                case FRONT_VIEW_DIRECTIONS.BOTTOM:
                    rotAroundVect = new EsUnitVector(1, 0, 0);
                    bIsHorzRot = true;
                    // TOP needs no turn (angle 0), while BOTTOM is a half turn (PI) about X.
                    dAngle = (eViewNrmlDir == FRONT_VIEW_DIRECTIONS.TOP) ? 0 : Math.PI;
                    break;
                default:
                    break;
            }

            if (nrmlRotMatrix != null)
            {
                // The result replaces the identity built above. bIsHorzRot, set in the switch,
                // tells DoHorzVertDirAlignment which screen axis to line up next.
                nrmlRotMatrix = MathUtility.CreateRotationAboutOrigin(rotAroundVect.coord, dAngle);
            }
        }

        /// <summary>
        /// updates the rotation matrix to have the up direction parallel to either X,Y,Z 
        /// </summary>
        /// <param name="bIsHorzRot">did view direction align TO Horizontal or Vertical </param>
        /// <param name="rotMatrix">gets the updated matrix</param>
        private void DoHorzVertDirAlignment(Boolean bIsHorzRot, ref double[,] rotMatrix)
        {
            // Builds a rotation about the current view normal that brings a fixed axis onto the
            // view's horizontal or vertical direction, using the flag set by DoNormalDirAlignment.
            EsUnitVector horzVect = GetDirVector(m_ViewHorzDir);
            EsUnitVector vertVect = GetDirVector(m_ViewVertDir);
            EsUnitVector lastNrmlDir = ((EsVector)horzVect * (EsVector)vertVect).GetUnitVector();

            double dAngle = 0;

            rotMatrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    rotMatrix[i, j] = (i == j) ? 1 : 0;

            EsUnitVector fromAxis = new EsUnitVector();
            EsUnitVector toAxis = null;

            // A horizontal alignment measures from the X axis (1,0,0) to the horizontal direction;
            // otherwise it measures from the Y axis (0,1,0) to the vertical direction.
            if (bIsHorzRot)
            {
                fromAxis.i = 1;
                toAxis = horzVect;
            }
            else
            {
                fromAxis.j = 1;
                toAxis = vertVect;
            }

            // The angle is measured about lastNrmlDir, so the rotation built next turns about that
            // same normal.
            MathUtility.EsAngleBetweenUnitVectors(fromAxis, toAxis, lastNrmlDir, ref dAngle, true);

            rotMatrix = MathUtility.CreateRotationAboutOrigin(lastNrmlDir.coord, dAngle);
        }


        #endregion

        /// <summary>
        /// this would make the rendering context to the current one
        /// </summary>
        public void MakeRenderingContextCurrent()
        {
            m_renderingContext.MakeCurrent();
        }

        /// <summary>
        /// Fits the display to see full model
        /// </summary>
        public void Fit()
        {
            FitWindow();
        }

        /// <summary>
        /// Refreshes the display.
        /// </summary>
        public void RefreshDisplay()
        {
            // Draws first and then lets the shared controls update from this control.
            // View-changing callers set NedDrawDisplyNode to true just before calling this method,
            // and it is cleared here after the draw.
            DrawScene();
            RefreshSharedControls();
            NedDrawDisplyNode = false;
        }

        /// <summary>
        /// This function handles the mouse down event
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="MouseButtons"></param>
        public void OnDisplayMouseDown(Point pt, MouseButtons mousebutton)
        {
            // Only the middle button with a handler already in place starts a temporary operation.
            // The current handler is kept in temp so OnDisplayMouseUp can put it back.
            if (mousebutton == MouseButtons.Middle && MouseEventInterface != null)
            {
                VisualBasic.Devices.Keyboard myKeyboard = new VisualBasic.Devices.Keyboard();
                temp = MouseEventInterface;
                // Shift alone selects Pan and Ctrl alone selects Rotate. No modifier, or both
                // modifiers together, fall through to Spin.
                if (!myKeyboard.CtrlKeyDown && myKeyboard.ShiftKeyDown)//Pan - shift button is pressed
                {
                    MouseEventInterface = m_OperationObjList[EnSuiteUIUtility.DRARINIXOperations.Pan] as IMouseEvents;
                }
                else if (!myKeyboard.ShiftKeyDown && myKeyboard.CtrlKeyDown)
                {
                    MouseEventInterface = m_OperationObjList[EnSuiteUIUtility.DRARINIXOperations.Rotate] as IMouseEvents;
                }
                else//Spin is defailt operation
                {
                    MouseEventInterface = m_OperationObjList[EnSuiteUIUtility.DRARINIXOperations.Spin] as IMouseEvents;
                }

                if (myKeyboard != null)
                {
                    myKeyboard = null;
                }
            }
        }

        /// <summary>
        /// This function handles the mouse move event
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="MouseButtons"></param>
        public void OnDisplayMouseMove(Point pt, MouseButtons mousebutton)
        {
        }

        /// <summary>
        /// This function handles the mouse up event
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="MouseButtons"></param>
        public void OnDisplayMouseUp(Point pt, MouseButtons mousebutton)
        {
            // A middle-button release restores the handler that was saved on middle-button down. A
            // later middle-button press overwrites temp, so each down is expected to be paired
            // with one up.
            if (mousebutton == MouseButtons.Middle)
            {
                MouseEventInterface = temp;
                temp = null;
            }
        }

        /// <summary>
        /// This function handles the mouse wheel
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="MouseButtons"></param>
        public void OnDisplayMouseWheel(Point pt, MouseButtons mousebutton)
        {
        }
        #region ICADDisplayControl Members

        /// <summary>
        /// This function does the pan operation
        /// </summary>
        /// <param name="startPt"></param>
        /// <param name="endPt"></param>
        public void Pan(Point startPt, Point endPt)
        {
            // lDelta is start minus end, so dragging right or down makes it negative. Its
            // components are scaled from pixels to view units, where the full viewport width spans
            // 2*clipX and the full height spans 2*clipY.
            Point lDelta = new Point(startPt.X - endPt.X, startPt.Y - endPt.Y);
            int[] viewport = new int[4];
            gl.GetIntegerv((int)GLenum.GL_VIEWPORT, viewport);

            // Worked example: an 800-pixel-wide viewport with clipX 10 and a 40-pixel drag to the
            // right gives lDelta.X = -40, so x = 40/800*2*10 = 1.0 view unit. Y uses the opposite
            // sign because window Y grows downward.
            double x = (double)(-lDelta.X) / viewport[2] * 2 * m_ViewportData.clipX;
            double y = (double)(lDelta.Y) / viewport[3] * 2 * m_ViewportData.clipY;
            double[] matrix = new double[16];
            gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, matrix);
            // OpenGL returns the matrix in column-major order, so indices 0/1, 4/5 and 8/9 hold
            // the transpose of the rotation part. This maps the screen-space offset back into
            // model axes before it is subtracted from the view centre.
            m_ViewportData.centX = m_ViewportData.centX - (float)(matrix[0] * x + matrix[1] * y);
            m_ViewportData.centY = m_ViewportData.centY - (float)(matrix[4] * x + matrix[5] * y);
            m_ViewportData.centZ = m_ViewportData.centZ - (float)(matrix[8] * x + matrix[9] * y);

            matrix = null;
            viewport = null;
            RefreshDisplay();
        }

        /// <summary>
        /// This function rotates the model corresponding to startpt and endpt. 
        /// </summary>
        /// <param name="startPt"></param>
        /// <param name="endPt"></param>
        public void Rotate(Point startPt, Point endPt)
        {
            // The Spin tool is disabled while a rotate is in progress.
            DRARINIX.EnSuiteUIUtility.ToolbarUtility.SetToolEnableState(cameraToolbarsManager, "Spin", false);

            double rotateAngleX, rotateAngleY;
            int deltaX = startPt.X - endPt.X;
            int deltaY = startPt.Y - endPt.Y;
            // Each pixel of drag gives 0.4 degrees. A 10-pixel drag to the left (deltaX = 10)
            // gives rotateAngleX = 4, and horizontal drag turns about the screen Y axis.
            rotateAngleX = -deltaX * -0.4;
            rotateAngleY = -deltaY * -0.4;


            double[] matrix = new double[16];
            gl.MatrixMode((int)GLenum.GL_MODELVIEW);
            // With no spin centre, the saved matrix is multiplied after the new rotations. The
            // rotations therefore apply in eye space, about screen axes, instead of in the model's
            // own axes.
            if (SpinCenterPoint == null)
            {
                gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, matrix);
                gl.LoadIdentity();
                gl.Rotated(rotateAngleX, 0, 1, 0);
                gl.Rotated(rotateAngleY, 1, 0, 0);
                gl.MultMatrixd(matrix);
            }
            else
            {
                // With a spin centre, the offset from the view centre to that point is translated
                // away so the rotation is built about the spin point. The angles are converted to
                // radians for the MathUtility and Matrix4X4 helpers.
                double centerX = m_ViewportData.centX - SpinCenterPoint.X;
                double centerY = m_ViewportData.centY - SpinCenterPoint.Y;
                double centerZ = m_ViewportData.centZ - SpinCenterPoint.Z;

                rotateAngleX = rotateAngleX * Math.PI / 180;
                rotateAngleY = rotateAngleY * Math.PI / 180;

                // The translation is applied before the matrix is read, so matrix4x4 already
                // includes the shift to the spin point.
                gl.Translated(-centerX, -centerY, -centerZ);
                gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, matrix);

                double[,] matrix4x4 = new double[4, 4];
                Matrix4X4.CreateTransformationMatrix(matrix, ref matrix4x4);
                double[] centroid = new double[3];
                double[] x = new double[3];
                double[] y = new double[3];
                GlUtility.GetCurrentTransformation(ref centroid, ref x, ref y);
                double[,] rotationAboutOriginX = MathUtility.CreateRotationAboutOrigin(x, -rotateAngleX);
                double[,] rotationAboutOriginY = MathUtility.CreateRotationAboutOrigin(centroid, -rotateAngleY);
                centroid = null; x = null; y = null;

                double[,] rotationAboutOrigin = new double[4, 4];
                // The two rotations are combined first and then placed before the current
                // transform. As with the no-centre case, this applies them on top of the existing
                // view.
                Matrix4X4.Product(rotationAboutOriginX, rotationAboutOriginY, ref rotationAboutOrigin);
                rotationAboutOriginX = null; rotationAboutOriginY = null;

                double[,] finalMatrix = new double[4, 4];
                Matrix4X4.Product(rotationAboutOrigin, matrix4x4, ref finalMatrix);
                rotationAboutOrigin = null; matrix4x4 = null;

                double[] finalMatrix1D = new double[16];
                Matrix4X4.GetTransformationMatrixValue(finalMatrix, ref finalMatrix1D);
                finalMatrix = null;

                // The whole modelview is replaced with the composed matrix.
                gl.LoadIdentity();
                gl.MultMatrixd(finalMatrix1D);

                // The opposite translation undoes the shift applied before the read, so only the
                // rotation about the spin point remains.
                gl.Translated(centerX, centerY, centerZ);
            }

            // After any modelview change, the screen axes transform is recomputed, the display is
            // redrawn, and the new matrix is copied to the shared controls. resetToolbar is
            // invoked last, if one is assigned.
            GlUtility.ComputeScreenXYZAxesTransform();
            NedDrawDisplyNode = true;
            RefreshDisplay();
            UpdateSharedControlsMatrix();
            matrix = null;
            if (resetToolbar != null)
            {
                resetToolbar();
            }
        }

        public void SelectSpinCenterFromTree(DRARINIXTreeNode pNode)
        {
            // With no spin-centre object there is nothing to forward the tree selection to, so the
            // call does nothing.
            if (m_SpinCenterObj == null)
            {
                return;
            }
            m_SpinCenterObj.OnItemSelectedFromTree(pNode);
        }
        /// <summary>
        /// Spin operation
        /// </summary>
        /// <param name="startPt"></param>
        /// <param name="endPt"></param>
        public void Spin(Point startPt, Point endPt)
        {

            // Spin only acts while the Spin tool is checked on the camera toolbar; otherwise the
            // drag is ignored.
            if (!ToolbarUtility.GetToolCheckedState(this.cameraToolbarsManager, "Spin"))
            {
                return;
            }

            // The default pivot is the middle of the bounding box, (min+max)/2 on each axis.
            Box3D box = BoundingBox;
            // Get the center of the Bounding Box
            double[] BoundingBoxMidPtInWindowCord = { (box.xmax + box.xmin) / 2,
                                                        (box.ymax + box.ymin) / 2 ,
                                                       (box.zmax + box.zmin) / 2} ;
            // modelCord refers to the same array as the bounding-box midpoint, so a set
            // SpinCenterPoint overwrites those values in place and becomes the pivot.
            double[] modelCord = BoundingBoxMidPtInWindowCord;
            if (SpinCenterPoint != null)
            {
                modelCord[0] = SpinCenterPoint.X;
                modelCord[1] = SpinCenterPoint.Y;
                modelCord[2] = SpinCenterPoint.Z;
            }


            //converting GL point to screen point
            // Get the center of the Bounding Box in screen co-ordinates
            double[] ptPos = new double[3];

            // this is done so that the center point is independent of the viewport
            // ie center of the Object is used for rotation
            gl.Translated(-m_ViewportData.centX, -m_ViewportData.centY, -m_ViewportData.centZ);
            // The projected point is in OpenGL window coordinates, where Y grows upward.
            int[] viewport = new int[4];
            gl.GetIntegerv((int)GLenum.GL_VIEWPORT, viewport);
            GlUtility.ConvertGlPntToScreenPnt(modelCord, ptPos);
            gl.Translated(m_ViewportData.centX, m_ViewportData.centY, m_ViewportData.centZ);
            // The Y value is flipped into mouse coordinates, where Y grows downward. For example,
            // with a 600-pixel-high viewport, GL y = 450 becomes 150.
            ptPos[1] = viewport[3] - ptPos[1];
            EsPoint mOrigin = new EsPoint(ptPos[0], ptPos[1], ptPos[2]);
            // Z is dropped so the pivot and both mouse points lie in the screen plane.
            mOrigin.Z = 0;


            // Convert the start and end point to Point objects
            EsPoint mStart = new EsPoint(startPt.X, startPt.Y, 0);
            EsPoint mEnd = new EsPoint(endPt.X, endPt.Y, 0);

            // Create vector from center of the bounding box to the start \end point
            EsUnitVector v1 = (mOrigin - mStart).GetUnitVector();
            EsUnitVector v2 = (mOrigin - mEnd).GetUnitVector();
            // Compute the normal to rotate about
            EsUnitVector n = ((EsVector)v1 * (EsVector)v2).GetUnitVector();

            double dAngle = 0;
            // v1 and v2 both lie in the z = 0 plane, so their unit cross product points along plus
            // or minus Z. The negated k component gives the sign of the spin, and clockwise and
            // anticlockwise drags turn opposite ways.
            double dRotDir = -1 * n.k;
            // This angle has no sign of its own; dRotDir supplies the direction.
            MathUtility.EsAngleBetweenUnitVectors(v1, v2, ref dAngle);
            // Translate OPENGL co-ordinate system origin to the center
            double translateX = m_ViewportData.centX - modelCord[0];
            // This offset moves the OpenGL origin from the view centre to the pivot, so the
            // rotation turns about the pivot.
            double translateY = m_ViewportData.centY - modelCord[1];
            double translateZ = m_ViewportData.centZ - modelCord[2];

            double[] tModelMatrix = new double[16];
            gl.MatrixMode((int)GLenum.GL_MODELVIEW);
            // The matrix is read after the translation, so tMtx includes the shift to the pivot.
            gl.Translated(-translateX, -translateY, -translateZ);
            gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, tModelMatrix);

            EsTransfMatrix tMtx = new EsTransfMatrix(tModelMatrix);
            tModelMatrix = null;

            double[] centroid = new double[3];
            double[] x = new double[3];
            double[] y = new double[3];
            GlUtility.GetCurrentTransformation(ref centroid, ref x, ref y); // Get the three axis
            // Create the rotation matrix about the model origin
            EsTransfMatrix tRotMatrix = EsTransfMatrix.CreateRotationAboutOrigin(y, dRotDir * dAngle);
            // multiply this matrix by the view matrix
            EsTransfMatrix tFinalMatrix = tRotMatrix * tMtx;
            tMtx = null;
            tRotMatrix = null;


            // the final matrix which will be applied in any case
            // Set the view matrix to zero
            gl.LoadIdentity();
            // The final matrix is the rotation about the y vector from GetCurrentTransformation
            // multiplied by tMtx. The rotation is placed first so it acts on top of the current
            // view.
            gl.MultMatrixd(tFinalMatrix.MATRIX1D);
            tFinalMatrix = null;
            // The reverse translation undoes the pivot shift, so only the spin remains.
            gl.Translated(translateX, translateY, translateZ);

            // The same finishing order as Rotate: recompute the axes transform, redraw, then push
            // the matrix to the shared controls.
            GlUtility.ComputeScreenXYZAxesTransform();
            NedDrawDisplyNode = true;
            RefreshDisplay();
            UpdateSharedControlsMatrix();

            if (resetToolbar != null)
            {
                resetToolbar();
            }
            centroid = null;
            x = null;
            y = null;
            modelCord = null;
            viewport = null;
            ptPos = null;
            v1 = null;
            v2 = null;
            n = null;
        }

        /// <summary>
        /// This function sets the current cursor
        /// </summary>
        /// <param name="cursor"></param>
        public void SetCursor(Cursor cursor)
        {
            this.Cursor = cursor;
        }

        /// <summary>
        /// does the zoom with respect to the zoom region selected
        /// </summary>
        /// <param name="mstartPt"></param>
        /// <param name="mendPt"></param>
        public void ZoomArea(Point startPt, Point endPt)
        {
            // A rectangle with zero width or height is ignored. It would otherwise make
            // actualScale 0 and collapse the view scale.
            if (startPt.X == endPt.X || startPt.Y == endPt.Y)
            {
                return;
            }

            int[] viewport = new int[4];
            gl.GetIntegerv((int)GLenum.GL_VIEWPORT, viewport);

            // lx equals twice the offset of the rectangle's midpoint from the viewport centre.
            // Worked example: in an 800x600 viewport with clipX 10 and clipY 7.5, the corners
            // (100,100) and (300,200) give lx = 400, so x = 5, and ly = 300, so y = -3.75.
            double lx = viewport[2] - (startPt.X + endPt.X);
            double ly = viewport[3] - (startPt.Y + endPt.Y);
            double x = lx / viewport[2] * m_ViewportData.clipX;
            double y = -ly / viewport[3] * m_ViewportData.clipY;
            double[] matrix = new double[16];
            gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, matrix);

            // This reuses the transpose mapping from Pan, moving the view centre onto the selected
            // rectangle's midpoint.
            m_ViewportData.centX = m_ViewportData.centX - (matrix[0] * x + matrix[1] * y);
            m_ViewportData.centY = m_ViewportData.centY - (matrix[4] * x + matrix[5] * y);
            m_ViewportData.centZ = m_ViewportData.centZ - (matrix[8] * x + matrix[9] * y);

            // The larger of the two fractions wins, so the whole rectangle stays visible. For a
            // 200x100 box in an 800x600 viewport, xScale is 0.25 and yScale is about 0.167, so the
            // scale is multiplied by 0.25.
            double xScale = Math.Abs((double)(startPt.X - endPt.X)) / viewport[2];
            double yScale = Math.Abs((double)(startPt.Y - endPt.Y)) / viewport[3];

            double actualScale = xScale > yScale ? xScale : yScale;
            this.m_ViewportData.scale = this.m_ViewportData.scale * actualScale;

            matrix = null;
            viewport = null;
            NedDrawDisplyNode = true;
            RefreshDisplay();
        }

        /// <summary>
        /// this function does the zoom in/out operation
        /// </summary>
        /// <param name="mstartPt"></param>
        /// <param name="mendPt"></param>
        public void ZoomInOut(Point startPt, Point endPt)
        {
            // Dragging down 100 pixels adds 0.3 to the scale and dragging up subtracts it. A step
            // that would make the scale zero or negative is skipped, keeping the scale positive.
            double lScale = (endPt.Y - startPt.Y) * 0.003;
            if (m_ViewportData.scale + lScale > 0)
            {
                m_ViewportData.scale = m_ViewportData.scale + lScale;
            }
            NedDrawDisplyNode = true;
            RefreshDisplay();
        }

        /// <summary>
        /// this function zooms in/out from the mouse position of the point
        /// </summary>
        /// <param name="MousePoint"></param>
        /// <param name="bIsZoomIn"></param>
        public void ZoomAtMousePos(Point MousePoint, Boolean bIsZoomIn)
        {
            // A zoom in multiplies the scale by 0.8, and a zoom out by its inverse, 1.25, so one
            // step in and one step out return to the starting scale.
            double dZoomFactor = 0.8;

            if (!bIsZoomIn)
            {
                dZoomFactor = 1.0 / dZoomFactor;
            }

            int[] viewport = new int[4];
            gl.GetIntegerv((int)GLenum.GL_VIEWPORT, viewport);
            // The cursor's offset from the viewport centre is converted to view units, with the
            // same pixel-to-unit scaling and Y sign flip as Pan.
            double x = viewport[2] / 2.0 - MousePoint.X;
            double y = viewport[3] / 2.0 - MousePoint.Y;
            x = x / viewport[2] * m_ViewportData.clipX * 2;
            y = -y / viewport[3] * m_ViewportData.clipY * 2;
            double[] matrix = new double[16];
            gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, matrix);
            // Shifting the centre by (1 - factor) of the cursor offset keeps the model point under
            // the cursor fixed on screen. Zooming in moves the centre 20% toward the cursor, and
            // zooming out moves it 25% away.
            x *= (1.0 - dZoomFactor);
            y *= (1.0 - dZoomFactor);

            m_ViewportData.centX = m_ViewportData.centX - (matrix[0] * x + matrix[1] * y);
            m_ViewportData.centY = m_ViewportData.centY - (matrix[4] * x + matrix[5] * y);
            m_ViewportData.centZ = m_ViewportData.centZ - (matrix[8] * x + matrix[9] * y);

            m_ViewportData.scale = m_ViewportData.scale * dZoomFactor;
            NedDrawDisplyNode = true;
            RefreshDisplay();

            matrix = null;
            viewport = null;
        }
        /// <summary>
        /// does the zoom based on the mouse wheel movement.
        /// </summary>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        public void ZoomWheel(int NumOfPixels)
        {
            // Each 100 pixels of wheel travel changes the scale by 1.0; for example, 120 adds 1.2.
            double dDelta = (double)(NumOfPixels / 100.0);
            double Scale = m_ViewportData.scale + dDelta;

            if (Scale > 0)
            {
                m_ViewportData.scale = Scale;
            }
            else if (Scale <= 0)
            {
                // When the step would reach zero or below, the scale is instead reduced by 0.01.
                // For example, scale 0.5 with -120 pixels gives 0.49.
                this.m_ViewportData.scale = this.m_ViewportData.scale - 0.01;
            }
            // Any scale that falls below 0.001 is set back to 0.01.
            if (m_ViewportData.scale < 0.001)
            {
                m_ViewportData.scale = 0.01;
            }
            NedDrawDisplyNode = true;
            RefreshDisplay();
        }

        public void ZoomWheel(int NumOfPixels, Point MousePt)
        {
            // Zero or negative wheel values zoom in at the cursor; positive values zoom out.
            if (NumOfPixels < 1)
            {
                ZoomAtMousePos(MousePt, true);
            }
            else
            {
                ZoomAtMousePos(MousePt, false);
            }

        }

        #endregion

        private void RefreshSharedControls()
        {
            // Items in SharedControls that do not implement ISharedDisplayControl are skipped.
            // Each remaining item receives this control so it can update itself from it.
            if (SharedControls == null || SharedControls.Count == 0)
            {
                return;
            }
            int nCount = SharedControls.Count;
            for (int i = 0; i < nCount; i++)
            {
                ISharedDisplayControl SharedCtrl = SharedControls[i] as ISharedDisplayControl;
                if (SharedCtrl == null)
                {
                    continue;
                }
                SharedCtrl.UpdateSharedControls(this);
            }
            // This control's rendering context is made current again after the loop, so later GL
            // calls from this control act on its own context.
            this.MakeRenderingContextCurrent();
        }

        private void UpdateSharedControlsMatrix()
        {
            if (SharedControls == null || SharedControls.Count == 0)
            {
                return;
            }
            // The matrix is read while this control's context is still current. OpenGL keeps
            // matrix state per context, and the loop switches contexts.
            double[] matrix = new double[16];
            gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, matrix);

            int nCount = SharedControls.Count;

            for (int i = 0; i < nCount; i++)
            {
                SharedDisplayControl SharedCtrl = SharedControls[i] as SharedDisplayControl;
                if (SharedCtrl == null)
                {
                    continue;
                }
                // Each SharedDisplayControl gets the identical modelview loaded into its own
                // context and is then redrawn. Items of any other type are skipped.
                SharedCtrl.MakeRenderingContextCurrent();
                gl.MatrixMode((int)GLenum.GL_MODELVIEW);
                gl.LoadIdentity();
                gl.MultMatrixd(matrix);
                SharedCtrl.RefreshDisplay();
            }
            this.MakeRenderingContextCurrent();
        }

        public void SetView(double[] l_dFaceNormal)
        {
            // The modelview is reset to identity and then read. The inverse of that read matrix
            // supplies the view direction from its third row and a fallback axis from its second
            // row.
            gl.MatrixMode((int)GLenum.GL_MODELVIEW);
            gl.LoadIdentity();

            double[] modelMatrix = new double[16];
            double[][] matrix1 = new double[4][];
            double[][] matrix2 = new double[4][];

            gl.GetDoublev((int)GLenum.GL_MODELVIEW_MATRIX, modelMatrix);

            int count = 0;

            for (int i = 0; i < 4; i++)
            {
                matrix1[i] = new double[4];
                matrix2[i] = new double[4];
                for (int j = 0; j < 4; j++)
                {
                    matrix1[i][j] = modelMatrix[count];
                    count += 1;
                }
            }

            // matrix2 receives the inverse of matrix1. matrix1 is filled row by row from the 16
            // values in the order OpenGL returns them.
            Matrix4X4.Invert(matrix1, matrix2);

            double[] viewDir = new double[3];

            viewDir[0] = matrix2[2][0];
            viewDir[1] = matrix2[2][1];
            viewDir[2] = matrix2[2][2];

            double[] axis = new double[3];

            // When the face normal and the view direction are parallel, their cross product is
            // zero and cannot serve as a rotation axis. The second row of the inverse is used as
            // the axis instead.
            if (Vector.IsParallel(l_dFaceNormal, viewDir))
            {
                axis[0] = matrix2[1][0];
                axis[1] = matrix2[1][1];
                axis[2] = matrix2[1][2];
            }
            else
                axis = Vector.Cross(l_dFaceNormal, viewDir);

            // The rotation turns the view by the angle between the face normal and the view
            // direction. Rotatef takes degrees, so the angle is converted first.
            double angle = Vector.FindAngleBtwn2Vect(l_dFaceNormal, viewDir);
            gl.Rotatef(MU.radToDeg((float)angle), (float)axis[0], (float)axis[1], (float)axis[2]);
            
            // The matrix saved before the rotation is multiplied back in after it, so the rotation
            // is applied ahead of that earlier matrix.
            gl.MultMatrixd(modelMatrix);
            
            // The view is refitted to the model and NedDrawDisplyNode is set, then the new matrix
            // is copied to the shared controls.
            FitWindow();

            NedDrawDisplyNode = true;

            UpdateSharedControlsMatrix();
        }

       
        #region CameraToolbar event handlers

        private void cameraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Dispatch is by the tool's Key string, so a renamed toolbar key silently falls into
            // the default case and does nothing.
            switch (e.Tool.Key)
            {
                case "Select":
                case "Pan":
                case "Rotate":
                case "Zoom Window":
                case "Zoom In/Out":
                case "Zoom Fit":
                case "SpinCenter":
                case "Spin":
                    ProcessCameraToolbarItems(e.Tool);
                    break;
                case "Front":
                case "Back":
                case "Left":
                case "Right":
                case "Top":
                case "Bottom":
                case "Isometric":
                    ProcessViewsToolbarItems(e.Tool);
                    break;
                case "Save Current View":
                    SaveCurrentViewUI();
                    break;
                case "Copy to Clipboard":
                    CopyToClipboard();
                    break;
                case "Image Markup":
                    CaptureFullScreen();
                    break;
                case "ShadedWithoutWireFrame":
                case "ShadedWithWireFrame":
                case "WireFrameOnly":
                case "WireFrameWithHiddenLineInGray":
                case "WireFrameWithoutHiddenLine":
                    ProcessDisplayToolbarItems(e.Tool);
                    break;
                case "OtherSelections":
                    OtherSelectionsClick();
                    break;
                case "Magnifier":
                case "Zoom To Selection":
                case "Isolate":
                case "Section View":
                    ProcessCameraTools(e.Tool);
                    break;
                case "Locate in Tree":
                    LocateTreeNode();
                    break;
                case "Normal To":
                    ProcessNormalToViews();
                    break;
                case "Model Tree":
                    if (cameraToolBarClickHandler != null)
                        cameraToolBarClickHandler(e.Tool);
                    break;
                case "FullScreen":
                    // The checked state read here has already been toggled by the click. The
                    // tooltip and icon therefore describe the action the next click will perform.
                    bool isChecked = ToolbarUtility.GetToolCheckedState(this.cameraToolbarsManager, "FullScreen");
                    if (isChecked)
                    {
                        e.Tool.SharedProps.ToolTipText = "Exit full screen mode (F11)";
                        e.Tool.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.Exit;
                    }
                    else
                    {
                        e.Tool.SharedProps.ToolTipText = "Full screen mode (F11)";
                        e.Tool.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.Enter;
                    }
                    // Full screen itself is toggled by pressing F11 in this control's window (the
                    // main window takes it). This case only updates the tooltip and icon to match
                    // the new checked state.
                    Message f11 = Message.Create(Handle, 0x100, (IntPtr)Keys.F11, IntPtr.Zero);
                    PreProcessMessage(ref f11);
                    break;
                default:
                    break;
            }
        }


        #endregion
        #region current view button

        private void SavedViewsContainer_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
        {
            // Sizing the grid to row count times default row height makes the dropdown fit all
            // saved views without blank rows.
            CurrentViewsGrid.Height = CurrentViewsGrid.Rows.Count * CurrentViewsGrid.DisplayLayout.Override.DefaultRowHeight;
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tool = cameraToolbarsManager.Tools["ViewsPopUpMenu"] as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
            if (tool != null)
            {
                // The Delete column is sized to twice the resolved width of the ViewsPopUpMenu
                // tool. If that tool is missing, the column width stays unchanged.
                CurrentViewsGrid.DisplayLayout.Bands[0].Columns["Delete"].Width =  ((Infragistics.Win.UltraWinToolbars.ToolBase)tool).WidthResolved*2;
            }
        }
        private void SaveCurrentViewUI()
        {
            // A new dialog is created and wired on every call. OK starts disabled until the name
            // text changes, and the dialog is shown modally with this control as owner.
            currentViewUI = new DRARINIXSaveCustomViewUI();
            this.currentViewUI.OkButton.Click += new EventHandler(OkButton_Click);
            this.currentViewUI.CurrentViewTextBox.TextChanged += new EventHandler(CurrentViewTextBox_TextChanged);
            this.currentViewUI.CurrentViewTextBox.KeyDown += new KeyEventHandler(CurrentViewTextBox_KeyDown);
            this.currentViewUI.OkButton.Enabled = false;
            this.currentViewUI.ShowDialog(this);
        }

        void CurrentViewTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the name box takes the same path as clicking OK.
            if (e.KeyCode == Keys.Return)
            {
                OkButton_Click(sender, e);
            }
        }

        void CurrentViewTextBox_TextChanged(object sender, EventArgs e)
        {
            // The first text change enables OK. This handler only enables the button and does not
            // disable it again.
            if (this.currentViewUI.CurrentViewTextBox.Text != null && !this.currentViewUI.OkButton.Enabled)
            {
                this.currentViewUI.OkButton.Enabled = true;
            }
        }

        private void ViewsPopUpMenutool_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tool = sender as Infragistics.Win.UltraWinToolbars.PopupMenuTool;

            // The saved view is looked up in the popup's Tools collection using the popup's
            // tooltip text as the key.
            Infragistics.Win.UltraWinToolbars.ToolBase svdView = tool.Tools[tool.SharedProps.ToolTipText];

            Boolean isChecked = ToolbarUtility.GetToolCheckedState(this.cameraToolbarsManager, svdView.Key);
            // A view that is already checked is not applied again. Otherwise it is marked checked
            // before the view change is processed.
            if (!isChecked)
            {
                ToolbarUtility.SetToolCheckState(this.cameraToolbarsManager, svdView.Key, true);
                ProcessViewsToolbarItems(svdView);
            }
        }

        void ViewsPopUpMenutool_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
        {
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool tool = cameraToolbarsManager.Tools["Saved Views"] as Infragistics.Win.UltraWinToolbars.PopupControlContainerTool;
            if (tool != null)
            {
                // The "Saved Views" container is hidden when the grid has no rows, so an empty
                // dropdown is never offered.
                if (CurrentViewsGrid.Rows.Count == 0)
                {
                    tool.SharedProps.Visible = false;
                }
                else
                {
                    tool.SharedProps.Visible = true;
                }

            }
        }
        #endregion
    }
}
