/*
 * Draws the on-screen manipulator for moving or rotating an assembly component and keeps its plane
 * geometry in the shared MoveCompPlane held in m_CompMovePlaneInfo. DrawManipulator picks the mode
 * from isInAboutCSys or isInSpecDirection and the sub-option type. Translations get arrows with
 * distance labels; rotations first run SetCircleandArcProps to place the rotation circle and arc
 * point, then draw the plane entities and an angle label. Labels go through
 * DrawTextinHorizontalDir, which places text beside an arrow tip by its screen direction, and then
 * DrawTransformationText. TransformMoveCompPlane turns a picked face's reference directions into
 * the plane rectangle via ComputeGLCapPlaneParams, and ClosemoveCompData drops the shared plane so
 * later draws stop early.
 */
using DRARINIX.CADDocuments;
using DRARINIX.CybeLor;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;
using OpenTK;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.Drivers;
using DRARINIX.TalviNix.CCECADControls;

namespace DRARINIX.TalviNix
{
	public partial class DRARINIXAssemTransformations : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Turns a mouse pick into a 3D point, using the plane through startPoint_3D as reference.
        /// Without a start point it returns null, since startPoint_3D is what it returns in that
        /// case.
        /// </summary>
        private double[] PickEntityForImmediateMode(PickEventArgs e)
        {
            if (this.startPoint_3D == null)
                return this.startPoint_3D;
            double[] normal = new double[3];
            double[] planeOrigin = new double[3];
            double[] up = new double[3];
            // Only the third output, held in up, is used below: it serves as the normal of the
            // reference plane through startPoint_3D.
            GlUtility.GetCurrentTransformation(ref normal, ref planeOrigin, ref up);
            double[] end = new double[3];
            PickingRay ray;
            
            int[] vp = new int[4];
            gl.GetIntegerv(gl.GL_VIEWPORT, vp);
            // Mouse coordinates count rows from the top, but the GL viewport counts from the
            // bottom, so Y is flipped with the viewport height in vp[3]. With a height of 600 and
            // a mouse Y of 100, the row becomes 500.
            Point point = new Point((int)e.Mouse2DPoint[0], vp[3] - (int)e.Mouse2DPoint[1]);
            // The current viewport centre is passed to GetPickingRay along with the flipped screen
            // point.
            double[] dist = new double[3]
            {
          CADDocument.DisplayControl.CurrentViewPortData.centX,
          CADDocument.DisplayControl.CurrentViewPortData.centY,
          CADDocument.DisplayControl.CurrentViewPortData.centZ
            };
            GlUtility.GetPickingRay(point, out ray, dist);
            double[] pntOnPlane = new double[3]
            {
          ray.ptX,
          ray.ptY,
          ray.ptZ
            };
            double[] rayDir = new double[3]
            {
          ray.dirX,
          ray.dirY,
          ray.dirZ
            };
            // The distance runs from the ray's start point to the plane through startPoint_3D with
            // normal up. The ray start is then advanced along the ray direction by that distance.
            double minDistBetweenPointAndPlane = MathUtility.GetMinDistBetweenPointAndPlane(pntOnPlane, this.startPoint_3D, up, true);
            // When the distance is zero or less, end is returned as it was allocated, with no
            // FindEndPoint call.
            if (minDistBetweenPointAndPlane > 0.0)
                Vector.FindEndPoint(pntOnPlane, minDistBetweenPointAndPlane, rayDir, end);
            normal = (double[])null;
            planeOrigin = (double[])null;
            up = (double[])null;
            return end;
        }

        /// <summary>
        /// Chooses the plane normal used for the dragger arrow from Dir and the mode flags, writing
        /// it into normalVec. For a Dir outside the handled cases (for example Xaxis or YAxis while
        /// in specified-direction mode falls into the first branch), the flags decide first, and
        /// any Dir with no matching branch leaves normalVec as passed in.
        /// </summary>
        private void GetDraggerArrowNormal(ref double[] normalVec)
        {
            // Z-axis, along-object or specified-direction mode all take the plane normal directly.
            // The array is shared, not copied, so later writes through normalVec reach
            // m_CompMovePlaneInfo.
            if (this.Dir == MoveCompPlane.ArrowDir.Zaxis || this.Dir == MoveCompPlane.ArrowDir.AlonginxObj || this.isInSpecDirection.GetValueOrDefault())
            {
                normalVec = this.m_CompMovePlaneInfo.m_PlaneNormal;
            }
            else
            {
                if (this.Dir == MoveCompPlane.ArrowDir.YAxis)
                {
                    // Outside About CSys the Y arrow uses the fixed world direction (0, -1, 0).
                    // Inside it, the direction is the cross product of plane normal and reference
                    // direction, the same axis SetCircleandArcProps uses for RotationY.
                    if (!this.isInAboutCSys.GetValueOrDefault())
                    {
                        normalVec = new double[3] { 0.0, -1.0, 0.0 };
                        return;
                    }
                    normalVec = VectorMath.VectorCross(this.m_CompMovePlaneInfo.m_PlaneNormal, this.m_CompMovePlaneInfo.m_ClipFaceRefDir);
                    return;
                }
                if (this.Dir == MoveCompPlane.ArrowDir.Xaxis)
                {
                    // The X arrow likewise uses world -X outside About CSys and the negated
                    // reference direction inside it.
                    if (!this.isInAboutCSys.GetValueOrDefault())
                    {
                        normalVec = new double[3] { -1.0, 0.0, 0.0 };
                        return;
                    }
                    normalVec = new double[3]
              {
            -this.m_CompMovePlaneInfo.m_ClipFaceRefDir[0],
            -this.m_CompMovePlaneInfo.m_ClipFaceRefDir[1],
            -this.m_CompMovePlaneInfo.m_ClipFaceRefDir[2]
              };
                }
            }
        }

