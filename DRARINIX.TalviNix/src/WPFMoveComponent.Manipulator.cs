/*
 * Draws and positions the on-screen manipulator used to move or rotate a component, and turns
 * mouse picks into 3D points for it. DrawManipulator is the main path. It reads the shared
 * m_CompMovePlaneInfo and picks translation or rotation from the active sub-option. For rotation
 * it first calls SetCircleandArcProps to store the circle centre, radius and arc point, then calls
 * DrawMovePlaneEntities and places dimension text. Text goes through DrawTextinHorizontalDir or
 * DrawTransformationText, inside GL setup and teardown calls that must stay paired.
 * ClosemoveCompData clears m_CompMovePlaneInfo, and after that DrawManipulator draws nothing until
 * the field is set again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Drawing;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.CADDocuments;
using DRARINIX.DisplayComponent;
using DRARINIX.DraveTia;
using DRARINIX.MathUtil;
using DRARINIX.CoreProfileDisplayUtility;
using System.Windows.Markup;
using DRARINIX.CybeLor;
using DRARINIX.MelveTor;
using OpenTK;
using DRARINIX.LorlaLio;

namespace DRARINIX.TalviNix
{
    public partial class WPFMoveComponent : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        #region private Methods

        /// <summary>
        /// This function returns the point where the 
        /// mouse has selected. This function is required
        /// to display the draggers in Immediate Mode.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private double[] PickEntityForImmediateMode(DRARINIX.EnSuiteUIUtility.PickEventArgs e)
        {
            // Without a start point there is no plane to intersect, so callers get null instead of
            // a point and must handle that case.
            if (startPoint_3D == null)
            {
                return null;
            }
            double[] vectRef1 = new double[3];
            double[] vectRef2 = new double[3];
            double[] vectRef3 = new double[3];

            // Only the third vector of the current transformation is used below, as the normal of
            // the plane through startPoint_3D.
            GlUtility.GetCurrentTransformation(ref vectRef1, ref vectRef2, ref vectRef3);

            double[] pickedLocation = new double[3];
            PickingRay ray3d;
            int[] viewport = new int[4];
            // The viewport is read so the mouse y can be flipped: GL window coordinates start at
            // the bottom, mouse coordinates at the top. With a viewport height of 600, a mouse y
            // of 100 becomes 500.
            OpenGL.gl.GetIntegerv(OpenGL.gl.GL_VIEWPORT, viewport);
            Point point = new Point((int)e.Mouse2DPoint[0], viewport[3] - (int)e.Mouse2DPoint[1]);
            // The picking ray is built relative to the current view centre taken from the display
            // control's viewport data.
            double[] cogPt = new double[] { CADDocument.DisplayControl.CurrentViewPortData.centX, CADDocument.DisplayControl.CurrentViewPortData.centY, CADDocument.DisplayControl.CurrentViewPortData.centZ };
            GlUtility.GetPickingRay(point, out ray3d, cogPt);

            double[] rayPoint = new double[] { ray3d.ptX, ray3d.ptY, ray3d.ptZ };
            double[] rayDir = new double[] { ray3d.dirX, ray3d.dirY, ray3d.dirZ };
            // When the distance is zero or negative, nothing is written and the returned point
            // stays at the origin. For a distance of 5, the result is the point 5 units along
            // rayDir from the ray origin.
            double minDistance = MathUtility.GetMinDistBetweenPointAndPlane(rayPoint, startPoint_3D, vectRef3, true);
            if (minDistance > 0)
            {
                MathUtil.Vector.FindEndPoint(rayPoint, minDistance, rayDir, pickedLocation);
            }
            vectRef1 = null;
            vectRef2 = null;
            vectRef3 = null;
            return pickedLocation;
        }

        /// <summary>
        /// This function returns the normal vector to be used based on the dragger
        /// arrow direction
        /// </summary>
        /// <param name="normalVec"></param>
        private void GetDraggerArrowNormal(ref double[] normalVec)
        {
            // In Z translation, rotation, or specified-direction mode, the plane normal array
            // itself is handed back, not a copy. If Dir matches none of the branches, normalVec
            // keeps whatever the caller passed in.
            if (Dir == MoveCompPlane.ArrowDir.TranslateZ ||
                Dir == MoveCompPlane.ArrowDir.Rotate ||
                isInSpecDirection == true)
            {
                normalVec = m_CompMovePlaneInfo.m_PlaneNormal;
            }
            else if (Dir == MoveCompPlane.ArrowDir.TranslateY)
            {
                // About a coordinate system, the Y arrow uses the cross product of the plane
                // normal and the reference direction. Otherwise it falls back to world -Y.
                if (isInAboutCSys == true)
                {
                    normalVec = MathUtil.VectorMath.VectorCross(m_CompMovePlaneInfo.m_PlaneNormal, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                }
                else
                {
                    normalVec = new double[3] { 0, -1, 0 };
                }
            }
            else if (Dir == MoveCompPlane.ArrowDir.TranslateX)
            {
                // About a coordinate system, the X arrow uses the negated reference direction.
                // Otherwise it uses world -X.
                if (isInAboutCSys == true)
                {
                    normalVec = new double[3] { -m_CompMovePlaneInfo.m_ClipFaceRefDir[0], -m_CompMovePlaneInfo.m_ClipFaceRefDir[1], -m_CompMovePlaneInfo.m_ClipFaceRefDir[2] };
                }
                else
                {
                    normalVec = new double[3] { -1, 0, 0 };
                }
            }
        }

        #region Draw up

        /// <summary>
        /// This function is taking care of drawing up the dragger
        /// associated with move/rotate component
        /// </summary>
        /// <param name="IsCoreProfile"></param>
        private void DrawManipulator(bool IsCoreProfile)
        {
            // The plane info is null after ClosemoveCompData. In that case nothing is drawn and no
            // GL state is changed.
            if (m_CompMovePlaneInfo == null) { return; }

            // Both unit suffixes start with a space so they can be appended straight after the
            // rounded number.
            string unitSymbol = " " + CADDocument.GetDocumentDisplayUnit().ToString().ToLower();
            string unitSymobl_rotate = " " + CADDocument.GetDocumentAngularDisplayUnit().ToString().ToLower();
            double[] vectRef1 = new double[3];
            double[] vectRef2 = new double[3];
            double[] vectRef3 = new double[3];

            double[] XDir = new double[3] { 1, 0, 0 };
            double[] YDir = new double[3] { 0, 1, 0 };
            double[] ZDir = new double[3] { 0, 0, 1 };
            // These three view vectors are reused for the screen transforms and for the rotation
            // text matrix further down.
            m_dispCtrl.GetCurrentTransformation(ref vectRef1, ref vectRef2, ref vectRef3);

            var ScrTransforms = new ScreenTransforms(vectRef1, vectRef2, vectRef3);

            CoreProfileUtility.ShaderInputs scrSpaceInput = new CoreProfileUtility.ShaderInputs();
            Matrix4 mvpMat = new Matrix4();
            Vector4 viewport = new Vector4();
            // In core profile the MVP matrix is ModelView times Projection, and the viewport
            // covers the whole control. scrSpaceInput is only used by the flip arrow in
            // specified-direction rotation.
            if (IsCoreProfile)
            {
                mvpMat = ((this.m_dispCtrl as CoreProfileGLControl).ModelViewMatrix) * ((this.m_dispCtrl as CoreProfileGLControl).ProjectionMatrix);
                viewport = new Vector4(0, 0, (this.m_dispCtrl as CoreProfileGLControl).Width, (this.m_dispCtrl as CoreProfileGLControl).Height);

                scrSpaceInput.mvpMat = mvpMat;
                scrSpaceInput.viewport = viewport;
                scrSpaceInput.shaderList = (this.m_dispCtrl as CoreProfileGLControl).ShaderList;
            }
            // Outside both modes nothing is drawn. If both flags are set, the
            // about-coordinate-system sub-option wins.
            if (isInAboutCSys == true || isInSpecDirection == true)
            {
                TRANSFORMTYPE subOpr = isInAboutCSys == true ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
                if (subOpr == TRANSFORMTYPE.Translation || subOpr == TRANSFORMTYPE.SpecifiedDir_Translation)
                {
                    // The rotation flag is cleared before DrawMovePlaneEntities reads the plane
                    // info.
                    m_CompMovePlaneInfo.m_bIsRotation = false;
                    DrawMovePlaneEntities(m_CompMovePlaneInfo, ScrTransforms);

                    if (subOpr == TRANSFORMTYPE.SpecifiedDir_Translation)
                    {
                        // In specified-direction translation, the single distance label runs along
                        // the negated plane normal. It is drawn only while the arrow direction is
                        // TranslateZ.
                        ZDir = new double[3] { -m_CompMovePlaneInfo.m_PlaneNormal[0], -m_CompMovePlaneInfo.m_PlaneNormal[1], -m_CompMovePlaneInfo.m_PlaneNormal[2] };
                        if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.TranslateZ)
                        {
                            double[] pntOnObj = m_CompMovePlaneInfo.m_PointOnPlane;
                            // The spin value is rounded to document precision before the unit is
                            // added. With precision 2, 12.3456 becomes "12.35" followed by the
                            // unit.
                            string dimStr = (Convert.ToString(Math.Round(Convert.ToDouble(drarinixSprcDirTranslateSpinCtrl.Value), CADDocument.GetDocumentPrecession())) + unitSymbol);
                            if (IsCoreProfile)
                            {
                                (this.m_dispCtrl as CoreProfileGLControl).BeginDrawSetUpImmediateMode();
                            }
                            // The order matters: begin immediate mode (core profile), turn GL
                            // settings on, set the font size, draw, restore the text size to
                            // m_dOriginalTextWidth, turn settings off, and end immediate mode.
                            // Leaving out a closing step leaves GL state changed for later
                            // drawing. A dFontSize of zero or less keeps the current size.
                            DRARINIX.DisplayUtility.GlUtility.GlSettingsON();
                            if (dFontSize > 0)
                            {
                                GlUtility.SetGlTextSize(dFontSize);
                            }
                            DrawTextinHorizontalDir(ZDir, pntOnObj, dimStr, IsCoreProfile);
                            GlUtility.SetGlTextSize(m_dOriginalTextWidth);
                            DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();
                            if (IsCoreProfile)
                            {
                                (this.m_dispCtrl as CoreProfileGLControl).EndDrawSetUpImmediateMode();
                            }

                        }
                    }
                    else if (isInAboutCSys == true)
                    {
                        // The label frame follows the component: X is the reference direction, Y
                        // is reference × normal, and Z is the negated normal.
                        XDir = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                        YDir = MathUtil.Vector.Cross(m_CompMovePlaneInfo.m_ClipFaceRefDir, m_CompMovePlaneInfo.m_PlaneNormal);
                        ZDir = new double[3] { -m_CompMovePlaneInfo.m_PlaneNormal[0], -m_CompMovePlaneInfo.m_PlaneNormal[1], -m_CompMovePlaneInfo.m_PlaneNormal[2] };

                        double[] ptOnObj = m_CompMovePlaneInfo.m_PointOnPlane;
                        double d = Math.Round(Convert.ToDouble(this.ccecomptransfdispXEditBox.Text), CADDocument.GetDocumentPrecession());
                        string dimStrX = Convert.ToString(d) + unitSymbol;
                        this.ccecomptransfdispXEditBox.Text = Convert.ToString(Math.Round(d, CADDocument.GetDocumentPrecession()));

                        d = Math.Round(Convert.ToDouble(this.ccecomptransfdispYEditBox.Text), CADDocument.GetDocumentPrecession());
                        string dimStrY = Convert.ToString(d) + unitSymbol;
                        this.ccecomptransfdispYEditBox.Text = Convert.ToString(Math.Round(d, CADDocument.GetDocumentPrecession()));

                        d = Math.Round(Convert.ToDouble(this.ccecomptransfdispZEditBox.Text), CADDocument.GetDocumentPrecession());
                        string dimStrZ = Convert.ToString(d) + unitSymbol;
                        this.ccecomptransfdispZEditBox.Text = Convert.ToString(Math.Round(d, CADDocument.GetDocumentPrecession()));

                        if (IsCoreProfile)
                        {
                            (this.m_dispCtrl as CoreProfileGLControl).BeginDrawSetUpImmediateMode();
                        }
                        DRARINIX.DisplayUtility.GlUtility.GlSettingsON();
                        if (dFontSize > 0)
                        {
                            GlUtility.SetGlTextSize(dFontSize);
                        }
                        // All three labels share one anchor point. They are separated only by the
                        // direction each one is pushed along.
                        DrawTextinHorizontalDir(XDir, ptOnObj, dimStrX, IsCoreProfile);
                        DrawTextinHorizontalDir(YDir, ptOnObj, dimStrY, IsCoreProfile);
                        DrawTextinHorizontalDir(ZDir, ptOnObj, dimStrZ, IsCoreProfile);
                        GlUtility.SetGlTextSize(m_dOriginalTextWidth);
                        DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();
                        if (IsCoreProfile)
                        {
                            (this.m_dispCtrl as CoreProfileGLControl).EndDrawSetUpImmediateMode();
                        }
                    }
                }
                else if (subOpr == TRANSFORMTYPE.RotationX || subOpr == TRANSFORMTYPE.RotationY ||
                         subOpr == TRANSFORMTYPE.RotationZ || subOpr == TRANSFORMTYPE.SpecifiedDir_Rotation)
                {
                    // The rotation flag is set before SetCircleandArcProps and
                    // DrawMovePlaneEntities run.
                    m_CompMovePlaneInfo.m_bIsRotation = true;

                    // This must run before DrawMovePlaneEntities because it fills in the circle
                    // centre, radius and arc point that drawing the rotation needs.
                    SetCircleandArcProps(subOpr);
                    double rotAngle = 0.0;
                    // Axis rotations also set the arrow direction to the matching translate axis.
                    // Specified-direction rotation leaves the arrow direction as it is and shows
                    // the flip arrow instead.
                    switch (subOpr)
                    {
                        case TRANSFORMTYPE.RotationX:
                            m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.TranslateX;
                            rotAngle = Math.Round(Convert.ToDouble(rotateSpinCtrl.Value), CADDocument.GetDocumentPrecession());
                            break;
                        case TRANSFORMTYPE.RotationY:
                            m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.TranslateY;
                            rotAngle = Math.Round(Convert.ToDouble(rotateSpinCtrl.Value), CADDocument.GetDocumentPrecession());
                            break;
                        case TRANSFORMTYPE.RotationZ:
                            m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.TranslateZ;
                            rotAngle = Math.Round(Convert.ToDouble(rotateSpinCtrl.Value), CADDocument.GetDocumentPrecession());
                            break;
                        case TRANSFORMTYPE.SpecifiedDir_Rotation:
                            rotAngle = Math.Round(Convert.ToDouble(drarinixSprcDirRotateSpinCtrl.Value), CADDocument.GetDocumentPrecession());
                            if (IsCoreProfile)
                            {
                                this.MoveCompSpecDirDirectionCtrl.ShowFlipArrowCoreProfile(this.m_dispCtrl as CoreProfileGLControl, scrSpaceInput);
                            }
                            else
                            {
                                this.MoveCompSpecDirDirectionCtrl.ShowFlipArrow();
                            }
                            break;
                    }
                    DrawMovePlaneEntities(m_CompMovePlaneInfo, ScrTransforms);

                    // The dotted circle is drawn only on the non-core-profile path.
                    if (!IsCoreProfile)
                    {
                        DrawDottedCircle_ImmediateMode();
                    }

                    //draw angle text here
                    if (m_CompMovePlaneInfo.m_TextPoint != null)
                    {
                        // The angle label uses the rounded spin value and the angular unit. Its
                        // text matrix is anchored at m_TextPoint using the view vectors read
                        // above.
                        string dimStr = (Convert.ToString(rotAngle) + unitSymobl_rotate);
                        double[] graphics_trans = new double[16];
                        GlUtility.Set3DTextTransfMatrix(m_CompMovePlaneInfo.m_TextPoint,
                                                        vectRef1,
                                                        vectRef2,
                                                        vectRef3,
                                                        ref graphics_trans);
                        if (IsCoreProfile)
                        {
                            (this.m_dispCtrl as CoreProfileGLControl).BeginDrawSetUpImmediateMode();
                        }
                        DRARINIX.DisplayUtility.GlUtility.GlSettingsON();
                        if (dFontSize > 0)
                        {
                            GlUtility.SetGlTextSize(dFontSize);
                        }
                        DrawTransformationText(m_CompMovePlaneInfo.m_TextPoint, vectRef1, dimStr, graphics_trans, IsCoreProfile);
                        GlUtility.SetGlTextSize(m_dOriginalTextWidth);
                        DRARINIX.DisplayUtility.GlUtility.GLSettingsOFF();
                        if (IsCoreProfile)
                        {
                            (this.m_dispCtrl as CoreProfileGLControl).EndDrawSetUpImmediateMode();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This function sets the radius and start position
        /// of the circle around which rotation is to be
        /// performed
        /// </summary>
        private void SetCircleandArcProps(TRANSFORMTYPE moveOrRotate)
        {
            // Offset from the point on the plane to m_cog. Its component along the rotation axis
            // locates the circle centre.
            double[] tempPt = new double[3] { m_cog[0]- m_CompMovePlaneInfo.m_PointOnPlane[0],
                                               m_cog[1] - m_CompMovePlaneInfo.m_PointOnPlane[1],
                                               m_cog[2] - m_CompMovePlaneInfo.m_PointOnPlane[2] };

            MathUtil.Vector tempVect = new MathUtil.Vector(tempPt);
            MathUtil.Vector axis;
            double[] ycross = new double[3];
            // X rotation uses the reference direction as its axis, Y uses normal × reference, and
            // Z and specified-direction rotation use the plane normal.
            if (moveOrRotate == TRANSFORMTYPE.RotationX)
            {
                axis = new MathUtil.Vector(m_CompMovePlaneInfo.m_ClipFaceRefDir);
            }
            else if (moveOrRotate == TRANSFORMTYPE.RotationY)
            {
                ycross = MathUtil.VectorMath.VectorCross(m_CompMovePlaneInfo.m_PlaneNormal, m_CompMovePlaneInfo.m_ClipFaceRefDir);
                axis = new MathUtil.Vector(ycross);
            }
            else
            {
                axis = new MathUtil.Vector(m_CompMovePlaneInfo.m_PlaneNormal);
            }
            // t is the length of the offset along the axis, narrowed to float by Dot. Adding t
            // times the axis to the plane point gives the foot of the perpendicular from m_cog.
            // Example with a unit axis (0,0,1), plane point at the origin and m_cog (3,4,5): t =
            // 5, the centre is (0,0,5) and the radius is 5.
            float t = MathUtil.Vector.Dot(tempVect, axis);
            double[] temp1 = new double[3];

            if (moveOrRotate == TRANSFORMTYPE.RotationX)
            {
                for (int i = 0; i < 3; i++)
                {
                    temp1[i] = m_CompMovePlaneInfo.m_PointOnPlane[i] + t * m_CompMovePlaneInfo.m_ClipFaceRefDir[i];
                }
            }
            else if (moveOrRotate == TRANSFORMTYPE.RotationY)
            {
                for (int i = 0; i < 3; i++)
                {
                    temp1[i] = m_CompMovePlaneInfo.m_PointOnPlane[i] + t * ycross[i];
                }
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    temp1[i] = m_CompMovePlaneInfo.m_PointOnPlane[i] + t * m_CompMovePlaneInfo.m_PlaneNormal[i];
                }
            }
            // The radius is the distance from m_cog to the centre on the axis.
            double dist = MathUtil.Vector.Distance(m_cog, temp1);
            double rotAngle = 0.0;
            // The spin value is divided by the document's angular factor before it goes to
            // Math.Cos and Math.Sin. Axis rotations negate it; specified-direction rotation does
            // not.
            switch (moveOrRotate)
            {
                case TRANSFORMTYPE.RotationX:
                case TRANSFORMTYPE.RotationY:
                case TRANSFORMTYPE.RotationZ:
                    rotAngle = Convert.ToDouble(rotateSpinCtrl.Value) / CADDocument.GetAngularDisplayConverFactor();
                    rotAngle = -rotAngle;
                    break;
                case TRANSFORMTYPE.SpecifiedDir_Rotation:
                    rotAngle = Convert.ToDouble(this.drarinixSprcDirRotateSpinCtrl.Value) / CADDocument.GetAngularDisplayConverFactor();
                    break;
            }
            double[] refdir1 = new double[3];
            double[] refdir2 = new double[3];
            double[] circlePointPositions = new double[3];
            // When m_cog is closer to the axis than dMinRadius, the radius is clamped to
            // dMinRadius. The start direction is then taken from the fixed plane vectors, because
            // the else branch divides by dist and would fail at zero. The angle sign is flipped
            // again in this case.
            if (dist < dMinRadius)
            {
                dist = dMinRadius;
                rotAngle = -rotAngle;
                if (moveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation || moveOrRotate == TRANSFORMTYPE.RotationZ)
                {
                    refdir1 = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                    refdir2 = MathUtil.Vector.Cross(m_CompMovePlaneInfo.m_PlaneNormal, refdir1);
                }
                else if (moveOrRotate == TRANSFORMTYPE.RotationX)
                {
                    refdir1 = m_CompMovePlaneInfo.m_PlaneNormal;
                    refdir2 = MathUtil.Vector.Cross(m_CompMovePlaneInfo.m_ClipFaceRefDir, m_CompMovePlaneInfo.m_PlaneNormal);
                }
                else if (moveOrRotate == TRANSFORMTYPE.RotationY)
                {
                    refdir1 = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                    refdir2 = m_CompMovePlaneInfo.m_PlaneNormal;
                }
                // Arc point = centre + radius × (cos a · refdir1 + sin a · refdir2). At a = 0 it
                // lies exactly one radius along refdir1.
                circlePointPositions[0] = temp1[0] + dist * ((Math.Cos(rotAngle) * refdir1[0]) + (Math.Sin(rotAngle) * refdir2[0]));
                circlePointPositions[1] = temp1[1] + dist * ((Math.Cos(rotAngle) * refdir1[1]) + (Math.Sin(rotAngle) * refdir2[1]));
                circlePointPositions[2] = temp1[2] + dist * ((Math.Cos(rotAngle) * refdir1[2]) + (Math.Sin(rotAngle) * refdir2[2]));
            }
            else
            {

                // Here refdir1 is the unit direction from the centre to the cog, since dist is the
                // length of that offset, and it is scaled by dist below.
                refdir1 = new double[3] { (m_cog[0] - temp1[0]) / dist, (m_cog[1] - temp1[1]) / dist, (m_cog[2] - temp1[2]) / dist };

                // refdir2 is the in-plane direction at right angles to refdir1, found by crossing
                // it with the rotation axis chosen above. With a = 0 the arc point lands on m_cog
                // itself.
                if (moveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation || moveOrRotate == TRANSFORMTYPE.RotationZ)
                {
                    refdir2 = MathUtil.Vector.Cross(refdir1, m_CompMovePlaneInfo.m_PlaneNormal);
                }
                else if (moveOrRotate == TRANSFORMTYPE.RotationX)
                {
                    double[] ycross1 = m_CompMovePlaneInfo.m_ClipFaceRefDir;
                    refdir2 = MathUtil.VectorMath.VectorCross(refdir1, ycross1);
                }
                else if (moveOrRotate == TRANSFORMTYPE.RotationY)
                {
                    refdir2 = MathUtil.VectorMath.VectorCross(MathUtil.VectorMath.VectorCross(m_CompMovePlaneInfo.m_PlaneNormal, m_CompMovePlaneInfo.m_ClipFaceRefDir), refdir1);
                }

                circlePointPositions[0] = temp1[0] + dist * ((Math.Cos(rotAngle) * refdir1[0]) + (Math.Sin(rotAngle) * refdir2[0]));
                circlePointPositions[1] = temp1[1] + dist * ((Math.Cos(rotAngle) * refdir1[1]) + (Math.Sin(rotAngle) * refdir2[1]));
                circlePointPositions[2] = temp1[2] + dist * ((Math.Cos(rotAngle) * refdir1[2]) + (Math.Sin(rotAngle) * refdir2[2]));

            }
            // The centre stored here is the same temp1 array used for the arc point calculation.
            m_CompMovePlaneInfo.PointOnPMIArc = circlePointPositions;
            m_CompMovePlaneInfo.m_CircleRadius = dist;
            m_CompMovePlaneInfo.m_CircleCenter = temp1;
        }

        /// <summary>
        /// This function returns the projection of the point
        /// on the plane or vice versa based on the palne position
        /// with respect to the point
        /// </summary>
        /// <param name="PointToPrjct"></param>
        /// <param name="PointOnPlane"></param>
        /// <param name="PlaneNormal"></param>
        /// <returns></returns>
        private double[] GetProjectedPointAlongScreenZ(double[] PointToPrjct,
            double[] PointOnPlane, double[] PlaneNormal, ScreenTransforms ScrTransforms)
        {

            double[] vectFromPointToPlane = new double[3];
            vectFromPointToPlane[0] = PointToPrjct[0] - PointOnPlane[0];
            vectFromPointToPlane[1] = PointToPrjct[1] - PointOnPlane[1];
            vectFromPointToPlane[2] = PointToPrjct[2] - PointOnPlane[2];

            // Get the minimum distance from the point, to the plane.
            double minDistAlongNorm = MathUtility.GetMinDistBetweenPointAndPlane(PointToPrjct, PointOnPlane, PlaneNormal, false);
            // A point already on the plane is returned as the same array, not a copy.
            if (minDistAlongNorm == 0)
            {
                return PointToPrjct;
            }
            // Moving along screen Z, the distance to the plane is the normal distance divided by
            // the cosine of the angle between screen Z and the normal. A normal distance of 2 at
            // 60 degrees gives 4.
            EsUnitVector screenZVect = new EsUnitVector(ScrTransforms.screenZ);
            EsUnitVector planeVect = new EsUnitVector(PlaneNormal);

            double angleBetween = 0.0;
            // Get the angle between the ScreenZ and Plane normal.
            MathUtility.EsAngleBetweenUnitVectors(screenZVect, planeVect, ref angleBetween);

            // Get the distance to move along screen Z
            // to reach the plane.

            double distAlongScreenZ = minDistAlongNorm / Math.Cos(angleBetween);

            double[] ptSeenOnScreen = new double[3];
            // Get the projected point along screen Z.
            for (int index = 0; index < 3; index++)
            {
                // The point is moved against screen Z by that distance to land where it appears on
                // the plane.
                ptSeenOnScreen[index] = PointToPrjct[index] - (distAlongScreenZ * ScrTransforms.screenZ[index]);
            }

            return ptSeenOnScreen;
        }

        /// <summary>
        /// Function called to create the cap at the section  
        /// </summary>
        /// <param name="m_ClipInfo"></param>
        private void TransformMoveCompPlane(MoveCompPlane m_ClipInfo, double offset, double FirstAngle, double SecondAngle)
        {

            double[] rightRef2;
            double[] vectOnPlane;
            double[] normOnPlane = new double[3];
            double[] vectOnSecPlane;
            EsPoint pntL = new EsPoint();

            double[] fwdRef = new double[3];
            double[] rightRef = new double[3];
            double[] fwdRef1 = new double[3];

            double[] pntOnObj = new double[3];

            double[] glPlane = new double[4] { 0, 0, 1.0, 0 };

            // The display control fills the forward and right directions, a point, the normal and
            // the GL plane from the selected face at the given offset.
            m_dispCtrl.ExtractInfoFromSelectedFace(m_ClipInfo, offset,
                ref fwdRef, ref rightRef, ref pntOnObj,
                ref normOnPlane, ref pntL, ref glPlane);

            // rightRef2 refers to the same array as rightRef, so the rotations below change both.
            // vectOnPlane is the face normal, and vectOnSecPlane is the pntOnObj array.
            rightRef2 = rightRef;
            vectOnPlane = normOnPlane;
            vectOnSecPlane = pntOnObj;

            // Each angle is applied as 90 minus its value, so an angle of 90 leaves the direction
            // unchanged.
            MathUtil.MathUtility.RotatePointAboutAxis(90 - FirstAngle, vectOnPlane, ref rightRef2);
            MathUtil.MathUtility.RotatePointAboutAxis(90 - SecondAngle, vectOnSecPlane, ref rightRef2);

            // The forward direction is copied first so that rotating fwdRef1 does not change
            // fwdRef.
            for (int item = 0; item < 3; item++)
                fwdRef1[item] = fwdRef[item];

            MathUtil.MathUtility.RotatePointAboutAxis(90 - FirstAngle, vectOnPlane, ref fwdRef1);
            MathUtil.MathUtility.RotatePointAboutAxis(90 - SecondAngle, vectOnSecPlane, ref fwdRef1);

            // The cap is centred on the plane info's own m_PointOnPlane, not on the point returned
            // by the face extraction.
            ComputeGLCapPlaneParams(m_ClipInfo, m_ClipInfo.m_PointOnPlane, rightRef2, fwdRef1);
        }

        /// <summary>
        /// Writes the four corners and four edge midpoints of a square around dPointOnPlane into
        /// the existing arrays of m_ClipInfo. Each corner sits half a unit along both vectors, so
        /// the side is 1 when the vectors have unit length. Example with centre at the origin,
        /// VectRef1 (1,0,0) and VectRef2 (0,1,0): TopLeft (-0.5,0.5,0), TopRight (0.5,0.5,0),
        /// BottomRight (0.5,-0.5,0), BottomLeft (-0.5,-0.5,0).
        /// </summary>
        private void ComputeGLCapPlaneParams(MoveCompPlane m_ClipInfo, double[] dPointOnPlane, double[] VectRef1, double[] VectRef2)
        {
            double[] VectRef1_ = VectRef1;
            double[] VectRef2_ = VectRef2;
            double[] VectRef3_ = dPointOnPlane;

            double side = 0.5;

            m_ClipInfo.m_TopLeft[0] = VectRef3_[0] - (VectRef1_[0] * side) + (VectRef2_[0] * side);
            m_ClipInfo.m_TopLeft[1] = VectRef3_[1] - (VectRef1_[1] * side) + (VectRef2_[1] * side);
            m_ClipInfo.m_TopLeft[2] = VectRef3_[2] - (VectRef1_[2] * side) + (VectRef2_[2] * side);
            m_ClipInfo.m_TopRight[0] = VectRef3_[0] + (VectRef1_[0] * side) + (VectRef2_[0] * side);
            m_ClipInfo.m_TopRight[1] = VectRef3_[1] + (VectRef1_[1] * side) + (VectRef2_[1] * side);
            m_ClipInfo.m_TopRight[2] = VectRef3_[2] + (VectRef1_[2] * side) + (VectRef2_[2] * side);
            m_ClipInfo.m_BottomRight[0] = VectRef3_[0] + (VectRef1_[0] * side) - (VectRef2_[0] * side);
            m_ClipInfo.m_BottomRight[1] = VectRef3_[1] + (VectRef1_[1] * side) - (VectRef2_[1] * side);
            m_ClipInfo.m_BottomRight[2] = VectRef3_[2] + (VectRef1_[2] * side) - (VectRef2_[2] * side);
            m_ClipInfo.m_BottomLeft[0] = VectRef3_[0] - (VectRef1_[0] * side) - (VectRef2_[0] * side);
            m_ClipInfo.m_BottomLeft[1] = VectRef3_[1] - (VectRef1_[1] * side) - (VectRef2_[1] * side);
            m_ClipInfo.m_BottomLeft[2] = VectRef3_[2] - (VectRef1_[2] * side) - (VectRef2_[2] * side);

            // Each midpoint is taken between the two corners that share that edge, such as
            // top-left and top-right for the top middle.
            m_ClipInfo.m_ClipPlaneTopMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_TopLeft),
                                                                        new EsPoint(m_ClipInfo.m_TopRight));
            m_ClipInfo.m_ClipPlaneBottomMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_BottomLeft),
                                                                        new EsPoint(m_ClipInfo.m_BottomRight));
            m_ClipInfo.m_ClipPlaneLeftMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_TopLeft),
                                                                        new EsPoint(m_ClipInfo.m_BottomLeft));
            m_ClipInfo.m_ClipPlaneRightMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_TopRight),
                                                                       new EsPoint(m_ClipInfo.m_BottomRight));
        }

        #endregion Draw up

        #endregion
        #region Public methods
        /// <summary>
        /// This function is used in CADApplication to close the info bar and
        /// other displays when user acquires pick or press Escape key
        /// </summary>
        public void ClosemoveCompData()
        {
            // The plane info is cleared before ClearMoveCompData, so any redraw from here on finds
            // it null and skips the manipulator.
            m_CompMovePlaneInfo = null;
            ClearMoveCompData();
        }

        // This function is used to write on the 2 d texts of manipulator.
        private void DrawTextinHorizontalDir(double[] dir, double[] btmPoint, string dirTxt, bool bIsCoreProfile)
        {

            double[] vectRef1 = new double[3];
            double[] vectRef2 = new double[3];
            double[] vectRef3 = new double[3];

            double[] prjPtInScr = new double[3];
            double[] axisInScr = new double[3];
            double[] axisEndingPt = new double[3];


            // btmPoint and a point 0.1 along dir are both projected to screen space. Their
            // difference gives the direction of dir as seen on screen.
            GlUtility.ConvertGlPntToScreenPnt(btmPoint, prjPtInScr);
            MathUtil.Vector.FindEndPoint(btmPoint, 0.1, dir, axisEndingPt);
            GlUtility.ConvertGlPntToScreenPnt(axisEndingPt, axisInScr);
            // Setting depth to zero keeps the screen direction two-dimensional before it is
            // normalised.
            axisInScr[2] = axisInScr[2] = prjPtInScr[2] = axisInScr[2] = 0;
            double[] unitAxisInScr = new double[3];
            MathUtil.Vector.FindUnitVector(prjPtInScr, axisInScr, unitAxisInScr);
            GlUtility.GetCurrentTransformation(ref vectRef1, ref vectRef2, ref vectRef3);

            // The smallest of the angles to screen +X, -X and +Y picks where the label goes. An
            // axis pointing right puts the text below and one space to the right. An axis pointing
            // straight down gives 90, 90 and 180 degrees; the tie goes to +X because it is checked
            // first.
            double angle_ToXDir = MathUtil.Vector.FindAngleBtwn2Vect(unitAxisInScr, new double[3] { 1, 0, 0 });
            double angle_ToX_D_Dir = MathUtil.Vector.FindAngleBtwn2Vect(unitAxisInScr, new double[3] { -1, 0, 0 });
            double angle_ToYDir = MathUtil.Vector.FindAngleBtwn2Vect(unitAxisInScr, new double[3] { 0, 1, 0 });

            List<double> sortedAngles = new List<double>(3) { angle_ToXDir, angle_ToX_D_Dir, angle_ToYDir };
            sortedAngles.Sort();
            // "prjPtInScr" is used to store the projection of toolbtmPt on screen along Z.

            // We need to project the text along the toolbtmPt's screen space so that the text is facing the viewer.
            // "axisInScr" is the projection of Dir on our Screen space.
            // "unitAxisInScr" is the unit vector after normalization of "axisInScr".

            // "angle_ToXDir, angle_ToX_D_Dir" will be used to check whether the the text will be drawn on the left or right.
            // "angle_ToYDir" will be used to check whether the text drawing will be drawn on the top or Bottom of the entity.

            // Calculate the text drawing starting point
            double[] textStarPoint = new double[3];

            // Placement starts at the arrow tip, m_iArrowPixels along dir from btmPoint. Each
            // branch then overwrites textStarPoint with the final position.
            DisplayUtility.GlUtility.ComputeLineEnd(btmPoint, dir, m_iArrowPixels, textStarPoint);

            // Simplification: we are moving the text position along screen Axis, not the screen Axis transformed in
            // 3D space. Since we are doing it for the text, so it doesnot matter.
            double[] txtPoint = new double[3];
            if (sortedAngles[0] == angle_ToXDir)
            {
                // "-1" is for making the text appear below the edited entity.
                MathUtil.Vector.FindEndPoint(textStarPoint, (DisplayUtility.GlUtility.GL3DTextHeight / -2), vectRef2, txtPoint);

                // This is to move the end point to the right, beyond the edited point by 1 space text length.
                MathUtil.Vector.FindEndPoint(txtPoint, DisplayUtility.GlUtility.GlStringLength(" "), vectRef1, textStarPoint);
            }
            else if (sortedAngles[0] == angle_ToX_D_Dir)
            {
                // Moves the text below the edited entity.
                MathUtil.Vector.FindEndPoint(textStarPoint, (DisplayUtility.GlUtility.GL3DTextHeight / -2), vectRef2, txtPoint);

                // This is to move the end point to the left, beyond the edited point by the text length and one space.
                MathUtil.Vector.FindEndPoint(txtPoint, (DisplayUtility.GlUtility.GlStringLength(dirTxt + " ") * -1), vectRef1, textStarPoint);
            }
            else
            {
                // Moves the text above the edited entity.
                MathUtil.Vector.FindEndPoint(textStarPoint, (DisplayUtility.GlUtility.GL3DTextHeight / 2), vectRef2, txtPoint);

                // This is to move the end point to the left, beyond the edited point by half the text length.
                MathUtil.Vector.FindEndPoint(txtPoint, ((DisplayUtility.GlUtility.GlStringLength(dirTxt) / 2.0) * -1), vectRef1, textStarPoint);
            }

            // The text matrix is built at the final start point, using the current view vectors so
            // the text faces the viewer.
            double[] graphics_trans = new double[16];
            DisplayUtility.GlUtility.Set3DTextTransfMatrix(textStarPoint, vectRef1, vectRef2, vectRef3, ref graphics_trans);



            DrawTransformationText(textStarPoint, vectRef1, dirTxt, graphics_trans, bIsCoreProfile);

            sortedAngles.Clear();
            sortedAngles = null;
            prjPtInScr = null;
            axisInScr = null;
            axisEndingPt = null;
            txtPoint = null;
            unitAxisInScr = null;
            vectRef1 = null;
            vectRef2 = null;
            vectRef3 = null;
            textStarPoint = null;
            graphics_trans = null;
        }

        /// <summary>
        /// Draws transformation text like x,y.z 
        /// </summary>
        private void DrawTransformationText(double[] txtStartPt, double[] dirVec, string dimStr, double[] glTransformation, bool bIsCoreProfile)
        {
            // The start point is copied into a new array so the annotation call does not receive
            // the caller's array.
            double[] startpt = new double[3];
            startpt[0] = txtStartPt[0];
            startpt[1] = txtStartPt[1];
            startpt[2] = txtStartPt[2];

            // The colour is RGBA opaque black, so every manipulator label is drawn in black.
            float[] draftColor = new float[] { 0, 0, 0 , 1};
            DisplayUtility.GlUtility.Draw3DAnnotationNotes(startpt, draftColor, dimStr, glTransformation, dirVec);
            startpt = null;
            draftColor = null;
        }

        #endregion

        #region Clean up
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true. The base class is
            // disposed in every case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #endregion CleanUp
    }
}
