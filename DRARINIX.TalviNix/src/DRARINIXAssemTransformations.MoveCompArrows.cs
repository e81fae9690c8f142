/*
 * Builds, places and removes the drag arrows used to move or rotate a selected component, and
 * turns a drag on those arrows back into dialog values. SetMoveCompArrowPosition reads the dialog
 * in either the about-CSYS or the specified-direction mode, writes the arrow origin into the
 * shared m_CompMovePlaneInfo, then sets that plane's type, normal and reference direction.
 * DrawMoveCompArrow later creates arrow nodes lazily through CreateMoveCompArrowList and re-places
 * them on each call through SetDraggerArrowTransMatrixMove. ClearMoveCompData detaches and nulls
 * those arrow fields so the next draw rebuilds them. The two Set…UIValuesfromViewer methods push a
 * drag amount into the edit boxes with events muted, and the remaining methods draw a cached
 * dotted circle and project a mouse ray onto a plane.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.Contracts;
using System.Web.UI;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using DRARINIX.DisplayComponent;
using DRARINIX.MelveTor;
using DRARINIX.MathUtil;
using DRARINIX.OpenGL;

using UnifiedInterop;
using OpenTK;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.DisplayUtility;
using Infragistics.Win.UltraWinTree;
using OpenTK.Graphics.OpenGL;
using DRARINIX.CybeLor;
using DRARINIX.CoreProfileDisplayUtility;

namespace DRARINIX.TalviNix
{
/// <summary>
/// DRARINIX implementation of the Component Transformations feature.
/// </summary>
    public partial class DRARINIXAssemTransformations : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Each of the four arrow fields goes through the same teardown: detach from the first root
        /// node's children and from the display node list, clear highlights and selection, release
        /// node data and null the field. A null field is what DrawMoveCompArrow checks before
        /// recreating an arrow, so the next draw after this call builds fresh nodes.
        /// </summary>
        private void ClearMoveCompData()
        {
            DRARINIXTree tree = CADDocument.GetDocumentTree() as DRARINIXTree;
            if (m_pmiSectionArrowX != null)
            {
                // Contains guards each removal, so calling this twice, or when an arrow was never
                // added, changes nothing.
                if (tree.Nodes[0].Nodes.Contains(m_pmiSectionArrowX))
                    tree.Nodes[0].Nodes.Remove(m_pmiSectionArrowX);

                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiSectionArrowX))
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiSectionArrowX);

                // The highlight list is probed with a pair of this node's ID and the node; on a
                // match the whole highlight list is cleared, not only this arrow's entry.
                Pair pair = new Pair(m_pmiSectionArrowX.m_NodeID, m_pmiSectionArrowX);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                    m_dispCtrl.ClearHighLightedEntities();

                // Node data is released while the field still holds the node; the field is nulled
                // only after that.
                m_pmiSectionArrowX.DeleteNodeData();
                m_pmiSectionArrowX = null;

                // Selection is cleared once per arrow that existed, so with no arrows present the
                // selection is left untouched.
                m_dispCtrl.ClearSelectedEntities();
            }
            if (m_pmiSectionArrowY != null)
            {
                if (tree.Nodes[0].Nodes.Contains(m_pmiSectionArrowY))
                    tree.Nodes[0].Nodes.Remove(m_pmiSectionArrowY);

                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiSectionArrowY))
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiSectionArrowY);

                Pair pair = new Pair(m_pmiSectionArrowY.m_NodeID, m_pmiSectionArrowY);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                    m_dispCtrl.ClearHighLightedEntities();

                m_pmiSectionArrowY.DeleteNodeData();
                m_pmiSectionArrowY = null;

                m_dispCtrl.ClearSelectedEntities();
            }
            if (m_pmiSectionArrowZ != null)
            {
                if (tree.Nodes[0].Nodes.Contains(m_pmiSectionArrowZ))
                    tree.Nodes[0].Nodes.Remove(m_pmiSectionArrowZ);

                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiSectionArrowZ))
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiSectionArrowZ);

                Pair pair = new Pair(m_pmiSectionArrowZ.m_NodeID, m_pmiSectionArrowZ);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                    m_dispCtrl.ClearHighLightedEntities();

                m_pmiSectionArrowZ.DeleteNodeData();
                m_pmiSectionArrowZ = null;

                m_dispCtrl.ClearSelectedEntities();
            }

            if (m_pmiMoveCompArrow != null)
            {
                if (tree.Nodes[0].Nodes.Contains(m_pmiMoveCompArrow))
                    tree.Nodes[0].Nodes.Remove(m_pmiMoveCompArrow);

                if (m_dispCtrl.m_DisplayNodes.Contains(m_pmiMoveCompArrow))
                    m_dispCtrl.m_DisplayNodes.Remove(m_pmiMoveCompArrow);

                Pair pair = new Pair(m_pmiMoveCompArrow.m_NodeID, m_pmiMoveCompArrow);
                if (m_dispCtrl.HighlightedList.Contains(pair))
                    m_dispCtrl.ClearHighLightedEntities();

                m_pmiMoveCompArrow.DeleteNodeData();
                m_pmiMoveCompArrow = null;

                m_dispCtrl.ClearSelectedEntities();
            }
        }

        /// <summary>
        /// Derives two unit vectors from the plane's corners and uses them, with the plane normal,
        /// as the frame of each arrow. On a CSYS plane the requested axis selects one of three
        /// arrow fields, crossed by name: ArrowZ_Axis uses m_pmiSectionArrowX, ArrowY_Axis uses
        /// m_pmiSectionArrowY and ArrowX_Axis uses m_pmiSectionArrowZ. Any other plane type uses
        /// m_pmiMoveCompArrow for ArrowU_Axis. Creation happens once per field; the transform is
        /// reapplied on every call so the arrow follows later plane changes.
        /// </summary>
        private void DrawMoveCompArrow(MoveCompPlane planeInfo, MoveCompPlane.ArrowDir arrDir)
        {
            // The matrix push here and the pop at the end are both limited to Cad3DDisplayControl,
            // so the stack stays balanced for that control and is not touched for others.
            if (m_dispCtrl is Cad3DDisplayControl)
                gl.PushMatrix();

            double[] pointOnPlane = planeInfo.m_PointOnPlane;
            double[] planeNormal = planeInfo.m_PlaneNormal;
            double[] left = new double[3];
            // left is the unit vector between the top-left and bottom-left corners; it is computed
            // for every arrow direction.
            DRARINIX.MathUtil.Vector.FindUnitVector(planeInfo.m_TopLeft, planeInfo.m_BottomLeft, left);

            double[] right = new double[3];

            // For X, Y and U arrows right runs from top-left to top-right; for the Z arrow the
            // corners are swapped, so its right vector points the other way.
            if (arrDir == MoveCompPlane.ArrowDir.ArrowY_Axis || arrDir == MoveCompPlane.ArrowDir.ArrowX_Axis || arrDir == MoveCompPlane.ArrowDir.ArrowU_Axis)
                DRARINIX.MathUtil.Vector.FindUnitVector(planeInfo.m_TopLeft, planeInfo.m_TopRight, right);

            if (arrDir == MoveCompPlane.ArrowDir.ArrowZ_Axis)
                DRARINIX.MathUtil.Vector.FindUnitVector(planeInfo.m_TopRight, planeInfo.m_TopLeft, right);

            // The argument order differs per arrow so that the fourth argument, the drag
            // direction, is right for the Z arrow, left for the Y arrow and the plane normal for
            // the X arrow.
            if (planeInfo.m_PlaneType == MoveCompPlane.PlaneType.CCECSYS_TRANS_PLANE)
            {
                if (m_pmiSectionArrowX == null)
                {
                    if (arrDir == MoveCompPlane.ArrowDir.ArrowZ_Axis)
                        CreateMoveCompArrowList(ref m_pmiSectionArrowX, arrDir, pointOnPlane, right, left, planeNormal);
                }
                if (m_pmiSectionArrowY == null)
                {
                    if (arrDir == MoveCompPlane.ArrowDir.ArrowY_Axis)
                        CreateMoveCompArrowList(ref m_pmiSectionArrowY, arrDir, pointOnPlane, left, planeNormal, right);
                }
                if (m_pmiSectionArrowZ == null)
                {
                    if (arrDir == MoveCompPlane.ArrowDir.ArrowX_Axis)
                        CreateMoveCompArrowList(ref m_pmiSectionArrowZ, arrDir, pointOnPlane, planeNormal, left, right);
                }
            }
            else if (m_pmiMoveCompArrow == null)
            {
                // Non-CSYS planes get a single arrow whose drag direction is the plane normal,
                // created only when the requested direction is ArrowU_Axis.
                if (arrDir == MoveCompPlane.ArrowDir.ArrowU_Axis)
                    CreateMoveCompArrowList(ref m_pmiMoveCompArrow, arrDir, pointOnPlane, planeNormal, right, left);
            }

            // These calls repeat the exact argument order used at creation; a different order here
            // would change the arrow's frame after its first draw. A still-null field is ignored
            // by SetDraggerArrowTransMatrixMove.
            if (arrDir == MoveCompPlane.ArrowDir.ArrowZ_Axis)
                SetDraggerArrowTransMatrixMove(m_pmiSectionArrowX, pointOnPlane, right, left, planeNormal);

            if (arrDir == MoveCompPlane.ArrowDir.ArrowY_Axis)
                SetDraggerArrowTransMatrixMove(m_pmiSectionArrowY, pointOnPlane, left, planeNormal, right);

            if (arrDir == MoveCompPlane.ArrowDir.ArrowX_Axis)
                SetDraggerArrowTransMatrixMove(m_pmiSectionArrowZ, pointOnPlane, planeNormal, left, right);

            if (arrDir == MoveCompPlane.ArrowDir.ArrowU_Axis)
                SetDraggerArrowTransMatrixMove(m_pmiMoveCompArrow, pointOnPlane, planeNormal, right, left);

            if (m_dispCtrl is Cad3DDisplayControl)
                gl.PopMatrix();
        }

        /// <summary>
        /// Does nothing when pmiArrow already holds a node. Otherwise it builds a hidden
        /// measure-arrow node linked both ways to a new PMIItemObject, gives it the initial
        /// transform and the shared plane info, sets up GL instance data for core-profile controls,
        /// and registers it in the tree and the display node list, the two places ClearMoveCompData
        /// later removes it from. The ref parameter lets the new node land in the caller's field.
        /// </summary>
        private void CreateMoveCompArrowList(ref PMIItemNode pmiArrow, MoveCompPlane.ArrowDir ArrowDir, double[] draggerLocation, double[] draggerDirection,
            double[] refDirection1, double[] refDirection2)
        {
            if (pmiArrow == null)
            {
                pmiArrow = new PMIItemNode();
                PMIItemObject originalDataObject = new PMIItemObject();
                pmiArrow.OriginalDataObject = originalDataObject;
                originalDataObject.TreeNodes.Add(pmiArrow);
                pmiArrow.SetEsDataSubtype(ESDATASUBTYPE.ESMEASUREARROW_DATASUBTYPE);
                // The node starts with Visible set to false.
                pmiArrow.Visible = false;
                pmiArrow.Direction = ArrowDir;
                SetDraggerArrowTransMatrixMove(pmiArrow, draggerLocation, draggerDirection, refDirection1, refDirection2);
                // The arrow stores a reference to the same MoveCompPlane object as
                // m_CompMovePlaneInfo, so later edits to that object are seen through the arrow.
                pmiArrow.m_MoveCompPlane = m_CompMovePlaneInfo;
                // For core-profile controls the arrow gets shader data: a model-view times
                // projection matrix, a viewport covering the whole control, the cPointArrow shader
                // and an opaque colour array.
                if (m_dispCtrl is Cad3DCoreProfileGLControl || m_dispCtrl is CoreProfileGLControl)
                {
                    var shaderInputs = new CoreProfileUtility.ShaderInputs
                    {
                        mvpMat = ((m_dispCtrl as CoreProfileGLControl).ModelViewMatrix * (m_dispCtrl as CoreProfileGLControl).ProjectionMatrix),
                        viewport = new Vector4 { X = 0, Y = 0, Z = m_dispCtrl.Width, W = m_dispCtrl.Height },
                        shaderList = (m_dispCtrl as CoreProfileGLControl).ShaderList
                    };

                    // The render table is taken from the renderer's GL4 operations and passed by
                    // ref into SetInstanceGLData.
                    CCEGLRenderData GLRunTime = (m_dispCtrl.CADRenderer as ICADGL4Operations).DocumentGLRenderTable as CCEGLRenderData;
                    pmiArrow.SetInstanceGLData(null, shaderInputs.shaderList, shaderInputs.shaderList[ShaderProgramCategory.cPointArrow], ref GLRunTime, new float[] { 0f, 0f, 0f, 1f });
                }

                (CADDocument.GetDocumentTree() as DRARINIXTree).Nodes[0].Nodes.Add(pmiArrow);
                m_dispCtrl.m_DisplayNodes.Add(pmiArrow);
            }
        }

        /// <summary>
        /// Writes a 4x4 transform in row order: row 0 is refDirection1, row 1 is refDirection2, row
        /// 2 is draggerDirection negated, with draggerLocation in the last column and 0,0,0,1 as
        /// the final row. Example: ref1 (1,0,0), ref2 (0,1,0), direction (0,0,1), location (5,6,7)
        /// gives rows [1 0 0 5], [0 1 0 6], [0 0 -1 7], [0 0 0 1]. A null arrow returns at once,
        /// which lets callers pass fields not yet created.
        /// </summary>
        protected void SetDraggerArrowTransMatrixMove(PMIItemNode pmiArrow, double[] draggerLocation, double[] draggerDirection,
            double[] refDirection1, double[] refDirection2)
        {
            if (pmiArrow == null)
                return;

            double[] Transform = new double[16];
            Transform[0] = refDirection1[0];
            Transform[1] = refDirection1[1];
            Transform[2] = refDirection1[2];
            Transform[3] = draggerLocation[0];
            Transform[4] = refDirection2[0];
            Transform[5] = refDirection2[1];
            Transform[6] = refDirection2[2];
            Transform[7] = draggerLocation[1];
            Transform[8] = draggerDirection[0] * -1;
            Transform[9] = draggerDirection[1] * -1;
            Transform[10] = draggerDirection[2] * -1;
            Transform[11] = draggerLocation[2];
            Transform[12] = 0;
            Transform[13] = 0;
            Transform[14] = 0;
            Transform[15] = 1;
            pmiArrow.SetArrowTransFormation(Transform);

            Transform = null;
        }

        /// <summary>
        /// Recomputes the arrow origin and plane axes for the selected node; returns without change
        /// when boxLength is zero. The same mode test picks both the data step and the axis step,
        /// so the two always come from one mode. If neither mode applies, only the conversion
        /// factor and centroid are refreshed. The local displacement only carries parsed values
        /// into the data step; the result is written into m_CompMovePlaneInfo.m_PointOnPlane.
        /// </summary>
        private void SetMoveCompArrowPosition(FileItemNode selNode)
        {
            if (boxLength == 0)
                return;
            // Clearing this flag makes DrawDottedCircle_ImmediateMode rebuild its display list on
            // the next draw.
            if (m_CompMovePlaneInfo != null)
                m_CompMovePlaneInfo.m_bISVAOCreated = false;

            ConvFactor = CADDocument.GetDisplayConverFactor();
            m_cog = GetCentroid(selNode);
            if (m_CompMovePlaneInfo == null)
                m_CompMovePlaneInfo = new MoveCompPlane();

            DisplacementVector displacement = new DisplacementVector();
            // About-CSYS mode reads the plain sub-option; otherwise the specified-direction
            // sub-option is read.
            TRANSFORMTYPE MoveOrRotate = (isInAboutCSys == true) ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();

            // Specified-direction mode also needs m_SpecifiedDir; without it the about-CSYS branch
            // is tried instead.
            if (isInSpecDirection == true && m_SpecifiedDir != null)
                GetDataInSpecifiedDir(ref displacement, MoveOrRotate); // Get the displacement data.
            else if (isInAboutCSys == true)
                GetDataAboutCSys(ref displacement, MoveOrRotate); // Get the angle to be rotated about each axis about each Csys

            if (isInSpecDirection == true && m_SpecifiedDir != null)
                CreateAxisForInSpecDir();
            else if (isInAboutCSys == true)
                CreateAxisForAboutCSYS();
        }

        /// <summary>
        /// Reads X, Y and Z displacements from the edit boxes and sets the arrow origin.
        /// Translation offsets the centroid along the global axes, or along the reference CSYS axes
        /// when one is set; rotation places the origin at the global origin or at the CSYS location
        /// and sets the rotation flag. These values are used without the conversion factor that the
        /// specified-direction path applies.
        /// </summary>
        private void GetDataAboutCSys(ref DisplacementVector displacement, TRANSFORMTYPE MoveOrRotate)
        {
            try
            {
                // double.Parse throws on empty or non-numeric text; the catch writes "0" back into
                // the box and leaves that displacement component unchanged.
                displacement.xDisplacement = double.Parse(ccecomptransfdispXEditBox.Text);
            }
            catch
            {
                ccecomptransfdispXEditBox.Text = "0";
            }
            try
            {
                displacement.yDisplacement = double.Parse(ccecomptransfdispYEditBox.Text);
            }
            catch
            {
                ccecomptransfdispYEditBox.Text = "0";
            }
            try
            {
                displacement.zDisplacement = double.Parse(ccecomptransfdispZEditBox.Text);
            }
            catch
            {
                ccecomptransfdispZEditBox.Text = "0";
            }
            if (MoveOrRotate == TRANSFORMTYPE.Translation)
            {
                // With no reference CSYS the offset is in global axes, and nulling both direction
                // arrays makes CreateAxisForAboutCSYS fall back to its default normal.
                if (refCsysNode == null)
                {
                    m_CompMovePlaneInfo.m_PointOnPlane[0] = (m_cog[0]) + displacement.xDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[1] = (m_cog[1]) + displacement.yDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[2] = (m_cog[2]) + displacement.zDisplacement;
                    m_CSysNorDir = null;
                    m_CSysRefDir = null;
                }
                else
                {
                    // Both directions are taken in their transformed form and copied into arrays
                    // that CreateAxisForAboutCSYS later reads.
                    EsVector l_csysNorDir = refCsysNode.GetTransformedNormalDirection();
                    EsVector l_csysRefDir = refCsysNode.GetTransformedRefDirection();
                    m_CSysNorDir = new double[] { l_csysNorDir.i, l_csysNorDir.j, l_csysNorDir.k };
                    m_CSysRefDir = new double[] { l_csysRefDir.i, l_csysRefDir.j, l_csysRefDir.k };

                    // The third axis is normal cross reference; for normal (0,0,1) and reference
                    // (1,0,0) this is (0,1,0).
                    double[] m_CSysThirdDir = DRARINIX.MathUtil.VectorMath.VectorCross(m_CSysNorDir, m_CSysRefDir);

                    // The centroid is offset along each CSYS axis by that axis's displacement: the
                    // reference direction for x, the third axis for y and the normal for z. For
                    // example, with global unit axes an x displacement of 5 moves x by 5.
                    m_CompMovePlaneInfo.m_PointOnPlane[0] = (m_cog[0]) + m_CSysRefDir[0]*displacement.xDisplacement + m_CSysThirdDir[0]*displacement.yDisplacement + m_CSysNorDir[0]*displacement.zDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[1] = (m_cog[1]) + m_CSysRefDir[1]*displacement.xDisplacement + m_CSysThirdDir[1]*displacement.yDisplacement + m_CSysNorDir[1]*displacement.zDisplacement;
                    m_CompMovePlaneInfo.m_PointOnPlane[2] = (m_cog[2]) + m_CSysRefDir[2]*displacement.xDisplacement + m_CSysThirdDir[2]*displacement.yDisplacement + m_CSysNorDir[2]*displacement.zDisplacement;
                }

            }
            else
            {
                if (refCsysNode == null)
                {
                    m_CSysNorDir = new double[] { 0.0, 0.0, 1.0 }; // We use the default Z axis
                    m_CSysRefDir = new double[] { 1.0, 0.0, 0.0 }; // We use the default X axis
                    double[] m_CSysThirdDir = DRARINIX.MathUtil.VectorMath.VectorCross(m_CSysNorDir, m_CSysRefDir); // We use the default Y axis
                    // A new zeroed array puts the rotation origin at the global origin when no
                    // CSYS is chosen.
                    m_CompMovePlaneInfo.m_PointOnPlane = new double[3];
                    m_CompMovePlaneInfo.m_bIsRotation = true;
                }
                else
                {
                    EsVector l_csysNorDir = refCsysNode.GetTransformedNormalDirection();
                    EsVector l_csysRefDir = refCsysNode.GetTransformedRefDirection();
                    m_CSysNorDir = new double[] { l_csysNorDir.i, l_csysNorDir.j, l_csysNorDir.k };
                    m_CSysRefDir = new double[] { l_csysRefDir.i, l_csysRefDir.j, l_csysRefDir.k };
                    double[] m_CSysThirdDir = DRARINIX.MathUtil.VectorMath.VectorCross(m_CSysNorDir, m_CSysRefDir);

                    double[] location = refCsysNode.GetTransformedLocation().coord;
                    // With a CSYS the rotation origin is that CSYS's transformed location.
                    m_CompMovePlaneInfo.m_PointOnPlane = location;
                    m_CompMovePlaneInfo.m_bIsRotation = true;
                }
                
            }
        }

        /// <summary>
        /// Sets up a CSYS-type plane with the X arrow direction. The plane normal is the CSYS
        /// normal negated, or (0,0,-1) when none is set, and the clip-face normal shares the same
        /// array. The transform step gets an arrow angle of 0 and 90 degrees about Y and Z.
        /// </summary>
        private void CreateAxisForAboutCSYS()
        {
            m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.CCECSYS_TRANS_PLANE;
            m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.ArrowX_Axis;
            if (m_CSysNorDir == null) // Default Z dir for z-Plane
            {
                m_CompMovePlaneInfo.m_PlaneNormal = new double[] { 0, 0, -1 };
                m_CompMovePlaneInfo.m_ClipFaceRefDir = new double[] { 1, 0, 0 }; // For drawing the book with proper perspective.
            }
            else
            {
                m_CompMovePlaneInfo.m_PlaneNormal = new double[] { -m_CSysNorDir[0], -m_CSysNorDir[1], -m_CSysNorDir[2] };
                // The clip-face reference direction shares the m_CSysRefDir array rather than
                // holding its own.
                m_CompMovePlaneInfo.m_ClipFaceRefDir = m_CSysRefDir; // For drawing the book with proper perspective.
            }
            // In case of Plane type, the Book normal will be the plane normal.
            m_CompMovePlaneInfo.m_ClipFaceNormal = m_CompMovePlaneInfo.m_PlaneNormal;
            double arrowAngle = 0;
            // SetMoveCompArrowPosition calls this after GetDataAboutCSys, so the rotation flag
            // that method sets to true ends up false here.
            m_CompMovePlaneInfo.m_bIsRotation = false;
            double rotAngleAbtY = 90;
            double rotAngleAbtZ = 90;
            TransformMoveCompPlane(m_CompMovePlaneInfo, arrowAngle, rotAngleAbtY, rotAngleAbtZ);
        }

        /// <summary>
        /// Applies a viewer drag amount to the about-CSYS dialog values. Events are unsubscribed so
        /// setting the boxes does not fire their handlers; MoveValue_ValueChanged then runs once
        /// explicitly before events are resubscribed.
        /// </summary>
        private void SetAboutCSysUIValuesfromViewer(double val)
        {
            UnSubscribeEvents();
            TRANSFORMTYPE MoveOrRotate = (isInAboutCSys == true) ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();

            #region MOVE_COMP_TRANSLATION
            if (MoveOrRotate == TRANSFORMTYPE.Translation)
            {
                // The drag-to-box mapping follows the crossed arrow fields: ArrowZ_Axis updates
                // the X box, ArrowY_Axis the Y box and ArrowX_Axis the Z box.
                if (Dir == MoveCompPlane.ArrowDir.ArrowZ_Axis)
                {
                    ccecomptransfdispXEditBox.Value = Convert.ToDouble(ccecomptransfdispXEditBox.Value) + val;
                }
                if (Dir == MoveCompPlane.ArrowDir.ArrowY_Axis)
                {
                    ccecomptransfdispYEditBox.Value = Convert.ToDouble(ccecomptransfdispYEditBox.Value) + val;
                }
                if (Dir == MoveCompPlane.ArrowDir.ArrowX_Axis)
                {
                    ccecomptransfdispZEditBox.Value = Convert.ToDouble(ccecomptransfdispZEditBox.Value) + val;
                }
            }
            #endregion
            #region MOVE_COMP_ROTATION
            else if (MoveOrRotate == TRANSFORMTYPE.RotationX || MoveOrRotate == TRANSFORMTYPE.RotationY || MoveOrRotate == TRANSFORMTYPE.RotationZ)
            {
                // Rotation subtracts the drag value from the spinner angle, unlike the
                // specified-direction path, which adds it. One turn is then removed or added when
                // the result passes ±360 degrees or ±2π radians: 350 minus −20 gives 370, which
                // becomes 10.
                double currentAngle = Convert.ToDouble(rotateSpinCtrl.ultraNumericEditor1.Value) - val;
                var unit = CADDocument.GetDocumentAngularDisplayUnit();
                // Angular units other than degrees and radians are left unwrapped.
                switch (unit)
                {
                    case CCEANGULARUNITS.CCEANGULARUNITS_DEGREES:
                        if (currentAngle > 360)
                            currentAngle -= 360;
                        else if (currentAngle < -360)
                            currentAngle += 360;
                        break;
                    case CCEANGULARUNITS.CCEANGULARUNITS_RADIANS:
                        if (currentAngle > 2 * Math.PI)
                            currentAngle -= 2 * Math.PI;
                        else if (currentAngle < -2 * Math.PI)
                            currentAngle += 2 * Math.PI;
                        break;
                }
                rotateSpinCtrl.ultraNumericEditor1.Value = currentAngle;
            }
            #endregion
            MoveValue_ValueChanged();
            SubscribeEvents();
        }

        /// <summary>
        /// Translation divides the spinner value by ConvFactor and applies that one scalar along
        /// m_SpecifiedDir from the centroid. Example: value 10, ConvFactor 2, direction (0,1,0),
        /// centroid (1,1,1) gives origin (1,6,1). Rotation uses the flip-arrow start point of the
        /// direction control as the origin.
        /// </summary>
        private void GetDataInSpecifiedDir(ref DisplacementVector displacement, TRANSFORMTYPE MoveOrRotate)
        {
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {
                ConvFactor = CADDocument.GetDisplayConverFactor(); // Same conversion factor is used from 3D Dimensioning.
                try
                {
                    displacement = new DisplacementVector();
                    // The unboxing cast throws unless Value holds a boxed double; the catch then
                    // sets the spinner to 0.
                    double value = (double)drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value;
                    displacement.xDisplacement = displacement.yDisplacement = displacement.zDisplacement = value / ConvFactor; // The actual value in us unit.
                }
                catch
                {
                    drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = 0;
                }

                m_CompMovePlaneInfo.m_PointOnPlane[0] = m_cog[0] + (m_SpecifiedDir[0] * displacement.xDisplacement);
                m_CompMovePlaneInfo.m_PointOnPlane[1] = m_cog[1] + (m_SpecifiedDir[1] * displacement.yDisplacement);
                m_CompMovePlaneInfo.m_PointOnPlane[2] = m_cog[2] + (m_SpecifiedDir[2] * displacement.zDisplacement);
            }
            else if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
            {
                m_CompMovePlaneInfo.m_PointOnPlane = MoveCompSpecDirDirectionCtrl.m_FlipArowStPnt;
            }
        }

        /// <summary>
        /// Sets up a user-picking plane with the U arrow, which is the only arrow DrawMoveCompArrow
        /// creates for a non-CSYS plane. The normal is the specified direction negated, and the
        /// reference direction comes from m_Ref_SpecifiedDir.
        /// </summary>
        private void CreateAxisForInSpecDir()
        {
            m_CompMovePlaneInfo.m_PlaneType = MoveCompPlane.PlaneType.DRARINIX_USER_PICKING_PLANE;
            m_CompMovePlaneInfo.m_ArrowDir = MoveCompPlane.ArrowDir.ArrowU_Axis;
            m_CompMovePlaneInfo.m_PlaneNormal = new double[] { -m_SpecifiedDir[0], -m_SpecifiedDir[1], -m_SpecifiedDir[2] };
            m_CompMovePlaneInfo.m_ClipFaceNormal = m_CompMovePlaneInfo.m_PlaneNormal; // In case of Plane type, the Book normal will be the plane normal.
            m_CompMovePlaneInfo.m_ClipFaceRefDir = m_Ref_SpecifiedDir;// For drawing the book with proper perspective.
            double arrowAngle = 0;
            m_CompMovePlaneInfo.m_bIsRotation = false;
            double rotAngleAbtY = 90;
            double rotAngleAbtZ = 90;
            TransformMoveCompPlane(m_CompMovePlaneInfo, arrowAngle, rotAngleAbtY, rotAngleAbtZ);
        }

        /// <summary>
        /// Applies a viewer drag amount in specified-direction mode with events muted, then runs
        /// MoveCompSpecDirDirectionCtrl_ValueChanged once and resubscribes.
        /// </summary>
        private void SetInSpecDirUIValuesfromViewer(double val)
        {
            UnSubscribeEvents();
            TRANSFORMTYPE MoveOrRotate = (isInAboutCSys == true) ? GetSubOptionType() : GetSubOptionType_InSpecifiedDirection();
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {
                // The origin moves by the drag divided by ConvFactor, the same scaling
                // GetDataInSpecifiedDir uses, while the spinner below gets the unscaled value, so
                // both stay consistent. ConvFactor must already be set and nonzero.
                m_CompMovePlaneInfo.m_PointOnPlane[0] += m_SpecifiedDir[0] * val / ConvFactor;
                m_CompMovePlaneInfo.m_PointOnPlane[1] += m_SpecifiedDir[1] * val / ConvFactor;
                m_CompMovePlaneInfo.m_PointOnPlane[2] += m_SpecifiedDir[2] * val / ConvFactor;
            }
            #region SPEC_DIR_TRANSLATION_SPIN_CONTROLS
            if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Translation)
            {
                drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value = Convert.ToDouble(drarinixSprcDirTranslateSpinCtrl.ultraNumericEditor1.Value) + val;
            }
            else if (MoveOrRotate == TRANSFORMTYPE.SpecifiedDir_Rotation)
            {
                // The angle is wrapped by a single turn using the same rules as the about-CSYS
                // path, but here the drag value is added.
                double currentAngle = Convert.ToDouble(drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value) + val;
                var unit = CADDocument.GetDocumentAngularDisplayUnit();
                switch (unit)
                {
                    case CCEANGULARUNITS.CCEANGULARUNITS_DEGREES:
                        if (currentAngle > 360)
                            currentAngle -= 360;
                        else if (currentAngle < -360)
                            currentAngle += 360;
                        break;
                    case CCEANGULARUNITS.CCEANGULARUNITS_RADIANS:
                        if (currentAngle > 2 * Math.PI)
                            currentAngle -= 2 * Math.PI;
                        else if (currentAngle < -2 * Math.PI)
                            currentAngle += 2 * Math.PI;
                        break;
                }
                drarinixSprcDirRotateSpinCtrl.ultraNumericEditor1.Value = currentAngle;
            }
            #endregion
            MoveCompSpecDirDirectionCtrl_ValueChanged();
            SubscribeEvents();
        }

        /// <summary>
        /// Replays a cached display list while the plane flag says it is current. When the flag is
        /// false, it deletes any old list, records a new dotted circle into it, sets the flag and
        /// replays it. If the flag is true but the list id is not a valid list, nothing is drawn.
        /// </summary>
        private void DrawDottedCircle_ImmediateMode()
        {
            if (m_CompMovePlaneInfo.m_bISVAOCreated)
            {
                if (GlUtility.IsGLList(m_DottedCircleList))
                {
                    GlUtility.CallList(m_DottedCircleList);
                    return;
                }
            }
            else
            {
                if (GlUtility.IsGLList(m_DottedCircleList))
                    GlUtility.DeleteGLList(m_DottedCircleList);

                // Drawing calls between CreateNewList and EndList are only recorded, so the list
                // is called at the end to draw it in this frame.
                GlUtility.CreateNewList(m_DottedCircleList);
                GlUtility.GlSettingsON();
                m_CompMovePlaneInfo.m_bISVAOCreated = true;
                // The circle's normal defaults to the clip-face reference direction crossed with
                // the plane normal. When PointOnPMIArc is set, the normalised vector from the
                // circle centre to that point is used instead.
                var normal = VectorMath.VectorCross(m_CompMovePlaneInfo.m_ClipFaceRefDir, m_CompMovePlaneInfo.m_PlaneNormal);                
                if (m_CompMovePlaneInfo.PointOnPMIArc != null)
                {
                    normal = VectorMath.VectorSubtract(m_CompMovePlaneInfo.PointOnPMIArc, m_CompMovePlaneInfo.m_CircleCenter);
                    normal = VectorMath.VectorNormalise (normal);                   
                }                
                // The in-circle reference direction defaults to plane normal cross circle normal;
                // the Y and Z arrow directions use other crosses, and the result is normalised.
                double[] refdir = VectorMath.VectorCross(m_CompMovePlaneInfo.m_PlaneNormal, normal);
                if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.ArrowY_Axis)
                {
                    refdir = VectorMath.VectorCross(Vector.Cross(m_CompMovePlaneInfo.m_ClipFaceRefDir, m_CompMovePlaneInfo.m_PlaneNormal), normal);
                }
                if (m_CompMovePlaneInfo.m_ArrowDir == MoveCompPlane.ArrowDir.ArrowZ_Axis)
                {
                    refdir = VectorMath.VectorCross(m_CompMovePlaneInfo.m_ClipFaceRefDir, normal);
                }
                refdir = VectorMath.VectorNormalise(refdir);       
                List<EsPoint> pts = MathUtility.GetCirclePoints(m_CompMovePlaneInfo.m_CircleCenter, normal, refdir, m_CompMovePlaneInfo.m_CircleRadius, m_iArrowPixels);
                DottedLineParams dottedLineParams = new DottedLineParams();
                dottedLineParams.m_ClrRGBA = new double[] { 0.2, 0.12, 0.34, 1 };
                dottedLineParams.m_LnFactor = 1;
                dottedLineParams.m_LnType = 0xFF;
                for (int ii = 0; ii < pts.Count; ii++)
                {
                    double[] end = new double[3];
                    // The last point connects back to the first so the circle closes: four points
                    // give segments 0-1, 1-2, 2-3 and 3-0.
                    if (ii == pts.Count - 1)
                    {
                        end = new double[] { pts[0].X, pts[0].Y, pts[0].Z };
                    }
                    else
                    {
                        end = new double[] { pts[ii + 1].X, pts[ii + 1].Y, pts[ii + 1].Z };
                    }

                    GlUtility.DrawDottedLine(new double[] { pts[ii].X, pts[ii].Y, pts[ii].Z }, end, dottedLineParams, 1.5f);
                }
                GlUtility.GLSettingsOFF();
                GlUtility.EndList();
                GlUtility.CallList(m_DottedCircleList);
            }
        }

        /// <summary>
        /// Returns null when there is no startPoint_3D. Otherwise it builds a picking ray from the
        /// mouse position, the control's matrices and the viewport, using the view centre as
        /// rotation point. It then measures the ray origin's distance to the plane through
        /// startPoint_3D with the current view normal. A positive distance moves the point that far
        /// along the ray; zero or a negative distance returns the zero array from 552.
        /// </summary>
        private double[] PickEntityCoreProfileMode(PickEventArgs e)
        {
            if (startPoint_3D == null)
                return null;

            double[] geomCentroid = new double[3];
            double[] geomNormal = new double[3];
            double[] geomRefdir = new double[3];
            CADDocument.DisplayControl.GetCurrentTransformation(ref geomCentroid, ref geomNormal, ref geomRefdir);
            double[] curPoint = new double[3];
            PickingRay r;
            System.Drawing.Point pick = new System.Drawing.Point((int)e.Mouse2DPoint[0], (int)e.Mouse2DPoint[1]);
            var modelView = (m_dispCtrl as CoreProfileGLControl).ModelViewMatrix;
            var projection = (m_dispCtrl as CoreProfileGLControl).ProjectionMatrix;
            float[] viewportParams = new float[4];
            // The viewport is read from the current GL state, so a GL context must be current when
            // this runs.
            GL.GetFloat(GetPName.Viewport, viewportParams);
            Vector4 viewport = new Vector4(viewportParams[0], viewportParams[1], viewportParams[2], viewportParams[3]);
            double[] rotationPnt = new double[] { CADDocument.DisplayControl.CurrentViewPortData.centX,
                CADDocument.DisplayControl.CurrentViewPortData.centY,
                CADDocument.DisplayControl.CurrentViewPortData.centZ };

            CoreProfileUtility.GetPickingRay(modelView, projection, viewport, pick, out r, rotationPnt);
            double[] pt = new double[3];
            pt[0] = r.ptX;
            pt[1] = r.ptY;
            pt[2] = r.ptZ;

            double[] dir = new double[3];
            dir[0] = r.dirX;
            dir[1] = r.dirY;
            dir[2] = r.dirZ;

            // geomNormal comes from GetCurrentTransformation above; the centroid and reference
            // direction it also returns are not used in this method.
            double dist = MathUtility.GetMinDistBetweenPointAndPlane(pt, startPoint_3D, geomNormal, true);
            if (dist > 0)
            {
                Vector.FindEndPoint(pt, dist, dir, curPoint);
            }
            geomCentroid = null;
            geomNormal = null;
            geomRefdir = null;
            return curPoint;
        }
    }
}