        /// <summary>
        /// Draws the manipulator for the current mode. It returns at once when no plane info is
        /// held, and it draws nothing unless About CSys or specified-direction mode is on.
        /// </summary>
        private void DrawManipulator(bool IsCoreProfile)
        {
            if (this.m_CompMovePlaneInfo == null)
                return;
            // Unit suffixes are a space plus the lowercased unit name. A value of 12.3456 at
            // precision 2 is shown as 12.35 followed by that suffix.
            string str1 = " " + CADDocument.GetDocumentDisplayUnit().ToString().ToLower();
            string str2 = " " + CADDocument.GetDocumentAngularDisplayUnit().ToString().ToLower();
            double[] planeOrigin = new double[3];
            double[] glCamVec = new double[3];
            double[] glCamHorzVec = new double[3];
            // These defaults are world X, Y and Z. They are replaced by plane-based directions
            // only in the branches below that need them.
            double[] DraggerArrowDir = new double[3]
            {
          1.0,
          0.0,
          0.0
            };
            double[] ArrowDir1 = new double[3]
            {
          0.0,
          1.0,
          0.0
            };
            double[] ArrowDir2 = new double[3]
            {
          0.0,
          0.0,
          1.0
            };
            // The three camera vectors feed both the ScreenTransforms used for plane entities and
            // the text matrix for the rotation label.
            this.m_dispCtrl.GetCurrentTransformation(ref planeOrigin, ref glCamVec, ref glCamHorzVec);
            ScreenTransforms screenTransformations = new ScreenTransforms(planeOrigin, glCamVec, glCamHorzVec);            
            OpenTK.Matrix4 MvPMatrix = new Matrix4();
            OpenTK.Vector4 MultipliedViewport=new Vector4();
            CoreProfileUtility.ShaderInputs TransformationShader = new CoreProfileUtility.ShaderInputs();
            if (IsCoreProfile)
            {
                // OpenTK matrices multiply row vectors, so model-view comes first and projection
                // second in the product. The shader inputs are only filled in the core-profile
                // path and are only used for the flip arrow.
                MvPMatrix = (m_dispCtrl as CoreProfileGLControl).ModelViewMatrix * (m_dispCtrl as CoreProfileGLControl).ProjectionMatrix ;
                MultipliedViewport = new Vector4(0, 0, (m_dispCtrl as CoreProfileGLControl).Width, (m_dispCtrl as CoreProfileGLControl).Height);
                TransformationShader.mvpMat = MvPMatrix;
                TransformationShader.viewport = MultipliedViewport;
                TransformationShader.shaderList = (m_dispCtrl as CoreProfileGLControl).ShaderList;               
            }            
            if (this.isInAboutCSys.GetValueOrDefault() || this.isInSpecDirection.GetValueOrDefault())
            {
                // When both flags are set, About CSys takes precedence in choosing how the
                // sub-option type is read.
                DRARINIXAssemTransformations.TRANSFORMTYPE a = this.isInAboutCSys.GetValueOrDefault() ? this.GetSubOptionType() : this.GetSubOptionType_InSpecifiedDirection();
                if (a == DRARINIXAssemTransformations.TRANSFORMTYPE.Translation || a == DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Translation)
                {
                    // m_bIsRotation is set on the shared plane info before drawing, so the plane
                    // entities are drawn in translation form.
                    this.m_CompMovePlaneInfo.m_bIsRotation = false;
                    this.DrawMovePlaneEntities(this.m_CompMovePlaneInfo, screenTransformations);
                    if (a == DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Translation)
                    {
                        // The specified-direction arrow points opposite the plane normal. Its
                        // label appears only when the arrow direction is AlonginxObj.
                        ArrowDir2 = new double[3]
                        {
              -this.m_CompMovePlaneInfo.m_PlaneNormal[0],
              -this.m_CompMovePlaneInfo.m_PlaneNormal[1],
              -this.m_CompMovePlaneInfo.m_PlaneNormal[2]
                        };
                        if (this.m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.AlonginxObj)
                        {
                            double[] btmPoint = this.m_CompMovePlaneInfo.m_PointOnPlane;
                            string dirTxt = Convert.ToString(Math.Round(Convert.ToDouble(this.drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value), CADDocument.GetDocumentPrecession())) + str1; ;
                            // Every text block follows the same bracket: core-profile
                            // immediate-mode setup, GL settings on, optional font size, text,
                            // restore the font size to m_dOriginalTextWidth, settings off, end the
                            // setup. A font size of zero or less keeps the current size.
                            if (IsCoreProfile)                            
                                (m_dispCtrl as CoreProfileGLControl).BeginDrawSetUpImmediateMode();
                            
                            GlUtility.GlSettingsON();
                            if (this.dFontSize > 0.0)
                                GlUtility.SetGlTextSize(this.dFontSize);
                            this.DrawTextinHorizontalDir(ArrowDir2, btmPoint, dirTxt,IsCoreProfile);
                            GlUtility.SetGlTextSize(this.m_dOriginalTextWidth);
                            GlUtility.GLSettingsOFF();
                            if (IsCoreProfile)
                                (m_dispCtrl as CoreProfileGLControl).EndDrawSetUpImmediateMode();
                        }
                    }
                    else if (this.isInAboutCSys.GetValueOrDefault())
                    {
                        // The three About CSys arrows are the reference direction, the cross of
                        // reference direction and plane normal, and the negated normal. They are
                        // labelled from the X, Y and Z edit boxes in that order, all starting from
                        // m_PointOnPlane.
                        DraggerArrowDir = this.m_CompMovePlaneInfo.m_ClipFaceRefDir;
                        ArrowDir1 = Vector.Cross(this.m_CompMovePlaneInfo.m_ClipFaceRefDir, this.m_CompMovePlaneInfo.m_PlaneNormal);
                        ArrowDir2 = new double[3]
                        {
              -this.m_CompMovePlaneInfo.m_PlaneNormal[0],
              -this.m_CompMovePlaneInfo.m_PlaneNormal[1],
              -this.m_CompMovePlaneInfo.m_PlaneNormal[2]
                        };
                        double[] btmPoint = this.m_CompMovePlaneInfo.m_PointOnPlane;
                        string dirTxt1 = Convert.ToString(Math.Round(Convert.ToDouble(this.ccecomptransfdispXEditBox.Value), CADDocument.GetDocumentPrecession())) + str1;
                        string dirTxt2 = Convert.ToString(Math.Round(Convert.ToDouble(this.ccecomptransfdispYEditBox.Value), CADDocument.GetDocumentPrecession())) + str1;
                        string dirTxt3 = Convert.ToString(Math.Round(Convert.ToDouble(this.ccecomptransfdispZEditBox.Value), CADDocument.GetDocumentPrecession())) + str1;
                        if (IsCoreProfile)
                            (m_dispCtrl as CoreProfileGLControl).BeginDrawSetUpImmediateMode();
                        
                        GlUtility.GlSettingsON();
                        if (this.dFontSize > 0.0)
                            GlUtility.SetGlTextSize(this.dFontSize);
                        this.DrawTextinHorizontalDir(DraggerArrowDir, btmPoint, dirTxt1,IsCoreProfile);
                        this.DrawTextinHorizontalDir(ArrowDir1, btmPoint, dirTxt2,IsCoreProfile);
                        this.DrawTextinHorizontalDir(ArrowDir2, btmPoint, dirTxt3,IsCoreProfile);
                        GlUtility.SetGlTextSize(this.m_dOriginalTextWidth);
                        GlUtility.GLSettingsOFF();
                        if (IsCoreProfile)
                            (m_dispCtrl as CoreProfileGLControl).EndDrawSetUpImmediateMode();
                    }
                }
                else if (a == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX || a == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY || (a == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationZ || a == DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Rotation))
                {
                    // SetCircleandArcProps must run before DrawMovePlaneEntities, since it writes
                    // the circle centre, radius and arc point into the same MoveCompPlane being
                    // drawn.
                    this.m_CompMovePlaneInfo.m_bIsRotation = true;
                    this.SetCircleandArcProps(a);
                    double Angle = 0.0;
                    // X, Y and Z rotations also set m_ArrowDir to match and read the shared rotate
                    // spinner. Specified-direction rotation leaves m_ArrowDir unchanged, reads its
                    // own spinner and shows the flip arrow, with a core-profile variant taking the
                    // shader inputs.
                    switch (a)
                    {
                        case DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX:
                            this.m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.Xaxis;
                            Angle = Math.Round(Convert.ToDouble(this.rotateSpinCtrl.ultraNumericEditor1.Value), CADDocument.GetDocumentPrecession());
                            break;
                        case DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY:
                            this.m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.YAxis;
                            Angle = Math.Round(Convert.ToDouble(this.rotateSpinCtrl.ultraNumericEditor1.Value), CADDocument.GetDocumentPrecession());
                            break;
                        case DRARINIXAssemTransformations.TRANSFORMTYPE.RotationZ:
                            this.m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.Zaxis;
                            Angle = Math.Round(Convert.ToDouble(this.rotateSpinCtrl.ultraNumericEditor1.Value), CADDocument.GetDocumentPrecession());
                            break;
                        case DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Rotation:
                            Angle = Math.Round(Convert.ToDouble(this.drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value), CADDocument.GetDocumentPrecession());
                            if (IsCoreProfile)
                                MoveCompSpecDirDirectionCtrl.ShowFlipArrowCoreProfile(m_dispCtrl as CoreProfileGLControl,TransformationShader);
                            else
                                MoveCompSpecDirDirectionCtrl.ShowFlipArrow();
                            break;
                    }
                    this.DrawMovePlaneEntities(this.m_CompMovePlaneInfo, screenTransformations);
                    // The dotted circle is drawn only on the non-core-profile path.
                    if (!IsCoreProfile)
                        this.DrawDottedCircle_ImmediateMode();

                    double[] txtPt = this.m_CompMovePlaneInfo.m_TextPoint;
                    // No angle label is drawn when the plane info has no text point.
                    if (txtPt != null)
                    {
                        // Angle is already rounded to document precision, so the label shows that
                        // rounded value plus the angular unit suffix.
                        string txt = Convert.ToString(Angle) + str2;

                        double[] matrix = new double[16];
                        GlUtility.Set3DTextTransfMatrix(txtPt, planeOrigin, glCamVec, glCamHorzVec, ref matrix);
                        if (IsCoreProfile)
                            (m_dispCtrl as CoreProfileGLControl).BeginDrawSetUpImmediateMode();
                        
                        GlUtility.GlSettingsON();
                        if (this.dFontSize > 0.0)
                            GlUtility.SetGlTextSize(this.dFontSize);
                        this.DrawTransformationText(txtPt, planeOrigin, txt, matrix, IsCoreProfile);
                        GlUtility.SetGlTextSize(this.m_dOriginalTextWidth);
                        GlUtility.GLSettingsOFF();
                        if (IsCoreProfile)
                            (m_dispCtrl as CoreProfileGLControl).EndDrawSetUpImmediateMode();
                    }
                }
            }
        }

