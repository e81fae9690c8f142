namespace DRARINIX.TalviNix
{
    using DRARINIX.CADDocuments;
    using DRARINIX.LorlaLio;
    using DRARINIX.MelveTor;
    using DRARINIX.CybeLor;
    using DRARINIX.DisplayComponent;
    using DRARINIX.DisplayUtility;
    using DRARINIX.Drivers;
    using DRARINIX.EnSuiteUIUtility;
    using DRARINIX.MathUtil;
    using DRARINIX.OpenGL;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows;
    using System.Web.UI;
    using System.IO;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DRARINIX.CybeLor;
    using System.Windows.Forms;

    /// <summary>
    /// Feature tool that combines the CADFeatureBase dialog with a WPF section panel; it keeps one
    /// ClipPlane in m_ClipInfo as the state shared with the display and raises events instead of
    /// drawing anything itself.
    /// </summary>
    public class WPFCreateSectionView : CADFeatureBase, IFeatureUI, ICADFeature
    {
       
        /// <summary>
        /// Builds the hosted WPF panel and hides the base dialog's Help, Ok and Cancel buttons; the
        /// panel's own RetainSecBtn and CancelBtn handlers end the tool instead.
        /// </summary>
        public WPFCreateSectionView()
        {
            InitializeComponent();
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
        }

        /// <summary>
        /// Filters a pick list in place, but only for a Custom plane; for XY, YZ and ZX the list is
        /// left untouched. Kept entries are solid faces that are planar, PMI that are GDT control
        /// frames or section arrows, reference planes, and tessellated facet faces whose face type
        /// is planar; NTANY and every other node type are dropped.
        /// </summary>
        protected virtual void pickObj_eventPickedValidate(ref ArrayList pickedents)
        {
            if (m_ClipInfo.m_PlaneType != DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.Custom)
                return;

            ArrayList objValid = new ArrayList();

            if (pickedents != null)
            {
                int i;
                for (i = 0; i < pickedents.Count; i++)
                {
                    // Each entry is a Pair whose First holds the picked sub-entity id and whose
                    // Second holds the tree node.
                    Pair pairpick = (Pair)(pickedents[i]);
                    // Second must be a tree node: the as cast yields null otherwise and the
                    // GetNodeType call then throws.
                    UnifiedInterop.NODETYPE objectType = (pairpick.Second as DRARINIX.MelveTor.DRARINIXTreeNode).GetNodeType();
                    int psid = Convert.ToInt32(pairpick.First);

                    switch (objectType)
                    {
                        case UnifiedInterop.NODETYPE.NTANY:
                            {
                                break;
                            }
                        case UnifiedInterop.NODETYPE.NTENTITY:
                            {
                                DRARINIX.CybeLor.EntityItemNode entity = pairpick.Second as DRARINIX.CybeLor.EntityItemNode;
                                DRARINIX.EnSuiteUIUtility.ENTITYTYPE type = DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENT_NONE;
                                // IsFaceEdgeVertex reports the kind of sub-entity through type;
                                // only faces go on to the planarity test, so a picked edge or
                                // vertex is discarded.
                                if (entity.IsFaceEdgeVertex(psid, ref type))
                                {
                                    if (type == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENT_FACE)
                                    {
                                        if (PsUtility.IsPlanarFace(psid))
                                        {
                                            objValid.Add(pickedents[i]);
                                        }
                                    }
                                }
                                break;
                            }
                            
                        case UnifiedInterop.NODETYPE.NTPMI:
                            {
                                UnifiedInterop.ESDATASUBTYPE subtype = (pairpick.Second as DRARINIX.MelveTor.PMIItemNode).GetEsDataSubType();
                                if (subtype == UnifiedInterop.ESDATASUBTYPE.ESDATASUBTYPE_GDTCONTROLFRAME ||
                                    subtype == UnifiedInterop.ESDATASUBTYPE.SectionArrow)
                                {
                                    objValid.Add(pickedents[i]);
                                }
                                break;
                            }
                        case UnifiedInterop.NODETYPE.NTREFPLANE:
							{
								objValid.Add(pickedents[i]);
								break;
							}
						case UnifiedInterop.NODETYPE.NTTESSELNODE:
                            {
                                DRARINIX.MelveTor.TesselationItemNode TNode =
                                    pairpick.Second as DRARINIX.MelveTor.DRARINIXTreeNode as DRARINIX.MelveTor.TesselationItemNode;
                                if (TNode.isFace(psid))
                                {
                                    // The id is boxed and read back as a nullable int, so the call
                                    // receives psid itself.
                                    DRARINIX.MelveTor.ITessGeometry faceShapeData = TNode.GetShapeData(psid as int? ?? 0);

                                    if (faceShapeData != null)
                                    {
                                        // Only facet geometry is cast to ESTesselationFace; other
                                        // tessellation geometry types are left out of the result.
                                        if (faceShapeData.GetTessGeometryType() == DRARINIX.MelveTor.TESSGEOMETRYTYPE.TESS_FACET)
                                        {
                                            DRARINIX.MelveTor.ESTesselationFace faceData = (DRARINIX.MelveTor.ESTesselationFace)faceShapeData;
                                            if (faceData.GetFaceType(TNode) == DRARINIX.MelveTor.TESSFACETYPE.TESS_FACETYPE_PLANAR)
                                            {
                                                objValid.Add(pickedents[i]);
                                            }
                                        }
                                    }
                            }
                            break;
                        }
                    }
                }
                // The caller's own list is cleared and refilled, so the filtered result reaches
                // the caller through the same reference; when nothing qualifies the list ends up
                // empty.
                pickedents.Clear();
                pickedents.AddRange((System.Collections.ICollection)objValid.Clone());
            }
        }

        /// <summary>
        /// Handles an accepted pick and always returns false. A section arrow pick, for any plane
        /// type, only records drag start data; for a Custom plane, the first picked entry supplies
        /// a center, normal and reference direction, which are normalized, mapped through the
        /// parent file's cumulative transform, copied into m_ClipInfo and applied with offset zero
        /// and the current slider rotations.
        /// </summary>
        protected virtual bool pickObj_eventpicked(DRARINIX.EnSuiteUIUtility.PickEventArgs e)
        {
            // Cleared on every pick, so a later mouse move drags only when this pick hit a section
            // arrow.
            isArrowPicked = false;
            HideSectionInfoUI();

            if (e.PsIDs == null)
            {
                return false;
            }

            if (e.PsIDs.Count <= 0)
            {
                return false;
            }

            // Only the first entry is used, even when several were picked.
            Pair pairpick = e.PsIDs[0] as Pair;
            int psID = Convert.ToInt32(pairpick.First);
            DRARINIX.MelveTor.DRARINIXTreeNode pickedent = pairpick.Second as DRARINIX.MelveTor.DRARINIXTreeNode;
            UnifiedInterop.NODETYPE eType = pickedent.GetNodeType();
            if (eType == UnifiedInterop.NODETYPE.NTPMI)
            {
                UnifiedInterop.ESDATASUBTYPE subtype = (pickedent as DRARINIX.MelveTor.PMIItemNode).GetEsDataSubType();
                isArrowPicked = (subtype == UnifiedInterop.ESDATASUBTYPE.SectionArrow);
                // The arrow check runs before the plane type test, so dragging the arrow works for
                // XY, YZ and ZX planes as well.
                if (isArrowPicked)
                {
                    SectionArrowPickData(e.Mouse2DPoint);
                    return false;
                }

            }

            // Apart from a section arrow, picks change the plane only when the plane type is
            // Custom.
            if (m_ClipInfo.m_PlaneType != DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.Custom)
                return false;


            switch (eType)
            {
                case UnifiedInterop.NODETYPE.NTENTITY:
                    // For a solid face the center and normal are written into the existing arrays,
                    // and the normal is then reversed.
                    double[] dbRefDir = new double[3];
                    PsUtility.FaceGetCenter(psID, m_dFaceCenter);
                    PsUtility.FaceGetNormal(psID, m_dFaceNormal);

                    m_dFaceNormal[0] *= -1.0;
                    m_dFaceNormal[1] *= -1.0;
                    m_dFaceNormal[2] *= -1.0;
                    // Writes the face's reference direction into m_dFaceRefDir.
                    PsUtility.FaceGetAxisLocationAndRefDir(psID, dbRefDir, false, null, true, m_dFaceRefDir);
                    break;
                case UnifiedInterop.NODETYPE.NTPMI:
                    // A PMI node reaching here is not a section arrow; with the validator in place
                    // it is a GDT control frame, whose stored location, normal and reference
                    // direction are used without reversal.
                    DRARINIX.MelveTor.PMIItemNode pmiEnt = pickedent as DRARINIX.MelveTor.PMIItemNode;
                    m_dFaceCenter = (double[])pmiEnt.GetLocation();
                    m_dFaceNormal = (double[])pmiEnt.GetNormal();
                    m_dFaceRefDir = (double[])pmiEnt.GetRefDirection();
                    break;
                case UnifiedInterop.NODETYPE.NTREFPLANE:
					{
						// Reference planes supply location, normal and reference direction through
						// the node's underlying data object, also without reversal.
						DRARINIX.MelveTor.RefPlaneObject refPlaneObj = ((pickedent as DRARINIX.MelveTor.RefPlaneNode).OriginalDataObject as DRARINIX.MelveTor.RefPlaneObject);
						m_dFaceCenter = (double[])refPlaneObj.GetLocation();
						m_dFaceNormal = (double[])refPlaneObj.GetNormalDirection();
						m_dFaceRefDir = (double[])refPlaneObj.GetReferenceDirection();
						break;
					}
				case UnifiedInterop.NODETYPE.NTTESSELNODE:
                    DRARINIX.MelveTor.TesselationItemNode TNode =
                        pickedent as DRARINIX.MelveTor.DRARINIXTreeNode as DRARINIX.MelveTor.TesselationItemNode;
                    // A tessellated pick that is not a face ends the pick without touching the
                    // plane.
                    if (!TNode.isFace(psID))
                        return false;
                    DRARINIX.MelveTor.ITessGeometry faceShapeData = TNode.GetShapeData(psID as int? ?? 0);

                    if (faceShapeData != null)
                    {
                        if (faceShapeData.GetTessGeometryType() == DRARINIX.MelveTor.TESSGEOMETRYTYPE.TESS_FACET)
                        {
                            DRARINIX.MelveTor.ESTesselationFace faceData = (DRARINIX.MelveTor.ESTesselationFace)faceShapeData;
                            // When the geometry is not facet data or the face is not planar, the
                            // three arrays keep their previous contents and the steps below still
                            // run on them.
                            if (faceData.IsPlanar(TNode))
                            {
                                m_dFaceNormal = (double[])faceData.GetFaceData(TNode).axis;
                                m_dFaceNormal[0] *= -1.0;
                                m_dFaceNormal[1] *= -1.0;
                                m_dFaceNormal[2] *= -1.0;
                                // Tessellated faces give no center here, so the picked 3D mouse
                                // point is copied and used as the point on the plane; the
                                // reference direction is filled by ArbitraryRefDir.
                                m_dFaceCenter = (double[])(e.Mouse3DPoint.Clone());
                                faceData.ArbitraryRefDir(ref m_dFaceRefDir);
                            }
                        }
                    }
                    break;
            }

            // Normalizing here lets the later math assume unit vectors; for example a normal of
            // (0, 0, -2) becomes (0, 0, -1).
            DRARINIX.MathUtil.Vector.Normalize(ref m_dFaceNormal);
            DRARINIX.MathUtil.Vector.Normalize(ref m_dFaceRefDir);

            // When the parent is a file node whose cumulative transform is not the identity, both
            // directions and the center are mapped through it; nodes under any other parent keep
            // their coordinates.
            if (pickedent.Parent is DRARINIX.MelveTor.FileItemNode)
            {
                DRARINIX.MathUtil.EsTransfMatrix transMat = new DRARINIX.MathUtil.EsTransfMatrix((pickedent.Parent as DRARINIX.MelveTor.FileItemNode).GetTransformation_Cum());
                if (!transMat.ISIDENTITY)
                {
                    DRARINIX.MathUtil.EsVector RefDir = new DRARINIX.MathUtil.EsVector(m_dFaceRefDir);
                    DRARINIX.MathUtil.EsVector Normal = new DRARINIX.MathUtil.EsVector(m_dFaceNormal);
                    DRARINIX.MathUtil.EsPoint center = new DRARINIX.MathUtil.EsPoint(m_dFaceCenter);

                    RefDir = transMat.Transform(RefDir);
                    Normal = transMat.Transform(Normal);
                    center = transMat.Transform(center);

                    m_dFaceRefDir = (double[])(RefDir.coord);
                    m_dFaceNormal = (double[])(Normal.coord);
                    m_dFaceCenter = (double[])(center.coord);
                }
            }

            // Clones keep m_ClipInfo independent of the m_dFace arrays, which later picks may
            // write into in place.
            m_ClipInfo.m_ClipFaceCenter = (double[])m_dFaceCenter.Clone();
            m_ClipInfo.m_ClipFaceNormal = (double[])m_dFaceNormal.Clone();
            m_ClipInfo.m_ClipFaceRefDir = (double[])m_dFaceRefDir.Clone();

            double offset = 0.0;
            // With a Custom plane type this copies the face normal into m_PlaneNormal, zeros both
            // sliders and sets the offset spin to zero.
            ResetPalne(offset);

            m_ClipInfo.m_bIsRotation = false;
            double dRotation1 = (90.0 + dirslider1.Value);
            double dRotation2 = (90.0 + dirslider2.Value);
            // Rotation angles sent to the display are offset by 90 degrees, so a slider at 0 sends
            // 90 and the slider range -90 to 90 maps to 0 to 180.
            m_EvntTransformPlane(m_ClipInfo, offset, dRotation1, dRotation2);

            if (m_dispCtrl != null)
                m_dispCtrl.RemoveSelectedEntity(pairpick);

            return false;
        }
        /// <summary>
        /// Records what an arrow drag needs: the 2D mouse start point, the signed view scale per
        /// pixel, the current screen axes, the plane normal projected onto the screen, and the
        /// offset at drag start. The sign ties the drag direction to plane type and flip: for XY,
        /// YZ and ZX it is -1 unless flipped, for Custom it is +1 unless flipped.
        /// </summary>
        private void SectionArrowPickData(double[] MousePicked3dPoint)
        {
            startPoint_2D = MousePicked3dPoint;

            int sign = -1;
            if (m_ClipInfo.m_PlaneType != DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.Custom)
                sign = IsFlipChecked ? 1 : -1;
            else
                sign = IsFlipChecked ? -1 : 1;

            int[] viewPort = new int[4]; // xywh
            gl.GetIntegerv(GL_VIEWPORT, viewPort);
            // Each ratio converts pixels into view units as 2 * clip extent / viewport size,
            // signed. Example: width 800, clipX 40 and sign -1 give xRatio = (1/800) * 2 * 40 * -1
            // = -0.1.
            xRatio = (1.0 / viewPort[2]) * 2 * DISPCONTROL.CurrentViewPortData.clipX * sign;
            yRatio = (1.0 / viewPort[3]) * 2 * DISPCONTROL.CurrentViewPortData.clipY * sign;

            // screenX and screenY are filled with the current view's screen axes and used to map
            // mouse motion back into 3D.
            GlUtility.GetCurrentTransformation(ref screenX, ref screenY, ref screenZ);

            // Projecting the plane normal onto the screen axes gives the on-screen direction along
            // which mouse motion moves the plane; motion across it contributes nothing.
            projNormal[0] = VectorMath.VectorDot(screenX, m_ClipInfo.m_PlaneNormal);
            projNormal[1] = VectorMath.VectorDot(screenY, m_ClipInfo.m_PlaneNormal);
            projNormal[2] = 0.0;

            DRARINIX.MathUtil.Vector.Normalize(ref projNormal);

            // Kept so every mouse move computes the offset from the drag start, not from the
            // previous move.
            existingOffset = numericSpinCtrl.Value;
        }
        /// <summary>
        /// Moves the plane while the left button is held after a section arrow pick; returns true
        /// when it set a new offset and false otherwise.
        /// </summary>
        private bool pickObj_eventpickMouseMove(DRARINIX.EnSuiteUIUtility.PickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && isArrowPicked == true)
            {
                // Outline recomputation is paused during the drag and switched back on by
                // pickObj_eventpickMouseUp.
                if (m_ClipInfo != null)
                    m_ClipInfo.m_recomputeOutline = false;


                // Mouse movement from mouse down position
                double[] mouseMovement = { e.Mouse2DPoint[0] - startPoint_2D[0], e.Mouse2DPoint[1] - startPoint_2D[1], e.Mouse2DPoint[2] - startPoint_2D[2] };

                // Only motion along projNormal counts. Example: start (100, 200, 0), current (130,
                // 200, 0) and projNormal (1, 0, 0) give projFactor 30.
                double projFactor = VectorMath.VectorDot(mouseMovement, projNormal);

                // Converting to actual offset
                double xOffsetDist = projNormal[0] * projFactor * xRatio * ConvFactor;
                // Continuing the example with xRatio -0.1 and ConvFactor 1000: xOffsetDist = 1 *
                // 30 * -0.1 * 1000 = -3000, and yOffsetDist = 0.
                double yOffsetDist = projNormal[1] * projFactor * yRatio * ConvFactor;

                // Computing the offset vector
                double[] _xComp = { xOffsetDist * screenX[0], xOffsetDist * screenX[1], xOffsetDist * screenX[2] };
                double[] _yComp = { yOffsetDist * screenY[0], yOffsetDist * screenY[1], yOffsetDist * screenY[2] };

                double[] Vector3D = VectorMath.VectorAdd(_xComp, _yComp);
                // The magnitude is unsigned; the direction of travel stays in Vector3D and reaches
                // the offset through the sign of cosVal.
                double offsetDist = VectorMath.VectorMagnitude(Vector3D);

                DRARINIX.MathUtil.Vector.Normalize(ref Vector3D);

                // Computing the offset
                double cosVal = VectorMath.VectorDot(m_ClipInfo.m_PlaneNormal, Vector3D);

                // Motion almost perpendicular to the plane normal (|cos| below 1e-7) is ignored,
                // since dividing by it would give an unbounded offset.
                if (cosVal < 0.0000001 && cosVal > -0.0000001)
                    return false;

                // Dividing by the cosine turns the distance in the screen plane into distance
                // along the normal. Example: offsetDist 3000, cosVal -0.5 and existingOffset 200
                // give 200 + 3000 / -0.5 = -5800.
                double offset = existingOffset + (offsetDist / cosVal);

                // The new offset goes into the spin control in display units, the same units its
                // value has everywhere else.
                numericSpinCtrl.Value = offset;

                return true;

            }
            return false;
        }
        /// <summary>
        /// Ends a drag or other pick gesture: re-enables outline recomputation, rebuilds the
        /// outline to match its toggle, hides section info and refreshes the document view; it
        /// always returns false.
        /// </summary>
        private bool pickObj_eventpickMouseUp()
        {
            if (m_ClipInfo != null)
                m_ClipInfo.m_recomputeOutline = true;

            ShowOutLine(ShowOutLineBtn.IsChecked.Value);
            HideSectionInfoUI();
            this.CADDocument.RefreshDisplay();
            return false;
        }
        /// <summary>
        /// Exposes the display control that supplies viewport clip extents for dragging and hides
        /// geometry for the body toggle.
        /// </summary>
        public OpenGlDisplayControl DISPCONTROL
        {
            get
            {
                return m_dispCtrl;
            }
        }

        /// <summary>
        /// Sets the plane for the current m_PlaneType and resets both rotations to zero. For XY, ZX
        /// and YZ the two in-plane coordinates of m_PointOnPlane are centred in the model bounding
        /// box, the normal is the matching axis, and the coordinate along the normal comes from
        /// FindEndPoint, started at the box minimum corner with the given offset. For Custom the
        /// normal is a copy of the picked face normal and the offset is zero.
        /// </summary>
        private void ResetPalne(double offset)
        {
            dirslider1.Value = dirslider2.Value = 0.0;
            rotAnglabel.Content = rotangLabel2.Content = "0.0";

            Box3D extents = m_dispCtrl.BoundingBox;

            // An empty box is replaced by the unit cube from 0 to 1, so the centring below still
            // has numbers to work with.
            if (extents.IsEmpty)
            {
                extents.xmin = extents.ymin = extents.zmin = 0;
                extents.xmax = extents.ymax = extents.zmax = 1;
            }

            double[] pt = new double[3];
            double toValue = 0.0;

            switch (m_ClipInfo.m_PlaneType)
            {
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.XY:
                    // Example: xmin -5 and m_BoxXLen 10 put the plane's x at 0.
                    m_ClipInfo.m_PointOnPlane[0] = extents.xmin + m_dispCtrl.m_BoxXLen / 2;
                    m_ClipInfo.m_PointOnPlane[1] = extents.ymin + m_dispCtrl.m_BoxyLen / 2;
                    m_ClipInfo.m_PlaneNormal[0] = 0;
                    m_ClipInfo.m_PlaneNormal[1] = 0;
                    m_ClipInfo.m_PlaneNormal[2] = 1;
                    DRARINIX.MathUtil.Vector.FindEndPoint(new double[] { extents.xmin, extents.ymin, extents.zmin }, offset, m_ClipInfo.m_PlaneNormal, pt);
                    // Only the coordinate along the normal is taken from pt; the other two were
                    // set from the box centre above.
                    toValue = pt[2];
                    m_ClipInfo.m_PointOnPlane[2] = toValue;
                    break;
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.ZX:
                    m_ClipInfo.m_PointOnPlane[0] = extents.xmin + m_dispCtrl.m_BoxXLen / 2;
                    m_ClipInfo.m_PointOnPlane[2] = extents.zmin + m_dispCtrl.m_BoxzLen / 2;
                    m_ClipInfo.m_PlaneNormal[0] = 0;
                    m_ClipInfo.m_PlaneNormal[1] = 1;
                    m_ClipInfo.m_PlaneNormal[2] = 0;
                    DRARINIX.MathUtil.Vector.FindEndPoint(new double[] { extents.xmin, extents.ymin, extents.zmin }, offset, m_ClipInfo.m_PlaneNormal, pt);
                    toValue = pt[1];
                    m_ClipInfo.m_PointOnPlane[1] = toValue;
                    break;
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.YZ:
                    m_ClipInfo.m_PointOnPlane[1] = extents.ymin + m_dispCtrl.m_BoxyLen / 2;
                    m_ClipInfo.m_PointOnPlane[2] = extents.zmin + m_dispCtrl.m_BoxzLen / 2;
                    m_ClipInfo.m_PlaneNormal[0] = 1;
                    m_ClipInfo.m_PlaneNormal[1] = 0;
                    m_ClipInfo.m_PlaneNormal[2] = 0;
                    DRARINIX.MathUtil.Vector.FindEndPoint(new double[] { extents.xmin, extents.ymin, extents.zmin }, offset, m_ClipInfo.m_PlaneNormal, pt);
                    toValue = pt[0];
                    m_ClipInfo.m_PointOnPlane[0] = toValue;
                    break;
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.Custom:
                    m_ClipInfo.m_PlaneNormal = (double[])(m_dFaceNormal.Clone());
                    toValue = 0;
                    break;
            }

            // The spin control holds display units, so the model coordinate is scaled; with
            // ConvFactor 1000 a value of 0.05 shows as 50.
            toValue *= ConvFactor;

            // An unchanged value raises no change event, so DoOffset is called directly to apply
            // the new normal and zeroed rotations anyway.
            if (numericSpinCtrl.Value != toValue)
                numericSpinCtrl.Value = toValue;
            else
                DoOffset();
        }

        private void ShowCap(bool needCap)
        {
            m_ClipInfo.m_bNeedSecCap = needCap;
            ShowCapBtn.IsChecked = needCap;
        }

        private void drarinixXYCheckBox_CheckedChanged()
        {
            m_ClipInfo.m_PlaneType = DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.XY;
            // Each fixed-plane handler passes half the model box length along its own normal as
            // the offset for ResetPalne.
            ResetPalne(m_dispCtrl.m_BoxzLen / 2);
        }

        private void drarinixYZCheckBox_CheckedChanged()
        {
            m_ClipInfo.m_PlaneType = DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.YZ;
            ResetPalne(m_dispCtrl.m_BoxXLen / 2);
        }

        private void drarinixZXCheckBox_CheckedChanged()
        {
            m_ClipInfo.m_PlaneType = DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.ZX;
            ResetPalne(m_dispCtrl.m_BoxyLen / 2);
        }

        /// <summary>
        /// Switches to a Custom plane and clears the last picked geometry; the plane gets a center,
        /// normal and reference direction only from the next pick handled by pickObj_eventpicked.
        /// </summary>
        private void drarinixSelectCheckBox_CheckedChanged()
        {
            dirslider1.Value = dirslider2.Value = 0.0;
            rotAnglabel.Content = rotangLabel2.Content = "0.0";
            m_ClipInfo.m_PlaneType = DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.Custom;

            // The arrays are zeroed in place rather than replaced; m_ClipInfo holds clones, so its
            // stored face data is not cleared here.
            if (m_dFaceCenter != null)
            {
                m_dFaceCenter[0] = 0.0;
                m_dFaceCenter[1] = 0.0;
                m_dFaceCenter[2] = 0.0;
            }

            if (m_dFaceNormal != null)
            {
                m_dFaceNormal[0] = 0.0;
                m_dFaceNormal[1] = 0.0;
                m_dFaceNormal[2] = 0.0;
            }

            if (m_dFaceRefDir != null)
            {
                m_dFaceRefDir[0] = 0.0;
                m_dFaceRefDir[1] = 0.0;
                m_dFaceRefDir[2] = 0.0;
            }

            double toValue = 0.0;

            if (numericSpinCtrl.Value != toValue)
                numericSpinCtrl.Value = toValue;
            else
                DoOffset();

        }

        /// <summary>
        /// Stores the spin value, still in display units, as m_dOffsetDistance and then moves the
        /// plane.
        /// </summary>
        private void NumericSpinCtrl_ValueChanged(object sender, EventArgs e)
        {
            HideSectionInfoUI();
            m_ClipInfo.m_dOffsetDistance = numericSpinCtrl.Value;
            DoOffset();
        }

        /// <summary>
        /// Raises m_EvntTransformPlane with the spin offset converted back to model units and both
        /// slider angles offset by 90. ConvFactor is refreshed from the document here, so later
        /// drags and slider changes use the latest conversion too. Example: spin 50 with factor
        /// 1000 sends 0.05.
        /// </summary>
        private void DoOffset()
        {
            m_ClipInfo.m_bIsRotation = false;
            ConvFactor = m_dispCtrl.CADDOCUMENT.GetDisplayConverFactor();
            double dOffset = numericSpinCtrl.Value;
            double dRotation1 = (90.0 + dirslider1.Value);
            double dRotation2 = (90.0 + dirslider2.Value);
            m_EvntTransformPlane(m_ClipInfo, dOffset / ConvFactor, dRotation1, dRotation2);
        }

        private bool IsFlipChecked
        {
            get
            {
                return isFlip;
            }
            set
            {
                isFlip = value;
            }
        }
        /// <summary>
        /// Reverses the plane: toggles the flip flag here and in m_ClipInfo, negates m_PlaneNormal
        /// and the spin increment, and re-applies the current offset and rotations.
        /// </summary>
        private void FlipPlaneBtn_Click(object sender, RoutedEventArgs e)
        {
            HideSectionInfoUI();
            m_ClipInfo.m_bIsRotation = false;
            ConvFactor = m_dispCtrl.CADDOCUMENT.GetDisplayConverFactor();
            IsFlipChecked = !IsFlipChecked;
            m_ClipInfo.m_bIsFlipChecked = IsFlipChecked;
            // Every click reverses the normal, so a second click restores it.
            m_ClipInfo.m_PlaneNormal[0] *= -1;
            m_ClipInfo.m_PlaneNormal[1] *= -1;
            m_ClipInfo.m_PlaneNormal[2] *= -1;
            SectionInfoBtn.IsChecked = false;

            double dOffset = numericSpinCtrl.Value;
            // The spin increment's sign is reversed together with the normal, and a second flip
            // restores both.
            this.numericSpinCtrl.Increment = this.numericSpinCtrl.Increment * -1.0;
            
            double dRotation1 = (90.0 + dirslider1.Value);
            double dRotation2 = (90.0 + dirslider2.Value);
            m_EvntTransformPlane(m_ClipInfo, dOffset / ConvFactor, dRotation1, dRotation2);
        }

        /// <summary>
        /// Dispatches on the selected item's text, so the four cases rely on the items reading
        /// exactly these strings; any other text leaves the plane as it is. Each case sets the
        /// plane, then relabels the distance box with the coordinate along the normal and the two
        /// rotation boxes with the axes they turn about.
        /// </summary>
        private void SecPlaneComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem temp = (ComboBoxItem)SecPlaneComboBox.SelectedItem;
            m_ClipInfo.m_bIsRotation = false;
            // Choosing a plane clears the local flip flag before the plane is rebuilt.
            IsFlipChecked = false;
            switch (temp.Content.ToString())
            {
                case "XY-Plane":
                    drarinixXYCheckBox_CheckedChanged();
                    distGroupBox.Header = "[Z] Co-ordinate";
                    rotAxisGroupBox1.Header = "Rotate [X]";
                    rotAxisGroupBox2.Header = "Rotate [Y]";
                    break;
                case "YZ-Plane":
                    drarinixYZCheckBox_CheckedChanged();
                    distGroupBox.Header = "[X] Co-ordinate";
                    rotAxisGroupBox1.Header = "Rotate [Y]";
                    rotAxisGroupBox2.Header = "Rotate [Z]";
                    break;
                case "ZX-Plane":
                    drarinixZXCheckBox_CheckedChanged();
                    distGroupBox.Header = "[Y] Co-ordinate";
                    rotAxisGroupBox1.Header = "Rotate [Z]";
                    rotAxisGroupBox2.Header = "Rotate [X]";
                    break;
                case "Select":
                    drarinixSelectCheckBox_CheckedChanged();
                    distGroupBox.Header = "Distance";
                    rotAxisGroupBox1.Header = "Rotate [I]";
                    rotAxisGroupBox2.Header = "Rotate [J]";
                    break;
                default:
                    break;
            }
            numericSpinCtrl.Focus();
        }

        /// <summary>
        /// Handles either rotation slider: both values are rounded to two decimals, stored in
        /// m_ClipInfo and the labels, and the plane is re-sent with m_bIsRotation set and the
        /// current offset in model units.
        /// </summary>
        private void SliderValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            HideSectionInfoUI();
            m_ClipInfo.m_bIsRotation = true;

            // When rounding changes a value, the assignment can raise this handler again; a
            // rounded value rounds to itself, so that nested call changes nothing further.
            // Example: 12.3456 becomes 12.35.
            dirslider1.Value = Math.Round(dirslider1.Value, 2);
            dirslider2.Value = Math.Round(dirslider2.Value, 2);

            double dRotation1 = (90.0 + dirslider1.Value);
            double dRotation2 = (90.0 + dirslider2.Value);
            // Uses the ConvFactor from the last DoOffset or flip; it starts at 1000.
            double dOffset = numericSpinCtrl.Value / ConvFactor;
            m_ClipInfo.m_dRotation1 = dirslider1.Value;
            m_ClipInfo.m_dRotation2 = dirslider2.Value;

            rotAnglabel.Content = dirslider1.Value.ToString();
            rotangLabel2.Content = dirslider2.Value.ToString();

            m_EvntTransformPlane(m_ClipInfo, dOffset, dRotation1, dRotation2);
        }

        /// <summary>
        /// Routes toolbar clicks by the button's Tag string, trying toggle buttons first and then
        /// plain buttons; other senders are ignored. The view data is re-sent only when
        /// ProcessSectionViewOptions returns true.
        /// </summary>
        private void sectionViewTBManager_ToolClick(object sender, RoutedEventArgs e)
        {
            WPFToggleButton item = sender as WPFToggleButton;

            if (item == null)
            {
                WPFButton toolBtn = sender as WPFButton;

                if (toolBtn != null)
                {
                    if (ProcessSectionViewOptions(toolBtn.Tag as string))
                        UpdateSectionView();
                }
                return;
            }

            if (ProcessSectionViewOptions(item.Tag as string))
                UpdateSectionView();
        }

        /// <summary>
        /// Shows the body again and resets its toggle and tooltip; used when neither cap nor
        /// outline is on, which is also when the body toggle is disabled.
        /// </summary>
        protected void ResetShowBody()
        {
            DISPCONTROL.HIDEGEOMENTITY = false;
            ShowHideBodyBtn.IsChecked = false;
            CreateSectionUserCtrl.BodyImg.ToolTip = "Hide Body";
        }
        /// <summary>
        /// Applies one toolbar option to m_ClipInfo and the controls and returns true for Show Cap,
        /// Show Plane and Show Body, whose caller then raises the update event. Show Outline raises
        /// that update itself, while Create Section and Section Info return false. Tooltips are
        /// refreshed for every option, unknown ones included.
        /// </summary>
        private bool ProcessSectionViewOptions(string option)
        {
            bool bRet = false;

            switch (option)
            {
                case "Show Cap":
                    m_ClipInfo.m_isShowOutLine = ShowOutLineBtn.IsChecked.Value;

                    // Hiding the body is offered only while a cap or an outline shows the cut;
                    // turning both off disables the toggle and makes the body visible again.
                    if (ShowCapBtn.IsChecked == true || m_ClipInfo.m_isShowOutLine)
                    {
                        ShowHideBodyBtn.IsEnabled = true;
                    }
                    else
                    {
                        ShowHideBodyBtn.IsEnabled = false;
                        ResetShowBody();
                    }

                    ShowCap(ShowCapBtn.IsChecked.Value);
                    bRet = true;
                    break;
                case "Show Plane":
                    if (ShowHideSecPlaneBtn.IsChecked == true)
                    {
                        // Plane visibility and clipping are switched together.
                        m_ClipInfo.m_bNeedClipPlane = true;
                        m_ClipInfo.m_bShowPlane = true;
                    }
                    else
                    {
                        m_ClipInfo.m_bNeedClipPlane = false;
                        m_ClipInfo.m_bShowPlane = false;
                    }
                    bRet = true;
                    break;
                case "Show Body":
                    if (ShowHideBodyBtn.IsChecked == true)
                    {
                        DISPCONTROL.HIDEGEOMENTITY = true;
                    }
                    else
                    {
                        DISPCONTROL.HIDEGEOMENTITY = false;
                    }
                    bRet = true;
                    break;
                case "Create Section":
                    {
                        // The plane built here is deleted by OpenSectionedSolidBody once
                        // sectioning is done; when creation fails nothing is opened.
                        int Plane = 0;
                        if (CreatePlaneForSectioning(ref Plane))
                            OpenSectionedSolidBody(Plane);
                    }
                    break;
                case "Section Info":
                    SectionInfoBtn_Click();
                    break;
                case "Show Outline":
                    // Re-reads the cap state so the same cap-or-outline rule as Show Cap decides
                    // the body toggle.
                    m_ClipInfo.m_bNeedSecCap = ShowCapBtn.IsChecked.Value;


                    if (ShowOutLineBtn.IsChecked == true || m_ClipInfo.m_bNeedSecCap)
                    {
                        ShowHideBodyBtn.IsEnabled = true;
                    }
                    else
                    {
                        ShowHideBodyBtn.IsEnabled = false;
                        ResetShowBody();
                    }

                    ShowOutLine(ShowOutLineBtn.IsChecked.Value);
                    UpdateSectionView();
                    break;
                default:
                    break;
            }
            updateToolTip();
            return bRet;
        }

        /// <summary>
        /// Raises m_EvntSecVwUpdateSectVwData with the current m_ClipInfo when anything is
        /// subscribed.
        /// </summary>
        protected void UpdateSectionView()
        {
            if (m_EvntSecVwUpdateSectVwData != null)
            {
                m_EvntSecVwUpdateSectVwData(m_ClipInfo);
            }
        }

        public void ReDraw()
        {

        }
        /// <summary>
        /// Takes references to the WPF user control's parts, tags the toolbar buttons with the
        /// option strings that ProcessSectionViewOptions switches on, and attaches click, selection
        /// and slider handlers. Both sliders are limited to -90 through 90 degrees and start at 0.
        /// </summary>
        private void InitializeControlMembers()
        {
            ShowHideSecPlaneBtn = CreateSectionUserCtrl.ShowHideSecPlaneBtn;
            ShowHideSecPlaneBtn.Click += new System.Windows.RoutedEventHandler(sectionViewTBManager_ToolClick);
            // Tag strings must match the case labels in ProcessSectionViewOptions exactly; a
            // mismatch makes the click do nothing but refresh tooltips.
            ShowHideSecPlaneBtn.Tag = "Show Plane";

            ShowHideBodyBtn = CreateSectionUserCtrl.ShowHideBodyBtn;
            ShowHideBodyBtn.Click += new System.Windows.RoutedEventHandler(sectionViewTBManager_ToolClick);
            ShowHideBodyBtn.Tag = "Show Body";

            ShowCapBtn = CreateSectionUserCtrl.ShowCapBtn;
            ShowCapBtn.Click += new System.Windows.RoutedEventHandler(sectionViewTBManager_ToolClick);
            ShowCapBtn.Tag = "Show Cap";

            ShowOutLineBtn = CreateSectionUserCtrl.ShowOutLineBtn;
            ShowOutLineBtn.Click += new System.Windows.RoutedEventHandler(sectionViewTBManager_ToolClick);
            ShowOutLineBtn.Tag = "Show Outline";

            // CapColorBtn gets no handler of its own; the dropdown button opens the colour dialog
            // and repaints it.
            CapColorBtn = CreateSectionUserCtrl.CapColorBtn;

            dropdownBtn = CreateSectionUserCtrl.DropdownBtn;
            dropdownBtn.Click += new System.Windows.RoutedEventHandler(DropdownBtn_Click);

            SectionInfoBtn = CreateSectionUserCtrl.SectionInfoBtn;
            SectionInfoBtn.Click += new System.Windows.RoutedEventHandler(sectionViewTBManager_ToolClick);
            SectionInfoBtn.Tag = "Section Info";

            CreateSectionBtn = CreateSectionUserCtrl.CreateSectionBtn;
            CreateSectionBtn.Click += new System.Windows.RoutedEventHandler(sectionViewTBManager_ToolClick);
            CreateSectionBtn.Tag = "Create Section";

            SecPlaneComboBox = CreateSectionUserCtrl.SectionPlaneComboBox;
            SecPlaneComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(SecPlaneComboBox_SelectionChanged);

            flipPlaneBtn = CreateSectionUserCtrl.flipBtn;
            flipPlaneBtn.Click += new System.Windows.RoutedEventHandler(FlipPlaneBtn_Click);

            distGroupBox = CreateSectionUserCtrl.DistGroupBox;
            numericSpinCtrl = CreateSectionUserCtrl.SecViewNumspinCtrl;

            dirslider1 = CreateSectionUserCtrl.DirSlider1;
            dirslider1.Value = 0.0;
            dirslider1.SmallChange = 1.0;
            dirslider1.Minimum = -90;
            dirslider1.Maximum = 90;
            dirslider1.ValueChanged += new RoutedPropertyChangedEventHandler<Double>(SliderValueChanged);

            rotAnglabel = CreateSectionUserCtrl.rotAngLabel;
            rotAnglabel.Content = dirslider1.Value.ToString();
            Unitlabel = CreateSectionUserCtrl.Unitlabel;

            rotAxisGroupBox2 = CreateSectionUserCtrl.rotGroupBox2;
            rotAxisGroupBox1 = CreateSectionUserCtrl.rotGroupBox1;

            SecPartDataGroupBox = CreateSectionUserCtrl.SecPartDataGroupBox;
            // The section info box starts hidden and is shown only by SectionInfoBtn_Click.
            SecPartDataGroupBox.Visibility = Visibility.Collapsed;

            SectionAreaTextBox = CreateSectionUserCtrl.SectionAreaTextBox;
            PerimeterTextBox = CreateSectionUserCtrl.PerimeterTextBox;
            VolTextBox = CreateSectionUserCtrl.VolTextBox;

            dirslider2 = CreateSectionUserCtrl.DirSlider2;
            dirslider2.Value = 0.0;
            dirslider2.Minimum = -90;
            dirslider2.Maximum = 90;
            dirslider2.ValueChanged += new RoutedPropertyChangedEventHandler<Double>(SliderValueChanged);

            rotangLabel2 = CreateSectionUserCtrl.rotAngLabel2;
            rotangLabel2.Content = dirslider2.Value.ToString();
            Unitlabel2 = CreateSectionUserCtrl.Unitlabel2;
            
            RetainSecBtn = CreateSectionUserCtrl.RetSecBtn;
            RetainSecBtn.Click += new System.Windows.RoutedEventHandler(RetainSecBtn_Click);
            

            
            CancelBtn = CreateSectionUserCtrl.CancelBtn;
            CancelBtn.Click += new System.Windows.RoutedEventHandler(CancelBtn_Click);
        }

        /// <summary>
        /// Sets each icon's tooltip to the action a click would take; for example, a checked body
        /// button hides the body, so its tooltip reads Show Body.
        /// </summary>
        private void updateToolTip()
        {
            if (ShowHideBodyBtn.IsChecked == true)
            {
                CreateSectionUserCtrl.BodyImg.ToolTip = "Show Body";
            }
            else
            {
                CreateSectionUserCtrl.BodyImg.ToolTip = "Hide Body";
            }

            if (ShowCapBtn.IsChecked == true)
            {
                CreateSectionUserCtrl.CapImg.ToolTip = "Hide Cap";
            }
            else
            {
                CreateSectionUserCtrl.CapImg.ToolTip = "Show Cap";
            }

            if (ShowOutLineBtn.IsChecked == true)
            {
                CreateSectionUserCtrl.OutLineImg.ToolTip = "Hide OutLine";
            }
            else
            {
                CreateSectionUserCtrl.OutLineImg.ToolTip = "Show OutLine";
            }

            if (ShowHideSecPlaneBtn.IsChecked == true)
            {
                CreateSectionUserCtrl.SecPlaneImg.ToolTip = "Hide Section Plane";
            }
            else
            {
                CreateSectionUserCtrl.SecPlaneImg.ToolTip = "Show Section Plane";
            }
        }

        /// <summary>
        /// Opens a Windows Forms colour dialog seeded with the cap button's current WPF brush
        /// colour; on OK it repaints the button, stores the colour as RGB fractions in
        /// m_PlaneColorRGB and raises the update event. The cast requires the button background to
        /// be a SolidColorBrush.
        /// </summary>
        private void DropdownBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Media.Color tempColor = ((System.Windows.Media.SolidColorBrush)CapColorBtn.Background).Color;

            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            System.Drawing.Color clr = System.Drawing.Color.FromArgb(tempColor.A, tempColor.R, tempColor.G, tempColor.B);
            dlg.Color = clr;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                clr = dlg.Color;
                System.Windows.Media.SolidColorBrush newColor = new System.Windows.Media.SolidColorBrush(new System.Windows.Media.Color { R = clr.R, G = clr.G, B = clr.B, A = clr.A });
                CapColorBtn.Background = newColor;
                // Bytes become fractions from 0 to 1, e.g. R = 128 gives 128 / 255.0 ≈ 0.502;
                // alpha is kept on the brush but not in m_PlaneColorRGB.
                m_ClipInfo.m_PlaneColorRGB[0] = (double)(clr.R / 255.0);
                m_ClipInfo.m_PlaneColorRGB[1] = (double)(clr.G / 255.0);
                m_ClipInfo.m_PlaneColorRGB[2] = (double)(clr.B / 255.0);
                UpdateSectionView();
            }
        }
        /// <summary>
        /// Fixed identifier returned for this feature.
        /// </summary>
        public string GetFeatureName()
        {
            return "WPFSectionView";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// Fixed panel height reported to the host.
        /// </summary>
        public int GetFeatureUIHeight()
        {
            return 231;
        }
        #region ICADFeature Members

        /// <summary>
        /// Each read wraps the handler in a new delegate; these four properties connect the host's
        /// pick, validate, move and mouse-up events to this feature's handlers.
        /// </summary>
        DRARINIX.EnSuiteUIUtility.OnPickSelected ICADFeature.pickProperty
        {
            get
            {
                return new DRARINIX.EnSuiteUIUtility.OnPickSelected(pickObj_eventpicked);
            }
        }
        DRARINIX.EnSuiteUIUtility.OnPickValidate ICADFeature.PickValidate
        {
            get
            {
                return new DRARINIX.EnSuiteUIUtility.OnPickValidate(pickObj_eventPickedValidate);
            }
        }
        DRARINIX.EnSuiteUIUtility.OnPickMouseMove ICADFeature.pickMouseMoveProperty
        {
            get
            {
                return new DRARINIX.EnSuiteUIUtility.OnPickMouseMove(pickObj_eventpickMouseMove);
            }
        }
        DRARINIX.EnSuiteUIUtility.OnPickMouseUp ICADFeature.pickMouseUpProperty
        {
            get
            {
                return new DRARINIX.EnSuiteUIUtility.OnPickMouseUp(pickObj_eventpickMouseUp);
            }
        }

        #endregion

        #region Global

        /// <summary>
        /// OpenGL's viewport query name, passed to gl.GetIntegerv to read x, y, width and height.
        /// </summary>
        private const int GL_VIEWPORT = 0x0BA2;

        public event DelgatCloseSectionView m_EvntSecVwCloseSectView;
        public event DelgatUpdateSectionViewData m_EvntSecVwUpdateSectVwData;
        public event DelgatUpdateSectionViewData m_EvntCreateSectVewOutLine;
        public event DelgatUpdateSectionViewData m_EvntClearOutlineGlList;

        /// <summary>
        /// Receives m_ClipInfo, the offset in model units and two angles equal to 90 plus each
        /// slider value; pick, offset, rotation and flip changes all reach the display through it.
        /// </summary>
        public event DelegateTransformPlane m_EvntTransformPlane;

        /// <summary>
        /// The single plane state shared with the display through every event;
        /// RetainOldSectionState replaces it with a stored one.
        /// </summary>
        public DRARINIX.EnSuiteUIUtility.ClipPlane m_ClipInfo = new DRARINIX.EnSuiteUIUtility.ClipPlane();
        private double[] m_dPlaneCenter = new double[3]; //Global

        /// <summary>
        /// Custom-plane geometry from the last pick; the solid-face path writes these arrays in
        /// place while the other pick paths replace them.
        /// </summary>
        protected double[] m_dFaceCenter = new double[3];
        protected double[] m_dFaceNormal = new double[3];
        protected double[] m_dFaceRefDir = new double[3];

        protected double m_NonManiFoldEdgePerimeter;
        protected string m_SecInfo;

        private string m_SecPerimeter;
        private string m_SecArea;
        private string m_SecVolume;

        protected OpenGlDisplayControl m_dispCtrl;

        /// <summary>
        /// Set by each pick, true only when it hit a section arrow; gates dragging in
        /// pickObj_eventpickMouseMove.
        /// </summary>
        protected bool isArrowPicked = false;
        /// <summary>
        /// View units per pixel captured at the arrow pick, signed for plane type and flip.
        /// </summary>
        private double xRatio;
        private double yRatio;

        /// <summary>
        /// Model-to-display factor; starts at 1000 and is refreshed from the document by DoOffset
        /// and the flip button.
        /// </summary>
        double ConvFactor = 1000;
        /// <summary>
        /// Mouse 2D position when the arrow was picked; drag motion is measured from here.
        /// </summary>
        double[] startPoint_2D = new double[] { 0, 0, 0 };
        double existingOffset = 0.0;

        /// <summary>
        /// projNormal holds the plane normal projected onto the screen axes; screenX, screenY and
        /// screenZ hold the view axes captured at the arrow pick.
        /// </summary>
        double[] projNormal = new double[3];
        double[] screenX = new double[3];
        double[] screenY = new double[3];
        double[] screenZ = new double[3];

        #endregion

        #region Section_View_Methods
        /// <summary>
        /// Collapses the section info box and unchecks its button; called from picks, drag end,
        /// offset, rotation and flip changes, so area, perimeter and volume from an earlier plane
        /// are not left on show.
        /// </summary>
        private void HideSectionInfoUI()
        {
            SecPartDataGroupBox.Visibility = Visibility.Collapsed;
            SectionInfoBtn.IsChecked = false;
        }

        /// <summary>
        /// When the info button is checked, builds a temporary plane from the current clip plane,
        /// fills the area, perimeter and volume boxes in document display units, and sets
        /// m_ShowSecInfor before raising the update. A property that comes back as zero keeps its
        /// 0.0 default. Any exception inside is caught and discarded, leaving the box visible with
        /// its earlier text.
        /// </summary>
        private void SectionInfoBtn_Click()
        {

            if ((SectionInfoBtn.IsChecked == true))
            {
                SecPartDataGroupBox.Visibility = Visibility.Visible;
                try
                {
                    int Plane = 0;
                    if (CreatePlaneForSectioning(ref Plane))
                    {
                        m_ClipInfo.m_ShowSecInfor = true;

                        string units = m_dispCtrl.CADDOCUMENT.GetDocumentDisplayUnitAsString();

                        m_SecArea = "0.0 sq " + units;
                        m_SecPerimeter = "0.0 " + units;
                        m_SecVolume = "0.0 cubic " + units;

                        GetSectionViewProp(Plane, m_NonManiFoldEdgePerimeter, ref m_SecArea, ref m_SecPerimeter, ref m_SecVolume);
                        SectionAreaTextBox.Text = m_SecArea;
                        PerimeterTextBox.Text = m_SecPerimeter;
                        VolTextBox.Text = m_SecVolume;
                        UpdateSectionView();
                    }
                }
                catch
                {
                };
            }
            else
                SecPartDataGroupBox.Visibility = Visibility.Collapsed;


        }

        /// <summary>
        /// Clears the existing outline display lists first and rebuilds them only when needOutLine
        /// is true, so a shown outline is always regenerated from the current plane.
        /// </summary>
        private void ShowOutLine(bool needOutLine)
        {
            if (null != m_EvntClearOutlineGlList)
                m_EvntClearOutlineGlList(m_ClipInfo);

            m_ClipInfo.m_isShowOutLine = needOutLine;
            ShowOutLineBtn.IsChecked = needOutLine;
            if (needOutLine && null != m_EvntCreateSectVewOutLine)
                m_EvntCreateSectVewOutLine(m_ClipInfo);
        }

        /// <summary>
        /// Creates the plane that has been used for sectioning.
        /// </summary>
        /// <param name="Plane">Plane tag.</param>
        private bool CreatePlaneForSectioning(ref int Plane)
        {
            // The reference direction runs from the clip plane's top-left corner to its top-right
            // corner.
            double[] dPlanTempRefDir = new double[3];

            DRARINIX.MathUtil.Vector.FindUnitVector(m_ClipInfo.m_ClipPlanTopLeft, m_ClipInfo.m_ClipPlanTopRight, dPlanTempRefDir);
            // m_PlaneNormal is normalized in place, so this call also changes m_ClipInfo.
            DRARINIX.MathUtil.Vector.Normalize(ref m_ClipInfo.m_PlaneNormal);

            // Plane receives the tag of the created plane; OpenSectionedSolidBody deletes it when
            // done, and GetSectionViewProp deletes it when there are no bodies.
            bool bStatus = PsUtility.CreatePlane(m_ClipInfo.m_PointOnPlane, dPlanTempRefDir, m_ClipInfo.m_PlaneNormal, ref Plane);
            dPlanTempRefDir = null;

            return bStatus;
        }

        /// <summary>
        /// Keeps the current section after the tool closes: hides the plane, info and arrow, saves
        /// offset, rotations and face data into m_ClipInfo, raises the update, marks the display
        /// control as retaining a section and resets the feature.
        /// </summary>
        private void RetainSecBtn_Click(object sender, RoutedEventArgs e)
        {
            m_ClipInfo.m_bNeedClipPlane = false;

            m_ClipInfo.m_ShowSecInfor = false;
            m_ClipInfo.m_ShowSecArrow = false;

            // The offset is saved in display units, as the spin shows it; RetainOldSectionState
            // writes it straight back into the spin.
            m_ClipInfo.m_dOffsetDistance = numericSpinCtrl.Value;
            m_ClipInfo.m_dRotation1 = dirslider1.Value;
            m_ClipInfo.m_dRotation2 = dirslider2.Value;

            m_ClipInfo.m_ClipFaceCenter = (double[])(m_dFaceCenter.Clone());
            m_ClipInfo.m_ClipFaceNormal = (double[])(m_dFaceNormal.Clone());
            m_ClipInfo.m_ClipFaceRefDir = (double[])(m_dFaceRefDir.Clone());

            UpdateSectionView();
            m_dispCtrl.m_bRetainSection = true;
            m_dispCtrl.SetSectionViewCheckState(true);

            // ResetFeature runs only when a document is attached.
            if (CADDocument != null)
                CADDocument.ResetFeature();
        }

        /// <summary>
        /// Restores a retained section from the first entry of the display control's
        /// m_ClipInfoFromTool list, turns the plane, info and arrow display back on, and copies
        /// every stored setting into the controls. Handlers are detached while each control is set,
        /// so none of them recomputes the plane; a single DoOffset at the end applies the restored
        /// state.
        /// </summary>
        private void RetainOldSectionState()
        {
            m_dispCtrl.m_bRetainSection = false;
            m_ClipInfo = (DRARINIX.EnSuiteUIUtility.ClipPlane)CADDocument.DisplayControl.m_ClipInfoFromTool[0];
            m_ClipInfo.m_bNeedClipPlane = m_ClipInfo.m_bShowPlane;
            m_ClipInfo.m_ShowSecInfor = true;
            m_ClipInfo.m_ShowSecArrow = true;
            // Text size scales with the model: a box diagonal of 400 gives 5.
            m_ClipInfo.m_TextSize = m_dispCtrl.m_BoxDiagnol / 80.0;

            m_dFaceCenter = (double[])(m_ClipInfo.m_ClipFaceCenter.Clone());
            m_dFaceNormal = (double[])(m_ClipInfo.m_ClipFaceNormal.Clone());
            m_dFaceRefDir = (double[])(m_ClipInfo.m_ClipFaceRefDir.Clone());

            IsFlipChecked = m_ClipInfo.m_bIsFlipChecked;

            // Removing a newly created delegate works because delegates compare equal when they
            // share target and method.
            SecPlaneComboBox.SelectionChanged -= new System.Windows.Controls.SelectionChangedEventHandler(SecPlaneComboBox_SelectionChanged);

            switch (m_ClipInfo.m_PlaneType)
            {
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.XY:
                    SecPlaneComboBox.SelectedIndex = 0;
                    break;
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.YZ:
                    SecPlaneComboBox.SelectedIndex = 1;
                    break;
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.ZX:
                    SecPlaneComboBox.SelectedIndex = 2;
                    break;
                case DRARINIX.EnSuiteUIUtility.ClipPlane.PlaneType.Custom:
                    SecPlaneComboBox.SelectedIndex = 3;
                    break;
                default:
                    break;
            }
            SecPlaneComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(SecPlaneComboBox_SelectionChanged);

            ShowCapBtn.IsChecked = m_ClipInfo.m_bNeedSecCap;
            ShowOutLineBtn.IsChecked = m_ClipInfo.m_isShowOutLine;

            // The body toggle is enabled under the same cap-or-outline rule used by the toolbar
            // handlers.
            if (m_ClipInfo.m_isShowOutLine || m_ClipInfo.m_bNeedSecCap)
            {
                ShowHideBodyBtn.IsEnabled = true;
            }
            ShowHideSecPlaneBtn.IsChecked = m_ClipInfo.m_bShowPlane;

            dirslider1.ValueChanged -= new System.Windows.RoutedPropertyChangedEventHandler<double>(SliderValueChanged);

            dirslider1.Value = m_ClipInfo.m_dRotation1;
            rotAnglabel.Content = m_ClipInfo.m_dRotation1;
            dirslider1.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SliderValueChanged);

            dirslider2.ValueChanged -= new System.Windows.RoutedPropertyChangedEventHandler<double>(SliderValueChanged);
            dirslider2.Value = m_ClipInfo.m_dRotation2;
            rotangLabel2.Content = m_ClipInfo.m_dRotation2;
            dirslider2.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SliderValueChanged);

            numericSpinCtrl.ValueChanged -= new EventHandler(NumericSpinCtrl_ValueChanged);
            numericSpinCtrl.Value = m_ClipInfo.m_dOffsetDistance;
            numericSpinCtrl.ValueChanged += new EventHandler(NumericSpinCtrl_ValueChanged);

            DoOffset();
        }

        /// <summary>
        /// Drops the section: clears the retain flag, unchecks the section view state on the
        /// display control and resets the feature when the document is a CADDocumentBase.
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            m_dispCtrl.m_bRetainSection = false;
            m_dispCtrl.SetSectionViewCheckState(false);
            DRARINIX.CADDocuments.CADDocumentBase docBase = this.Document as DRARINIX.CADDocuments.CADDocumentBase;
            if ((docBase != null))
            {
                docBase.ResetFeature();
            }
        }

        /// <summary>
        /// Gets the properties of the section view.
        /// </summary>
        /// <param name="Plane">representing plane tag</param>
        public void GetSectionViewProp(int Plane, double m_NonManiFoldEdgePerimeter, ref string SectionedArea, ref string SectionedPerimeter, ref string SectionedVolue)
        {
            // Bodies are gathered under the first node of the document tree; if that node is not a
            // FileItemNode nothing is computed and the ref strings keep what the caller passed in.
            DRARINIX.MelveTor.FileItemNode fileItemNode = (CADDocument.GetDocumentTree() as DRARINIX.LorlaLio.DRARINIXTree).Nodes[0] as DRARINIX.MelveTor.FileItemNode;

            if (fileItemNode != null)
            {
                List<UnifiedInterop.NODETYPE> lstEntityTypes = new List<UnifiedInterop.NODETYPE>(1);
                lstEntityTypes.Add(UnifiedInterop.NODETYPE.NTENTITY);

                Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> entityNodeDictionary = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
                fileItemNode.GetNodesOfTypes(lstEntityTypes, true, ref entityNodeDictionary);
                lstEntityTypes.Clear();

                ArrayList bodyList = new ArrayList(entityNodeDictionary.Count);

                Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator enumerator = entityNodeDictionary.GetEnumerator();

                DRARINIXTransBodyList idToDelete = new DRARINIXTransBodyList();

                bool bTransformed = false;

                while (enumerator.MoveNext())
                {
                    EntityItemNode entityNode = enumerator.Current.Key as EntityItemNode;
                    bTransformed = false;

                    // The tag used for measuring may be a transformed copy of the body;
                    // bTransformed says so, and such copies are collected in idToDelete for
                    // removal after measuring.
                    int iTag = entityNode.GetTransformedBodyTag(ref bTransformed);

                    bodyList.Add(iTag);
                    if (bTransformed)
                        idToDelete.AddBody(iTag);

                }
                entityNodeDictionary.Clear();

                // With no bodies the plane is deleted here and the strings are left as the caller
                // set them.
                if (bodyList.Count == 0)
                {
                    PsUtility.DeleteEntity(Plane);
                    return;
                }



                double convFact = CADDocument.GetDisplayConverFactor();
                double distConverFact = CADDocument.GetDisplayConverFactor();
                string units = CADDocument.GetDocumentDisplayUnitAsString();
                int iPrecession = CADDocument.GetDocumentPrecession();

                double SecArea = 0.0;
                double SecPerimeter = 0.0;
                double SecVolume = 0.0;

                // Note the output order: perimeter is filled before area, then volume.
                PsUtility.GetSectionViewProp(bodyList, Plane, m_NonManiFoldEdgePerimeter, ref SecPerimeter, ref SecArea, ref SecVolume);

                // Transformed copies made above are deleted now that the properties are measured.
                idToDelete.DeleteAllBodies();
                idToDelete = null;

                StringBuilder ret = new StringBuilder();

                if (SecArea != 0.0)
                {
                    // Area scales with the square of the factor and volume with its cube: with
                    // factor 1000, an area of 0.002 becomes 2000 sq and a volume of 0.000001
                    // becomes 1000 cubic. A value of exactly zero keeps the caller's default
                    // string.
                    SectionedArea = DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(SecArea * Math.Pow(convFact, 2), iPrecession).ToString() + " sq " + units;
                }

                if (SecPerimeter != 0.0)
                {
                    SectionedPerimeter = DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(SecPerimeter * convFact, iPrecession).ToString() + " " + units;
                }

                if (SecVolume != 0.0)
                {
                    SectionedVolue = DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(SecVolume * Math.Pow(convFact, 3), iPrecession).ToString() + " cubic " + units;
                }


                bodyList.Clear();
            }

        }

        /// <summary>
        /// Builds a new document holding the pieces of every solid or compound body cut by plane
        /// l_pPlane, only when the main file is not an assembly. Each source body is copied, the
        /// copy is sectioned, and each resulting boundary body becomes an entity node named by its
        /// index and given the source colour. The plane is deleted at the end; a document is
        /// created and added only when at least one node was produced, otherwise the new file
        /// node's data is deleted.
        /// </summary>
        public void OpenSectionedSolidBody(int l_pPlane)
        {
            DRARINIX.MelveTor.FileItemNode MainFileItem = ((Infragistics.Win.UltraWinTree.UltraTree)CADDocument.GetTree()).Nodes[0] as DRARINIX.MelveTor.FileItemNode;
            if (MainFileItem != null && (!MainFileItem.IsAssembly))
            {
                List<UnifiedInterop.NODETYPE> lstEntityTypes = new List<UnifiedInterop.NODETYPE>(1);
                lstEntityTypes.Add(UnifiedInterop.NODETYPE.NTENTITY);

                Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> entityNodeDictionary = CADDocument.GetNodesOfTypes(lstEntityTypes);

                lstEntityTypes.Clear();

                List<DRARINIX.CybeLor.EntityItemNode> entityNodeList = new List<DRARINIX.CybeLor.EntityItemNode>();

                Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator enumerator = entityNodeDictionary.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DRARINIX.CybeLor.EntityItemNode entityItemnode = enumerator.Current.Key as DRARINIX.CybeLor.EntityItemNode;
                    if (entityItemnode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.ESDATASUBTYPE_COMPOUND || entityItemnode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
                        entityNodeList.Add(entityItemnode);
                }

                entityNodeDictionary.Clear();

                DRARINIX.MelveTor.FileItemNode fileItemNode = null;

                DRARINIX.CADDocuments.Document documentNode = null;

                // Example: a main file named part.stp gives part_Section.ES3D.
                string sFileName = MainFileItem.GetName();
                string extension = Path.GetExtension(sFileName);

                if (extension.Length > 0)
                {
                    sFileName = sFileName.Replace(extension, "");
                }

                sFileName += "_Section.ES3D";

                DRARINIX.CADDocuments.CAD3dFormat CAD3dFileFormat = new DRARINIX.CADDocuments.CAD3dFormat(sFileName);
                CAD3dFileFormat.FileInformation.eDocType = (CADDocument as DRARINIX.EnSuiteUIUtility.IDocument).GetDocumentType();
                // A separate session and partition are created for the new format before its
                // exchange object is used to build nodes.
                CAD3dFileFormat.CreatePSSessionAndPartition();
                DRARINIX.MelveTor.MelveTor exchangeObject = CAD3dFileFormat.GetExchangeObject();
                exchangeObject.xmlmanager.LoadBasicXmls();

                fileItemNode = CreateFileItem(sFileName, exchangeObject) as DRARINIX.MelveTor.FileItemNode;

                fileItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.ROP_DOCUMENT_UNITS, DRARINIX.EnSuiteUIUtility.GeneralUtility.ConvertDRARINIXUnitToString(CADDocument.DOCUMENTUNIT), UnifiedInterop.UNITS.UN_NO_UNITS, UnifiedInterop.VALUE_TYPE.VT_STRING);

                for (int transformedVSrceBody = 0; transformedVSrceBody < entityNodeList.Count; transformedVSrceBody++)
                {

                    int CompoundToBeCroppedCopy = 0;

                    int iSrceBody = entityNodeList[transformedVSrceBody].GetOriginalBody();

                    // Sectioning works on a copy so the original body stays intact; the copy is
                    // deleted when sectioning fails.
                    PsUtility.CopyEntity(iSrceBody, ref CompoundToBeCroppedCopy);

                    int[] bodiesCutID = new int[1];

                    int[] boundaryListWithHoles = null;
                    int[] boundaryListWithoutHoles = null;

                    // On success boundaryListWithoutHoles holds the tags of the resulting bodies.
                    bool result = PsUtility.SectionBodyWithPlane(CompoundToBeCroppedCopy, l_pPlane, ref boundaryListWithoutHoles, ref bodiesCutID, ref boundaryListWithHoles, false, false);


                    if (result == true)
                    {
                        // A successful section that returns no body list adds no nodes for this
                        // source body.
                        if (boundaryListWithoutHoles != null)
                        {
                            bool status = false;
                            string sNodeName = "";

                            UnifiedInterop.DRARINIXColor ParColor = entityNodeList[transformedVSrceBody].GetColor();


                            for (int i = 0; i < boundaryListWithoutHoles.GetLength(0); i++)
                            {
                                // Names restart at Body 0 for each source body.
                                sNodeName = "Body " + i.ToString();

                                DRARINIX.CybeLor.EntityItemNode entityItemNode = exchangeObject.CreateNewNode(fileItemNode, UnifiedInterop.NODETYPE.NTENTITY, sNodeName, ref status) as DRARINIX.CybeLor.EntityItemNode;

                                // The source body's colour is written as an RGB(r,g,b) string
                                // property, e.g. RGB(255,0,0).
                                entityItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.ROP_COLOR, "RGB(" + ParColor.Red.ToString() + "," + ParColor.Green.ToString() + "," + ParColor.Blue.ToString() + ")", UnifiedInterop.UNITS.UN_NO_UNITS, UnifiedInterop.VALUE_TYPE.VT_STRING);

                                entityItemNode.AddEntity((uint)boundaryListWithoutHoles[i]);

                                entityItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.ROP_ID, sNodeName, UnifiedInterop.UNITS.UN_NO_UNITS, UnifiedInterop.VALUE_TYPE.VT_STRING);
                               
                            }
                        }

                        boundaryListWithoutHoles = null;
                        boundaryListWithHoles = null;
                    }
                    else
                    {
                        PsUtility.DeleteEntity(CompoundToBeCroppedCopy);
                    }


                }

                entityNodeList.Clear();
                entityNodeList = null;

                PsUtility.DeleteEntity(l_pPlane);

                // Only a non-empty result becomes a document; if CreateDocument returns something
                // that is not a Document the method stops without adding it.
                if (fileItemNode.Nodes.Count > 0)
                {
                    documentNode = CADDocument.MainApplication.CreateDocument(CAD3dFileFormat) as DRARINIX.CADDocuments.Document;

                    if (documentNode == null)
                        return;

                    documentNode.DocumentState = DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.EDSTATE_LOADED;
                    documentNode.ChildNode = fileItemNode;
                    AddDocument(documentNode);
                }
                else
                {
                    fileItemNode.DeleteNodeData();
                    documentNode = null;
                }
            }
        }

        /// <summary>
        /// Creates the file item node for the new document in the given exchange object and sets
        /// its id property to the file name.
        /// </summary>
        private DRARINIX.MelveTor.DRARINIXTreeNode CreateFileItem(string FileItemName, DRARINIX.MelveTor.MelveTor exchangeObject)
        {
            if (null == exchangeObject && string.IsNullOrEmpty(FileItemName))
                return null;

            bool ReUse = false;

            DRARINIX.MelveTor.DRARINIXTreeNode retNode = exchangeObject.CreateNewNode(UnifiedInterop.NODETYPE.NTFILEITEM, FileItemName, ref ReUse) as DRARINIX.MelveTor.FileItemNode;
            retNode.AddInternalProperty(UnifiedInterop.PROPERTY.ROP_ID, FileItemName, UnifiedInterop.UNITS.UN_NO_UNITS, UnifiedInterop.VALUE_TYPE.VT_STRING);

            return retNode;
        }

        #endregion

        #region Dispose,Initialize
      

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFCreateSectionView));
            this.CreateSectionUserCtrl = new DRARINIX.TalviNix.WPFUserControls.WPFCreateSectionUC();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.myDialog.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Margin = new System.Windows.Forms.Padding(0);
            this.myDialog.Name = "myDialog";
            this.myDialog.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            // 
            // CreateSectionUserCtrl
            // 
            this.elementHost1.Child = CreateSectionUserCtrl;
            this.elementHost1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.Name = "WPFCreateSectionView";
            this.myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Global Variables

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Windows Forms host that places the WPF CreateSectionUserCtrl inside myDialog's client
        /// area.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;

        /// <summary>
        /// Source of every WPF control reference taken in InitializeControlMembers.
        /// </summary>
        private DRARINIX.TalviNix.WPFUserControls.WPFCreateSectionUC CreateSectionUserCtrl;

        private WPFToggleButton ShowHideSecPlaneBtn;
        private WPFToggleButton ShowHideBodyBtn;
        private WPFToggleButton ShowCapBtn;
        private WPFToggleButton ShowOutLineBtn;
        private WPFButton CapColorBtn;
        private WPFButton dropdownBtn;
        private WPFToggleButton SectionInfoBtn;
        private WPFButton CreateSectionBtn;

        /// <summary>
        /// The combo box
        /// </summary>
        private WPFComboBox SecPlaneComboBox;

        /// <summary>
        /// The RHS value
        /// </summary>
        private DRARINIXNumericSpinCntrlWpf numericSpinCtrl;

        /// <summary>
        /// Rotation sliders, each from -90 to 90 degrees; the value sent to the display is 90 plus
        /// the slider value.
        /// </summary>
        private System.Windows.Controls.Slider dirslider1;
        private System.Windows.Controls.Slider dirslider2;

        private WPFButton flipPlaneBtn;

        private WPFButton RetainSecBtn;
        private WPFButton CancelBtn;

        private WPFGroupBox distGroupBox;
        private WPFGroupBox rotAxisGroupBox1;
        private WPFGroupBox rotAxisGroupBox2;


        private WPFGroupBox SecPartDataGroupBox;

        private WPFTextBox SectionAreaTextBox;
        private WPFTextBox PerimeterTextBox;
        private WPFTextBox VolTextBox;


        private WPFLabel rotAnglabel;
        private WPFLabel Unitlabel;
        private WPFLabel rotangLabel2;
        private WPFLabel Unitlabel2;

        /// <summary>
        /// Backing field for IsFlipChecked; the flip button mirrors it into
        /// m_ClipInfo.m_bIsFlipChecked, and RetainOldSectionState reads it back from there.
        /// </summary>
        private bool isFlip = false;

        #endregion

        #endregion

        #region IFeatureUI Members

        /// <summary>
        /// Gets a feature type
        /// </summary>
        /// <returns>Feature type</returns>
        string IFeatureUI.GetFeatureType()
        {
            // This and the IFeatureUI members below forward unchanged to the CADFeatureBase
            // implementations.
            return base.GetFeatureType();
        }

        /// <summary>
        /// Ok button dlick process
        /// </summary>
        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        /// <summary>
        /// Cancel button click process
        /// </summary>
        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        /// <summary>
        /// Help button click process
        /// </summary>
        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        /// <summary>
        /// Does feature have a tree ?
        /// </summary>
        /// <returns>True or false</returns>
        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        /// <summary>
        /// Do the necessary validations
        /// </summary>
        /// <returns>Validation result</returns>
        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Feature UI document
        /// </summary>
        DRARINIX.EnSuiteUIUtility.IDocument IFeatureUI.Document
        {
            set
            {
                base.Document = value;
            }
            get
            {
                return base.Document;
            }
        }


        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }

        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }

        #endregion
    }
}
