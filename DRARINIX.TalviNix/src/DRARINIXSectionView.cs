/*
 * Runs a section-view feature panel that places a clip plane on the OpenGL display, moves it, and
 * reports or exports what it cuts. Initialize joins the panel's events to the display control. The
 * plane combo box then picks either an axis plane, which ResetPalne places from the model box, or
 * "Select" mode, where pickObj_eventPickedValidate filters picks and pickObj_eventpicked copies
 * the picked face's centre, normal and reference direction into m_ClipInfo. The offset editor,
 * flip button, rotation sliders and arrow drag all end in m_EvntTransformPlane, with the offset in
 * model units and both angles shifted by 90. Toolbar tools set cap, outline, plane and body flags
 * in m_ClipInfo, measure the cut, or copy the cut bodies into a new read-only document. Retain
 * stores the whole state in m_ClipInfo and flags the display control, so the next Initialize
 * restores it through RetainOldSectionState.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Web.UI;
using Infragistics.Win.UltraWinToolbars;

using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.Drivers;
using DRARINIX.CybeLor;
using DRARINIX.DisplayComponent;
using DRARINIX.DisplayUtility;
using DRARINIX.MathUtil;

namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Both interfaces are implemented explicitly. Each IFeatureUI member below passes straight to
    /// the CADFeatureBase member of the same name, so button handling, validation and sub-toolbar
    /// behaviour come from the base class. The three ICADFeature properties return delegates bound
    /// to this instance's validate, pick and mouse-move handlers.
    /// </summary>
    public class DRARINIXSectionView : CADFeatureBase, IFeatureUI, ICADFeature
    {
        /// <summary>
        /// Handed unchanged to GetSectionViewProp by drarinixSectionInfo_Click. Nothing in this
        /// class writes it, so it stays 0.0 unless a derived class assigns it.
        /// </summary>
        protected double m_NonManiFoldEdgePerimeter = 0.0; 
        protected string m_SecInfo;
        /// <summary>
        /// Set only in Initialize, from the document's display control. ResetPalne, DoOffset, End
        /// and the arrow drag setup dereference it, so they depend on Initialize having run first.
        /// </summary>
        protected OpenGlDisplayControl m_dispCtrl;
        /// <summary>
        /// Decides whether left-button mouse moves drag the plane. pickObj_eventpicked clears it on
        /// every pick and sets it only when the first picked entry is a PMI section arrow.
        /// </summary>
        protected bool isArrowPicked = false;
        /// <summary>
        /// The three result strings below each hold a formatted value plus a unit suffix.
        /// drarinixSectionInfo_Click fills them and copies them into the read-only result boxes,
        /// and SetToolTipInfo copies them into those boxes' tooltips.
        /// </summary>
        private string m_SecPerimeter;
        private string m_SecArea;
        private string m_SecVolume;

        #region IFeatureUI Members

        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Reads and writes go to the base class's Document property, so the interface and the base
        /// class share one document.
        /// </summary>
        IDocument IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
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

        #region ICADFeature Members

        /// <summary>
        /// Each read builds a new delegate bound to this instance's pickObj_eventpicked. The two
        /// properties below do the same for the validate and mouse-move handlers.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty
        {
            get { return new OnPickSelected(pickObj_eventpicked); }
        }

        OnPickValidate ICADFeature.PickValidate
        {
            get { return new OnPickValidate(pickObj_eventPickedValidate); }
        }


        OnPickMouseMove ICADFeature.pickMouseMoveProperty
        {
            get { return new OnPickMouseMove(pickObj_eventpickMouseMove); }
        }

        #endregion

        /// <summary>
        /// Filters a pick list in place. Each entry is a Pair whose First converts to an integer
        /// tag and whose Second is the tree node that owns it. Accepted entries keep their original
        /// order. Node types that have no case in the switch are dropped along with the rejected
        /// entries, and the list object itself stays with the caller.
        /// </summary>
        protected virtual void pickObj_eventPickedValidate(ref ArrayList pickedents)
        {
            // Filtering applies only in "Select" mode. In the other modes the picked list passes
            // through unchanged.
            if (m_ClipInfo.m_PlaneType != ClipPlane.PlaneType.DRARINIX_CUSTOM)
                return;
            ArrayList planarArray = new ArrayList();
            // A null list is left untouched. An empty list goes through the loop with nothing
            // accepted and comes out empty.
            if (null != pickedents)
            {
                for (int i = 0; i < pickedents.Count; ++i)
                {
                    Pair treenodepair = (Pair)pickedents[i];
                    UnifiedInterop.NODETYPE nodetype = ((DRARINIXTreeNode)treenodepair.Second).GetNodeType();
                    // For shape and tessellation nodes, this tag names the face, edge or vertex
                    // inside the node, and every check below is made on it.
                    int PSTag = Convert.ToInt32(treenodepair.First);
                    switch (nodetype)
                    {
                        // File root nodes are never selectable as a section plane.
                        case UnifiedInterop.NODETYPE.ROOT_FILE:
                            continue;
                        case UnifiedInterop.NODETYPE.SHAPE:
                            {
                                EntityItemNode eItem = (EntityItemNode)treenodepair.Second;
                                ENTITYTYPE entityType;
                                entityType = ENTITYTYPE.DRARINIX_NONE;
                                // IsFaceEdgeVertex reports the entity kind through entityType.
                                // Three tests follow in turn: a tag that is not a face, edge or
                                // vertex is skipped, then edges and vertices are skipped, then
                                // non-planar faces are skipped. Only planar faces reach the list.
                                if (!eItem.IsFaceEdgeVertex(PSTag, ref entityType))
                                    continue;
                                if (entityType != DRARINIX.EnSuiteUIUtility.ENTITYTYPE.DRARINIX_FACE)
                                    continue;
                                if (!PsUtility.IsPlanarFace(PSTag))
                                    continue;
                                planarArray.Add(pickedents[i]);
                                break;
                            }
                        case UnifiedInterop.NODETYPE.PMI:
                            {
                                // Annotation notes and section arrows are the only PMI subtypes
                                // kept. Keeping section arrows lets pickObj_eventpicked see them
                                // and start a drag.
                                UnifiedInterop.ESDATASUBTYPE estype = ((DRARINIX.MelveTor.PMIItemNode)treenodepair.Second).GetEsDataSubType();
                                if (estype == UnifiedInterop.ESDATASUBTYPE.AnnotationNote || estype == UnifiedInterop.ESDATASUBTYPE.SectionArrow)
                                    planarArray.Add(pickedents[i]);
                            }
                            break;
                        case UnifiedInterop.NODETYPE.TESSELLATION:
                            {
                                // A tessellated entry is kept only when its tag is a face, its
                                // shape data is face geometry, and that face's type is planar.
                                // Every other tessellated entry is dropped.
                                TesselationItemNode tessItem = treenodepair.Second as TesselationItemNode;
                                if (tessItem.isFace(PSTag))
                                {
                                    ITessGeometry tessGeometry = tessItem.GetShapeData(PSTag);
                                    if (null != tessGeometry && tessGeometry.GetTessGeometryType() == TESSGEOMETRYTYPE.TESSGEOMTYPE_FACE)
                                    {
                                        if (((ESTesselationFace)tessGeometry).GetFaceType(tessItem) == TESSFACETYPE.TESSFACETYPE_PLANAR)
                                            planarArray.Add(pickedents[i]);
                                    }
                                }
                                break;
                            }
                        // Reference planes are accepted with no further checks.
                        // pickObj_eventpicked reads their plane data directly from the reference
                        // plane object.
                        case UnifiedInterop.NODETYPE.REFERENCE_PLANE: // Support section view on reference plane
                            {
                                planarArray.Add(pickedents[i]);
                                break;
                            }

                    }
                }
                // The caller's list is replaced in place by the accepted items: planar faces,
                // arrow text or geometry, planar tessellated faces and reference planes.
                // Everything else is dropped.
                pickedents.Clear();
                // planarArray is a separate list, so clearing pickedents first does not lose the
                // accepted entries. AddRange then puts them back in their original order.
                pickedents.AddRange((ArrayList)planarArray.Clone());
            }
        }
        /// <summary>
        /// The pick event which will occur once the user picks a face for creating a section view
        /// </summary>
        /// <param name="e">Additional information related to the face at which the user has picked</param>
        
        protected virtual bool pickObj_eventpicked( PickEventArgs e )
        {
            // This is reset on every pick, so a drag only follows a pick that hit an arrow.
            isArrowPicked = false;
            // Only the first entry of the pick list is used, and any later entries are ignored. A
            // null or empty list returns false at once, with isArrowPicked already cleared.
            if (null == e.PsIDs)
            {
                return false;
            }
            if (e.PsIDs.Count <= 0)
            {
                return false;
            }

            Pair treenodepair = (Pair)e.PsIDs[0];
            int PSTag = Convert.ToInt32(treenodepair.First);
            DRARINIXTreeNode treenode = (DRARINIXTreeNode)treenodepair.Second;
            UnifiedInterop.NODETYPE nodetype = treenode.GetNodeType();

            // The section arrow test comes before the plane-type test below, so arrows can be
            // dragged in every mode, axis planes included.
            if (nodetype == UnifiedInterop.NODETYPE.PMI)
            {
                UnifiedInterop.ESDATASUBTYPE estype = ((DRARINIX.MelveTor.PMIItemNode)treenode).GetEsDataSubType();
                isArrowPicked = estype == UnifiedInterop.ESDATASUBTYPE.SectionArrow ? true : false;
                if (isArrowPicked)
                {
                    // The pick's 2D mouse point becomes the drag origin.
                    // pickObj_eventpickMouseMove measures every later mouse point against it.
                    SectionArrowPickData(e.Mouse2DPoint);
                    // An arrow pick only records the drag start. It does not move the plane.
                    return false;
                }
            }

            // Faces define the plane only in "Select" mode. With an axis plane, any other pick is
            // ignored.
            if (m_ClipInfo.m_PlaneType != ClipPlane.PlaneType.DRARINIX_CUSTOM)
                return false;
            
            // The cases fill m_dFaceCenter, m_dFaceNormal and m_dFaceRefDir. After the switch,
            // those arrays are normalized, taken into world space and copied into m_ClipInfo,
            // except where the tessellation case returns early.
            switch(nodetype)
            {
                case UnifiedInterop.NODETYPE.SHAPE:
                    {
                        // refDir is a scratch array for the FaceGetAxisLocationAndRefDir call and
                        // is released right after it.
                        double [] refDir = new double[3];
                        // The arrays are passed without ref, so these calls can only fill the
                        // existing m_dFace arrays, not replace them.
                        PsUtility.FaceGetCenter(PSTag, m_dFaceCenter);
                        PsUtility.FaceGetNormal(PSTag, m_dFaceNormal);   
                        // The face normal is reversed so that the kept side of the cut faces away
                        // from the picked face. The tessellated-face branch reverses it the same
                        // way.
                        m_dFaceNormal[0] *= -1.0;
                        m_dFaceNormal[1] *= -1.0;
                        m_dFaceNormal[2] *= -1.0;
                        PsUtility.FaceGetAxisLocationAndRefDir(PSTag, refDir, false, null, true, m_dFaceRefDir);
                        refDir = null;
                        break;
                    }
                case UnifiedInterop.NODETYPE.PMI:
                    {
                        // For a PMI item, the three arrays are replaced by the item's own
                        // location, normal and reference direction. Unlike a picked face, the PMI
                        // normal is not reversed.
                        PMIItemNode pmiItem = (PMIItemNode)treenode;
                        m_dFaceCenter = pmiItem.GetLocation();
                        m_dFaceNormal = pmiItem.GetNormal();
                        m_dFaceRefDir = pmiItem.GetRefDirection();
                        break;
                    }
                case UnifiedInterop.NODETYPE.REFERENCE_PLANE: // Support section view on reference plane
                    {
                        // The reference plane's location, normal and reference direction are taken
                        // as they are, again without reversing the normal.
                        RefPlaneObject refplaneData = ((RefPlaneNode)treenode).OriginalDataObject as RefPlaneObject;
                        m_dFaceCenter = refplaneData.GetLocation();
                        m_dFaceNormal = refplaneData.GetNormalDirection();
                        m_dFaceRefDir = refplaneData.GetReferenceDirection();
                        break;
                    }
                case UnifiedInterop.NODETYPE.TESSELLATION:
                    {
                        // A tag that is not a face returns false with nothing changed. Only a
                        // planar face with face geometry sets the arrays in this case.
                        TesselationItemNode tessItem = treenode as TesselationItemNode;
                        if (!tessItem.isFace(PSTag))
                            return false;
                        ITessGeometry tessGeometry = tessItem.GetShapeData(PSTag);
                        if (null != tessGeometry && tessGeometry.GetTessGeometryType() == TESSGEOMETRYTYPE.TESSGEOMTYPE_FACE)
                        {
                            ESTesselationFace esTessFace = (ESTesselationFace)tessGeometry;
                            if (esTessFace.IsPlanar((UnifiedInterop.ITreeNode)tessItem))
                            {
                                m_dFaceNormal = ((ESTesselationFace)tessGeometry).GetFaceData(tessItem).axis;
                                m_dFaceNormal[0] *= -1.0;
                                m_dFaceNormal[1] *= -1.0;
                                m_dFaceNormal[2] *= -1.0;
                                // A tessellated face gives no centre, so the 3D point where the
                                // mouse hit it becomes the plane centre. It is cloned so the
                                // stored centre does not share the event's array.
                                m_dFaceCenter = (double[])e.Mouse3DPoint.Clone();
                                esTessFace.ArbitraryRefDir(ref m_dFaceRefDir);
                            }
                        }
                        break;
                    }
            }

            /* Consider the file item node transformation */
            Vector.Normalize(ref m_dFaceNormal);
            // Normalizing here means the transform below and the saved clip data work with unit
            // directions, whatever lengths the source calls returned.
            Vector.Normalize(ref m_dFaceRefDir);
            // Picked geometry is in the file node's local frame. The cumulative transform brings
            // the center, normal and reference direction into world space before they are stored.
            if (treenode.Parent is FileItemNode)
            {
                // GetTransformation_Cum returns the file node's cumulative matrix. Wrapping it in
                // EsTransfMatrix provides the identity test and the point and vector transforms
                // used below.
                EsTransfMatrix trans = new EsTransfMatrix(((FileItemNode)treenode.Parent).GetTransformation_Cum());
                if (trans.ISIDENTITY == false)
                {
                    // The reference direction and normal are transformed as EsVector values and
                    // the centre as an EsPoint. Their coordinates then replace the arrays.
                    EsVector newRefDir = new EsVector(m_dFaceRefDir);
                    EsVector newNorm = new EsVector(m_dFaceNormal);
                    EsPoint newCenter = new EsPoint(m_dFaceCenter);
                    newRefDir = trans.Transform(newRefDir);
                    newNorm = trans.Transform(newNorm);
                    newCenter = trans.Transform(newCenter);
                    m_dFaceRefDir = newRefDir.coord;
                    m_dFaceNormal = newNorm.coord;
                    m_dFaceCenter = newCenter.coord;
                    newRefDir = null;
                    newNorm = null;
                    newCenter = null;
                }
                trans = null;
            }

            // Copies are stored so that later writes to the m_dFace arrays cannot change the saved
            // clip data.
            m_ClipInfo.m_ClipFaceCenter = (double[])m_dFaceCenter.Clone();
            m_ClipInfo.m_ClipFaceNormal = (double[])m_dFaceNormal.Clone();
            m_ClipInfo.m_ClipFaceRefDir = (double[])m_dFaceRefDir.Clone();

            // A newly picked face always starts with zero offset and the sliders back at zero,
            // which ResetPalne sets.
            double offset = 0.0;
            // In "Select" mode, ResetPalne copies m_dFaceNormal into the plane normal and sets the
            // offset editor to zero, which moves the plane through DoOffset. The transform call
            // below then places it once more with zero offset.
            ResetPalne(offset);
            
            // Marks this move as a placement, not a rotation, for the transform handlers that
            // receive m_ClipInfo.
            m_ClipInfo.m_bIsRotation = false;
            
            // The sliders range from -90 to 90. Adding 90 passes angles from 0 to 180 to the
            // transform, and a centred slider gives 90.
            double rot1 = 90 + drarinixSectionviewRotaxis1trackBar.Value;
            double rot2 = 90 + drarinixSectionviewRotaxis2trackBar.Value;
            // Through the subscriptions made in Initialize, this runs the display control's
            // TransformPlane and then UpdateOutLine.
            m_EvntTransformPlane(m_ClipInfo, offset, rot1, rot2);

            if (this.m_dispCtrl != null)
                this.m_dispCtrl.RemoveSelectedEntity(treenodepair);
            // The pick is always reported as not handled. The face is only read to place the
            // plane.
            return false;
        }

        #region DRARINIX 2018 - Section view drag feature

        /// <summary>
        /// Signed view units per mouse unit along screen X and Y, set when an arrow is picked.
        /// Their sign comes from dir in SectionArrowPickData.
        /// </summary>
        private double XRatio, YRatio;
        /// <summary>
        /// Display units per model unit. 1000 is used until Initialize reads the document's factor,
        /// and DoOffset and the flip handler read it again.
        /// </summary>
        private double ConvFactor = 1000;
        /// <summary>
        /// The offset editor value captured when the arrow is picked. It is the base for every drag
        /// step.
        /// </summary>
        double existing_Auto_Scale;
        /// <summary>
        /// The mouse point where the arrow was picked. SectionArrowPickData stores the caller's
        /// array itself, not a copy.
        /// </summary>
        private double[] startPoint_2D = new double[3];
        /// <summary>
        /// The unit direction on screen along which mouse motion moves the plane. It is the plane
        /// normal's screen X and Y parts, with Z set to 0, then normalized.
        /// </summary>
        private double[] planeTovecPoint_New = new double[3];
        /// <summary>
        /// Screen axes expressed in model space, filled by GetCurrentTransformation when an arrow
        /// is picked. The drag maps screen motion back into 3D along screenX and screenY.
        /// </summary>
        private double[] screenX = new double[3];
        private double[] screenY = new double[3];
        private double[] screenZ = new double[3];
        
        private void SectionArrowPickData(double[] MousePicked3dPoint)
        {
            #region Section view Drag feature

            startPoint_2D = MousePicked3dPoint;
            // dir is +1 or -1 and is folded into XRatio and YRatio. For example, an XY plane with
            // flip off gives -1 and a picked face with flip off gives +1. Turning flip on swaps
            // both.
            int dir;
            if (m_ClipInfo.m_PlaneType != ClipPlane.PlaneType.DRARINIX_CUSTOM)
            {
                // Axis planes and picked faces have opposite drag signs because a picked face
                // normal is stored reversed. The flip state inverts the sign again.
                dir = IsFlipChecked ? 1 : -1;
            }
            else
            {
                dir = IsFlipChecked ? -1 : 1;
            }

            int[] aiViewPort = new int[4];
            // OpenGL returns the viewport as x, y, width and height. Only the width and height,
            // elements 2 and 3, are used.
            OpenGL.gl.GetIntegerv(OpenGL.gl.GL_VIEWPORT, aiViewPort);

            // Scale from pixels to view units: twice the half-width of the clip volume divided by
            // the viewport width. For example, a width of 800 pixels and a clipX of 100 give 0.25
            // units per pixel. dir makes a drag toward the arrow move the plane forward for both
            // plane kinds.
            XRatio = 1.0 / aiViewPort[2] * 2 * DISPCONTROL.CurrentViewPortData.clipX * dir;
            YRatio = 1.0 / aiViewPort[3] * 2 * DISPCONTROL.CurrentViewPortData.clipY * dir;

            // The screen axes are read only here, at the pick, so the drag keeps using the view as
            // it was when the arrow was picked.
            DRARINIX.DisplayUtility.GlUtility.GetCurrentTransformation(ref screenX, ref screenY, ref screenZ);

            // The plane normal is projected onto the screen X and Y axes, and the Z part is
            // dropped. The result is the 2D direction on screen along which mouse motion counts as
            // moving the plane.
            planeTovecPoint_New[0] = DRARINIX.MathUtil.VectorMath.VectorDot(screenX, m_ClipInfo.m_PlaneNormal);
            // Example: a normal of (0,0,1), seen with screenX (1,0,0) and screenY (0,0,1),
            // projects to (0,1,0). Vertical mouse motion then moves the plane.
            planeTovecPoint_New[1] = DRARINIX.MathUtil.VectorMath.VectorDot(screenY, m_ClipInfo.m_PlaneNormal);
            planeTovecPoint_New[2] = 0;

            DRARINIX.MathUtil.Vector.Normalize(ref planeTovecPoint_New);

            #endregion Section view Drag feature

            // The drag adds to the offset shown when the drag started, not to the offset from the
            // previous mouse-move event. Moving back to the start point therefore restores the
            // starting offset.
            existing_Auto_Scale = (Double)drarinixNumericSpinControl1.ultraNumericEditor1.Value;
        }

        /// <summary>
        /// Handles mouse moves during an arrow drag. A move does something only when the left
        /// button is down after an arrow pick. It returns true only when it has written a new
        /// offset into the editor, and every other path returns false.
        /// </summary>
        private bool pickObj_eventpickMouseMove(PickEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                if (isArrowPicked)
                {
                    // Motion is measured from the pick point each time, so each event computes the
                    // whole drag so far.
                    double[] startToEnd = new double[3] {
                        (e.Mouse2DPoint[0] - startPoint_2D[0]),
                        (e.Mouse2DPoint[1] - startPoint_2D[1]),
                        (e.Mouse2DPoint[2] - startPoint_2D[2])
                    };

                    // Only the part of the mouse motion along the projected normal moves the
                    // plane. Motion sideways to the arrow is ignored.
                    double DotOutput = DRARINIX.MathUtil.VectorMath.VectorDot(startToEnd, planeTovecPoint_New);

                    #region 2023 MCAD24.1 Bug for section view arrow

                    // ConvFactor turns the model-unit motion into display units. DoOffset and the
                    // flip handler refresh it from the document.
                    double XCoOrdinate = planeTovecPoint_New[0] * DotOutput * XRatio * ConvFactor;
                    double YCoOrdinate = planeTovecPoint_New[1] * DotOutput * YRatio * ConvFactor;

                    double[] XDirection = new double[3] { XCoOrdinate * screenX[0], XCoOrdinate * screenX[1], XCoOrdinate * screenX[2] };
                    double[] YDirection = new double[3] { YCoOrdinate * screenY[0], YCoOrdinate * screenY[1], YCoOrdinate * screenY[2] };

                    // Continuing the trace, the 3D motion is (10000,0,0), SumOfall is 10000, the
                    // normalized motion is (1,0,0) and dot is 1. The editor becomes the starting
                    // value plus 10000, which DoOffset reads back as 10 model units.
                    double[] sum_3DPoint = DRARINIX.MathUtil.VectorMath.VectorAdd(XDirection, YDirection);
                    double SumOfall = DRARINIX.MathUtil.VectorMath.VectorMagnitude(sum_3DPoint);

                    DRARINIX.MathUtil.Vector.Normalize(ref sum_3DPoint);
                    // This is the cosine between the plane normal and the on-screen motion mapped
                    // back into 3D.
                    double dot = DRARINIX.MathUtil.VectorMath.VectorDot(m_ClipInfo.m_PlaneNormal, sum_3DPoint);
                    #endregion 2023 MCAD24.1 Bug for section view arrow

                    // Near zero, the motion is almost perpendicular to the normal, and SumOfall /
                    // dot would blow up. Those events are ignored and the offset does not change.
                    // For example, SumOfall 5 and dot 0.5 add 10 to the starting offset.
                    if (dot >= 1e-7 || dot <= -1e-7)
                    {
                        // Setting the editor value raises its ValueChanged event, and that handler
                        // moves the plane through DoOffset.
                        drarinixNumericSpinControl1.ultraNumericEditor1.Value = existing_Auto_Scale + (SumOfall / dot);
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// The result group starts collapsed. ProcessSectionViewOptions expands it only while
        /// "Section Info" is checked.
        /// </summary>
        public DRARINIXSectionView()
        {
            InitializeComponent();
            this.ShowHideTessGrpBox.Expanded = false;
        }

        /// <summary>
        /// Joins the panel to its document's display, as the display's own section view is joined:
        /// the display places and shows the plane, the offset box moves it, and the section starts on
        /// the XY plane, or as it was retained.
        /// </summary>
        public override void Initialize()
        {
            // CADDocument must already be set, because the display control comes from it.
            m_dispCtrl = CADDocument.DisplayControl;
            // TransformPlane is added before UpdateOutLine. Each raise therefore moves the plane
            // on the display first and then rebuilds a shown outline at the new position.
            m_EvntTransformPlane += m_dispCtrl.TransformPlane;
            m_EvntTransformPlane += UpdateOutLine;
            // The remaining events are raised from UpdateSectionView (update), End (close) and
            // ShowOutLine (outline create and clear).
            m_EvntSecVwUpdateSectVwData += m_dispCtrl.UpdateSectionviewData;
            m_EvntSecVwCloseSectView += m_dispCtrl.CloseSectionView;
            m_EvntCreateSectVewOutLine += CreateOutLine;
            m_EvntClearOutlineGlList += ClearOutlineGlList;
            // The document's factor replaces the 1000 default before any offset is shown in the
            // editor.
            ConvFactor = CADDocument.GetDisplayConverFactor();
            this.drarinixNumericSpinControl1.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            // The offset handler is hooked only here, after m_dispCtrl is set, because it ends in
            // DoOffset, which uses the display control. RetainOldSectionState unhooks it for a
            // moment.
            this.drarinixNumericSpinControl1.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.drarinixPlaneOffset_ValueChanged);
            m_ClipInfo.m_bNeedClipPlane = true;
            // Text size is tied to the model's box diagonal, so plane labels scale with the model.
            m_ClipInfo.m_TextSize = m_dispCtrl.m_BoxDiagnol / 80.0;
            // Selecting the first combo item runs drarinixSectionPlaneComboBox_ValueChanged, which
            // places an XY plane through the middle of the model. A retained section restores its
            // own type, offset and angles instead.
            if (m_dispCtrl.m_bRetainSection)
                RetainOldSectionState();
            else
                this.drarinixSectionPlaneComboBox.SelectedIndex = 0;
        }

        /// <summary>Takes the section off the display unless it is retained.</summary>
        public override void End()
        {
            // A retained section stays on the display after the panel ends. RetainOldSectionState
            // clears the flag when the panel reopens, so the next End closes the section unless
            // Retain is pressed again.
            if (!m_dispCtrl.m_bRetainSection)
                m_EvntSecVwCloseSectView();
        }

        /// <summary>
        /// Read-only access to the display control that Initialize stored.
        /// </summary>
        public OpenGlDisplayControl DISPCONTROL 
        {
            get 
            {
                return m_dispCtrl;
            } 
        }

        double[] m_dPlaneCenter = new Double[3];
        /// <summary>
        /// The face frame from the last pick in "Select" mode, in world space once
        /// pickObj_eventpicked has run. These arrays are zeroed on entering "Select" mode, copied
        /// into m_ClipInfo by the Retain button, and replaced by copies in RetainOldSectionState.
        /// </summary>
        protected double [] m_dFaceCenter = new double[3];
        protected double[] m_dFaceNormal = new double[3];
        protected double [] m_dFaceRefDir = new double[3];

        /// <summary>
        /// Holds all plane state shared with the display, and it is passed to every raised event.
        /// RetainOldSectionState replaces it with the display control's stored object, so later
        /// changes go to that object.
        /// </summary>
        public ClipPlane m_ClipInfo = new ClipPlane();
        /// <summary>
        /// This method is called to reset the plane.
        /// </summary>
        private void ResetPalne(double offset)
        {
            // The rotation sliders are zeroed before the plane moves, so a new plane starts
            // untilted.
            drarinixSectionviewRotaxis1trackBar.Value = 0;
            drarinixSectionviewRotaxis2trackBar.Value = 0;
            DRARINIX.EnSuiteUIUtility.Box3D b = m_dispCtrl.BoundingBox;
            // An empty model has no extent, so a unit box stands in for it. This keeps the plane
            // centre and the offset finite.
            if (b.IsEmpty)
            {
                b.xmin = b.ymin = b.zmin = 0;
                b.xmax = b.ymax = b.zmax = 1;
            }
            double [] vector = new double[3];
            double retValue = 0;

            // For an axis plane, the two in-plane coordinates go to the box centre. The coordinate
            // along the normal is the box minimum plus the offset.
            switch (m_ClipInfo.m_PlaneType)
            {
                // Example: for a box with zmin 10 and m_BoxzLen 40, the XY handler passes an
                // offset of 20. FindEndPoint from (xmin, ymin, 10) along (0,0,1) gives z = 30.
                // With ConvFactor 1000 the editor shows 30000, which DoOffset turns back into 30.
                case ClipPlane.PlaneType.DRARINIX_XY:
                    m_ClipInfo.m_PointOnPlane[0] = b.xmin + m_dispCtrl.m_BoxXLen / 2;
                    m_ClipInfo.m_PointOnPlane[1] = b.ymin + m_dispCtrl.m_BoxyLen / 2;
                    m_ClipInfo.m_PlaneNormal[0] = 0;
                    m_ClipInfo.m_PlaneNormal[1] = 0;
                    m_ClipInfo.m_PlaneNormal[2] = 1;
                    DRARINIX.MathUtil.Vector.FindEndPoint(new double[]{b.xmin, b.ymin, b.zmin}, offset, m_ClipInfo.m_PlaneNormal, vector);
                    retValue = vector[2];
                    m_ClipInfo.m_PointOnPlane[2] = retValue;
                    break;
                // For ZX the normal is +Y, so FindEndPoint moves along Y and element 1 of the
                // result is the plane's Y coordinate.
                case ClipPlane.PlaneType.DRARINIX_ZX:
                    m_ClipInfo.m_PointOnPlane[0] = b.xmin + m_dispCtrl.m_BoxXLen / 2;
                    m_ClipInfo.m_PointOnPlane[2] = b.zmin + m_dispCtrl.m_BoxzLen / 2;
                    m_ClipInfo.m_PlaneNormal[0] = 0;
                    m_ClipInfo.m_PlaneNormal[1] = 1;
                    m_ClipInfo.m_PlaneNormal[2] = 0;
                    DRARINIX.MathUtil.Vector.FindEndPoint(new double[] { b.xmin, b.ymin, b.zmin }, offset, m_ClipInfo.m_PlaneNormal, vector);
                    retValue = vector[1];
                    m_ClipInfo.m_PointOnPlane[1] = retValue;
                    break;
                // For YZ the normal is +X, so element 0 of the result is the plane's X coordinate.
                case ClipPlane.PlaneType.DRARINIX_YZ:
                    m_ClipInfo.m_PointOnPlane[1] = b.ymin + m_dispCtrl.m_BoxyLen / 2;
                    m_ClipInfo.m_PointOnPlane[2] = b.zmin + m_dispCtrl.m_BoxzLen / 2;
                    m_ClipInfo.m_PlaneNormal[0] = 1;
                    m_ClipInfo.m_PlaneNormal[1] = 0;
                    m_ClipInfo.m_PlaneNormal[2] = 0;
                    DRARINIX.MathUtil.Vector.FindEndPoint(new double[] { b.xmin, b.ymin, b.zmin }, offset, m_ClipInfo.m_PlaneNormal, vector);
                    retValue = vector[0];
                    m_ClipInfo.m_PointOnPlane[0] = retValue;
                    break;
                // A picked plane keeps its own center, and its offset is counted from the face, so
                // it starts at 0.
                case ClipPlane.PlaneType.DRARINIX_CUSTOM:
                    // Only the normal is set for a picked plane. m_PointOnPlane is left as it is.
                    m_ClipInfo.m_PlaneNormal = (double[])m_dFaceNormal.Clone();
                    retValue = 0;
                    break;
            }

            // The offset is kept in model units and displayed in document units. DoOffset divides
            // by the same factor.
            retValue *= this.ConvFactor; // convert to document unit for display

            // Assigning an equal value raises no ValueChanged event. In that case the plane is
            // moved directly, so a reset always reaches the display.
            if ((double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value != retValue)
            {
                drarinixNumericSpinControl1.ultraNumericEditor1.Value = retValue;
            }
            else
            {
                this.DoOffset();
            }
        }

        /// <summary>
        /// This method is used to access the tessellation points used to specify the volume/perimeter/area
        /// </summary>
        /// <param name="tessNodeList">list of all nodes</param>
        /// <param name="bodyTesselatedVertices">list of body vertices</param>
        private void GetTesselationPoints(List<TesselationItemNode> tessNodeList, ref ArrayList bodyTesselatedVertices)
        {
            // Appends to the caller's list without clearing it, one vertex array per tessellation
            // vertex, in node order. When a node has a file parent, its vertices go through that
            // file node's cumulative transform.
            for (int iMainIndex = 0; iMainIndex < tessNodeList.Count; iMainIndex++)
            {
                TesselationItemNode node = tessNodeList[iMainIndex];
                ArrayList nodeVertices = new ArrayList();
                node.GetTesselatedVertices(ref nodeVertices);
                double [,] transMatrix = new double[4, 4];
                FileItemNode fileNode = node.Parent as FileItemNode;
                // Nodes without a file parent keep an identity-sized matrix from the new array.
                // Only a null matrix from the file leaves the vertices untransformed.
                if(fileNode != null)
                    transMatrix = fileNode.GetTransformation_Cum();
                if(transMatrix != null)
                {
                    for (int iChild = 0; iChild < nodeVertices.Count; iChild++)
                    {
                        double[] tempTesslVertex = (double[])nodeVertices[iChild];
                        double[] transformedVertex = new double[3];
                        // TransformPoint returns a new array, which replaces the one allocated on
                        // the line before.
                        transformedVertex = DRARINIX.MathUtil.Matrix4X4.TransformPoint(transMatrix, tempTesslVertex);
                        bodyTesselatedVertices.Add(transformedVertex);
                    }
                }
                else
                {
                    // Untransformed vertices are added as the same arrays the node returned.
                    bodyTesselatedVertices.AddRange(nodeVertices);
                }
            }
        }

        private void DoOffset()
        {
            // Offset moves are marked as not rotations. trackBar_Scroll sets the flag to true, and
            // the transform handler receives it through m_ClipInfo.
            m_ClipInfo.m_bIsRotation = false;
            // The factor is read from the document on every call, so a change of display units
            // takes effect with the next offset.
            ConvFactor = m_dispCtrl.CADDOCUMENT.GetDisplayConverFactor();
            // Initialize sets the editor's NumericType to Double, which this unboxing cast relies
            // on.
            double dValue = (double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value;
            double dRot1 = 90 + drarinixSectionviewRotaxis1trackBar.Value;
            double dRot2 = 90 + drarinixSectionviewRotaxis2trackBar.Value;
            // The editor holds document units, and the transform expects model units.
            m_EvntTransformPlane(m_ClipInfo, dValue / ConvFactor, dRot1, dRot2);
        }      
        /// <summary>
        /// This method is called to compute the sectioned solid body size
        /// </summary>
        /// <param name="planeCenter">Plane center</param>
        /// <param name="VectRef1">Vector with angle to the left of it</param>
        /// <param name="VectRef2">Vector with angle to the right of it</param>
        /// <param name="dist">xmin ,ymin ,xmax   ,ymax First will be xmin a, second will be ymin etc</param>
        private EsPoint ComputeSecPlaneMidPointDist(EsPoint planeCenter, double[] VectRef1, double[] VectRef2, ref double[] dist )
        {
            // Reads dist as distances from planeCenter along vec1, against vec1, along vec2 and
            // against vec2. It builds the four corners from them, then rewrites dist to the
            // half-width and half-height about the returned midpoint.
            EsPoint retPoint = new EsPoint();
            EsVector vec1 = new EsVector(VectRef1);
            EsVector vec2 = new EsVector(VectRef2);
            EsVector vecR1 = vec1.GetReversedVector();
            EsVector vecR2 = vec2.GetReversedVector();
            EsPoint topRightPt = new EsPoint();
            EsPoint bottomLeftPt = new EsPoint();
            EsPoint bottomRightPt = new EsPoint();
            EsPoint topLeftPt = new EsPoint();
            // Example: centre at the origin, vec1 (1,0,0), vec2 (0,1,0) and dist {2,4,3,1} give
            // topRight (-4,3), bottomRight (2,3), bottomLeft (2,-1) and topLeft (-4,-1). The
            // midpoint is (-1,1), and dist becomes {3,3,2,2}.
            topRightPt = MathUtil.MathUtility.FindEndPoint(MathUtil.MathUtility.FindEndPoint(planeCenter, dist[1], vecR1), dist[2], vec2);   // x - min; y-max
            bottomRightPt = MathUtil.MathUtility.FindEndPoint(MathUtil.MathUtility.FindEndPoint(planeCenter, dist[0], vec1), dist[2], vec2);   // x - max; y-max
            bottomLeftPt = MathUtil.MathUtility.FindEndPoint(MathUtil.MathUtility.FindEndPoint(planeCenter, dist[0], vec1), dist[3], vecR2);  // x-max , y-min
            topLeftPt = MathUtil.MathUtility.FindEndPoint(MathUtil.MathUtility.FindEndPoint(planeCenter, dist[1], vecR1), dist[3], vecR2);  // x- min ,y-min
            // Midpoint of topright and bottom left
            EsPoint midPt = MathUtil.MathUtility.ComputeMidPoint(topRightPt, bottomLeftPt);
            // The corner distances are replaced by half the rectangle's width and height, measured
            // about the returned midpoint.
            dist[0] = dist[1] = MathUtil.Vector.Distance(topRightPt.coord, bottomRightPt.coord) / 2;
            dist[2] = dist[3] = MathUtil.Vector.Distance(topRightPt.coord, topLeftPt.coord) / 2;
            vec1 = null;
            vec2 = null;
            vecR1 = null;
            vecR2 = null;
            topRightPt = null;
            bottomLeftPt = null;
            bottomRightPt = null;
            topLeftPt = null;
            return midPt;
        }
        /// <summary>
        /// This method is called to show the clipped plane cap.
        /// </summary>
        /// <param name="needCap">Whether required or not to show the cap </param>
       
        private void ShowCap(bool needCap)
        {
            // Only the flag changes here. The display sees it when ProcessSectionViewOptions
            // returns true and the tool click handler calls UpdateSectionView.
            m_ClipInfo.m_bNeedSecCap = needCap;
        }

        /// <summary>
        /// event handler for XY radio button checked
        /// </summary>
        private void drarinixXYCheckBox_CheckedChanged()
        {
            m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.DRARINIX_XY;
            // The starting offset is half the box depth, which puts the XY plane through the
            // middle of the model. The YZ and ZX handlers do the same along their own axes.
            double offset = m_dispCtrl.m_BoxzLen / 2;

            ResetPalne(offset);
        }
        /// <summary>
        /// event handler for YZ radio button checked
        /// </summary>
        private void drarinixYZCheckBox_CheckedChanged()
        {
            m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.DRARINIX_YZ;
            double offset = m_dispCtrl.m_BoxXLen / 2;

            ResetPalne(offset);
        }
        /// <summary>
        /// event handler for ZX radio button checked
        /// </summary>
        private void drarinixZXCheckBox_CheckedChanged()
        {
            m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.DRARINIX_ZX;
            double offset = m_dispCtrl.m_BoxyLen / 2;

            ResetPalne(offset);
        }
        /// <summary>
        /// event handler for picking type radio button checked
        /// </summary>
        private void drarinixSelectCheckBox_CheckedChanged()
        {
            // The stored face data is zeroed so that no plane from an earlier pick is used before
            // a new face is picked.
            m_ClipInfo.m_PlaneType = ClipPlane.PlaneType.DRARINIX_CUSTOM;
            if (m_dFaceCenter != null)
            {
                m_dFaceCenter[0] = 0;
                m_dFaceCenter[1] = 0;
                m_dFaceCenter[2] = 0;
            }
            if (m_dFaceNormal != null)
            {
                m_dFaceNormal[0] = 0;
                m_dFaceNormal[1] = 0;
                m_dFaceNormal[2] = 0;
            }
            if (m_dFaceRefDir != null)
            {
                m_dFaceRefDir[0] = 0;
                m_dFaceRefDir[1] = 0;
                m_dFaceRefDir[2] = 0;
            }
            double offset = 0.0;

            // The same rule applies as in ResetPalne: an unchanged value still has to move the
            // plane.
            if ((double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value != offset)
            {
                drarinixNumericSpinControl1.ultraNumericEditor1.Value = offset;
            }
            else
            {
                this.DoOffset();
            }
        }

        /// <summary>
        /// event handler for the ultraNumericEditor1 value changed
        /// </summary>
        /// <param name="sender">ultraNumericEditor1 instance</param>
        /// <param name="e">ultraNumericEditor1 events</param>
        private void drarinixPlaneOffset_ValueChanged(object sender, EventArgs e)
        {
            // Any change to the plane makes the displayed section data out of date, so "Section
            // Info" is unchecked.
            StateButtonTool secInfotool = this.SectionViewToolBarManager.Tools["Section Info"] as StateButtonTool;
            secInfotool.Checked = false;
            double dValue = (Double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value;
            // The raw editor value, in display units, is kept in m_dOffsetDistance, and
            // RetainOldSectionState writes it back into the editor.
            m_ClipInfo.m_dOffsetDistance = dValue;
            this.DoOffset();
        }
        /// <summary>
        /// event handler for the flip button
        /// </summary>
        /// <param name="sender">drarinixFlipCheckButton instance</param>
        /// <param name="e">drarinixFlipCheckButton events</param>
        private void drarinixFlipCheckButton_Click(object sender, EventArgs e)
        {
            // A flip counts as a placement, like an offset move, so the rotation flag is cleared.
            m_ClipInfo.m_bIsRotation = false;
            ConvFactor = m_dispCtrl.CADDOCUMENT.GetDisplayConverFactor();
            // The flip state toggles on every click and is saved in m_ClipInfo, so restoring the
            // section brings it back.
            IsFlipChecked = !IsFlipChecked;
            m_ClipInfo.m_bIsFlipChecked = IsFlipChecked;

            m_ClipInfo.m_PlaneNormal[0] *= IsFlipChecked ? -1 : 1;
            m_ClipInfo.m_PlaneNormal[1] *= IsFlipChecked ? -1 : 1;
            m_ClipInfo.m_PlaneNormal[2] *= IsFlipChecked ? -1 : 1;
            // The plane is moved again with the current offset and angles, so the changed normal
            // takes effect at once.
            double dValue = (double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value;
            double dRot1 = 90 + drarinixSectionviewRotaxis1trackBar.Value;
            double dRot2 = 90 + drarinixSectionviewRotaxis2trackBar.Value;
            m_EvntTransformPlane(m_ClipInfo, dValue / ConvFactor, dRot1, dRot2);
        }

        /// <summary>
        /// Backed by isFlip. SectionArrowPickData reads it to choose the drag sign, and the flip
        /// handler, the plane combo handler and RetainOldSectionState set it.
        /// </summary>
        private bool IsFlipChecked
        {
            get { return isFlip; }
            set { isFlip = value; }
        }
        /// <summary>
        /// event handler for the section plane combobox
        /// </summary>
        /// <param name="sender">drarinixSectionPlaneComboBox instance</param>
        /// <param name="e">drarinixSectionPlaneComboBox events</param>
        private void drarinixSectionPlaneComboBox_ValueChanged(object sender, EventArgs e)
        {
            // Any plane type change unchecks "Section Info", as the other plane changes do.
            StateButtonTool secInfotool = this.SectionViewToolBarManager.Tools["Section Info"] as StateButtonTool;
            secInfotool.Checked = false;
            m_ClipInfo.m_bIsRotation = false;
            // Changing the plane type always starts unflipped.
            IsFlipChecked = false; //Flip checker safety
            // These strings must match the combo box display texts set in InitializeComponent. Any
            // other text changes nothing.
            switch (this.drarinixSectionPlaneComboBox.Text)
            {
                case "XY - Plane":
                    this.drarinixXYCheckBox_CheckedChanged();
                    // The group title names what the editor holds. For an axis plane it is an
                    // absolute coordinate along that axis, as ResetPalne sets it, and for "Select"
                    // it is a distance from the picked face. The slider labels name each plane's
                    // two rotation axes.
                    drarinixGroupBox1.Text = "[Z] Co-ordinate";
                    drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [X]";
                    drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Y]";
                    break;
                case "YZ - Plane":
                    this.drarinixYZCheckBox_CheckedChanged();
                    drarinixGroupBox1.Text = "[X] Co-ordinate";
                    drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Y]";
                    drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Z]";
                    break;
                case "ZX - Plane":
                    this.drarinixZXCheckBox_CheckedChanged();
                    drarinixGroupBox1.Text = "[Y] Co-ordinate";
                    drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [Z]";
                    drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [X]";
                    break;
                case "Select":
                    this.drarinixSelectCheckBox_CheckedChanged();
                    drarinixGroupBox1.Text = "Distance";
                    drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [I]";
                    drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [J]";
                    break;
            }

            // Focus goes to the offset box so the value can be typed at once.
            this.drarinixNumericSpinControl1.Focus();
        }

        /// <summary>
        /// event handler for the rotation trackbar
        /// </summary>
        /// <param name="sender">rotation trackbar instance</param>
        /// <param name="e">rotation trackbar events </param>
        private void trackBar_Scroll(object sender, EventArgs e)
        {
            StateButtonTool secInfotool = this.SectionViewToolBarManager.Tools["Section Info"] as StateButtonTool;
            secInfotool.Checked = false;

            // The raw slider values are stored for restoring the section. The transform itself
            // receives them shifted by 90.
            m_ClipInfo.m_bIsRotation = true;
            // Example: a slider at -30 sends 60 and one at 45 sends 135.
            double dValue1 = 90 + drarinixSectionviewRotaxis1trackBar.Value;
            double dValue2 = 90 + drarinixSectionviewRotaxis2trackBar.Value;
            double dValue = (Double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value;
            // This uses the last ConvFactor set by DoOffset or the flip handler. It is not read
            // from the document again.
            dValue /= ConvFactor;
            m_ClipInfo.m_dRotation1 = drarinixSectionviewRotaxis1trackBar.Value;
            m_ClipInfo.m_dRotation2 = drarinixSectionviewRotaxis2trackBar.Value;
            m_EvntTransformPlane(m_ClipInfo, dValue, dValue1, dValue2);
        }

        private void SectionviewRotaxis1trackBar_MouseLeave(object sender, EventArgs e)
        {
            // Moving focus off the slider after the mouse leaves it keeps the mouse wheel from
            // changing the rotation.
            this.backgroundPanel.Focus();
        }

        private void SectionviewRotaxis2trackBar_MouseLeave(object sender, EventArgs e)
        {
            this.backgroundPanel.Focus();
        }
        /// <summary>
        /// event handler for the command mananger tool click
        /// </summary>
        /// <param name="sender">SectionViewToolBarManager instance</param>
        /// <param name="e">SectionViewToolBarManager events</param>
        private void sectionViewTBManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Tools that return false either need no refresh or have refreshed already.
            if (ProcessSectionViewOptions(e.Tool))
                UpdateSectionView();
        }
        /// <summary>
        /// event handler for the command mananger tool value changed
        /// </summary>
        /// <param name="sender">SectionViewToolBarManager instance</param>
        /// <param name="e">SectionViewToolBarManager events</param>
        private void sectionViewTBManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // Only the cap colour tool is handled, and value changes from any other tool are
            // ignored.
            if (e.Tool.Key == "SectionViewCapColor")
            {
                // Looking the key up in the manager returns the shared colour tool,
                // popupColorPickerTool2.
                PopupColorPickerTool tool = SectionViewToolBarManager.Tools[e.Tool.Key] as PopupColorPickerTool;
                if (null != tool)
                {
                    Color colorPicked = tool.SelectedColor;
                    // The toolbar colour is bytes from 0 to 255, and the clip plane uses fractions
                    // from 0 to 1. For example, 128 becomes about 0.502.
                    m_ClipInfo.m_PlaneColorRGB[0] = colorPicked.R / 255.0;
                    m_ClipInfo.m_PlaneColorRGB[1] = colorPicked.G / 255.0;
                    m_ClipInfo.m_PlaneColorRGB[2] = colorPicked.B / 255.0;
                    // The new colour reaches the display at once through UpdateSectionView.
                    this.UpdateSectionView();
                }
            }
        }

        protected void ResetShowBody()
        {
            // The body is shown again whenever both cap and outline are turned off, because no
            // section geometry would be visible otherwise.
            DISPCONTROL.HIDEGEOMENTITY = false;
            // Toolbars[0].Tools[1] is the second tool on the only toolbar, which
            // InitializeComponent adds as "Show Body". The caption is set on that toolbar
            // instance.
            ToolbarUtility.SetToolCheckState(SectionViewToolBarManager, "Show Body", false);
            (this.SectionViewToolBarManager.Toolbars[0].Tools[1].InstanceProps).Caption = "Hide Body";
        }

        /// <summary>
        /// This method is called to make changes depending on the command clicked
        /// </summary>
        /// <param name="tool">The tool clicked in the section view</param>
        private bool ProcessSectionViewOptions(ToolBase tool)
        {
            // Returns true when the caller should push m_ClipInfo to the display with
            // UpdateSectionView. It returns false when nothing needs pushing or the branch has
            // already refreshed the display itself.
            String key = tool.Key;
            switch (key)
            {
                case "Show Plane":
                    {
                        StateButtonTool tool1 = tool as StateButtonTool;
                        if (tool1 != null)
                        {
                            // Plane visibility sets m_bNeedClipPlane and m_bShowPlane together.
                            // The caption always names the action the next click will take.
                            if (tool1.Checked)
                            {
                                tool1.InstanceProps.Caption = "Hide Section &Plane";
                                m_ClipInfo.m_bNeedClipPlane = true;
                                m_ClipInfo.m_bShowPlane = true;
                            }
                            else
                            {
                                (tool1).InstanceProps.Caption = "Show Section &Plane";
                                m_ClipInfo.m_bNeedClipPlane = false;
                                m_ClipInfo.m_bShowPlane = false;
                            }
                        }
                    }
                    return true;
                case "Show Body":
                    {
                        StateButtonTool tool1 = tool as StateButtonTool;
                        if (tool1.Checked)
                        {
                            // Checked means the body is hidden, so the caption offers "Show Body".
                            // HIDEGEOMENTITY carries the choice to the display.
                            tool1.InstanceProps.Caption = "Show Body";
                            DISPCONTROL.HIDEGEOMENTITY = true;
                        }
                        else
                        {
                            (tool1).InstanceProps.Caption = "Hide Body";
                            DISPCONTROL.HIDEGEOMENTITY = false;
                        }
                    }
                    return true;
                // "Create Section" builds a new document and leaves the current view as it is.
                // CreatePlaneForSectioning builds the plane first, and OpenSectionedSolidBody
                // deletes it.
                case "Create Section":
                    // iPlane receives the new plane's tag. If the plane cannot be created, nothing
                    // is exported.
                    int iPlane = 0; 
                    if (CreatePlaneForSectioning(ref iPlane))
                        OpenSectionedSolidBody(iPlane);
                    return false;
                case "Section Info":
                    {
                        // The result group and the button group replace each other. Only one of
                        // them is expanded at a time.
                        if (ToolbarUtility.GetToolCheckedState(SectionViewToolBarManager, "Section Info"))
                        {
                            this.ShowHideTessGrpBox.Expanded = true;
                            this.ShowHideBtnGrpBox.Expanded = false;
                            // drarinixSectionInfo_Click does not read its arguments, so it is
                            // called with nulls.
                            drarinixSectionInfo_Click(null, null);
                        }
                        else
                        {
                            this.ShowHideBtnGrpBox.Expanded = true;
                            this.ShowHideTessGrpBox.Expanded = false;
                        }
                        return false;
                    }
                default:
                    // Cap and outline are handled in the default branch by comparing the key, and
                    // both follow the same rule for enabling "Show Body".
                    if (key == "Show Cap")
                    {
                        StateButtonTool tool2 = tool as StateButtonTool;
                        // Cap colour can only be chosen while the cap is shown.
                        ToolbarUtility.SetToolEnableState(SectionViewToolBarManager, "SectionViewCapColor", tool2.Checked);
                        // The outline flag is refreshed from its toolbar state, so the "Show Body"
                        // rule below sees both toggles.
                        m_ClipInfo.m_isShowOutLine = ToolbarUtility.GetToolCheckedState(SectionViewToolBarManager, "Show Outline");
                        // Hiding the body is allowed only while a cap or outline is shown. Without
                        // one of them the view would be empty.
                        if (tool2.Checked || m_ClipInfo.m_isShowOutLine)
                            ToolbarUtility.SetToolEnableState(SectionViewToolBarManager, "Show Body", true);
                        else
                        {
                            ToolbarUtility.SetToolEnableState(SectionViewToolBarManager, "Show Body", false);
                            this.ResetShowBody();
                        }
                        this.ShowCap(tool2.Checked);
                        if (tool2.Checked)
                            tool2.InstanceProps.Caption = "Hide Cap";
                        else
                            tool2.InstanceProps.Caption = "Show Cap";
                        return true;
                    }
                    else if (key == "Show Outline")
                    {
                        StateButtonTool tool2 = tool as StateButtonTool;
                        // The cap state is read from the toolbar so that the two toggles stay
                        // consistent.
                        m_ClipInfo.m_bNeedSecCap = ToolbarUtility.GetToolCheckedState(SectionViewToolBarManager, "Show Cap");
                        if (tool2.Checked || m_ClipInfo.m_bNeedSecCap)
                            ToolbarUtility.SetToolEnableState(SectionViewToolBarManager, "Show Body", true);
                        else
                        {
                            ToolbarUtility.SetToolEnableState(SectionViewToolBarManager, "Show Body", false);
                            this.ResetShowBody();
                        }
                        this.ShowOutLine(tool2.Checked);
                        if (tool2.Checked)
                            tool2.InstanceProps.Caption = "Hide OutLine";
                        else
                            tool2.InstanceProps.Caption = "Show OutLine";
                        // The view is refreshed here, and false is returned so that ToolClick does
                        // not refresh it a second time.
                        this.UpdateSectionView();
                        return false;
                    }
                    // Unknown keys leave the switch and return false, so they cause no refresh.
                    break;
            }
            return false;
        }

        /// <summary>
        /// This method is used to update the section view
        /// </summary>
        protected void UpdateSectionView()
        {
            // With no subscriber the raise is skipped. Initialize subscribes the display control's
            // UpdateSectionviewData.
            if (this.m_EvntSecVwUpdateSectVwData != null)
                m_EvntSecVwUpdateSectVwData(m_ClipInfo);
        }

        public void ReDraw()
        {
        }
        public string GetFeatureName()
        {
            return "DRARINIXSectionView";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        public int GetFeatureUIHeight()
        {
            // This is the fixed height of the feature panel in pixels.
            return 231;
        }

        #region EVENTS
        /// <summary>
        /// Backing field for IsFlipChecked. It is false at start and after every plane type change.
        /// </summary>
        private bool isFlip;
        /// <summary>
        /// The display control's CloseSectionView is subscribed in Initialize, and End raises this
        /// event.
        /// </summary>
        public event DelgatCloseSectionView m_EvntSecVwCloseSectView;
        /// <summary>
        /// Raised by UpdateSectionView with m_ClipInfo. Initialize subscribes the display control's
        /// UpdateSectionviewData.
        /// </summary>
        public event DelgatUpdateSectionViewData m_EvntSecVwUpdateSectVwData;
        /// <summary>
        /// These two events are subscribed to this class's own CreateOutLine and
        /// ClearOutlineGlList, and ShowOutLine raises them.
        /// </summary>
        public event DelgatUpdateSectionViewData m_EvntCreateSectVewOutLine;
        public event DelgatUpdateSectionViewData m_EvntClearOutlineGlList;

        /// <summary>
        /// Raised with the clip data, an offset in model units and two angles from 0 to 180. The
        /// display's TransformPlane handles it first, then UpdateOutLine.
        /// </summary>
        public event DelegateTransformPlane m_EvntTransformPlane;
        #endregion




        private void drarinixSectionInfo_Click(object sender, EventArgs e)
        {
            // If measuring throws, the exception is swallowed and the previous values stay in the
            // boxes.
            try
            {
                // Plane receives the tag of a modeller plane built from the current clip data.
                // Measurement runs only if the plane was created.
                int Plane = 0;
                if (CreatePlaneForSectioning( ref Plane))
                {
                    m_ClipInfo.m_ShowSecInfor = true;

                    string docDisplayUnit = m_dispCtrl.CADDOCUMENT.GetDocumentDisplayUnitAsString();

                    // These placeholders stay on display for any quantity that comes back as
                    // exactly zero.
                    m_SecArea = "0.0 sq " + docDisplayUnit;
                    m_SecPerimeter = "0.0 " + docDisplayUnit;
                    m_SecVolume = "0.0 cubic " + docDisplayUnit;

                    // GetSectionViewProp overwrites each string only for a non-zero result,
                    // formatted in display units with the document's precision.
                    GetSectionViewProp(Plane, m_NonManiFoldEdgePerimeter, ref m_SecArea, ref m_SecPerimeter, ref m_SecVolume);

                    sectionAreaEditBox.Text = m_SecArea;
                    secPerimeterEditBox.Text = m_SecPerimeter;
                    sectionOnesidVolEditBox.Text = m_SecVolume;
                    // The tooltips repeat the same three strings as the boxes.
                    SetToolTipInfo();
                    // UpdateSectionView sends m_ShowSecInfor, set above, to the display along with
                    // the rest of the clip data.
                    UpdateSectionView();
                }
            }
            catch
            { }
        }

        private void SetToolTipInfo()
        {
            // Each call builds three new tooltip info objects, attaches one to each result box and
            // gives each the matching stored string.
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo sectionOnesidVolEditBox_tooltip = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();

            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo secPerimeterEditBox_tooltip = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo sectionAreaEditBox_tooltip = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo();
            drarinixToolTip1.SetUltraToolTip(this.sectionOnesidVolEditBox, sectionOnesidVolEditBox_tooltip);
            sectionOnesidVolEditBox_tooltip.ToolTipText = m_SecVolume;
            drarinixToolTip1.SetUltraToolTip(this.secPerimeterEditBox, secPerimeterEditBox_tooltip);
            secPerimeterEditBox_tooltip.ToolTipText = m_SecPerimeter;
            drarinixToolTip1.SetUltraToolTip(this.sectionAreaEditBox, sectionAreaEditBox_tooltip);
            sectionAreaEditBox_tooltip.ToolTipText = m_SecArea;
        }

        /// <summary>
        ///This method is used to generate the outline of the geometry
        /// </summary>
        ///<param name="needOutLine">true if the outline need to be shown else false</param>
        private void ShowOutLine(bool needOutLine)
        {
            // The old outline list is always cleared first. Turning the outline off then leaves
            // nothing behind, and turning it on rebuilds it from the current plane.
            if (this.m_EvntClearOutlineGlList != null)
                m_EvntClearOutlineGlList(m_ClipInfo);

            // The flag is set between clearing and rebuilding, so the display and UpdateOutLine
            // see the current choice.
            m_ClipInfo.m_isShowOutLine = needOutLine;
            if (needOutLine && this.m_EvntCreateSectVewOutLine != null)
                m_EvntCreateSectVewOutLine(m_ClipInfo);
        }

        /// <summary>
        /// Builds the outline list the display draws while the outline is shown: the edges round the
        /// faces the plane cuts from the document's bodies, unlit and smoothed (as the CAD section
        /// panel draws its outline). The cut is made on copies and rolled back.
        /// </summary>
        private void CreateOutLine(ClipPlane ClipInfo)
        {
            // A new list id is taken on every build. ShowOutLine has already deleted the previous
            // list through ClearOutlineGlList.
            ClipInfo.m_GlSecOutLineList = (uint)UniqueIDGenerator.GetUniqueTag();
            // The outline covers the bodies under the first node of the document tree. Without a
            // file node there, no list is compiled.
            FileItemNode File = ((DRARINIX.LorlaLio.DRARINIXTree)CADDocument.GetDocumentTree()).Nodes[0] as FileItemNode;
            if (File == null)
                return;
            Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> shapeList = new Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
            File.GetNodesOfTypes(new List<UnifiedInterop.NODETYPE> { UnifiedInterop.NODETYPE.SHAPE }, true, ref shapeList);
            ArrayList bodies = new ArrayList(shapeList.Count);
            DRARINIXTransBodyList transformedBodyList = new DRARINIXTransBodyList();
            foreach (DRARINIXTreeNode node in shapeList.Keys)
            {
                bool transformStatus = false;
                // A body with a transform comes back as a transformed copy, and those copies are
                // listed so they can be deleted at the end.
                int bodyId = ((EntityItemNode)node).GetTransformedBodyTag(ref transformStatus);
                bodies.Add(bodyId);
                if (transformStatus)
                    transformedBodyList.AddBody(bodyId);
            }
            int mark = 0;
            int plane = 0;
            // The mark is taken before the plane and the cut, so returning to it below discards
            // the modeller entities made in between.
            PsUtility.CreatePMark(ref mark);
            if (bodies.Count > 0 && CreatePlaneForSectioning(ref plane))
            {
                int[][] frontBodies = new int[bodies.Count][];
                int[][] sectionFaces = new int[bodies.Count][];
                // For each body, CollectSectionedBodies fills the matching slot of sectionFaces
                // with its cut faces. A null slot is skipped below.
                PsUtility.CollectSectionedBodies(bodies, plane, ref frontBodies, ref sectionFaces, true);
                // The outline lies in the plane, so the clip plane is off while it is drawn (as for
                // the plane's arrows); the list restores what it switches.
                OpenGL.gl.NewList(ClipInfo.m_GlSecOutLineList, OpenGL.gl.GL_COMPILE);
                // PushAttrib with GL_ENABLE_BIT saves the enable state that the next lines change,
                // and PopAttrib restores it at the end of the list.
                OpenGL.gl.PushAttrib(OpenGL.gl.GL_ENABLE_BIT);
                OpenGL.gl.Disable(OpenGL.gl.GL_CLIP_PLANE0);
                GlUtility.LightsOFF();
                OpenGL.gl.Enable(OpenGL.gl.GL_LINE_SMOOTH);
                foreach (int[] faces in sectionFaces.Where(f => f != null))
                {
                    foreach (int face in faces)
                    {
                        List<int> edges = new List<int>();
                        PsUtility.GetEdgeList(face, ref edges);
                        foreach (int edge in edges)
                            PsUtility.TessellateWireBody(new Pair(edge, null), m_dispCtrl.m_BoxDiagnol * 0.5);
                    }
                }
                OpenGL.gl.PopAttrib();
                OpenGL.gl.EndList();
            }
            // The rollback and the mark deletion run whether or not the list was built.
            PsUtility.GotoPmark(mark);
            PsUtility.DeletePMark(mark);
            // The transformed copies were made before the mark, so they are deleted here
            // separately.
            transformedBodyList.DeleteAllBodies();
        }

        /// <summary>A shown outline follows the plane once the display has moved it, and is drawn there.</summary>
        private void UpdateOutLine(ClipPlane ClipInfo, double offset, double FirstAngle, double SecondAngle)
        {
            // Runs after the display has moved the plane. A shown outline is rebuilt at the new
            // position and pushed to the display.
            if (ClipInfo.m_isShowOutLine)
            {
                ShowOutLine(true);
                UpdateSectionView();
            }
        }

        /// <summary>Drops the outline list.</summary>
        private void ClearOutlineGlList(ClipPlane ClipInfo)
        {
            GlUtility.DelGLListAndId(ClipInfo.m_GlSecOutLineList, 1);
        }

        private bool CreatePlaneForSectioning(ref int Plane)
        {
           
            // Builds a modeller plane from m_ClipInfo using the point on the plane, a reference
            // direction and the normal, and Plane receives its tag.
            double[] tmpVect = new double[3];
            // The plane's reference direction runs from the top-left corner of the drawn plane to
            // its top-right corner.
            Vector.FindUnitVector(m_ClipInfo.m_ClipPlanTopLeft, m_ClipInfo.m_ClipPlanTopRight, tmpVect);
            // The normal is normalized before the plane is created, because flips and transforms
            // may leave a vector that is not unit length.
            Vector.Normalize(ref m_ClipInfo.m_PlaneNormal);
            // The return value is the status from PsUtility.CreatePlane. Callers skip their work
            // when it is false.
            bool status = PsUtility.CreatePlane(m_ClipInfo.m_PointOnPlane, tmpVect, m_ClipInfo.m_PlaneNormal, ref Plane);
            tmpVect = null;
            return status;
        }

        /// <summary>
        /// event handler for the retain button click
        /// </summary>
        /// <param name="sender">RetainSectionButton instance</param>
        /// <param name="e">RetainSectionButton events</param>
        private void RetainSectionButton_Click(object sender, EventArgs e)
        {
            // While the section is retained, the plane, the section info and the arrows are
            // hidden. RetainOldSectionState turns info and arrows back on and returns the plane to
            // its saved visibility.
            m_ClipInfo.m_bNeedClipPlane = false;
            m_ClipInfo.m_ShowSecInfor = false;
            m_ClipInfo.m_ShowSecArrow = false;
            // Every setting needed to rebuild the section is stored in m_ClipInfo before the
            // feature closes. RetainOldSectionState reads it back.
            m_ClipInfo.m_dOffsetDistance = (double)this.drarinixNumericSpinControl1.ultraNumericEditor1.Value;
            m_ClipInfo.m_dRotation1 = drarinixSectionviewRotaxis1trackBar.Value;
            m_ClipInfo.m_dRotation2 = drarinixSectionviewRotaxis2trackBar.Value;
            m_ClipInfo.m_ClipFaceCenter = (double[])m_dFaceCenter.Clone();
            m_ClipInfo.m_ClipFaceNormal = (double[])m_dFaceNormal.Clone();
            m_ClipInfo.m_ClipFaceRefDir = (double[])m_dFaceRefDir.Clone();
            // UpdateSectionView hands this state to the display before the feature is reset.
            UpdateSectionView();
            // The display control keeps this flag so that the section can be restored the next
            // time the dialog opens.
            m_dispCtrl.m_bRetainSection = true;

            m_dispCtrl.SetSectionViewCheckState(true);
            // With the retain flag set, End does not close the section.
            if (CADDocument != null)
                CADDocument.ResetFeature();
        }
        /// <summary>Restore the section view when come back to 3d dialog again
        /// </summary>
        private void RetainOldSectionState()
        {
            m_dispCtrl.m_bRetainSection = false;
            // The restored state is the first entry saved by the display control.
            m_ClipInfo = (ClipPlane)CADDocument.DisplayControl.m_ClipInfoFromTool[0];
            m_ClipInfo.m_bNeedClipPlane = m_ClipInfo.m_bShowPlane;//Section Plane Hide and Show issue
            m_ClipInfo.m_ShowSecInfor = true;                   // Show Section Info
            m_ClipInfo.m_ShowSecArrow = true;                   // Show Section Arrow
            // Label text size is proportional to the model size. For example, a box diagonal of
            // 400 gives a text size of 5.
            m_ClipInfo.m_TextSize = this.m_dispCtrl.m_BoxDiagnol / 80.0;
            // The copies keep the face arrays apart from the stored clip data, as
            // pickObj_eventpicked does in the other direction.
            m_dFaceCenter = (double[])m_ClipInfo.m_ClipFaceCenter.Clone();
            m_dFaceNormal = (double[])m_ClipInfo.m_ClipFaceNormal.Clone();
            m_dFaceRefDir = (double[])m_ClipInfo.m_ClipFaceRefDir.Clone();
            IsFlipChecked = m_ClipInfo.m_bIsFlipChecked;                    //flip checked
            // The combo box handler is detached while the index is set. Otherwise it would reset
            // the plane, the flip and the offset.
            this.drarinixSectionPlaneComboBox.ValueChanged -= new System.EventHandler(this.drarinixSectionPlaneComboBox_ValueChanged);

            switch (m_ClipInfo.m_PlaneType)
            {
                case ClipPlane.PlaneType.DRARINIX_XY:
                    // The indexes follow the item order set in InitializeComponent: XY, YZ, ZX,
                    // Select.
                    drarinixSectionPlaneComboBox.SelectedIndex = 0;
                    break;
                case ClipPlane.PlaneType.DRARINIX_YZ:
                    drarinixSectionPlaneComboBox.SelectedIndex = 1;
                    break;
                case ClipPlane.PlaneType.DRARINIX_ZX:
                    drarinixSectionPlaneComboBox.SelectedIndex = 2;
                    break;
                case ClipPlane.PlaneType.DRARINIX_CUSTOM:
                    drarinixSectionPlaneComboBox.SelectedIndex = 3;
                    break;
            }
            this.drarinixSectionPlaneComboBox.ValueChanged += new System.EventHandler(this.drarinixSectionPlaneComboBox_ValueChanged);

            ToolbarUtility.SetToolEnableState(SectionViewToolBarManager, "SectionViewCapColor", m_ClipInfo.m_bNeedSecCap);     // Sectioned body cap checked status
            ToolbarUtility.SetToolCheckState(SectionViewToolBarManager, "Show Cap", m_ClipInfo.m_bNeedSecCap);     // Sectioned body cap checked status
            if (m_ClipInfo.m_bNeedSecCap) //Hiding issue
                popupColorPickerTool2.SelectedColor = Color.FromArgb((int)(255 * m_ClipInfo.m_PlaneColorRGB[0]), (int)(255 * m_ClipInfo.m_PlaneColorRGB[1]), (int)(255 * (m_ClipInfo.m_PlaneColorRGB[2])));

            ToolbarUtility.SetToolCheckState(SectionViewToolBarManager, "Show Outline", m_ClipInfo.m_isShowOutLine);   // Sectioned body Outline checked status
            // Show Body is enabled only if a cap or an outline is restored, the same rule the
            // toolbar handlers apply.
            if (m_ClipInfo.m_isShowOutLine || m_ClipInfo.m_bNeedSecCap)//Hiding issue
                ToolbarUtility.SetToolEnableState(SectionViewToolBarManager, "Show Body", true);

            ToolbarUtility.SetToolCheckState(SectionViewToolBarManager, "Show Plane", m_ClipInfo.m_bShowPlane);    // Section Plane bool value
            // Each slider's Scroll handler is detached while its value is restored, so nothing is
            // sent to the transform halfway through.
            drarinixSectionviewRotaxis1trackBar.SliderScroll -= new System.EventHandler(this.trackBar_Scroll);
            drarinixSectionviewRotaxis1trackBar.Value = m_ClipInfo.m_dRotation1;             // Gemetry rotation about X axis
            drarinixSectionviewRotaxis1trackBar.SliderScroll += new System.EventHandler(this.trackBar_Scroll);
            drarinixSectionviewRotaxis2trackBar.SliderScroll -= new System.EventHandler(this.trackBar_Scroll);
            drarinixSectionviewRotaxis2trackBar.Value = m_ClipInfo.m_dRotation2;             // Gemetry rotation about Y axis
            drarinixSectionviewRotaxis2trackBar.SliderScroll += new System.EventHandler(this.trackBar_Scroll);
            // The offset is restored silently, and the plane is then moved once with all restored
            // values.
            this.drarinixNumericSpinControl1.ultraNumericEditor1.ValueChanged -= new System.EventHandler(this.drarinixPlaneOffset_ValueChanged);
            this.drarinixNumericSpinControl1.ultraNumericEditor1.Value = m_ClipInfo.m_dOffsetDistance;     
            this.drarinixNumericSpinControl1.ultraNumericEditor1.ValueChanged += new System.EventHandler(this.drarinixPlaneOffset_ValueChanged);     
            // A single DoOffset sends the restored offset and angles, together with the stored
            // normal, to the display.
            this.DoOffset();
        }

        /// <summary>
        /// event handler for the reset button click
        /// </summary>
        /// <param name="sender">ResetSectionBtn instance</param>
        /// <param name="e">ResetSectionBtn events</param>
        /// 
        private void ResetSectionBtn_Click(object sender, EventArgs e)
        {
            // Clearing the retain flag means the next dialog opens fresh instead of restoring this
            // section.
            m_dispCtrl.m_bRetainSection = false;
            // The display's section view check state is cleared along with the retain flag.
            m_dispCtrl.SetSectionViewCheckState(false);
            // Only a CADDocumentBase document is reset. Any other document type is left as it is.
            DRARINIX.CADDocuments.CADDocumentBase doc = Document as DRARINIX.CADDocuments.CADDocumentBase;
            if (doc != null)
                doc.ResetFeature();
        }

        /// <summary>
        /// This method is used to get the required properties of the sectioned solid body like surface area etc.
        /// </summary>
        /// <param name="Plane"> Plane for sectioning</param>
        public void GetSectionViewProp(int Plane, double m_NonManiFoldEdgePerimeter, ref string SectionedArea, ref string SectionedPerimeter, ref string SectionedVolue)
        {
            // Measures every shape body under the first tree node against Plane and writes
            // formatted results into the three ref strings. A zero result leaves its string as the
            // caller passed it.
            FileItemNode File = ((DRARINIX.LorlaLio.DRARINIXTree)CADDocument.GetDocumentTree()).Nodes[0] as FileItemNode;
            if (File != null)
            {
                // Only shape nodes are measured. The search is recursive from the root file node.
                List<UnifiedInterop.NODETYPE> shapeElementType = new List<UnifiedInterop.NODETYPE>(1);
                shapeElementType.Add(UnifiedInterop.NODETYPE.SHAPE);
                Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> shapeList = new Dictionary<DRARINIXTreeNode,UnifiedInterop.NODETYPE>();
                File.GetNodesOfTypes(shapeElementType, true, ref shapeList);
                shapeElementType.Clear();
                // One body tag is collected per shape node, using the transformed copy where the
                // node has a transform.
                ArrayList ai_bodyId = new ArrayList(shapeList.Count);
                Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator eItmDict = shapeList.GetEnumerator();
                DRARINIXTransBodyList transformedBodyList = new DRARINIXTransBodyList();
                bool transformStatus = false;
                while (eItmDict.MoveNext())
                {
                    transformStatus = false;
                    EntityItemNode entityItem = (EntityItemNode)eItmDict.Current.Key;
                    // Bodies with a transform come back as new transformed copies. Those copies
                    // are listed so they can be deleted after measuring.
                    int resultBodyId = entityItem.GetTransformedBodyTag(ref transformStatus);
                    ai_bodyId.Add(resultBodyId);
                    if (transformStatus)
                        transformedBodyList.AddBody(resultBodyId);
                }
                shapeList.Clear();
                if (ai_bodyId.Count == 0)
                {
                    // With no bodies, the plane is deleted and the ref strings keep what the
                    // caller put in them.
                    PsUtility.DeleteEntity(Plane);
                    return;
                }
                // The display factor, unit text and precision are read from the document. The
                // factor converts model results into display units.
                double m_ConvertFactor = CADDocument.GetDisplayConverFactor();
                string m_sDocFileUnit = CADDocument.GetDocumentDisplayUnitAsString();
                int m_iprecison = CADDocument.GetDocumentPrecession();

                double dSecArea = 0;
                double dSecPerimeter = 0;
                double dSecVolume = 0;

                //pScape api to get the properties of he sectioned solid body
                PsUtility.GetSectionViewProp(ai_bodyId, Plane, m_NonManiFoldEdgePerimeter, ref dSecPerimeter, 
                    ref dSecArea, ref dSecVolume);

                // clear the transformed bodies
                transformedBodyList.DeleteAllBodies();
                transformedBodyList = null;

                // Area scales with the square of the factor and volume with its cube. For example,
                // with a factor of 1000, 0.002 becomes 2000 sq and 0.001 becomes 1000000 cubic.
                if (dSecArea != 0)
                    SectionedArea = UnitConvert.GetRoundedValueAsString((dSecArea * Math.Pow(m_ConvertFactor, 2)), m_iprecison).ToString() + " sq " + m_sDocFileUnit;
                if (dSecPerimeter != 0)
                    SectionedPerimeter = UnitConvert.GetRoundedValueAsString((dSecPerimeter * m_ConvertFactor), m_iprecison).ToString() + " " + m_sDocFileUnit;
                if (dSecVolume != 0)
                    SectionedVolue = UnitConvert.GetRoundedValueAsString((dSecVolume * Math.Pow(m_ConvertFactor, 3)), m_iprecison).ToString() + " cubic " + m_sDocFileUnit;
                ai_bodyId.Clear();
            }
        }

        /// <summary>
        /// This method is used to open the sectioned solid body into a new read-only document
        /// </summary>
        /// <param name="l_pPlane">the plane</param>
        public void OpenSectionedSolidBody(int l_pPlane)
        {
            // Copies each solid or sheet body, cuts the copy with l_pPlane and adds the pieces as
            // shape nodes under a new file node. A new read-only document opens only if at least
            // one piece was made.
            FileItemNode File = (CADDocument.GetTree().Nodes[0] as FileItemNode);
            // Assemblies are not exported.
            if (File != null && !(File.IsAssembly))
            {
                List<UnifiedInterop.NODETYPE> shapeElementType = new List<UnifiedInterop.NODETYPE>(1);
                shapeElementType.Add(UnifiedInterop.NODETYPE.SHAPE);
                // The shape nodes come from the document's own node search here, while
                // GetSectionViewProp searches from the first tree node.
                Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> shapeList = CADDocument.GetNodesOfTypes(shapeElementType);
                shapeElementType.Clear();

                List<EntityItemNode> ai_bodyId = new List<EntityItemNode>();
                Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator eItmDict = shapeList.GetEnumerator();
                while (eItmDict.MoveNext())
                {
                    EntityItemNode entityItem = (EntityItemNode)eItmDict.Current.Key;
                    // Only solid and sheet bodies are cut and exported.
                    if (entityItem.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids || 
                        entityItem.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Sheets)
                    {
                        ai_bodyId.Add(entityItem);
                    }
                }
                shapeList.Clear();
                
                DRARINIX.CADDocuments.Document pDoc = null;
                DRARINIX.CADDocuments.CAD3dFormat m_SectionNewFormat = null;
                
                string UserDataFileName = File.GetName();
                string ext = Path.GetExtension(UserDataFileName);
                if (ext.Length > 0)
                {
                    UserDataFileName = UserDataFileName.Replace(ext, "");
                }
                // The extension text is removed and a suffix is added. For example, "part.x_t"
                // becomes "part_Section.ES3D".
                UserDataFileName += "_Section.ES3D";

                m_SectionNewFormat = new DRARINIX.CADDocuments.CAD3dFormat(UserDataFileName);
                // The new file takes the source document's type.
                m_SectionNewFormat.FileInformation.eDocType = ((IDocument)CADDocument).GetDocumentType();
                // The new document gets its own Parasolid session and partition, and the cut
                // bodies are placed in them.
                m_SectionNewFormat.CreatePSSessionAndPartition();

                DRARINIX.MelveTor.MelveTor exchange = m_SectionNewFormat.GetExchangeObject();
                // LoadBasicXmls runs before any node is created through the exchange object.
                exchange.xmlmanager.LoadBasicXmls();

                FileItemNode newFileItem = CreateFileItem(UserDataFileName, exchange) as FileItemNode;
                // The new document shows the source document's display units.
                newFileItem.AddInternalProperty(UnifiedInterop.PROPERTY.PROPERTY_DISPLAY_UNITS, GeneralUtility.ConvertDRARINIXUnitToString(CADDocument.DOCUMENTUNIT), UnifiedInterop.UNITS.UNITS_UNDEFINED, UnifiedInterop.VALUE_TYPE.STR);

                for (int l_cnt = 0; l_cnt < ai_bodyId.Count; l_cnt++)
                {
                    // The original body is copied here, while measuring uses transformed copies.
                    int _oldBodyTag = ai_bodyId[l_cnt].GetOriginalBody();
                    int _newBodyTag = 0;
                    // The cut is made on a copy, so the source body stays whole. The copy is
                    // deleted if sectioning fails.
                    PsUtility.CopyEntity(_oldBodyTag, ref _newBodyTag);

                    int[] outPartition = new int[1];
                    int[] sectionedBody = null;
                    int[] remBody = null;

                    // On success, sectionedBody holds the pieces, and each one becomes a node
                    // below.
                    if (PsUtility.SectionBodyWithPlane(_newBodyTag, l_pPlane, ref sectionedBody, ref outPartition, ref remBody, false, false))
                    {
                        if (sectionedBody != null)
                        {
                            bool bRetval = false;

                            string subBodyName = "";
                            UnifiedInterop.DRARINIXColor color = ai_bodyId[l_cnt].GetColor();
                            for (int iSubCount = 0; iSubCount < sectionedBody.GetLength(0); iSubCount++)
                            {
                                // Pieces are named "Body 0", "Body 1" and so on within each source
                                // body, and they keep the source body's colour.
                                subBodyName = "Body " + iSubCount.ToString();
                                // Each piece gets a shape node under the new file node, with an
                                // RGB property in the form "RGB(r,g,b)", the body tag and a name
                                // property.
                                EntityItemNode modelItemNode = exchange.CreateNewNode(newFileItem, UnifiedInterop.NODETYPE.SHAPE, subBodyName, ref bRetval) as EntityItemNode;
                                modelItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.PROPERTY_RGB, String.Format("RGB({0},{1},{2})", color.Red, color.Green, color.Blue), UnifiedInterop.UNITS.UNITS_UNDEFINED, UnifiedInterop.VALUE_TYPE.STR);
                                modelItemNode.AddEntity((uint)sectionedBody[iSubCount]);
                                modelItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.PROPERTY_NAME, subBodyName, UnifiedInterop.UNITS.UNITS_UNDEFINED, UnifiedInterop.VALUE_TYPE.STR);
                            }

                        }
                        sectionedBody = null;
                        remBody = null;
                    }
                    else
                    {
                        PsUtility.DeleteEntity(_newBodyTag);
                    }
                }
                ai_bodyId.Clear();
                ai_bodyId = null;
                // The plane is used for every body, so it is deleted only after the loop.
                PsUtility.DeleteEntity(l_pPlane);

                // A document is created only if at least one piece was produced. Otherwise the
                // empty file node's data is deleted.
                if (newFileItem.Nodes.Count > 0)
                {
                    pDoc = CADDocument.MainApplication.CreateDocument(m_SectionNewFormat) as DRARINIX.CADDocuments.Document;
                    if (pDoc == null)
                        return;
                    // The exported section is read-only.
                    pDoc.DocumentState = DOCUMENTSTATE.READ_ONLY;
                    // The new file node becomes the document's child node, and the document is
                    // added to this feature's documents.
                    pDoc.ChildNode = newFileItem;
                    this.AddDocument(pDoc);
                }
                else
                {
                    newFileItem.DeleteNodeData();
                    pDoc = null;
                }
            }
            
        }
        private DRARINIXTreeNode CreateFileItem(string FileItemName, DRARINIX.MelveTor.MelveTor exchangeObject)
        {
            if (null == exchangeObject && String.IsNullOrEmpty(FileItemName))
                return null;

            bool bRetStatus = false;
            // The exchange object creates the ROOT_FILE node, which is then given a name property
            // equal to its node name.
            DRARINIXTreeNode newFileItem = exchangeObject.CreateNewNode(UnifiedInterop.NODETYPE.ROOT_FILE, FileItemName, ref bRetStatus) as FileItemNode;
            newFileItem.AddInternalProperty(UnifiedInterop.PROPERTY.PROPERTY_NAME, FileItemName, UnifiedInterop.UNITS.UNITS_UNDEFINED, UnifiedInterop.VALUE_TYPE.STR);

            return newFileItem;
        }




        /// <summary>
        /// Moves the sectioned bodies into the given partition.
        /// </summary>
        /// <param name="iPartition">partition</param>
        /// <param name="ia_SectionedBody">sectioned bodies to move</param>
        public void MoveBodyToPartition(int iPartition, int[] ia_SectionedBody)
        {
            // A null array does nothing. Each non-zero tag is moved into iPartition one at a time.
            if (ia_SectionedBody != null)
            {
                for (int i = 0; i < ia_SectionedBody.GetLength(0); ++i)
                {
                    // Zero tags are skipped, so the array may contain zero-tag entries.
                    if (ia_SectionedBody[i] != 0)
                    {
                        PsUtility.ChangePartition(ia_SectionedBody[i], iPartition);
                    }
                }
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Disposes the container and the components created on it before the base class
            // disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel. The toolbar manager holds shared tools keyed "Show Plane", "Show
        /// Body", "Show Outline", "Show Cap", "SectionViewCapColor", "Section Info" and "Create
        /// Section". The toolbar carries its own instances under the same keys, which the handlers
        /// look up by key. Show Plane starts checked, Show Body and the cap colour start disabled,
        /// the sliders run from -90 to 90, and the combo lists the four display texts the plane
        /// handler matches. The offset editor's ValueChanged is hooked in Initialize, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("SectionView");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Plane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Body", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Outline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap", "");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("SectionViewCapColor");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Section Info", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Create Section");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Cap", "");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Outline", "");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.popupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("SectionViewCapColor");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Plane", "");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Create Section");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Section Info", "");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Body", "");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRARINIXSectionView));
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            this.SectionViewToolBarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.FeatureBase_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.ClientArea_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this._ClientArea_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClientArea_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClientArea_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClientArea_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.backgroundPanel = new DRARINIX.LorlaLio.DRARINIXPanel();
            this.ShowHideBtnGrpBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ResetSectionBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.RetainSectionButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.ShowHideTessGrpBox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ResetSectionBtn2 = new DRARINIX.LorlaLio.DRARINIXButton();
            this.RetainSectionBtn = new DRARINIX.LorlaLio.DRARINIXButton();
            this.secPartDataGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.sectionOnesidVolEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.secPerimeterEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.sectionAreaEditBox = new DRARINIX.LorlaLio.DRARINIXEditBox();
            this.drarinixSectionviewRotaxis2trackBar = new DRARINIX.LorlaLio.DRARINIXSliderWithEdit();
            this.drarinixSectionviewRotaxis1trackBar = new DRARINIX.LorlaLio.DRARINIXSliderWithEdit();
            this.drarinixGroupBox1 = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixNumericSpinControl1 = new DRARINIX.LorlaLio.DRARINIXNumericSpinControl();
            this.insertToGroupBox = new DRARINIX.LorlaLio.DRARINIXGroupBox();
            this.drarinixFlipCheckButton = new DRARINIX.LorlaLio.DRARINIXButton();
            this.drarinixSectionPlaneComboBox = new DRARINIX.LorlaLio.DRARINIXComboBox();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.toolTip = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.drarinixToolTip1 = new DRARINIX.LorlaLio.DRARINIXToolTip();
            this.myDialog.ClientArea.SuspendLayout();
            this.myDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SectionViewToolBarManager)).BeginInit();
            this.FeatureBase_Fill_Panel.ClientArea.SuspendLayout();
            this.FeatureBase_Fill_Panel.SuspendLayout();
            this.ClientArea_Fill_Panel.ClientArea.SuspendLayout();
            this.ClientArea_Fill_Panel.SuspendLayout();
            this.backgroundPanel.ClientArea.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowHideBtnGrpBox)).BeginInit();
            this.ShowHideBtnGrpBox.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowHideTessGrpBox)).BeginInit();
            this.ShowHideTessGrpBox.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secPartDataGroupBox)).BeginInit();
            this.secPartDataGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnesidVolEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secPerimeterEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionAreaEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).BeginInit();
            this.drarinixGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).BeginInit();
            this.insertToGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSectionPlaneComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myDialog.ClientArea
            // 
            this.myDialog.ClientArea.Controls.Add(this.backgroundPanel);
            this.myDialog.ClientArea.Controls.Add(this.ClientArea_Fill_Panel);
            this.myDialog.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Left);
            this.myDialog.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Right);
            this.myDialog.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Bottom);
            this.myDialog.ClientArea.Controls.Add(this._ClientArea_Toolbars_Dock_Area_Top);
            // 
            // myDialog
            // 
            this.myDialog.Size = new System.Drawing.Size(225, 288);
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(301, 1);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(316, 1);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(78, 0);
            this.helpButton.Visible = false;
            // 
            // SectionViewToolBarManager
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassTop50;
            this.SectionViewToolBarManager.Appearance = appearance1;
            this.SectionViewToolBarManager.DesignerFlags = 0;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.SectionViewToolBarManager.DockAreaAppearance = appearance2;
            this.SectionViewToolBarManager.DockWithinContainer = this.myDialog.ClientArea;
            this.SectionViewToolBarManager.LockToolbars = true;
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.SectionViewToolBarManager.MenuSettings.IconAreaAppearance = appearance3;
            this.SectionViewToolBarManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.SectionViewToolBarManager.ShowFullMenusDelay = 500;
            this.SectionViewToolBarManager.ShowQuickCustomizeButton = false;
            this.SectionViewToolBarManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.IsStockToolbar = false;
            stateButtonTool1.Checked = true;
            stateButtonTool3.InstanceProps.IsFirstInGroup = true;
            stateButtonTool5.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            popupColorPickerTool1,
            stateButtonTool5,
            buttonTool1});
            ultraToolbar1.Text = "SectionView";
            this.SectionViewToolBarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.SectionViewToolBarManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.SectionViewToolBarManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            this.SectionViewToolBarManager.ToolbarSettings.Appearance = appearance4;
            this.SectionViewToolBarManager.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Solid;
            this.SectionViewToolBarManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance5.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(227)))), ((int)(((byte)(125)))));
            this.SectionViewToolBarManager.ToolbarSettings.HotTrackAppearance = appearance5;
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance6.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(236)))), ((int)(((byte)(171)))));
            appearance6.BorderColor3DBase = System.Drawing.Color.Silver;
            this.SectionViewToolBarManager.ToolbarSettings.PressedAppearance = appearance6;
            this.SectionViewToolBarManager.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            appearance7.Image = resources.GetObject("appearance37.Image");
            stateButtonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            stateButtonTool6.SharedPropsInternal.Caption = "Show &Cap";
            appearance8.Image = resources.GetObject("appearance38.Image");
            stateButtonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            stateButtonTool7.SharedPropsInternal.Caption = "Show &Outline";
            this.popupColorPickerTool2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.popupColorPickerTool2.SharedPropsInternal.Caption = "Cap Color";
            this.popupColorPickerTool2.SharedPropsInternal.Enabled = false;
            this.popupColorPickerTool2.ShowAutomaticColor = false;
            stateButtonTool8.Checked = true;
            appearance9.Image = resources.GetObject("appearance39.Image");
            stateButtonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            stateButtonTool8.SharedPropsInternal.Caption = "Hide Section &Plane";
            appearance10.Image = resources.GetObject("appearance40.Image");
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            buttonTool2.SharedPropsInternal.Caption = "Create Section";
            appearance11.Image = resources.GetObject("appearance41.Image");
            stateButtonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            stateButtonTool9.SharedPropsInternal.Caption = "Section Info";
            appearance12.Image = resources.GetObject("appearance42.Image");
            stateButtonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            stateButtonTool10.SharedPropsInternal.Caption = "Hide Body";
            stateButtonTool10.SharedPropsInternal.Enabled = false;
            this.SectionViewToolBarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool6,
            stateButtonTool7,
            this.popupColorPickerTool2,
            stateButtonTool8,
            buttonTool2,
            stateButtonTool9,
            stateButtonTool10});
            this.SectionViewToolBarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.sectionViewTBManager_ToolClick);
            this.SectionViewToolBarManager.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.sectionViewTBManager_ToolValueChanged);
            // 
            // FeatureBase_Fill_Panel
            // 
            this.FeatureBase_Fill_Panel.AutoSize = true;
            this.FeatureBase_Fill_Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FeatureBase_Fill_Panel.ClientArea.Controls.Add(this.myDialog);
            this.FeatureBase_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.FeatureBase_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.FeatureBase_Fill_Panel.Margin = new System.Windows.Forms.Padding(0);
            this.FeatureBase_Fill_Panel.Name = "FeatureBase_Fill_Panel";
            this.FeatureBase_Fill_Panel.Size = new System.Drawing.Size(225, 288);
            this.FeatureBase_Fill_Panel.TabIndex = 0;
            // 
            // ClientArea_Fill_Panel
            // 
            this.ClientArea_Fill_Panel.AutoSize = true;
            this.ClientArea_Fill_Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientArea_Fill_Panel.ClientArea.Controls.Add(this.helpButton);
            this.ClientArea_Fill_Panel.ClientArea.Controls.Add(this.Ok);
            this.ClientArea_Fill_Panel.ClientArea.Controls.Add(this.Cancel);
            this.ClientArea_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ClientArea_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.ClientArea_Fill_Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ClientArea_Fill_Panel.Name = "ClientArea_Fill_Panel";
            this.ClientArea_Fill_Panel.Size = new System.Drawing.Size(225, 22);
            this.ClientArea_Fill_Panel.TabIndex = 0;
            // 
            // _ClientArea_Toolbars_Dock_Area_Left
            // 
            this._ClientArea_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._ClientArea_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ClientArea_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClientArea_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._ClientArea_Toolbars_Dock_Area_Left.Name = "_ClientArea_Toolbars_Dock_Area_Left";
            this._ClientArea_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 260);
            this._ClientArea_Toolbars_Dock_Area_Left.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // _ClientArea_Toolbars_Dock_Area_Right
            // 
            this._ClientArea_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._ClientArea_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ClientArea_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClientArea_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(225, 28);
            this._ClientArea_Toolbars_Dock_Area_Right.Name = "_ClientArea_Toolbars_Dock_Area_Right";
            this._ClientArea_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 260);
            this._ClientArea_Toolbars_Dock_Area_Right.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // _ClientArea_Toolbars_Dock_Area_Top
            // 
            this._ClientArea_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._ClientArea_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ClientArea_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClientArea_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ClientArea_Toolbars_Dock_Area_Top.Name = "_ClientArea_Toolbars_Dock_Area_Top";
            this._ClientArea_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(225, 28);
            this._ClientArea_Toolbars_Dock_Area_Top.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // _ClientArea_Toolbars_Dock_Area_Bottom
            // 
            this._ClientArea_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClientArea_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._ClientArea_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ClientArea_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClientArea_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 288);
            this._ClientArea_Toolbars_Dock_Area_Bottom.Name = "_ClientArea_Toolbars_Dock_Area_Bottom";
            this._ClientArea_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(225, 0);
            this._ClientArea_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.SectionViewToolBarManager;
            // 
            // backgroundPanel
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
            this.backgroundPanel.Appearance = appearance13;
            this.backgroundPanel.AutoSize = true;
            this.backgroundPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.backgroundPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.backgroundPanel.ClientArea.Controls.Add(this.ShowHideBtnGrpBox);
            this.backgroundPanel.ClientArea.Controls.Add(this.ShowHideTessGrpBox);
            this.backgroundPanel.ClientArea.Controls.Add(this.drarinixSectionviewRotaxis2trackBar);
            this.backgroundPanel.ClientArea.Controls.Add(this.drarinixSectionviewRotaxis1trackBar);
            this.backgroundPanel.ClientArea.Controls.Add(this.drarinixGroupBox1);
            this.backgroundPanel.ClientArea.Controls.Add(this.insertToGroupBox);
            this.backgroundPanel.ClientArea.Controls.Add(this.ultraButton1);
            this.backgroundPanel.ClientArea.Controls.Add(this.ultraButton2);
            this.backgroundPanel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 35);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(222, 250);
            this.backgroundPanel.TabIndex = 5;
            // 
            // ShowHideBtnGrpBox
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.ShowHideBtnGrpBox.Appearance = appearance14;
            this.ShowHideBtnGrpBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ShowHideBtnGrpBox.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.ShowHideBtnGrpBox.ExpandedSize = new System.Drawing.Size(219, 27);
            this.ShowHideBtnGrpBox.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Far;
            this.ShowHideBtnGrpBox.Location = new System.Drawing.Point(0, 126);
            this.ShowHideBtnGrpBox.Name = "ShowHideBtnGrpBox";
            this.ShowHideBtnGrpBox.Size = new System.Drawing.Size(219, 27);
            this.ShowHideBtnGrpBox.TabIndex = 104;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.ResetSectionBtn);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.RetainSectionButton);
            this.ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(219, 27);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // ResetSectionBtn
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance15.Image = resources.GetObject("appearance3.Image");
            this.ResetSectionBtn.Appearance = appearance15;
            this.ResetSectionBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.ResetSectionBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.ResetSectionBtn.HotTrackAppearance = appearance16;
            this.ResetSectionBtn.Location = new System.Drawing.Point(120, 4);
            this.ResetSectionBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ResetSectionBtn.Name = "ResetSectionBtn";
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.ResetSectionBtn.PressedAppearance = appearance17;
            this.ResetSectionBtn.ShowFocusRect = false;
            this.ResetSectionBtn.ShowOutline = false;
            this.ResetSectionBtn.Size = new System.Drawing.Size(96, 23);
            this.ResetSectionBtn.TabIndex = 17;
            this.ResetSectionBtn.Text = "Cancel";
            this.ResetSectionBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ResetSectionBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ResetSectionBtn.Click += new System.EventHandler(this.ResetSectionBtn_Click);
            // 
            // RetainSectionButton
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance18.Image = resources.GetObject("appearance6.Image");
            this.RetainSectionButton.Appearance = appearance18;
            this.RetainSectionButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.RetainSectionButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.RetainSectionButton.HotTrackAppearance = appearance19;
            this.RetainSectionButton.Location = new System.Drawing.Point(6, 4);
            this.RetainSectionButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.RetainSectionButton.Name = "RetainSectionButton";
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.RetainSectionButton.PressedAppearance = appearance20;
            this.RetainSectionButton.ShowFocusRect = false;
            this.RetainSectionButton.ShowOutline = false;
            this.RetainSectionButton.Size = new System.Drawing.Size(108, 23);
            this.RetainSectionButton.TabIndex = 16;
            this.RetainSectionButton.Text = "Retain Section";
            this.RetainSectionButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.RetainSectionButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.RetainSectionButton.Click += new System.EventHandler(this.RetainSectionButton_Click);
            // 
            // ShowHideTessGrpBox
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            this.ShowHideTessGrpBox.Appearance = appearance21;
            this.ShowHideTessGrpBox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ShowHideTessGrpBox.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ShowHideTessGrpBox.ExpandedSize = new System.Drawing.Size(217, 123);
            this.ShowHideTessGrpBox.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Far;
            this.ShowHideTessGrpBox.Location = new System.Drawing.Point(0, 124);
            this.ShowHideTessGrpBox.Name = "ShowHideTessGrpBox";
            this.ShowHideTessGrpBox.Size = new System.Drawing.Size(217, 123);
            this.ShowHideTessGrpBox.TabIndex = 103;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.ResetSectionBtn2);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.RetainSectionBtn);
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.secPartDataGroupBox);
            this.ultraExpandableGroupBoxPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(217, 123);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // ResetSectionBtn2
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance22.Image = resources.GetObject("appearance10.Image");
            this.ResetSectionBtn2.Appearance = appearance22;
            this.ResetSectionBtn2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.ResetSectionBtn2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.ResetSectionBtn2.HotTrackAppearance = appearance23;
            this.ResetSectionBtn2.Location = new System.Drawing.Point(120, 96);
            this.ResetSectionBtn2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ResetSectionBtn2.Name = "ResetSectionBtn2";
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.ResetSectionBtn2.PressedAppearance = appearance24;
            this.ResetSectionBtn2.ShowFocusRect = false;
            this.ResetSectionBtn2.ShowOutline = false;
            this.ResetSectionBtn2.Size = new System.Drawing.Size(96, 23);
            this.ResetSectionBtn2.TabIndex = 110;
            this.ResetSectionBtn2.Text = "Cancel";
            this.ResetSectionBtn2.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ResetSectionBtn2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ResetSectionBtn2.Click += new System.EventHandler(this.ResetSectionBtn_Click);
            // 
            // RetainSectionBtn
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(159)))));
            appearance25.Image = resources.GetObject("appearance13.Image");
            this.RetainSectionBtn.Appearance = appearance25;
            this.RetainSectionBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.RetainSectionBtn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(210)))), ((int)(((byte)(238)))));
            appearance26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.RetainSectionBtn.HotTrackAppearance = appearance26;
            this.RetainSectionBtn.Location = new System.Drawing.Point(6, 97);
            this.RetainSectionBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.RetainSectionBtn.Name = "RetainSectionBtn";
            appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(159)))), ((int)(((byte)(219)))));
            appearance27.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.RetainSectionBtn.PressedAppearance = appearance27;
            this.RetainSectionBtn.ShowFocusRect = false;
            this.RetainSectionBtn.ShowOutline = false;
            this.RetainSectionBtn.Size = new System.Drawing.Size(108, 23);
            this.RetainSectionBtn.TabIndex = 109;
            this.RetainSectionBtn.Text = "Retain Section";
            this.RetainSectionBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.RetainSectionBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.RetainSectionBtn.Click += new System.EventHandler(this.RetainSectionButton_Click);
            // 
            // secPartDataGroupBox
            // 
            appearance28.BackColor = System.Drawing.Color.White;
            appearance28.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
            appearance28.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance28.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.secPartDataGroupBox.ContentAreaAppearance = appearance28;
            this.secPartDataGroupBox.Controls.Add(this.ultraLabel4);
            this.secPartDataGroupBox.Controls.Add(this.sectionOnesidVolEditBox);
            this.secPartDataGroupBox.Controls.Add(this.ultraLabel5);
            this.secPartDataGroupBox.Controls.Add(this.secPerimeterEditBox);
            this.secPartDataGroupBox.Controls.Add(this.ultraLabel6);
            this.secPartDataGroupBox.Controls.Add(this.sectionAreaEditBox);
            this.secPartDataGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.secPartDataGroupBox.HeaderAppearance = appearance29;
            this.secPartDataGroupBox.Location = new System.Drawing.Point(2, 0);
            this.secPartDataGroupBox.Name = "secPartDataGroupBox";
            this.secPartDataGroupBox.Size = new System.Drawing.Size(215, 90);
            this.secPartDataGroupBox.TabIndex = 108;
            this.secPartDataGroupBox.Text = "Sectioned Part Data";
            // 
            // ultraLabel4
            // 
            appearance30.BackColor = System.Drawing.Color.Transparent;
            appearance30.BackColor2 = System.Drawing.Color.Transparent;
            appearance30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance30.TextHAlignAsString = "Left";
            appearance30.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance30;
            this.ultraLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel4.Location = new System.Drawing.Point(3, 63);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(90, 23);
            this.ultraLabel4.TabIndex = 112;
            this.ultraLabel4.Text = "One Sided Vol:";
            // 
            // sectionOnesidVolEditBox
            // 
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalWithGlassRight50;
            appearance31.FontData.BoldAsString = "True";
            this.sectionOnesidVolEditBox.Appearance = appearance31;
            this.sectionOnesidVolEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.sectionOnesidVolEditBox.IsNumeric = false;
            this.sectionOnesidVolEditBox.Location = new System.Drawing.Point(95, 65);
            this.sectionOnesidVolEditBox.Name = "sectionOnesidVolEditBox";
            this.sectionOnesidVolEditBox.ReadOnly = true;
            this.sectionOnesidVolEditBox.Size = new System.Drawing.Size(115, 21);
            this.sectionOnesidVolEditBox.TabIndex = 111;
            // 
            // ultraLabel5
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            appearance32.BackColor2 = System.Drawing.Color.Transparent;
            appearance32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance32.TextHAlignAsString = "Left";
            appearance32.TextVAlignAsString = "Middle";
            this.ultraLabel5.Appearance = appearance32;
            this.ultraLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel5.Location = new System.Drawing.Point(3, 39);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(61, 23);
            this.ultraLabel5.TabIndex = 110;
            this.ultraLabel5.Text = "Perimeter:";
            // 
            // secPerimeterEditBox
            // 
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalWithGlassRight50;
            appearance33.FontData.BoldAsString = "True";
            this.secPerimeterEditBox.Appearance = appearance33;
            this.secPerimeterEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.secPerimeterEditBox.IsNumeric = false;
            this.secPerimeterEditBox.Location = new System.Drawing.Point(95, 41);
            this.secPerimeterEditBox.Name = "secPerimeterEditBox";
            this.secPerimeterEditBox.ReadOnly = true;
            this.secPerimeterEditBox.Size = new System.Drawing.Size(115, 21);
            this.secPerimeterEditBox.TabIndex = 109;
            // 
            // ultraLabel6
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.BackColor2 = System.Drawing.Color.Transparent;
            appearance34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            appearance34.TextHAlignAsString = "Left";
            appearance34.TextVAlignAsString = "Middle";
            this.ultraLabel6.Appearance = appearance34;
            this.ultraLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel6.Location = new System.Drawing.Point(3, 14);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(74, 23);
            this.ultraLabel6.TabIndex = 108;
            this.ultraLabel6.Text = "Section Area:";
            // 
            // sectionAreaEditBox
            // 
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassTop50;
            appearance35.FontData.BoldAsString = "True";
            appearance35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.sectionAreaEditBox.Appearance = appearance35;
            this.sectionAreaEditBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.sectionAreaEditBox.IsNumeric = false;
            this.sectionAreaEditBox.Location = new System.Drawing.Point(95, 16);
            this.sectionAreaEditBox.Name = "sectionAreaEditBox";
            this.sectionAreaEditBox.ReadOnly = true;
            this.sectionAreaEditBox.Size = new System.Drawing.Size(115, 21);
            this.sectionAreaEditBox.TabIndex = 107;
            // 
            // drarinixSectionviewRotaxis2trackBar
            // 
            this.drarinixSectionviewRotaxis2trackBar.AutoSize = true;
            this.drarinixSectionviewRotaxis2trackBar.BackColor = System.Drawing.Color.Transparent;
            this.drarinixSectionviewRotaxis2trackBar.Label_Text = "Rotate [Y]";
            this.drarinixSectionviewRotaxis2trackBar.Location = new System.Drawing.Point(2, 81);
            this.drarinixSectionviewRotaxis2trackBar.Maximum = 90D;
            this.drarinixSectionviewRotaxis2trackBar.Minimum = -90D;
            this.drarinixSectionviewRotaxis2trackBar.Name = "drarinixSectionviewRotaxis2trackBar";
            this.drarinixSectionviewRotaxis2trackBar.Size = new System.Drawing.Size(217, 42);
            this.drarinixSectionviewRotaxis2trackBar.TabIndex = 102;
            this.drarinixSectionviewRotaxis2trackBar.Value = 0D;
            this.drarinixSectionviewRotaxis2trackBar.SliderScroll += new System.EventHandler(this.trackBar_Scroll);
            this.drarinixSectionviewRotaxis2trackBar.MouseLeave += new System.EventHandler(this.SectionviewRotaxis2trackBar_MouseLeave);
            // 
            // drarinixSectionviewRotaxis1trackBar
            // 
            this.drarinixSectionviewRotaxis1trackBar.AutoSize = true;
            this.drarinixSectionviewRotaxis1trackBar.BackColor = System.Drawing.Color.Transparent;
            this.drarinixSectionviewRotaxis1trackBar.Label_Text = "Rotate [X]";
            this.drarinixSectionviewRotaxis1trackBar.Location = new System.Drawing.Point(2, 40);
            this.drarinixSectionviewRotaxis1trackBar.Maximum = 90D;
            this.drarinixSectionviewRotaxis1trackBar.Minimum = -90D;
            this.drarinixSectionviewRotaxis1trackBar.Name = "drarinixSectionviewRotaxis1trackBar";
            this.drarinixSectionviewRotaxis1trackBar.Size = new System.Drawing.Size(217, 42);
            this.drarinixSectionviewRotaxis1trackBar.TabIndex = 101;
            this.drarinixSectionviewRotaxis1trackBar.Value = 0D;
            this.drarinixSectionviewRotaxis1trackBar.SliderScroll += new System.EventHandler(this.trackBar_Scroll);
            this.drarinixSectionviewRotaxis1trackBar.MouseLeave += new System.EventHandler(this.SectionviewRotaxis1trackBar_MouseLeave);
            // 
            // drarinixGroupBox1
            // 
            appearance36.BackColor = System.Drawing.Color.Transparent;
            appearance36.BackColor2 = System.Drawing.Color.Transparent;
            this.drarinixGroupBox1.Appearance = appearance36;
            appearance37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance37.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.drarinixGroupBox1.ContentAreaAppearance = appearance37;
            this.drarinixGroupBox1.Controls.Add(this.drarinixNumericSpinControl1);
            this.drarinixGroupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixGroupBox1.HeaderAppearance = appearance38;
            this.drarinixGroupBox1.Location = new System.Drawing.Point(115, 0);
            this.drarinixGroupBox1.Name = "drarinixGroupBox1";
            this.drarinixGroupBox1.Size = new System.Drawing.Size(104, 41);
            this.drarinixGroupBox1.TabIndex = 100;
            this.drarinixGroupBox1.Text = "Offset Distance";
            // 
            // drarinixNumericSpinControl1
            // 
            this.drarinixNumericSpinControl1.AngularUnits = DRARINIX.LorlaLio.AngularUnits.Degrees;
            this.drarinixNumericSpinControl1.AutoSize = true;
            this.drarinixNumericSpinControl1.BackColor = System.Drawing.Color.Transparent;
            this.drarinixNumericSpinControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.drarinixNumericSpinControl1.Increment = 0.1D;
            this.drarinixNumericSpinControl1.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.drarinixNumericSpinControl1.LinearUnits = DRARINIX.LorlaLio.LinearUnits.Millimeter;
            this.drarinixNumericSpinControl1.Location = new System.Drawing.Point(5, 15);
            this.drarinixNumericSpinControl1.Margin = new System.Windows.Forms.Padding(4);
            this.drarinixNumericSpinControl1.MaxValue = int.MaxValue;
            this.drarinixNumericSpinControl1.MinValue = int.MinValue;
            this.drarinixNumericSpinControl1.Name = "drarinixNumericSpinControl1";
            this.drarinixNumericSpinControl1.NumericSpinDisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixNumericSpinControl1.PrecessionValue = 3;
            this.drarinixNumericSpinControl1.Size = new System.Drawing.Size(94, 23);
            this.drarinixNumericSpinControl1.SpinButtonDisplay = Infragistics.Win.ButtonDisplayStyle.Always;
            this.drarinixNumericSpinControl1.TabIndex = 3;
            this.drarinixNumericSpinControl1.UnitType = DRARINIX.LorlaLio.UnitType.Linear;
            this.drarinixNumericSpinControl1.Value = 0;
            // 
            // insertToGroupBox
            // 
            appearance39.BackColor = System.Drawing.Color.Transparent;
            appearance39.BackColor2 = System.Drawing.Color.Transparent;
            this.insertToGroupBox.Appearance = appearance39;
            appearance40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            appearance40.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(214)))));
            this.insertToGroupBox.ContentAreaAppearance = appearance40;
            this.insertToGroupBox.Controls.Add(this.drarinixFlipCheckButton);
            this.insertToGroupBox.Controls.Add(this.drarinixSectionPlaneComboBox);
            this.insertToGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.insertToGroupBox.HeaderAppearance = appearance41;
            this.insertToGroupBox.Location = new System.Drawing.Point(2, 0);
            this.insertToGroupBox.Name = "insertToGroupBox";
            this.insertToGroupBox.Size = new System.Drawing.Size(111, 41);
            this.insertToGroupBox.TabIndex = 99;
            this.insertToGroupBox.Text = "Section Plane";
            // 
            // drarinixFlipCheckButton
            // 
            appearance42.BackColor = System.Drawing.Color.LightGray;
            appearance42.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassBottom50;
            appearance42.BorderColor = System.Drawing.Color.Silver;
            appearance42.Image = resources.GetObject("appearance29.Image");
            appearance42.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            appearance42.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance42.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance42.TextVAlignAsString = "Middle";
            this.drarinixFlipCheckButton.Appearance = appearance42;
            this.drarinixFlipCheckButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.drarinixFlipCheckButton.Location = new System.Drawing.Point(83, 15);
            this.drarinixFlipCheckButton.Name = "drarinixFlipCheckButton";
            this.drarinixFlipCheckButton.ShowFocusRect = false;
            this.drarinixFlipCheckButton.ShowOutline = false;
            this.drarinixFlipCheckButton.Size = new System.Drawing.Size(23, 21);
            this.drarinixFlipCheckButton.TabIndex = 4;
            this.drarinixFlipCheckButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.drarinixFlipCheckButton.Click += new System.EventHandler(this.drarinixFlipCheckButton_Click);
            // 
            // drarinixSectionPlaneComboBox
            // 
            this.drarinixSectionPlaneComboBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.drarinixSectionPlaneComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.drarinixSectionPlaneComboBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            valueListItem1.DataValue = "ValueListItem0";
            valueListItem1.DisplayText = "XY - Plane";
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "YZ - Plane";
            valueListItem3.DataValue = "ValueListItem2";
            valueListItem3.DisplayText = "ZX - Plane";
            valueListItem4.DataValue = "ValueListItem3";
            valueListItem4.DisplayText = "Select";
            this.drarinixSectionPlaneComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
            this.drarinixSectionPlaneComboBox.Location = new System.Drawing.Point(5, 15);
            this.drarinixSectionPlaneComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.drarinixSectionPlaneComboBox.Name = "drarinixSectionPlaneComboBox";
            this.drarinixSectionPlaneComboBox.NullText = "XY-Plane";
            this.drarinixSectionPlaneComboBox.Size = new System.Drawing.Size(75, 21);
            this.drarinixSectionPlaneComboBox.TabIndex = 0;
            this.drarinixSectionPlaneComboBox.ValueChanged += new System.EventHandler(this.drarinixSectionPlaneComboBox_ValueChanged);
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new System.Drawing.Point(-9896, 1);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(14, 17);
            this.ultraButton1.TabIndex = 0;
            // 
            // ultraButton2
            // 
            this.ultraButton2.Location = new System.Drawing.Point(-7666, 2);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(14, 17);
            this.ultraButton2.TabIndex = 1;
            this.ultraButton2.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.ContainingControl = this;
            this.toolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTip.InitialDelay = 100;
            // 
            // drarinixToolTip1
            // 
            this.drarinixToolTip1.ContainingControl = this;
            this.drarinixToolTip1.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.drarinixToolTip1.InitialDelay = 100;
            // 
            // DRARINIXSectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.FeatureBase_Fill_Panel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DRARINIXSectionView";
            this.Size = new System.Drawing.Size(225, 288);
            this.myDialog.ClientArea.ResumeLayout(false);
            this.myDialog.ClientArea.PerformLayout();
            this.myDialog.ResumeLayout(false);
            this.myDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SectionViewToolBarManager)).EndInit();
            this.FeatureBase_Fill_Panel.ClientArea.ResumeLayout(false);
            this.FeatureBase_Fill_Panel.ClientArea.PerformLayout();
            this.FeatureBase_Fill_Panel.ResumeLayout(false);
            this.FeatureBase_Fill_Panel.PerformLayout();
            this.ClientArea_Fill_Panel.ClientArea.ResumeLayout(false);
            this.ClientArea_Fill_Panel.ResumeLayout(false);
            this.ClientArea_Fill_Panel.PerformLayout();
            this.backgroundPanel.ClientArea.ResumeLayout(false);
            this.backgroundPanel.ClientArea.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            this.backgroundPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowHideBtnGrpBox)).EndInit();
            this.ShowHideBtnGrpBox.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShowHideTessGrpBox)).EndInit();
            this.ShowHideTessGrpBox.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.secPartDataGroupBox)).EndInit();
            this.secPartDataGroupBox.ResumeLayout(false);
            this.secPartDataGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionOnesidVolEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secPerimeterEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionAreaEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixGroupBox1)).EndInit();
            this.drarinixGroupBox1.ResumeLayout(false);
            this.drarinixGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insertToGroupBox)).EndInit();
            this.insertToGroupBox.ResumeLayout(false);
            this.insertToGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drarinixSectionPlaneComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Protected so derived classes can reach the tools. Every handler finds tools in it by
        /// key.
        /// </summary>
        protected Infragistics.Win.UltraWinToolbars.UltraToolbarsManager SectionViewToolBarManager;
        private Infragistics.Win.Misc.UltraPanel FeatureBase_Fill_Panel;
        private Infragistics.Win.Misc.UltraPanel ClientArea_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClientArea_Toolbars_Dock_Area_Top;
        /// <summary>
        /// Receives focus when the mouse leaves either rotation slider.
        /// </summary>
        public DRARINIX.LorlaLio.DRARINIXPanel backgroundPanel;
        /// <summary>
        /// Holds the result boxes and a second Retain and Cancel pair. It is expanded only while
        /// "Section Info" is checked, and ShowHideBtnGrpBox is collapsed then.
        /// </summary>
        private Infragistics.Win.Misc.UltraExpandableGroupBox ShowHideTessGrpBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private DRARINIX.LorlaLio.DRARINIXGroupBox secPartDataGroupBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private DRARINIX.LorlaLio.DRARINIXEditBox sectionOnesidVolEditBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private DRARINIX.LorlaLio.DRARINIXEditBox secPerimeterEditBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private DRARINIX.LorlaLio.DRARINIXEditBox sectionAreaEditBox;
        /// <summary>
        /// The two rotation sliders, each from -90 to 90. Both raise trackBar_Scroll, and their
        /// labels change with the plane type.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXSliderWithEdit drarinixSectionviewRotaxis2trackBar;
        private DRARINIX.LorlaLio.DRARINIXSliderWithEdit drarinixSectionviewRotaxis1trackBar;
        private DRARINIX.LorlaLio.DRARINIXGroupBox drarinixGroupBox1;
        /// <summary>
        /// The offset editor, which holds display units. DoOffset reads it, and ResetPalne, the
        /// arrow drag and RetainOldSectionState write it.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXNumericSpinControl drarinixNumericSpinControl1;
        private DRARINIX.LorlaLio.DRARINIXGroupBox insertToGroupBox;
        private DRARINIX.LorlaLio.DRARINIXButton drarinixFlipCheckButton;
        /// <summary>
        /// Its display text, not its index, decides the plane type in
        /// drarinixSectionPlaneComboBox_ValueChanged. RetainOldSectionState sets the index with
        /// that handler detached.
        /// </summary>
        private DRARINIX.LorlaLio.DRARINIXComboBox drarinixSectionPlaneComboBox;
        public Infragistics.Win.Misc.UltraButton ultraButton1;
        public Infragistics.Win.Misc.UltraButton ultraButton2;
        private DRARINIX.LorlaLio.DRARINIXToolTip toolTip;
        private DRARINIX.LorlaLio.DRARINIXToolTip drarinixToolTip1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ShowHideBtnGrpBox;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        /// <summary>
        /// The manager's shared cap colour tool. RetainOldSectionState sets its colour from the
        /// stored fractions.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool2;
        /// <summary>
        /// There are two Retain buttons and two Cancel buttons, one pair in each group box. The
        /// Retain buttons share RetainSectionButton_Click, and the Cancel buttons share
        /// ResetSectionBtn_Click.
        /// </summary>
        protected DRARINIX.LorlaLio.DRARINIXButton RetainSectionButton;
        protected DRARINIX.LorlaLio.DRARINIXButton RetainSectionBtn;
        protected DRARINIX.LorlaLio.DRARINIXButton ResetSectionBtn;
        protected DRARINIX.LorlaLio.DRARINIXButton ResetSectionBtn2;

        #endregion
    }
}