        /// <summary>
        /// Places the rotation circle for the chosen rotation type. It projects the component
        /// centre m_cog onto the rotation axis through m_PointOnPlane to get the centre, uses the
        /// distance from m_cog as the radius, and puts a marker point on the circle at the spinner
        /// angle. It reads m_cog and writes PointOnPMIArc, m_CircleRadius and m_CircleCenter on the
        /// shared plane info.
        /// </summary>
        private void SetCircleandArcProps(DRARINIXAssemTransformations.TRANSFORMTYPE moveOrRotate)
        {
            double[] CtrPntToPntOnPlaneArr = new double[3]
            {
        this.m_cog[0] - this.m_CompMovePlaneInfo.m_PointOnPlane[0],
        this.m_cog[1] - this.m_CompMovePlaneInfo.m_PointOnPlane[1],
        this.m_cog[2] - this.m_CompMovePlaneInfo.m_PointOnPlane[2]
            };
            DRARINIX.MathUtil.Vector CtrPntToPntOnPlane = new DRARINIX.MathUtil.Vector(CtrPntToPntOnPlaneArr);
            // The axis is the reference direction for X, cross(normal, reference) for Y, and the
            // plane normal for Z and specified-direction rotation.
            DRARINIX.MathUtil.Vector RotDir;
            double[] rotYDir = new double[3];
            if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX)
            {
                RotDir = new DRARINIX.MathUtil.Vector(this.m_CompMovePlaneInfo.m_ClipFaceRefDir);
            }
            else if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY)
            {
                rotYDir = VectorMath.VectorCross(this.m_CompMovePlaneInfo.m_PlaneNormal, this.m_CompMovePlaneInfo.m_ClipFaceRefDir);
                RotDir = new DRARINIX.MathUtil.Vector(rotYDir);
            }
            else
            {
                RotDir = new DRARINIX.MathUtil.Vector(this.m_CompMovePlaneInfo.m_PlaneNormal);
            }
            // The dot product is held as a float, so the axis offset of the centre carries single
            // precision into the double arithmetic below.
            float dDotProdVect = DRARINIX.MathUtil.Vector.Dot(CtrPntToPntOnPlane, RotDir);
            double[] RotationCenter = new double[3];
            // The centre is m_PointOnPlane plus the projection length times the axis. With the
            // point at the origin, m_cog at (3, 4, 5) and a unit Z normal, the dot product is 5,
            // the centre is (0, 0, 5) and the radius comes out as 5.
            if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX)
            {
                for (int j = 0; j < 3; j++)
                    RotationCenter[j] = this.m_CompMovePlaneInfo.m_PointOnPlane[j] + dDotProdVect * this.m_CompMovePlaneInfo.m_ClipFaceRefDir[j];
            }
            else if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY)
            {
                for (int j = 0; j < 3; j++)
                    RotationCenter[j] = this.m_CompMovePlaneInfo.m_PointOnPlane[j] + dDotProdVect * rotYDir[j];
            }
            else
            {
                for (int j = 0; j < 3; j++)
                    RotationCenter[j] = this.m_CompMovePlaneInfo.m_PointOnPlane[j] + dDotProdVect * this.m_CompMovePlaneInfo.m_PlaneNormal[j];
            }
            double dDistFromCompCenter = DRARINIX.MathUtil.Vector.Distance(this.m_cog, RotationCenter);
            double dAngleToBeRotated = 0.0;
            // The spinner value divided by the angular display factor is fed straight to Math.Cos
            // and Math.Sin, so the result is taken as radians. X, Y and Z rotations negate it
            // here; a spinner value of zero gives a point at angle zero.
            if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX || moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY || moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationZ)
            {
                dAngleToBeRotated = Convert.ToDouble(this.rotateSpinCtrl.ultraNumericEditor1.Value) / CADDocument.GetAngularDisplayConverFactor();
                dAngleToBeRotated = -dAngleToBeRotated;
            }
            else if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Rotation)
                dAngleToBeRotated = Convert.ToDouble(this.drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value) / CADDocument.GetAngularDisplayConverFactor();
            double[] srcDir1 = new double[3];
            double[] srcDir2 = new double[3];
            double[] PtOnManipulatorArc = new double[3];
            // When m_cog lies closer to the axis than dMinRadius, the radius is raised to
            // dMinRadius and the angle sign is flipped back. Because srcDir1 may not be a unit
            // vector, each direction is scaled by the radius explicitly. At angle zero the point
            // is centre plus dMinRadius along srcDir1.
            if (dDistFromCompCenter < this.dMinRadius)
            {
                dDistFromCompCenter = this.dMinRadius;
                dAngleToBeRotated = -dAngleToBeRotated;
                // Each rotation type gets a fixed basis pair built from plane normal and reference
                // direction, since the vector from centre to m_cog is too short to span the
                // circle.
                if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Rotation || moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationZ)
                {
                    srcDir1 = this.m_CompMovePlaneInfo.m_ClipFaceRefDir;
                    srcDir2 = DRARINIX.MathUtil.Vector.Cross(this.m_CompMovePlaneInfo.m_PlaneNormal, srcDir1);
                }
                else if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX)
                {
                    srcDir1 = this.m_CompMovePlaneInfo.m_PlaneNormal;
                    srcDir2 = DRARINIX.MathUtil.Vector.Cross(this.m_CompMovePlaneInfo.m_ClipFaceRefDir, this.m_CompMovePlaneInfo.m_PlaneNormal);
                }
                else if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY)
                {
                    srcDir1 = this.m_CompMovePlaneInfo.m_ClipFaceRefDir;
                    srcDir2 = this.m_CompMovePlaneInfo.m_PlaneNormal;
                }
                PtOnManipulatorArc[0] = RotationCenter[0] + dDistFromCompCenter * (Math.Cos(dAngleToBeRotated) * srcDir1[0] + Math.Sin(dAngleToBeRotated) * srcDir2[0]);
                PtOnManipulatorArc[1] = RotationCenter[1] + dDistFromCompCenter * (Math.Cos(dAngleToBeRotated) * srcDir1[1] + Math.Sin(dAngleToBeRotated) * srcDir2[1]);
                PtOnManipulatorArc[2] = RotationCenter[2] + dDistFromCompCenter * (Math.Cos(dAngleToBeRotated) * srcDir1[2] + Math.Sin(dAngleToBeRotated) * srcDir2[2]);
            }
            else
            {
                // In the normal case the basis starts at the vector from the centre to m_cog, and
                // the second direction is that vector crossed with the rotation axis, ordered per
                // type.
                srcDir1 = new double[3]
                {
          this.m_cog[0] - RotationCenter[0],
          this.m_cog[1] - RotationCenter[1],
          this.m_cog[2] - RotationCenter[2]
                };
                if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.SpecifiedDir_Rotation || moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationZ)
                    srcDir2 = DRARINIX.MathUtil.Vector.Cross(srcDir1, this.m_CompMovePlaneInfo.m_PlaneNormal);
                else if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationX)
                {
                    double[] vectCross = this.m_CompMovePlaneInfo.m_ClipFaceRefDir;
                    srcDir2 = VectorMath.VectorCross(srcDir1, vectCross);
                }
                else if (moveOrRotate == DRARINIXAssemTransformations.TRANSFORMTYPE.RotationY)
                {
                    double[] vectCross1 = VectorMath.VectorCross(this.m_CompMovePlaneInfo.m_PlaneNormal, this.m_CompMovePlaneInfo.m_ClipFaceRefDir);
                    srcDir2 = VectorMath.VectorCross(vectCross1, srcDir1);
                }
                // Normal case: srcDir1 runs from the rotation centre to the COG and has length
                // dDistFromCompCenter, as does srcDir2. The point is therefore centre + cos
                // a*srcDir1 + sin a*srcDir2, with no further factor of r. At a = 0 the point
                // lands on the COG.
                PtOnManipulatorArc[0] = RotationCenter[0] + (Math.Cos(dAngleToBeRotated) * srcDir1[0] + Math.Sin(dAngleToBeRotated) * srcDir2[0]);
                PtOnManipulatorArc[1] = RotationCenter[1] + (Math.Cos(dAngleToBeRotated) * srcDir1[1] + Math.Sin(dAngleToBeRotated) * srcDir2[1]);
                PtOnManipulatorArc[2] = RotationCenter[2] + (Math.Cos(dAngleToBeRotated) * srcDir1[2] + Math.Sin(dAngleToBeRotated) * srcDir2[2]);
            }

            // These three fields are the whole output and are read from the shared plane info by
            // the drawing code.
            this.m_CompMovePlaneInfo.PointOnPMIArc = PtOnManipulatorArc;
            this.m_CompMovePlaneInfo.m_CircleRadius = dDistFromCompCenter;
            this.m_CompMovePlaneInfo.m_CircleCenter = RotationCenter;
        }

        /// <summary>
        /// Moves a point along the screen Z direction until it meets the given plane. At zero
        /// distance the input array itself is returned, not a copy.
        /// </summary>
        private double[] GetProjectedPointAlongScreenZ(
          double[] PointToPrjct,
          double[] PointOnPlane,
          double[] PlaneNormal,
          ScreenTransforms ScrTransforms)
        {
            double minDistBetweenPointAndPlane = MathUtility.GetMinDistBetweenPointAndPlane(PointToPrjct, PointOnPlane, PlaneNormal, false);
            if (minDistBetweenPointAndPlane == 0.0)
                return PointToPrjct;
            EsUnitVector vector1 = new EsUnitVector(ScrTransforms.screenZ);
            EsUnitVector vector2 = new EsUnitVector(PlaneNormal);
            double rAngle = 0.0;
            MathUtility.EsAngleBetweenUnitVectors(vector1, vector2, ref rAngle);
            // Dividing the distance from the plane by the cosine of the angle between screen Z and
            // the normal gives the length to travel along screen Z. For example, a distance of 1
            // at 60 degrees means travelling 2.
            double num = minDistBetweenPointAndPlane / Math.Cos(rAngle);
            double[] numArray = new double[3];
            for (int index = 0; index < 3; ++index)
                numArray[index] = PointToPrjct[index] - num * ScrTransforms.screenZ[index];
            return numArray;
        }

        /// <summary>
        /// Rebuilds the plane rectangle of a move plane from its selected face. The face's
        /// reference directions are extracted at the given offset, then turned by the two angles
        /// before the corners are computed.
        /// </summary>
        private void TransformMoveCompPlane(
          MoveCompPlane m_ClipInfo,
          double offset,
          double FirstAngle,
          double SecondAngle)
        {
            double[] refDir1 = new double[3];
            double[] pickedFaceNormal = new double[3];
            double[] refDir2 = new double[3];
            double[] rotRefDir1 = new double[3];
            double[] pointOnPlane = new double[4];
            EsPoint diameter = new EsPoint();
            this.m_dispCtrl.ExtractInfoFromSelectedFace(m_ClipInfo, offset, ref refDir1, ref refDir2, ref pickedFaceNormal, ref rotRefDir1, ref diameter, ref pointOnPlane);
            // Both refDir2 and rotRefDir1 get the same two rotations in the same order: first
            // about refDir1 by 90 minus FirstAngle, then about the face normal by 90 minus
            // SecondAngle. A FirstAngle of 90 makes the first rotation zero.
            MathUtility.RotatePointAboutAxis(90.0 - FirstAngle, refDir1, ref refDir2);
            MathUtility.RotatePointAboutAxis(90.0 - SecondAngle, pickedFaceNormal, ref refDir2);
            MathUtility.RotatePointAboutAxis(90.0 - FirstAngle, refDir1, ref rotRefDir1);
            MathUtility.RotatePointAboutAxis(90.0 - SecondAngle, pickedFaceNormal, ref rotRefDir1);
            // The corners are built around the info's existing m_PointOnPlane, not the
            // pointOnPlane array returned by the extraction.
            this.ComputeGLCapPlaneParams(m_ClipInfo, m_ClipInfo.m_PointOnPlane, refDir2, rotRefDir1);
        }

        /// <summary>
        /// Writes the four corners of a rectangle centred on dPointOnPlane, each half a vector
        /// length away along each vector, and then the four edge midpoints. With the origin as
        /// centre, VectRef1 (2, 0, 0) and VectRef2 (0, 2, 0), TopLeft is (-1, 1, 0) and BottomRight
        /// is (1, -1, 0). The corner arrays must already exist in m_ClipInfo, since only their
        /// elements are written.
        /// </summary>
        private void ComputeGLCapPlaneParams(
          MoveCompPlane m_ClipInfo,
          double[] dPointOnPlane,
          double[] VectRef1,
          double[] VectRef2)
        {
            double num = 0.5;
            m_ClipInfo.m_TopLeft[0] = dPointOnPlane[0] - VectRef1[0] * num + VectRef2[0] * num;
            m_ClipInfo.m_TopLeft[1] = dPointOnPlane[1] - VectRef1[1] * num + VectRef2[1] * num;
            m_ClipInfo.m_TopLeft[2] = dPointOnPlane[2] - VectRef1[2] * num + VectRef2[2] * num;
            m_ClipInfo.m_TopRight[0] = dPointOnPlane[0] + VectRef1[0] * num + VectRef2[0] * num;
            m_ClipInfo.m_TopRight[1] = dPointOnPlane[1] + VectRef1[1] * num + VectRef2[1] * num;
            m_ClipInfo.m_TopRight[2] = dPointOnPlane[2] + VectRef1[2] * num + VectRef2[2] * num;
            m_ClipInfo.m_BottomRight[0] = dPointOnPlane[0] + VectRef1[0] * num - VectRef2[0] * num;
            m_ClipInfo.m_BottomRight[1] = dPointOnPlane[1] + VectRef1[1] * num - VectRef2[1] * num;
            m_ClipInfo.m_BottomRight[2] = dPointOnPlane[2] + VectRef1[2] * num - VectRef2[2] * num;
            m_ClipInfo.m_BottomLeft[0] = dPointOnPlane[0] - VectRef1[0] * num - VectRef2[0] * num;
            m_ClipInfo.m_BottomLeft[1] = dPointOnPlane[1] - VectRef1[1] * num - VectRef2[1] * num;
            m_ClipInfo.m_BottomLeft[2] = dPointOnPlane[2] - VectRef1[2] * num - VectRef2[2] * num;
            // The midpoints are derived from the corners just written, so they must follow the
            // corner assignments.
            m_ClipInfo.m_ClipPlaneTopMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_TopLeft), new EsPoint(m_ClipInfo.m_TopRight));
            m_ClipInfo.m_ClipPlaneBottomMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_BottomLeft), new EsPoint(m_ClipInfo.m_BottomRight));
            m_ClipInfo.m_ClipPlaneLeftMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_TopLeft), new EsPoint(m_ClipInfo.m_BottomLeft));
            m_ClipInfo.m_ClipPlaneRightMiddle = MathUtility.ComputeMidPoint(new EsPoint(m_ClipInfo.m_TopRight), new EsPoint(m_ClipInfo.m_BottomRight));
        }

        public void ClosemoveCompData()
        {
            // Clearing the reference makes later DrawManipulator calls return at once before the
            // other move data is cleared.
            this.m_CompMovePlaneInfo = (MoveCompPlane)null;
            this.ClearMoveCompData();
        }

        /// <summary>
        /// Draws a label next to an arrow tip and chooses a side from the arrow's on-screen
        /// direction. It projects btmPoint and a point 0.1 along dir to screen space, ignores
        /// depth, and measures the unit direction against +X, -X and +Y. The smallest of the three
        /// angles picks the placement.
        /// </summary>
        private void DrawTextinHorizontalDir(
          double[] dir,
          double[] btmPoint,
          string dirTxt,bool bisCoreProfile)
        {
            double[] planeOrigin = new double[3];
            double[] horzVec = new double[3];
            double[] vertVec = new double[3];
            double[] end = new double[3];
            double[] Screenpoint1 = new double[3];
            double[] Screenpoint2 = new double[3];
            double[] xAxis1 = new double[3]
            {
        1.0,
        0.0,
        0.0
            };
            double[] xAxis2 = new double[3]
            {
        -1.0,
        0.0,
        0.0
            };
            double[] xAxis3 = new double[3]
            {
        0.0,
        1.0,
        0.0
            };
            double[] Pt = new double[3];
            GlUtility.ConvertGlPntToScreenPnt(btmPoint, Screenpoint1);
            Vector.FindEndPoint(btmPoint, 0.1, dir, Pt);
            GlUtility.ConvertGlPntToScreenPnt(Pt, Screenpoint2);
            double[] resultVec = new double[3];
            // Zeroing both depths keeps the direction strictly in the screen plane.
            Screenpoint1[2] = Screenpoint2[2] = 0.0;
            Vector.FindUnitVector(Screenpoint1, Screenpoint2, resultVec);
            GlUtility.GetCurrentTransformation(ref planeOrigin, ref horzVec, ref vertVec);
            double dAngleBtwVectorAndX = Vector.FindAngleBtwn2Vect(resultVec, xAxis1);
            double num1 = Vector.FindAngleBtwn2Vect(resultVec, xAxis2);
            double num2 = Vector.FindAngleBtwn2Vect(resultVec, xAxis3);
            Screenpoint1 = (double[])null;
            Screenpoint2 = (double[])null;
            Pt = (double[])null;
            List<double> doubleList = new List<double>(3);
            doubleList.Add(dAngleBtwVectorAndX);
            doubleList.Add(num1);
            doubleList.Add(num2);
            doubleList.Sort();
            // The label is anchored where the arrow ends, m_iArrowPixels along dir from btmPoint.
            GlUtility.ComputeLineEnd(btmPoint, dir, m_iArrowPixels, end);
            double[] Pt1 = new double[3];
            // Closest to +X: the text drops half its height and starts one space past the tip.
            // Closest to -X: it shifts back by its own length plus a space, so it ends before the
            // tip. Otherwise it is raised half its height and centred on the tip. On equal
            // smallest angles the earlier branch wins, +X before -X.
            if (doubleList[0] == dAngleBtwVectorAndX)
            {
                Vector.FindEndPoint(end, GlUtility.GL3DTextHeight / -2.0, horzVec, Pt1);
                // The first vector from GetCurrentTransformation, held in planeOrigin, is the
                // direction text advances in here. It is also passed on as the text direction.
                Vector.FindEndPoint(Pt1, GlUtility.GlStringLength(" "), planeOrigin, end);
            }
            else if (doubleList[0] == num1)
            {
                Vector.FindEndPoint(end, GlUtility.GL3DTextHeight / -2.0, horzVec, Pt1);
                Vector.FindEndPoint(Pt1, -1.0 * GlUtility.GlStringLength(dirTxt + " "), planeOrigin, end);
            }
            else
            {
                Vector.FindEndPoint(end, GlUtility.GL3DTextHeight / 2.0, horzVec, Pt1);
                Vector.FindEndPoint(Pt1, -1.0 * GlUtility.GlStringLength(dirTxt) / 2.0, planeOrigin, end);
            }
            double[] matrix = new double[16];
            GlUtility.Set3DTextTransfMatrix(end, planeOrigin, horzVec, vertVec, ref matrix);
            this.DrawTransformationText(end, planeOrigin, dirTxt, matrix,bisCoreProfile);
            doubleList.Clear();
            doubleList = (List<double>)null;
            Pt1 = (double[])null;
            matrix = (double[])null;
            end = (double[])null;
            planeOrigin = (double[])null;
            horzVec = (double[])null;
            vertVec = (double[])null;
        }

        /// <summary>
        /// Draws one annotation string at the start point with the given GL transformation matrix.
        /// The start point is copied into a fresh array before being handed to
        /// Draw3DAnnotationNotes, with a fixed four-float array of 0, 0, 0, 1.
        /// </summary>
        private void DrawTransformationText(
          double[] txtStartPt,
          double[] dirVec,
          string dimStr,
          double[] glTransformation, bool bIsCoreProfile)
        {
            double[] pt = new double[3];
            pt[0] = txtStartPt[0];
            pt[1] = txtStartPt[1];
            pt[2] = txtStartPt[2];
            GlUtility.Draw3DAnnotationNotes(pt, new float[4]
            {
        0.0f,
        0.0f,
        0.0f,
        1f
            }, dimStr, glTransformation, dirVec);
            pt = (double[])null;
        }

        /// <summary>
        /// Disposes designer components only when called with disposing true, then calls the base,
        /// then detaches the focus and edit-exit handlers. The X, Y and Z edit boxes share one
        /// handler. Removing a newly built delegate works because delegates with the same target
        /// and method compare equal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
            this.ccecomptransfcompnameComboBox.GotFocus -= new EventHandler(this.ccecomptransfcompnameComboBox_GotFocus);
            this.ccecompmovecsyscompnameComboBox.GotFocus -= new EventHandler(this.ccecompmovecsyscompnameComboBox_GotFocus);
            this.ccecomptransfdispZEditBox.AfterExitEditMode -= new EventHandler(this.ccecomptransfdispEditBox_AfterExitEditMode);
            this.ccecomptransfdispXEditBox.AfterExitEditMode -= new EventHandler(this.ccecomptransfdispEditBox_AfterExitEditMode);
            this.ccecomptransfdispYEditBox.AfterExitEditMode -= new EventHandler(this.ccecomptransfdispEditBox_AfterExitEditMode);
        }

    }
}
