/*
 * Handles hover picks, pick filtering, tree selection and control events for a dialog that builds
 * a coordinate system, axis, plane, point or move/copy transform. The shared field eCSysFocusInfo
 * records which input has focus. Focus events and combo changes set it, and pick validation reads
 * it to decide which picked entities stay, so focus must be set before picks arrive. Mouse moves
 * record the cursor's 3D point. Pick validation and control value changes turn picks and typed
 * values into the preview fields: location, normal direction, reference direction and the two axis
 * endpoints. Most handlers end by deleting the display list of m_featureDisplayNode and refreshing
 * the document, so the cached preview geometry is dropped and the view is redrawn.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PLMComponents.Parasolid.PK_.Unsafe;
//Includes for using EnSuiteUIUtility
using DRARINIX.MelveTor;
using UnifiedInterop;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using DRARINIX.EnSuiteUIUtility;
using System.Collections.Generic;
using DRARINIX.CybeLor;
using PLMComponents.Parasolid;
using DRARINIX.Drivers;
using DRARINIX.TalviNix.CCECADControls;
using DRARINIX.DisplayUtility;
using DRARINIX.LorlaLio;
using Pair = System.Web.UI.Pair;

namespace DRARINIX.TalviNix
{
    public partial class CreateCSys : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
    {
        /// <summary>
        /// Returns true only when the hover hit at least one entity while focus is on the
        /// point-type combo or the second location. It then copies the cursor's 3D point into
        /// m_dMouseMove3dPoint, which ValidateForPointCombo later uses for face and edge points.
        /// While DynamicPreview is set, it also copies the point into m_ExtLine2_StartPnt, so the
        /// second axis point follows the cursor. In every other case it returns false and changes
        /// nothing.
        /// </summary>
        public bool PickMouseMoveEntities(PickEventArgs e)
        {
            if (e.PsIDs != null && e.PsIDs.Count > 0)
            {
                if ((eCSysFocusInfo == CSysFocusInfo.PointCombo) || (eCSysFocusInfo == CSysFocusInfo.Location2))
                {
                    if (DynamicPreview == true)
                    {
                        // Clear and focus events set this endpoint back to null, so it is
                        // reallocated here before the hover point is written.
                        if (m_ExtLine2_StartPnt == null)
                            m_ExtLine2_StartPnt = new double[3];
                        for (int i = 0; i < 3; ++i)
                        {
                            m_ExtLine2_StartPnt[i] = e.Mouse3DPoint[i];
                        }
                    }

                    // m_dMouseMove3dPoint is indexed without a null check, so it must already hold
                    // three elements when hover picks start.
                    m_dMouseMove3dPoint[0] = e.Mouse3DPoint[0];
                    m_dMouseMove3dPoint[1] = e.Mouse3DPoint[1];
                    m_dMouseMove3dPoint[2] = e.Mouse3DPoint[2];

                    // Deleting the cached list makes the next redraw build the preview at the new
                    // cursor point instead of reusing the old geometry.
                    if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                    {
                        GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Filters the pick list in place, routed by the current focus. Both direction fields are
        /// checked by CsysDirectionCtrl1's validator, and both location fields by
        /// CsysLocationCtrl's. Every other focus goes to ValidatePick, including PointCombo,
        /// ReferenceEntity and MoveAboutRefCSys. The same ArrayList is passed on by ref, so
        /// whatever the chosen validator leaves in it is what the caller sees.
        /// </summary>
        public void PickedEntityValidate(ref ArrayList pickedents)
        {
            switch (eCSysFocusInfo)
            {
                case CSysFocusInfo.XDirection:
                case CSysFocusInfo.ZDirection:
                    CsysDirectionCtrl1.PickValidate(ref pickedents);
                    break;

                case CSysFocusInfo.Location:
                case CSysFocusInfo.Location2:
                    {
                        CsysLocationCtrl.PickValidate(ref pickedents);
                    }
                    break;
                default:
                    ValidatePick(ref pickedents);
                    break;
            }
        }

        /// <summary>
        /// Keeps only the entries whose node type fits the current focus. ENTITY entries go through
        /// ValidateForPointCombo, which keeps them only under PointCombo focus. Solid, sheet and
        /// wire bodies are kept only under ReferenceEntity, and directed points under
        /// MoveAboutRefCSys or ReferenceEntity. Any other type is dropped. For example, under
        /// ReferenceEntity focus the picks [solid, entity, directed point] become [solid, directed
        /// point].
        /// </summary>
        private void ValidatePick(ref ArrayList pickedents)
        {
            ArrayList EntityFilterList = new ArrayList();
            for (int i = 0; i < pickedents.Count; ++i)
            {

                // Each entry is expected to be a Pair whose Second is a DRARINIXTreeNode. Any
                // other entry makes the cast yield null, and the GetNodeType call then throws.
                Pair pair = pickedents[i] as Pair;
                NODETYPE type = (pair.Second as DRARINIXTreeNode).GetNodeType();

                switch (type)
                {
                    case NODETYPE.ENTITY:
                        ValidateForPointCombo(pair, ref EntityFilterList);
                        break;
                    case NODETYPE.SOLID:
                    case NODETYPE.SHEET:
                    case NODETYPE.WIREBODY:
                        {
                            if (this.eCSysFocusInfo == CSysFocusInfo.ReferenceEntity)
                            {
                                EntityFilterList.Add(pickedents[i]);
                            }
                        }
                        break;
                    case NODETYPE.DIRECTEDPOINT:
                        {
                            if ((this.eCSysFocusInfo == CSysFocusInfo.MoveAboutRefCSys) ||
                                (this.eCSysFocusInfo == CSysFocusInfo.ReferenceEntity))
                            {
                                EntityFilterList.Add(pickedents[i]);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            // AddRange copies the kept elements into the caller's own list object, so clearing
            // EntityFilterList afterwards leaves the result intact.
            pickedents.Clear();
            pickedents.AddRange(EntityFilterList.Clone() as ICollection);
            EntityFilterList.Clear();
        }

        /// <summary>
        /// Acts only under PointCombo focus. pair.First holds the entity tag and pair.Second must
        /// be an EntityItemNode; the cast is unchecked, so any other node type gives null. The pair
        /// is kept when the entity kind fits the current point selection mode, and the preview
        /// location is written as a side effect. In CoOrdinates mode no case matches, so nothing is
        /// kept.
        /// </summary>
        private void ValidateForPointCombo(Pair pair, ref ArrayList EntityFilterlist)
        {
            if (this.eCSysFocusInfo != CreateCSys.CSysFocusInfo.PointCombo)
            {
                return;
            }
            int EntityTag = Convert.ToInt32(pair.First);
            EntityItemNode Entity = pair.Second as EntityItemNode;
            ENTITYTYPE EntType = ENTITYTYPE.NONE;
            // EntType starts as NONE. If IsFaceEdgeVertex leaves it there, no case below accepts
            // the pair.
            Entity.IsFaceEdgeVertex(EntityTag, ref EntType);


            switch (this.ePointSelection)
            {
                case PointSelection.EdgeCircle:
                    // Only circular or elliptical edges are accepted in this mode, and other edge
                    // curve types are dropped. The radius outputs are read into locals and
                    // discarded; only m_dPreviewLocation, passed as the point output, is used
                    // afterwards.
                    if (EntType == ENTITYTYPE.PSEDGE)
                    {
                        if (PsUtility.EdgeGetCurveType((EDGE_t)EntityTag) == CLASS_t.CIRCLE)
                        {
                            EntityFilterlist.Add(pair);
                            double radius = 0;
                            PsUtility.GetCircleParameters((ENTITY_t)EntityTag, ref radius, this.m_dPreviewLocation, null, null, null, null);
                        }
                        else if (PsUtility.EdgeGetCurveType((EDGE_t)EntityTag) == CLASS_t.ELLIPSE)
                        {
                            EntityFilterlist.Add(pair);
                            double r1 = 0, r2 = 0;
                            PsUtility.GetEllipseParameters((ENTITY_t)EntityTag, ref r1, ref r2, this.m_dPreviewLocation, null, null, null, null);
                        }
                    }
                    break;
                case PointSelection.EdgeMidpoint:
                    if (EntType == ENTITYTYPE.PSEDGE)
                    {
                        // Only straight edges are accepted for a midpoint. The midpoint is written
                        // into m_dPreviewLocation by ref.
                        if (PsUtility.isLine(EntityTag))
                        {

                            EntityFilterlist.Add(pair);
                            PsUtility.EdgeGetMidPoint((ENTITY_t)EntityTag, ref m_dPreviewLocation);
                        }
                    }
                    break;
                case PointSelection.FacePoint:
                    if (EntType == ENTITYTYPE.PSFACE)
                    {

                        EntityFilterlist.Add(pair);
                        // A point on a face takes the last hover point from PickMouseMoveEntities,
                        // not a point computed from the face. The preview therefore sits where the
                        // cursor last was over the entity. Edge points below do the same.
                        this.m_dPreviewLocation[0] = this.m_dMouseMove3dPoint[0];
                        this.m_dPreviewLocation[1] = this.m_dMouseMove3dPoint[1];
                        this.m_dPreviewLocation[2] = this.m_dMouseMove3dPoint[2];
                    }
                    break;
                case PointSelection.EdgePoint:
                    if (EntType == ENTITYTYPE.PSEDGE)
                    {
                        EntityFilterlist.Add(pair);
                        this.m_dPreviewLocation[0] = this.m_dMouseMove3dPoint[0];
                        this.m_dPreviewLocation[1] = this.m_dMouseMove3dPoint[1];
                        this.m_dPreviewLocation[2] = this.m_dMouseMove3dPoint[2];
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Turns a tree selection into a Pair shaped like a pick entry. For reference entities,
        /// First is the node's display ID, and only bodies and directed points qualify. For any
        /// other node, First is the node's child count. The Pair goes to DisplayDatumProperties
        /// with a scratch location array that is not read afterwards. On success, the document
        /// selection is replaced by this node alone. Returns false for a null node, a reference
        /// entity of another type, or a rejected selection.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            Pair PickEvntArg = null;
            if (node == null)
                return false;
            bool validSelection = false;

            if (node is IReferenceEntity)
            {
                NODETYPE type = (node as DRARINIXTreeNode).GetNodeType();
                switch (type)
                {
                    case NODETYPE.SOLID:
                    case NODETYPE.SHEET:
                    case NODETYPE.WIREBODY:
                    case NODETYPE.DIRECTEDPOINT:
                        {
                            PickEvntArg = new Pair((int)((node as DisplayItemNode).m_NodeID), node);
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The cast to DRARINIXTreeNode is unchecked, so a tree item of another class gives
                // null here.
                PickEvntArg = new Pair((node as DRARINIXTreeNode).Nodes.Count, node);
            }

            if (PickEvntArg != null)
            {
                double[] location = new double[3];
                validSelection = this.DisplayDatumProperties(PickEvntArg, location);
                if (validSelection)
                {
                    CADDocument.ClearSelectedEntities();
                    // The stored selection holds the whole node, with -1 where a pick entry would
                    // hold an entity tag.
                    this.CADDocument.AddSelectedEntity(new Pair(-1, node));
                }
            }
            return validSelection;
        }

        public void OnTreeLostFocus()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// Any change first resets to point-combo focus in coordinates mode. It blanks and disables
        /// the location control in pick mode and drops the picked point data. The combo text then
        /// picks the selection mode and pick filter. Text must match a case exactly; any other text
        /// leaves coordinates mode with the pick filter unchanged. "Co-Ordinates" enables typed
        /// entry and moves focus to Location, so later picks go to CsysLocationCtrl's validator
        /// instead of ValidateForPointCombo.
        /// </summary>
        private void drarinixPointtypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            eCSysFocusInfo = CSysFocusInfo.PointCombo;
            this.ePointSelection = PointSelection.CoOrdinates;
            PointTypeLocationCtrl.X_Location = "";
            PointTypeLocationCtrl.Y_Location = "";
            PointTypeLocationCtrl.Z_Location = "";
            PointTypeLocationCtrl.Enabled = false;
            PointTypeLocationCtrl.DisplayMode = DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.MODE.PICK;
            this.m_dPickedPointData = null;
            switch (this.drarinixPointtypeComboBox.Text)
            {
                case "Edge Mid Point":
                    {
                        this.ePointSelection = PointSelection.EdgeMidpoint;
                        // The argument is the pick filter for the chosen type. Edge choices share
                        // EDGE, the face choice uses FACE, and typed coordinates use
                        // PF_FACE_EDGE_VERTEX.
                        this.SetPickFilter((int)PICKFILTER.EDGE);
                    }
                    break;
                case "Circle/Ellipse Center":
                    this.ePointSelection = PointSelection.EdgeCircle;
                    this.SetPickFilter((int)PICKFILTER.EDGE);
                    break;
                case "Point On Face":
                    {
                        this.ePointSelection = PointSelection.FacePoint;
                        this.SetPickFilter((int)PICKFILTER.FACE);
                    }
                    break;
                case "Point On Edge":
                    this.ePointSelection = PointSelection.EdgePoint;
                    this.SetPickFilter((int)PICKFILTER.EDGE);
                    break;
                case "Co-Ordinates":
                    {
                        PointTypeLocationCtrl.DisplayMode = DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl.MODE.EDIT;
                        this.SetPickFilter((int)PICKFILTER.PF_FACE_EDGE_VERTEX);
                        PointTypeLocationCtrl.Enabled = true;
                        eCSysFocusInfo = CSysFocusInfo.Location;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Axis type value change event
        /// </summary>
        private void AxitTypeComboBox_ValueChanged(object sender, EventArgs e)
        {

            // All three axis controls, both stored endpoints, the selection and the preview are
            // cleared first, and focus moves to the first location. Point-and-direction resets the
            // preview to the origin pointing along +X and enables OK, because a default direction
            // exists. Two-points disables OK until the point handlers find both points valid.
            // NextFocusControl chains the first location to whichever control this axis type needs
            // next.
            this.AxisDirectionCtrl.ClearData();
            this.AxisLocationCtrl.ClearData();
            this.AxisLocationCtrl2.ClearData();
            this.m_bNeedPreview = true;
            this.m_ExtLine1_StartPnt = null;
            this.m_ExtLine2_StartPnt = null;

            this.CADDocument.ClearSelectedEntities();
            
            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            base.Document.RefreshDisplay();
            this.eCSysFocusInfo = CSysFocusInfo.Location;

            switch (this.AxitTypeComboBox.Text)
            {
                case "Using point and direction":
                    this.m_dPreviewLocation[0] = 0;
                    this.m_dPreviewLocation[1] = 0;
                    this.m_dPreviewLocation[2] = 0;
                    this.m_dPreviewNormalDir[0] = 1;
                    this.m_dPreviewNormalDir[1] = 0;
                    this.m_dPreviewNormalDir[2] = 0;
                    AxisDirectionCtrl.X_Direction = "1";
                    this.AxisLocationCtrl.NextFocusControl = AxisDirectionCtrl;
                    this.AxisTabCtrl.SelectedTab = AxisTabCtrl.Tabs[0];
                    this.drarinixAxisOkButton.Enabled = true;
                    break;

                case "Using two points":
                    this.AxisTabCtrl.SelectedTab = AxisTabCtrl.Tabs[1];
                    this.AxisLocationCtrl.NextFocusControl = AxisLocationCtrl2;
                    this.drarinixAxisOkButton.Enabled = false;
                    break;
                default:
                    break;
            }

            // The clear, delete and refresh are repeated after the switch. Whatever the tab and
            // control changes above leave behind, the handler still ends with no selection and no
            // cached preview.
            this.m_bNeedPreview = true;
            this.CADDocument.ClearSelectedEntities();
            GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            base.Document.RefreshDisplay();
        }

        /// <summary>
        /// Maps a control's focus notice to eCSysFocusInfo, using the info text and the sender's
        /// Tag. "Direction" uses the tags X_Direction and Z_Direction, "Location" uses Location1
        /// and Location2, and "C-Sys" selects the reference coordinate system. Any other
        /// combination, or a sender of another control type, leaves focus unchanged. Tag is
        /// converted with ToString without a null check.
        /// </summary>
        private void FocusInfoEvent(object sender, object info)
        {
            string reference = info.ToString();

            switch (reference)
            {
                case "Direction":
                    {
                        DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl DirectionCtrl = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
                        if (DirectionCtrl != null)
                        {
                            string tag = DirectionCtrl.Tag.ToString();
                            switch (tag)
                            {
                                case "X_Direction":
                                    eCSysFocusInfo = CSysFocusInfo.XDirection;
                                    break;
                                case "Z_Direction":
                                    eCSysFocusInfo = CSysFocusInfo.ZDirection;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                case "Location":
                    {
                        DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl LocationCtrl = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl;
                        if (LocationCtrl != null)
                        {
                            string tag = LocationCtrl.Tag.ToString();
                            switch (tag)
                            {
                                case "Location1":
                                    {
                                        eCSysFocusInfo = CSysFocusInfo.Location;

                                        // When the first location regains focus for an axis of
                                        // type index 0 and the second point is not valid, the
                                        // second endpoint is set to null. The cursor-following
                                        // point is discarded and the preview redrawn without it.
                                        if ((this.GetRefEntityType() ==
                                            REFENTITYTYPE.AXIS) &&
                                            (this.AxitTypeComboBox.SelectedIndex == 0))
                                        {
                                            if (!this.bIsValidLoc2)
                                            {
                                                if (this.m_ExtLine2_StartPnt != null)
                                                {
                                                    this.m_ExtLine2_StartPnt = null;

                                                    if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                                                    {
                                                        GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                                                    }
                                                    base.Document.RefreshDisplay();
                                                }

                                            }
                                        }
                                    }
                                    break;

                                case "Location2":
                                    eCSysFocusInfo = CSysFocusInfo.Location2;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    break;

                case "C-Sys":
                    eCSysFocusInfo = CSysFocusInfo.MoveAboutRefCSys;
                    break;
            }
        }

        /// <summary>
        /// Routes by the control's designer Name. Reference-direction controls update
        /// m_dPreviewRefDirection through UpdateRefDirData, and normal-direction controls go
        /// through UpdateNormalData. These strings must match the control names exactly. The
        /// preview is dropped and the view refreshed even when the sender is not a direction
        /// control.
        /// </summary>
        private void FlipEvent(object sender, System.EventArgs e)
        {
            DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl DirectionCtrl = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
            if (DirectionCtrl != null)
            {
                switch (DirectionCtrl.Name)
                {
                    case "CsysDirectionCtrl1":
                    case "CreateplaneDirectionCtrl2":
                        {
                            UpdateRefDirData(DirectionCtrl);
                        }
                        break;
                    case "CsysDirectionCtrl2":
                    case "AxisDirectionCtrl":
                    case "CreateplaneDirectionCtrl1":
                        {
                            UpdateNormalData(DirectionCtrl);
                        }
                        break;

                    default:
                        break;
                }

            }

            if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
            }
            base.Document.RefreshDisplay();

        }

        /// <summary>
        /// These value-changed handlers each push one control's data into preview state. Location
        /// controls use UpdateLocationData. CsysDirectionCtrl2, CreateplaneDirectionCtrl1 and
        /// AxisDirectionCtrl use UpdateNormalData. CsysDirectionCtrl1 and CreateplaneDirectionCtrl2
        /// use UpdateRefDirData. This grouping matches the one in FlipEvent.
        /// </summary>
        private void CsysLocInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateLocationData(this.CsysLocationCtrl);
        }

        private void AxisLocInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateLocationData(this.AxisLocationCtrl);

            double displayFactor = this.CADDocument.GetDisplayConverFactor();

            if (this.AxitTypeComboBox.SelectedIndex == 0)
            {
                if (m_ExtLine2_StartPnt == null)
                    DynamicPreview = true;
                if (this.m_ExtLine1_StartPnt == null)
                    this.m_ExtLine1_StartPnt = new double[3];
                // OK is enabled only when the direction between the two points is valid and the
                // second point is present and valid. The check reads the location controls, so it
                // sees the first point as edited, though m_ExtLine1_StartPnt is updated after it.
                if ((this.ValidateTwoPointAxisDirection() && (this.m_ExtLine2_StartPnt != null)) && this.bIsValidLoc2)
                {
                    this.drarinixAxisOkButton.Enabled = true;
                }
                this.m_ExtLine1_StartPnt[0] = Convert.ToDouble(AxisLocationCtrl.X_Location) / displayFactor;
                this.m_ExtLine1_StartPnt[1] = Convert.ToDouble(AxisLocationCtrl.Y_Location) / displayFactor;
                this.m_ExtLine1_StartPnt[2] = Convert.ToDouble(AxisLocationCtrl.Z_Location) / displayFactor;
            }
            // The cached preview is dropped on every edit, whatever the axis type. The refresh is
            // skipped when there is no document.
            if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
            }
            if (this.CADDocument != null)
            {
                base.Document.RefreshDisplay();
            }

        }

        /// <summary>
        /// Stores the second axis endpoint in model units, the control text divided by the display
        /// factor, and allocates it first if a clear event set it to null. OK is enabled when the
        /// two-point direction checks out and a first point exists. Unlike the first-point handler,
        /// this one does not test the axis type index or bIsValidLoc2, and it does not disable OK.
        /// </summary>
        private void AxisLocationCtrl2_InfoValueChangedEvent(object sender, EventArgs e)
        {

            double displayFactor = this.CADDocument.GetDisplayConverFactor();
            if (this.m_ExtLine2_StartPnt == null)
                this.m_ExtLine2_StartPnt = new double[3];
            this.m_ExtLine2_StartPnt[0] = Convert.ToDouble(AxisLocationCtrl2.X_Location) / displayFactor;
            this.m_ExtLine2_StartPnt[1] = Convert.ToDouble(AxisLocationCtrl2.Y_Location) / displayFactor;
            this.m_ExtLine2_StartPnt[2] = Convert.ToDouble(AxisLocationCtrl2.Z_Location) / displayFactor;

            if (this.ValidateTwoPointAxisDirection() && (this.m_ExtLine1_StartPnt != null))
            {
                this.drarinixAxisOkButton.Enabled = true;
            }

            if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
            {
                GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
            }
            if (this.CADDocument != null)
            {
                base.Document.RefreshDisplay();
            }

        }

        private void PlaneLocInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateLocationData(this.CreateplaneLocationCtrl);
        }

        private void PointLocInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateLocationData(this.PointTypeLocationCtrl);
        }

        private void CsysNormalInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateNormalData(this.CsysDirectionCtrl2);
        }

        private void PlaneNormalInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateNormalData(this.CreateplaneDirectionCtrl1);
        }

        private void AxisDirInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateNormalData(this.AxisDirectionCtrl);
        }

        private void CsysRefDirInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateRefDirData(this.CsysDirectionCtrl1);
        }

        private void PlaneRefDirInfoValueChangedEvent(object sender, EventArgs e)
        {
            UpdateRefDirData(this.CreateplaneDirectionCtrl2);
        }

        /// <summary>
        /// Runs for any location control, not only the axis ones. It resets the preview location to
        /// the origin, allocating it if needed, and forgets the first axis endpoint. For axis type
        /// index 0 it disables OK, since a point is now missing. Document and tree selections and
        /// the cached preview are then cleared.
        /// </summary>
        private void LocationCtrl_LocationCtrlOnDataClearEvent(object sender)
        {
            if (sender is DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl)
            {
                this.CADDocument.ClearSelectedEntities();
                if (this.m_dPreviewLocation == null)
                {
                    this.m_dPreviewLocation = new double[3];
                }
                this.m_dPreviewLocation[0] = 0;
                this.m_dPreviewLocation[1] = 0;
                this.m_dPreviewLocation[2] = 0;

                this.m_ExtLine1_StartPnt = null;

                if (this.AxitTypeComboBox.SelectedIndex == 0)
                {
                    this.drarinixAxisOkButton.Enabled = false;
                }
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                base.Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Clearing the second axis location drops its endpoint and validity flag and always
        /// disables OK. The preview and selections are then cleared as for the first location.
        /// </summary>
        private void AxisLocationCtrl2_LocationCtrlOnDataClearEvent(object sender)
        {
            if (sender is DRARINIX.TalviNix.CCECADControls.DRARINIXLocationCtrl)
            {
                this.CADDocument.ClearSelectedEntities();
                this.m_ExtLine2_StartPnt = null;
                this.bIsValidLoc2 = false;
                this.drarinixAxisOkButton.Enabled = false;
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());

                GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                base.Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Restores each direction control's default. The text field for the default axis is set to
        /// "1", and the matching preview vector is set to that unit vector, allocated if null. The
        /// defaults are: CsysDirectionCtrl1 +X, CsysDirectionCtrl2 +Z, AxisDirectionCtrl +X,
        /// CreateplaneDirectionCtrl1 +X, CreateplaneDirectionCtrl2 +Z. For an unknown name, no
        /// vector changes, but selections and the preview are still cleared.
        /// </summary>
        private void DirectionCtrl_DirectionCtrlOnDataClearEvent(object sender)
        {
            DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl DirectionCtrl = sender as DRARINIX.TalviNix.CCECADControls.DRARINIXDirectionCtrl;
            if (DirectionCtrl != null)
            {
                switch (DirectionCtrl.Name)
                {
                    case "CsysDirectionCtrl1":
                        CsysDirectionCtrl1.X_Direction = "1";
                        if (m_dPreviewRefDirection == null)
                        {
                            m_dPreviewRefDirection = new double[3];
                        }
                        m_dPreviewRefDirection[0] = 1;
                        m_dPreviewRefDirection[1] = 0;
                        m_dPreviewRefDirection[2] = 0;
                        break;
                    case "CsysDirectionCtrl2":
                        CsysDirectionCtrl2.Z_Direction = "1";
                        if (m_dPreviewNormalDir == null)
                        {
                            m_dPreviewNormalDir = new double[3];
                        }
                        m_dPreviewNormalDir[0] = 0;
                        m_dPreviewNormalDir[1] = 0;
                        m_dPreviewNormalDir[2] = 1;
                        break;
                    case "AxisDirectionCtrl":
                        this.AxisDirectionCtrl.X_Direction = "1";
                        if (this.m_dPreviewNormalDir == null)
                        {
                            this.m_dPreviewNormalDir = new double[3];
                        }
                        this.m_dPreviewNormalDir[0] = 1;
                        this.m_dPreviewNormalDir[1] = 0;
                        this.m_dPreviewNormalDir[2] = 0;
                        break;
                    case "CreateplaneDirectionCtrl1":
                        this.CreateplaneDirectionCtrl1.X_Direction = "1";
                        if (m_dPreviewNormalDir == null)
                        {
                            m_dPreviewNormalDir = new double[3];
                        }
                        m_dPreviewNormalDir[0] = 1;
                        m_dPreviewNormalDir[1] = 0;
                        m_dPreviewNormalDir[2] = 0;
                        break;
                    case "CreateplaneDirectionCtrl2":
                        CreateplaneDirectionCtrl2.Z_Direction = "1";
                        if (m_dPreviewRefDirection == null)
                        {
                            m_dPreviewRefDirection = new double[3];
                        }
                        m_dPreviewRefDirection[0] = 0;
                        m_dPreviewRefDirection[1] = 0;
                        m_dPreviewRefDirection[2] = 1;
                        break;
                }
                if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }
                base.CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                base.Document.RefreshDisplay();
            }
        }

        /// <summary>
        /// Reads referenceComboBox's index. Index 0 shows the first move-type tab. Any other index
        /// shows the second tab, and indexes 1 to 3 relabel the rotation as about X, Y or Z. The
        /// move/copy matrix is then recomputed. If that fails, the handler returns without touching
        /// the preview. The preview is dropped only while m_bNeedPreview is set.
        /// </summary>
        private void ccecomptransfmovetypeComboBox_ValueChanged(object sender, EventArgs e)
        {
            int RefEntityIndex = this.referenceComboBox.SelectedIndex;
            if (this.referenceComboBox.SelectedIndex == 0)
            {
                this.moveTypeTabCtrl.SelectedTab = this.moveTypeTabCtrl.Tabs[0];
            }
            else
            {
                this.moveTypeTabCtrl.SelectedTab = this.moveTypeTabCtrl.Tabs[1];
                switch (RefEntityIndex)
                {
                    case 1:
                        this.rotateLabel.Text = "Rotate about X by";
                        break;
                    case 2:
                        this.rotateLabel.Text = "Rotate about Y by";
                        break;
                    case 3:
                        this.rotateLabel.Text = "Rotate about Z by";
                        break;

                    default:
                        break;
                }
            }

            if (!this.ComputeMoveCopyMatrix())
            {
                return;
            }

            if (this.m_bNeedPreview)
            {
                if (this.m_featureDisplayNode != null)
                {
                    if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                    {
                        GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                    }
                }
                if (this.CADDocument != null)
                {
                    base.Document.RefreshDisplay();
                }
            }
        }

        /// <summary>
        /// Focusing the reference pick control sends later picks to ValidatePick's ReferenceEntity
        /// branch, which keeps bodies and directed points.
        /// </summary>
        private void referencePickCtrl_FocusInfoEvent(object sender, object info)
        {
            this.eCSysFocusInfo = CSysFocusInfo.ReferenceEntity;
        }

        /// <summary>
        /// Clearing the reference disables move and copy and sets the reference type to NONE. It
        /// zeroes the preview location, reference direction and normal in place. These three arrays
        /// are indexed without null checks, so they must already be allocated. The preview and
        /// selections are then cleared.
        /// </summary>
        private void referencePickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            this.eCSysFocusInfo = CSysFocusInfo.ReferenceEntity;
            this.copyButton.Enabled = false;
            this.moveButton.Enabled = false;
            this.m_nMoveCopyRefEntType = REFENTITYTYPE.NONE;
            for (int i = 0; i < 3; i++)
            {
                this.m_dPreviewLocation[i] = 0;
                this.m_dPreviewRefDirection[i] = 0;
                this.m_dPreviewNormalDir[i] = 0;
            }
            if (this.m_featureDisplayNode != null)
            {
                if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }
            }

            if (this.CADDocument != null)
            {
                this.CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                base.Document.RefreshDisplay();
            }

        }

        /// <summary>
        /// Clearing the reference coordinate system moves focus to MoveAboutRefCSys and recomputes
        /// the matrix. If that computation fails, the handler returns with the old preview and
        /// selections still in place.
        /// </summary>
        private void referenceCSysPickCtrl_PickCtrlOnDataClearEvent(object sender)
        {
            this.eCSysFocusInfo = CSysFocusInfo.MoveAboutRefCSys;
            if (!this.ComputeMoveCopyMatrix())
            {
                return;
            }
            if (this.m_featureDisplayNode != null)
            {
                if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }
            }

            if (this.CADDocument != null)
            {
                this.CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                base.Document.RefreshDisplay();
            }

        }

        /// <summary>
        /// Cleans up the numeric text before the move/copy matrix is rebuilt. Empty or unparsable
        /// text becomes "0". For example "abc" becomes "0", while "-3.5" is kept. A lone "-"
        /// returns at once, so a negative number can be typed, and it also skips the matrix rebuild
        /// for that keystroke. The handler is detached while Text is reset so the assignment does
        /// not re-enter this method.
        /// </summary>
        private void Edit_BoxValueChanged(object sender, System.EventArgs e)
        {
            DRARINIXEditBox Edit_Box = sender as DRARINIXEditBox;
            if (Edit_Box == null)
            {
                return;
            }

            if (Edit_Box.Text == string.Empty)
            {
                Edit_Box.ValueChanged -= new EventHandler(Edit_BoxValueChanged);
                Edit_Box.Text = "0";
                Edit_Box.ValueChanged += new EventHandler(Edit_BoxValueChanged);
            }
            else
            {
                if (Edit_Box.Text == "-")
                {
                    return;
                }

                try
                {
                    // double.Parse uses the current culture, so the decimal separator it accepts
                    // follows the system settings.
                    double.Parse(Edit_Box.Text);
                }
                catch
                {
                    Edit_Box.ValueChanged -= new EventHandler(Edit_BoxValueChanged);
                    Edit_Box.Text = "0";
                    Edit_Box.ValueChanged += new EventHandler(Edit_BoxValueChanged);
                }
            }

            if (!this.ComputeMoveCopyMatrix())
            {
                return;
            }

            // The move button state is updated only after a successful matrix computation. The
            // preview is then flagged for rebuild and the cached list and selections are cleared.
            this.ModifyMoveButtonState();

            this.m_bNeedPreview = true;

            if (this.m_featureDisplayNode != null)
            {
                if (GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
                {
                    GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
                }
            }
            if (this.CADDocument != null)
            {
                this.CADDocument.ClearSelectedEntities();
                CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());
                base.Document.RefreshDisplay();
            }
        }
    }//End of class CreateCSys
}//End of namespace
