/*
 * Handles mouse picks for a measurement panel. After the first pick, a mouse-move delegate
 * previews a point-to-point distance. The pick handler then branches on m_nSubOption to measure
 * between two picks, measure one edge, or compute mass properties. A two-pick measurement is
 * driven by m_EntityCnt: CollectFirstEntity raises it from 0 to 1, and PickedEntity sets it back
 * to 0 after the second pick, with m_Measure2PntEnty holding both picks. PickedEntity calls
 * InitialiseForPick before anything else, so earlier arrows, values and grid rows are discarded
 * before results are rebuilt as measureInfoList rows and dimension arrows.
 */
using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.DisplayUtility;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using UnifiedInterop;
using ESUtil = DRARINIX.EnSuiteUIUtility;
using Vector = DRARINIX.MathUtil.Vector;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Each read builds a new OnPickMouseMove delegate wrapping PickMouseMoveEntities, so the
        /// caller gets a fresh delegate bound to this control every time.
        /// </summary>
        public DRARINIX.EnSuiteUIUtility.OnPickMouseMove pickMouseMoveProperty
        {
            get
            {
                return new OnPickMouseMove(PickMouseMoveEntities);
            }
        }

        /// <summary>
        /// Returns true only when one entity is already picked, the sub-option is TwoEntities or
        /// None, the event carries at least one pick, and the current mouse point is a positive
        /// distance from the stored first point. ComputeDistanceBtnEntities also calls it directly
        /// on the second pick to compute m_dPtToPtDist and fill slot 1.
        /// </summary>
        public bool PickMouseMoveEntities(PickEventArgs e)
        {
            if (m_EntityCnt == 1)
            {
                if (m_nSubOption == MeasureSubOption.TwoEntities || m_nSubOption == MeasureSubOption.None)//add point to point measure feature while dragging the first measure entity
                {
                    if (e.PsIDs.Count <= 0)
                    {
                        return false;
                    }

                    // m_MousePicked3DPoint holds the first pick's point, copied in by
                    // ComputeDistanceBtnEntities or ComputeTessEdgeValue, so this measures from
                    // the first pick to the point under the cursor.
                    m_dPtToPtDist = DRARINIX.MathUtil.Vector.Distance(this.m_MousePicked3DPoint, e.Mouse3DPoint);

                    // A zero distance, such as hovering exactly on the first point, leaves slot 1
                    // and the drawing untouched and returns false.
                    if (m_dPtToPtDist > 0)
                    {
                        // Slot 1 always holds the most recently hovered entity, so the second pick
                        // overwrites whatever the preview stored.
                        m_Measure2PntEnty[1] = e.PsIDs[0];
                        DoMeasureGlStuff(m_MousePicked3DPoint, e.Mouse3DPoint, m_dPtToPtDist);
                        // The message is in display units. For example, a distance of 5 with a
                        // conversion factor of 25.4 is formatted from 127.
                        GetDimInStringFormat(m_dPtToPtDist * CADDocument.GetDisplayConverFactor(), ref  m_DimMsg);

                        m_isGlEntityCreated = true;
                        // The existing GL list of the feature display node is deleted so the
                        // previous preview does not stay on screen next to the new one.
                        if (GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
                            GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the prompt from the first true flag, checked in the order Distance/Angle,
        /// Distance, Length/Radius, Volume/Weight. Only the Distance key is tested with ContainsKey
        /// before it is read. If no flag is true, the label is left unchanged.
        /// </summary>
        private void UpdateUserActionLabelText()
        {
            if ((bool)FeatureSubOption["Distance/Angle"])
            {
                MeasureLabel.Content = "Select first entity";
                return;
            }
            if (FeatureSubOption.ContainsKey("Distance") && (bool)FeatureSubOption["Distance"])
            {
                MeasureLabel.Content = "Select first entity";
                return;
            }
            else
            {
                if ((bool)FeatureSubOption["Length/Radius"])
                {
                    MeasureLabel.Content = "Select an Edge";
                    return;
                }
                if ((bool)FeatureSubOption["Volume/Weight"])
                {
                    MeasureLabel.Content = "Select a body";
                }
            }
        }

        //Important: Clear the GL entity if picked entity is nothing else compute distance
        public bool PickedEntity(PickEventArgs e)
        {
            // The reset runs before the empty-pick check, so even a click on nothing removes the
            // previous arrows, values and grid rows.
            InitialiseForPick();
            UpdateUserActionLabelText();

            // An empty pick clears the GL entity and sets the count back to 0, so the next pick
            // starts a new two-entity measurement.
            if (e.PsIDs.Count == 0)
            {
                this.ClearGLEntity();
                m_EntityCnt = 0;
                return false;
            }

            // The display node is created on the first non-empty pick. On later picks only its old
            // GL list is deleted, and the node itself is reused.
            if (m_featureDisplayNode == null)
            {
                CreateFeatureDisplayNode();
            }
            else
            {
                if (GlUtility.IsGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID))
                {
                    GlUtility.DeleteGLList(((DisplayItemNode)m_featureDisplayNode).m_NodeID);
                }
            }

            isEntityPickMeasure = false;
            eMeasureFeatureRedrawOption = MeasureAngleType.None;

            // Zeroing the id after deleting the centre-axis list makes later IsGLList checks on it
            // see no list.
            if (GlUtility.IsGLList((uint)m_glCntrAxisList))
            {
                GlUtility.DelGLListAndId((uint)m_glCntrAxisList, 1);
                m_glCntrAxisList = 0;
            }
            // Precision and conversion factors are cached for this pick.
            // ComputeDistanceBtnEntities formats m_DimMsg with m_dConversionFactor.
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
            m_dConversionFactor = CADDocument.GetDisplayConverFactor();
            m_dAngleConversionFactor = CADDocument.GetAngularDisplayConverFactor();

            // Only the second pick of the TwoEntities branch can set this to true, meaning both
            // picks carry the same entity id.
            bool isSelectedObjectSame = false;

            switch (m_nSubOption)
            {
                // With no sub-option, picks are measured only in point-cloud or tessellation
                // documents. For other document types this branch does nothing.
                case MeasureSubOption.None:
                    if (Document.GetDocumentType() == ESUtil.DOCUMENTTYPE.POINTCLOUD
                        || Document.GetDocumentType() == ESUtil.DOCUMENTTYPE.TESSELATION)
                    {
                        // m_EntityCnt is 0 or 1 here. On a first pick, ComputeDistanceBtnEntities
                        // goes through CollectFirstEntity, which writes slot 0 again and raises
                        // the count to 1.
                        m_Measure2PntEnty[m_EntityCnt] = e.PsIDs[0];
                        if (m_EntityCnt == 0)
                        {
                            this.ComputeDistanceBtnEntities(e);
                        }
                        else if (m_EntityCnt == 1)
                        {
                            // Second pick: point-to-point distance from the stored first point.
                            // Then the count resets and both picks are re-added to the selection.
                            this.ComputeDistanceBtnEntities(e);
                            isEntityPickMeasure = false;
                            m_EntityCnt = 0;
                            CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                            CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                        }
                    }
                    break;
                case MeasureSubOption.TwoEntities:
                    m_Measure2PntEnty[m_EntityCnt] = e.PsIDs[0];
                    if (m_EntityCnt == 0)
                    {
                        // The first pick only records the entity and point and prompts for the
                        // second. The mouse-move preview takes over from here.
                        MeasureLabel.Content = "Select second entity";
                        this.ComputeDistanceBtnEntities(e);
                    }
                    else if (m_EntityCnt == 1)
                    {
                        isSelectedObjectSame = this.ComputeDistanceBtnEntities(e);
                        isEntityPickMeasure = false;
                        // Ids come from Pair.First of each stored pick. They are compared so that
                        // the same entity is not added to the selection twice.
                        int prevEntId = (int)((System.Web.UI.Pair)m_Measure2PntEnty[0]).First;
                        int presentEntId = (int)((System.Web.UI.Pair)m_Measure2PntEnty[1]).First;
                        // Tessellation and point-cloud documents skip the node type checks and
                        // show only the point-to-point row built by ComputeDistanceBtnEntities.
                        if ((Document.GetDocumentType() == ESUtil.DOCUMENTTYPE.TESSELATION) || (Document.GetDocumentType() == ESUtil.DOCUMENTTYPE.POINTCLOUD))
                        {
                            m_EntityCnt = 0;
                            this.Set_Info_to_Grid();
                            CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                            if (prevEntId != presentEntId)
                            {
                                CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                            }
                        }
                        else
                        {
                            // In other documents each Pair.Second is a tree node. Its cumulative
                            // transform is stored for MeasureTwoEntitiesSubOption to use.
                            DRARINIXTreeNode firstNode = (DRARINIXTreeNode)((System.Web.UI.Pair)m_Measure2PntEnty[0]).Second;
                            NODETYPE firstNodeType = firstNode.GetNodeType();

                            DRARINIXTreeNode secondNode = (DRARINIXTreeNode)((System.Web.UI.Pair)m_Measure2PntEnty[1]).Second;
                            NODETYPE secondNodeType = secondNode.GetNodeType();

                            this.m_FirstEntTransf = new EsTransfMatrix(firstNode.GetTransformation_Cum());
                            this.m_SecondEntTransf = new EsTransfMatrix(secondNode.GetTransformation_Cum());

                            // A reference-entity node is always accepted, and is flagged when it
                            // is a SUBASSEMBLY. A non-reference node is accepted only when its
                            // type is PATH. For example, a reference SUBASSEMBLY paired with a
                            // non-reference PART sets flag 1 and also bInvalidSel, so no extra
                            // measures are computed.
                            bool bvalidSelWithSubAssemFlag1 = false;
                            bool bvalidSelWithSubAssemFlag2 = false;
                            bool bInvalidSel = false;

                            if (firstNode is UnifiedInterop.IReferenceEntity)
                            {
                                if (firstNodeType == UnifiedInterop.NODETYPE.SUBASSEMBLY) //sub-assembly
                                    bvalidSelWithSubAssemFlag1 = true;
                            }
                            else
                            {
                                if (firstNodeType != UnifiedInterop.NODETYPE.PATH)
                                    bInvalidSel = true;
                            }
                            if (secondNode is UnifiedInterop.IReferenceEntity)
                            {
                                if (secondNodeType == UnifiedInterop.NODETYPE.SUBASSEMBLY)
                                    bvalidSelWithSubAssemFlag2 = true;
                            }
                            else
                            {
                                if (secondNodeType != UnifiedInterop.NODETYPE.PATH)
                                    bInvalidSel = true;
                            }
                            // Extra measures are computed only for CAD3D documents with both
                            // selections valid. Otherwise the point-to-point row is the only
                            // result.
                            if ((Document.GetDocumentType() == ESUtil.DOCUMENTTYPE.CAD3D) && (!bInvalidSel))
                            {
                                this.MeasureTwoEntitiesSubOption(e, prevEntId, presentEntId, bvalidSelWithSubAssemFlag1, bvalidSelWithSubAssemFlag2);//Compute distance for computed values
                            }
                            // The count resets before display, so the next pick starts a new pair
                            // whatever the outcome.
                            m_EntityCnt = 0;

                            // Priority runs before Set_Info_to_Grid so that rows it unchecks are
                            // shown unchecked.
                            this.SetPriorityForDisplay();

                            this.Set_Info_to_Grid();
                            CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                            if (prevEntId != presentEntId)
                            {
                                CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                            }
                        }
                    }
                    break;
                case MeasureSubOption.EdgeMeasure:

                    // CAD3D documents use the solid edge routine. Every other document type goes
                    // to the tessellation routine, which handles only polyline line strips.
                    if (Document.GetDocumentType() == ESUtil.DOCUMENTTYPE.CAD3D)
                    {
                        this.ComputeEdgeValue(e.PsIDs, e.Mouse3DPoint);
                    }
                    else
                    {
                        this.ComputeTessEdgeValue(e.PsIDs, e.Mouse3DPoint);
                    }

                    // InitialiseForPick set m_dimArrow to null, so a non-null arrow here means
                    // this pick produced an edge dimension. Only then are the create-dimension
                    // button shown and the grid and label hidden.
                    if (m_dimArrow != null)
                    {
                        CreateDimensionBtn.Visibility = System.Windows.Visibility.Visible;
                        MeasureDataGrid.Visibility = System.Windows.Visibility.Collapsed;

                        MeasureLabel.Visibility = System.Windows.Visibility.Collapsed;
                        applymatGrid.Visibility = System.Windows.Visibility.Collapsed;

                        FeatureSubOption["Length/Radius"] = true;
                    }
                    break;
                case MeasureSubOption.Mass:
                    // The picked node is taken from Pair.Second of the first pick. A node that is
                    // not a DRARINIXTreeNode, or has a type outside the list, leaves mass info
                    // cleared.
                    DRARINIXTreeNode massSelectedNode = ((System.Web.UI.Pair)e.PsIDs[0]).Second as DRARINIXTreeNode;
                    if (massSelectedNode != null)
                    {
                        NODETYPE nType = massSelectedNode.GetNodeType();
                        if (nType == UnifiedInterop.NODETYPE.DOCUMENT || nType == UnifiedInterop.NODETYPE.PART || nType == UnifiedInterop.NODETYPE.TESSELLATION || nType == UnifiedInterop.NODETYPE.TESSELLATIONBODY || nType == UnifiedInterop.NODETYPE.TESSELLATIONPATH)
                        {
                            m_MassSelectedNode = massSelectedNode;
                            this.ComputeMassProperties();
                        }
                    }
                    break;
            }
            // Control states are re-validated after every branch, including branches that computed
            // nothing.
            this.ValidateFeatureControls();
            return isSelectedObjectSame;
        }

        /// <summary>
        /// This function will reset all the member variables
        /// </summary>
        private void InitialiseForPick()
        {
            // Each arrow's GL list and memory are released, and the field is set to null here,
            // because ClearDimArrow cannot null the caller's field.
            ClearDimArrow(m_dimArrow);
            m_dimArrow = null;
            ClearDimArrow(m_dimPt2PtArrow);
            m_dimPt2PtArrow = null;
            ClearDimArrow(m_dimShrtDistArrow);
            m_dimShrtDistArrow = null;
            ClearDimArrow(m_dimCntrArrow);
            m_dimCntrArrow = null;

            // Results are zeroed so that a pick which computes nothing leaves no stale values
            // behind.
            m_dPtToPtDist = 0;
            m_dShortDist = 0;
            m_dCenterDist = 0;
            m_dAngle = 0;
            m_dDistance = 0;
            m_dNormalDistance = 0;

            //Free the memory as it is being reused
            m_FirstEntTransf = null;
            m_SecondEntTransf = null;

            m_ShtDistDimMsg = "";
            m_AngleDimMsg = "";
            m_DimMsg = "";
            // Centre-distance parameters are released and dropped so that a new set is built for
            // the next measurement.
            if (mCtrDistParams != null)
            {
                mCtrDistParams.ReleaseMemory();
                mCtrDistParams = null;
            }
            // The list was just emptied, so the Count check below holds and the grid, button and
            // material panel are hidden while the prompt label is shown.
            measureInfoList.Clear();

            this.ClearMeasureInfo();

            if (measureInfoList.Count == 0)
            {
                MeasureDataGrid.Visibility = System.Windows.Visibility.Collapsed;
                CreateDimensionBtn.Visibility = System.Windows.Visibility.Collapsed;
                applymatGrid.Visibility = System.Windows.Visibility.Collapsed;
                MeasureLabel.Visibility = System.Windows.Visibility.Visible;
            }

            this.ClearMassInfo();

            // Each measure type has a fixed colour, used both for its grid row and for its arrow.
            // These are restored on every pick.
            mColorPt2Pt = Color.Red;
            mColorCntrDist = Color.Yellow;
            mColorShrtDist = Color.Lime;
            mColorAngle = Color.Blue;

            // Resetting to the default mask brings back measure types that SetPriorityForDisplay
            // removed on an earlier pick.
            m_nMeasureSelection = MeasureType.m_nMaskFlag;
            if (m_nSubOption == MeasureSubOption.EdgeMeasure)
            {
                MeasureLabel.Content = "Select an Edge";
            }
        }

        /// <summary>
        /// Each row is a List&lt;object&gt; holding [0] the checked flag, [1] the measure name and
        /// [2] the formatted value. A zero result is found by comparing text with "0 " plus the
        /// unit string, so it matches only when the rounded value formats exactly that way.
        /// </summary>
        private void SetPriorityForDisplay()
        {
            if (this.measureInfoList.Count < 1)
                return;
            bool bSamePt2PtFlag = false;
            bool bSameCntrDistFlag = false;
            bool bSameShrtDistFlag = false;
            bool bSameAngleFlag = false;
            string zeroPt2PtStr = "0 " + CADDocument.GetDocumentDisplayUnitAsString();
            int defaultMask = (int)MeasureType.m_nMaskFlag;

            for (int i = 0; i < this.measureInfoList.Count; i++)
            {
                List<object> info = (List<object>)measureInfoList[i];
                string strMeasureName = (string)info[1];

                switch (strMeasureName)
                {
                    case "Point to Point":// Pt to Pt value 0 - means edge or Pt selection
                        if ((string)info[2] != zeroPt2PtStr)
                        {
                            bSamePt2PtFlag = true;
                        }
                        else
                        {
                            // ANDing with defaultMask minus the PointToPoint bit clears that bit
                            // and keeps only bits of the default mask. For example, with a
                            // hypothetical default of 1|2|4|8 and PointToPoint as 1, the selection
                            // is ANDed with 14.
                            m_nMeasureSelection &= (MeasureType)(defaultMask & ~(int)MeasureType.PointToPoint);//discard point2point
                            UncheckUI("Point to Point");
                        }
                        break;
                    case "Shortest Distance": // Shortest distance
                        if ((string)info[2] != zeroPt2PtStr)
                        {
                            bSameShrtDistFlag = true;
                        }
                        else
                        {
                            m_nMeasureSelection &= (MeasureType)(defaultMask & ~(int)MeasureType.ShortestDistance);//discard shortest distance
                            UncheckUI("Shortest Distance");
                        }
                        break;
                    case "Angle": // angle
                        // Angles are compared against the angular unit string, not the length unit
                        // used for the distance rows.
                        string zeroAngleStr = "0 " + CADDocument.GetDocumentDisplayAngularUnitAsString();
                        if ((string)info[2] != zeroAngleStr)
                        {
                            bSameAngleFlag = true;
                        }
                        else
                        {
                            m_nMeasureSelection &= (MeasureType)(defaultMask & ~(int)MeasureType.Angle);//discard angle
                            UncheckUI("Angle");
                        }
                        break;
                    case "Center Distance":   // center distance
                        // A centre distance counts as present whatever its value, zero included.
                        bSameCntrDistFlag = true;
                        break;
                    default:
                        break;
                }
            }

            #region Priority Issue fix
            // Priority among non-zero results: point-to-point is dropped when a shortest or centre
            // distance exists, and shortest distance is dropped when a centre distance exists. For
            // example, rows of point-to-point 10, shortest 4 and centre 6 leave only the centre
            // distance checked.
            if (bSamePt2PtFlag)
            {
                if (bSameShrtDistFlag || bSameCntrDistFlag)
                {
                    m_nMeasureSelection &= (MeasureType)(defaultMask & ~(int)MeasureType.PointToPoint);//discard point2point
                    UncheckUI("Point to Point");
                }
            }
            // A non-zero angle is unchecked here, and a zero angle was unchecked in the loop, so
            // the Angle row ends up unchecked in both cases.
            if (bSameAngleFlag)
            {
                m_nMeasureSelection &= (MeasureType)(defaultMask & ~(int)MeasureType.Angle);//discard angle
                UncheckUI("Angle");
            }
            if (bSameShrtDistFlag)
            {
                if (bSameCntrDistFlag)
                {
                    m_nMeasureSelection &= (MeasureType)(defaultMask & ~(int)MeasureType.ShortestDistance);//discard shortest distance
                    UncheckUI("Shortest Distance");
                }
            }
            #endregion
        }

        /// <summary>
        /// Unchecks only the first row with the given name and then stops. A name with no row
        /// changes nothing.
        /// </summary>
        private void UncheckUI(string sMeasureTest)
        {
            for (int i = 0; i < this.measureInfoList.Count; i++)
            {
                List<object> info = (List<object>)this.measureInfoList[i];
                string strMeasureName = (string)info[1];
                if (strMeasureName == sMeasureTest)
                {
                    info[0] = (bool)false;
                    return;
                }
            }
        }

        /// <summary>
        /// On the first pick, the entity is stored and its point copied into the existing
        /// m_MousePicked3DPoint array, and mouse-move preview is enabled. On the second pick, it
        /// builds the point-to-point row and arrow, and returns true when both picks share an
        /// entity id.
        /// </summary>
        private bool ComputeDistanceBtnEntities(PickEventArgs e)
        {
            int entityId = Convert.ToInt32(((System.Web.UI.Pair)e.PsIDs[0]).First);

            bool isSelectedObjectSame = false;

            if (m_EntityCnt == 0)
            {
                this.CollectFirstEntity(e.PsIDs);
                m_MousePicked3DPoint[0] = e.Mouse3DPoint[0];
                m_MousePicked3DPoint[1] = e.Mouse3DPoint[1];
                m_MousePicked3DPoint[2] = e.Mouse3DPoint[2];

                this.isEntityPickMeasure = true;

            }
            else // m_EntityCnt == 1
            {
                this.isEntityPickMeasure = false;

                // This relies on m_EntityCnt still being 1, because PickedEntity resets it only
                // after this method returns. The call sets m_dPtToPtDist and writes slot 1.
                this.PickMouseMoveEntities(e);

                if (m_dPtToPtDist > 0)
                {
                    this.GetDimInStringFormat(m_dPtToPtDist * m_dConversionFactor, ref m_DimMsg);

                    double[] dimLineDirection = CCECADFeatureUtility.GetExtensionLineDirection(m_MousePicked3DPoint, e.Mouse3DPoint);
                    string strDocDisplayUnit = (CADDocument.GetDocumentDisplayUnitAsString());
                    string strData = ESUtil.UnitConvert.GetRoundedValueAsString(m_dPtToPtDist * CADDocument.GetDisplayConverFactor(), (this.CADDocument.GetDocumentPrecession())) + " " + strDocDisplayUnit;

                    bool bSelFlg = false;
                    // The row is checked only when the PointToPoint bit is set in the current
                    // selection mask.
                    bSelFlg = ((m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint);
                    SetValueToRow(bSelFlg, "Point to Point", strData, mColorPt2Pt);
                    // The point-to-point arrow shows black end points, uses the row's colour and
                    // has no extension lines.
                    SetDimArrowParams(ref m_dimPt2PtArrow, dimLineDirection, strData, m_MousePicked3DPoint, e.Mouse3DPoint, DRARINIXDimensionArrow.DimensionLineType.LINE, true, Color.Black, mColorPt2Pt, false);
                    m_dimPt2PtArrow.DrawDimensionDisplayItem();

                    dimLineDirection = null;

                    //Check for same object selection for all measure types
                    if ((int)((System.Web.UI.Pair)m_Measure2PntEnty[0]).First == (int)((System.Web.UI.Pair)m_Measure2PntEnty[1]).First)
                    {
                        // The same-entity test runs only when the distance is positive, so two
                        // picks at the same point return false even on one entity.
                        isSelectedObjectSame = true;
                    }
                }
            }
            return isSelectedObjectSame;
        }

        /// <summary>
        /// This function is used to compute the tess edge
        /// </summary>
        /// <param name="list">contains the PsIDs list</param>
        /// <param name="MousePicked3DPoint">contains mouse 3dpoints</param>
        private void ComputeTessEdgeValue(ArrayList list, double[] MousePicked3DPoint)
        {
            // Only the first pick is used. A pick whose node is not a TesselationItemNode returns
            // without drawing anything.
            System.Web.UI.Pair pair = (System.Web.UI.Pair)list[0];
            int entityId = Convert.ToInt32(pair.First);
            TesselationItemNode tesNode = pair.Second as TesselationItemNode;
            if (tesNode == null)
                return;

            // The node's cumulative transform moves the stored curve data into the same space as
            // the mouse point.
            this.m_FirstEntTransf = new EsTransfMatrix(((DRARINIXTreeNode)tesNode).GetTransformation_Cum());

            double dConversionFactor = CADDocument.GetDisplayConverFactor();
            string strDocDisplayUnit = (CADDocument.GetDocumentDisplayUnitAsString());
            string strData = "";

            double[] dSPt = new double[3];
            double[] dEPt = new double[3];
            //Tesselation polyline
            if (tesNode.GetEntityType(entityId) == ENTITYTYPE.POLYLINE)
            {
                //Polyline
                ITessGeometry geo = tesNode.GetShapeData(entityId);
                if (geo != null && geo.GetTessGeometryType() == TESSGEOMETRYTYPE.LINESTRIP)  // geometry line
                {
                    LineStrip line = geo as LineStrip;
                    TESSCURVETYPE tesCurveType = line.GetCurveType(tesNode);
                    double dLength = line.GetCurveLength(tesNode);
                    LineStrip.EdgeData data = line.GetCurveDetails(tesNode);

                    switch (tesCurveType)
                    {
                        case TESSCURVETYPE.LINESEGMENT:
                            // A line segment finishes the measurement at once: the count resets
                            // and the edge is selected before its length is computed.
                            m_EntityCnt = 0;
                            this.CADDocument.AddSelectedEntity(list[0]);
                            EsPoint startPt = new EsPoint(data.startPt);
                            EsPoint endPt = new EsPoint(data.endPt);
                            startPt = this.m_FirstEntTransf.Transform(startPt);
                            endPt = this.m_FirstEntTransf.Transform(endPt);
                            dSPt[0] = startPt.X;
                            dSPt[1] = startPt.Y;
                            dSPt[2] = startPt.Z;
                            dEPt[0] = endPt.X;
                            dEPt[1] = endPt.Y;
                            dEPt[2] = endPt.Z;
                            m_dDistance = Vector.Distance(dSPt, dEPt);
                            // A zero-length segment returns before any arrow is made. This also
                            // skips the label reset at the end.
                            if (m_dDistance == 0)
                                return;
                            double[] dimLineDirection = CCECADFeatureUtility.GetExtensionLineDirection(dSPt, dEPt);
                            strData = (ESUtil.UnitConvert.GetRoundedValueAsString(m_dDistance * CADDocument.GetDisplayConverFactor(), (this.CADDocument.GetDocumentPrecession())) + " " + strDocDisplayUnit);
                            // Edge arrows use extension lines and no end points, with the line
                            // drawn in red.
                            SetDimArrowParams(ref m_dimArrow, dimLineDirection, strData, dSPt, dEPt, DRARINIXDimensionArrow.DimensionLineType.LINE, false, Color.Empty, Color.Red, true);//true used to measure edges
                            m_dimArrow.DrawDimensionDisplayItem();
                            m_isGlEntityCreated = true;
                            break;
                        case TESSCURVETYPE.ARC:
                        case TESSCURVETYPE.CIRCLE:
                            // The centre and axis are transformed, while the radius is used as
                            // stored in the edge data.
                            m_EntityCnt = 0;
                            this.CADDocument.AddSelectedEntity(list[0]);
                            EsPoint centerPt = new EsPoint(data.centrePt);
                            EsVector axis = new EsVector(data.axis);
                            centerPt = this.m_FirstEntTransf.Transform(centerPt);
                            axis = this.m_FirstEntTransf.Transform(axis);

                            double dRadius = data.dRadOrDia;

                            m_MousePicked3DPoint[0] = MousePicked3DPoint[0];
                            m_MousePicked3DPoint[1] = MousePicked3DPoint[1];
                            m_MousePicked3DPoint[2] = MousePicked3DPoint[2];

                            //Line Direction
                            if (m_DimLineDirection == null)
                                m_DimLineDirection = new double[3];
                            // The dimension direction runs from the transformed centre towards the
                            // clicked point and is then normalised.
                            Vector.FindUnitVector(centerPt.coord, m_MousePicked3DPoint, m_DimLineDirection);
                            m_DimLineDirection = VectorMath.VectorNormalise(m_DimLineDirection);

                            if (tesCurveType == TESSCURVETYPE.ARC)
                            {
                                // For an arc, the dimension runs from the centre to the clicked
                                // point and its text shows the radius.
                                m_dDistance = dRadius;
                                for (int i = 0; i < 3; i++)
                                {
                                    dSPt[i] = centerPt.coord[i];
                                    dEPt[i] = m_MousePicked3DPoint[i];
                                }
                                strData = (ESUtil.UnitConvert.GetRoundedValueAsString(dRadius * dConversionFactor, (this.CADDocument.GetDocumentPrecession())) + " " + strDocDisplayUnit);
                            }
                            else if (tesCurveType == TESSCURVETYPE.CIRCLE)
                            {
                                // For a circle, the dimension starts at the clicked point. The
                                // direction is flipped to point back towards the centre, and the
                                // end point is placed dRadOrDia along it before the direction is
                                // recomputed from the two points.
                                m_dDistance = dRadius;

                                dSPt[0] = m_MousePicked3DPoint[0];
                                dSPt[1] = m_MousePicked3DPoint[1];
                                dSPt[2] = m_MousePicked3DPoint[2];

                                //Reversing direction of dimLine to make sure animation happens correctly.
                                m_DimLineDirection[0] = m_DimLineDirection[0] * (-1);
                                m_DimLineDirection[1] = m_DimLineDirection[1] * (-1);
                                m_DimLineDirection[2] = m_DimLineDirection[2] * (-1);
                                Vector.FindEndPoint(dSPt, data.dRadOrDia, m_DimLineDirection, dEPt);
                                Vector.FindUnitVector(dSPt, dEPt, m_DimLineDirection);
                                strData = (ESUtil.UnitConvert.GetRoundedValueAsString(dRadius * dConversionFactor, (this.CADDocument.GetDocumentPrecession())) + " " + strDocDisplayUnit);
                            }

                            // lookingDirection is axis.coord after alignment. If it is a zero
                            // vector, no arrow is created, m_dimArrow stays null and PickedEntity
                            // keeps the create-dimension button hidden.
                            double[] lookingDirection = axis.coord;
                            CCECADFeatureUtility.AlignCircluarEdgeAxis(ref lookingDirection);
                            double[] dimDirection = new double[3];
                            if (!Vector.IsZeroVector(lookingDirection))
                            {

                                Vector.FindUnitVector(dSPt, dEPt, dimDirection);
                                // The cross product with the axis gives a direction perpendicular
                                // to both the axis and the dimension line, which is passed as the
                                // arrow's vertical direction.
                                double[] dimLineDirection1 = Vector.Cross(lookingDirection, dimDirection);

                                // Arcs are drawn as ARC dimensions and circles as LINE dimensions,
                                // both without extension lines.
                                SetDimArrowParams(ref m_dimArrow, dimLineDirection1, strData, dSPt, dEPt, tesCurveType == TESSCURVETYPE.ARC ? DRARINIXDimensionArrow.DimensionLineType.ARC : DRARINIXDimensionArrow.DimensionLineType.LINE, false, Color.Empty, Color.Red, false);//false used to measure edges
                                m_dimArrow.DrawDimensionDisplayItem();
                                m_isGlEntityCreated = true;

                            }
                            //Free the allocated memory
                            lookingDirection = null;
                            dimDirection = null;
                            centerPt = null;
                            axis = null;

                            break;
                        default:
                            break;
                    }
                    dSPt = null;
                    dEPt = null;
                    // The prompt is cleared for every line-strip edge except a zero-length
                    // segment, which returned earlier.
                    MeasureLabel.Content = "";
                }
            }
        }

        //Set the dimension arrow params
        private void SetDimArrowParams(ref DRARINIXDimensionArrow dimArrow, double[] dDimVerDir, string sDimMsg, double[] FirstPnt, double[] SecndPnt, DRARINIXDimensionArrow.DimensionLineType nType, bool bNeedEndPts, Color dDimEndPtsColor, Color dDimColor, bool bNeedExtnLine)
        {
            // The referenced arrow is replaced by a new object. Callers rely on InitialiseForPick
            // having already released the previous one.
            dimArrow = null;
            dimArrow = new DRARINIXDimensionArrow(CADDocument, FirstPnt, SecndPnt, dDimVerDir);
            // Text size is applied only when it is positive. Zero or a negative size leaves the
            // current size in place.
            if (m_dDimTextSize > 0)
                GlUtility.SetGlTextSize(m_dDimTextSize);

            dimArrow.NeedExtensionLine = bNeedExtnLine;
            dimArrow.DimensionText = sDimMsg;
            dimArrow.DimensionType = nType;
            dimArrow.ShowDimEndPoints = bNeedEndPts;
            dimArrow.DimTextSize = m_dDimTextSize;
            dimArrow.DimDisplayPreference = DRARINIXDimensionArrow.DimensionDisplayPreference.PMIDISPLAY;
            // Color.Empty means the colour is left unset. Other colours become RGBA fractions in 0
            // to 1, so Color.Red (255,0,0,255) becomes {1,0,0,1}.
            if (dDimColor != Color.Empty)
            {
                double[] dColorArray = new double[4];
                dColorArray[0] = dDimColor.R / 255.0;
                dColorArray[1] = dDimColor.G / 255.0;
                dColorArray[2] = dDimColor.B / 255.0;
                dColorArray[3] = dDimColor.A / 255.0;
                dimArrow.DimensionColor = dColorArray;
                dColorArray = null;

            }
            if (dDimEndPtsColor != Color.Empty)
            {
                double[] dColorArray = new double[4];
                dColorArray[0] = dDimEndPtsColor.R / 255.0;
                dColorArray[1] = dDimEndPtsColor.G / 255.0;
                dColorArray[2] = dDimEndPtsColor.B / 255.0;
                dColorArray[3] = dDimEndPtsColor.A / 255.0;
                dimArrow.DimEndPtColor = dColorArray;
                dColorArray = null;
            }
            // Text is always opaque black. ComputeDimensionParams runs last so it sees every
            // property set above.
            dimArrow.DimTextColor = new double[4] { 0.0, 0.0, 0.0, 1.0 };
            dimArrow.ComputeDimensionParams();
        }

        //Clear the dimension object
        private void ClearDimArrow(DRARINIXDimensionArrow dimArrow)
        {
            // Releases the arrow's GL list and memory. Because the argument is passed by value,
            // callers null their own field afterwards.
            if (dimArrow != null)
            {
                dimArrow.ClearGlList();
                dimArrow.ReleaseMemory();
                dimArrow = null;
            }
        }

        private void CreateMeasureDisplayItemNode(double dComputedDist)
        {
            // A positive distance formats the message and selects both picks. Zero or a negative
            // distance deselects whichever slots are non-null and marks no GL entity as created.
            if (dComputedDist > 0)
            {
                GetDimInStringFormat(dComputedDist * m_dConversionFactor, ref  m_DimMsg);

                CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                m_isGlEntityCreated = true;
                return;
            }
            else
            {
                if (m_Measure2PntEnty[0] != null)
                {
                    CADDocument.RemoveSelectedEntity(m_Measure2PntEnty[0]);
                }
                if (m_Measure2PntEnty[1] != null)
                {
                    CADDocument.RemoveSelectedEntity(m_Measure2PntEnty[1]);
                }
                m_isGlEntityCreated = false;
            }
        }


        /// <summary>
        /// Clears the previous drawing, stores the pick in the current slot (0 when called from
        /// ComputeDistanceBtnEntities), selects it and raises the count to 1. The raised count is
        /// what lets mouse-move previews start.
        /// </summary>
        private void CollectFirstEntity(ArrayList list)
        {
            m_isGlEntityCreated = false;

            this.ClearGLEntity();
            m_Measure2PntEnty[m_EntityCnt] = list[0];
            CADDocument.AddSelectedEntity(list[0]);
            m_EntityCnt++;
        }

        //FeatureAction: Mass
        private void ComputeMassProperties()
        {
            DRARINIXTreeNode selectedNode = m_MassSelectedNode;
            if (selectedNode == null)
                return;
            // Multi-threading is enabled only for CAD3D documents with an optimum thread count
            // above 1. The same check at the end decides whether it is disabled.
            var numthreadsForSMP = 0;
            if ((this.CADDocument as IDocument).GetDocumentType() == DOCUMENTTYPE.CAD3D)
            {
                numthreadsForSMP = GeneralUtility.GetOptimumThreadCountForSMP();
                if (numthreadsForSMP > 1)
                {
                    DRARINIX.Drivers.PsUtility.EnableSMP(numthreadsForSMP);
                }
            }


            NODETYPE nType = selectedNode.GetNodeType();
            switch (nType)
            {
                case UnifiedInterop.NODETYPE.DOCUMENT:
                    //selected Node is a FileItemNode: file
                    FileItemNode fileNode = m_MassSelectedNode as FileItemNode;
                    // Document nodes are measured only when the file item is not excluded. An
                    // excluded file leaves the mass grid empty.
                    if (fileNode != null && !fileNode.ExcludedState)
                    {
                        double dMass = 0, dVol = 0, dSurface = 0;
                        string sMaterialName = "";
                        bool bMassResult = true;
                        double dConversionFactor = CADDocument.GetDisplayConverFactor();
                        if (CCECADFeatureUtility.ComputeMassAndVolumeofFileItem(fileNode, ref dVol, ref dMass, ref dSurface, ref sMaterialName, ref bMassResult, ((DocumentBase)this.CADDocument).MainApplication.GetApplicationName(), true))
                        {
                            string strDocDisplayUnit = (CADDocument.GetDocumentDisplayUnitAsString());
                            Dictionary<string, string> infoList = new Dictionary<string, string>();
                            infoList.Clear();
                            if (dVol > 0)
                            {
                                // Volume is scaled by the conversion factor cubed and area by its
                                // square. For example, a factor of 0.1 turns a volume of 1000 into
                                // 1.
                                string sMsg = ESUtil.UnitConvert.GetRoundedValueAsString((dVol * Math.Pow(CADDocument.GetDisplayConverFactor(), 3)), (this.CADDocument.GetDocumentPrecession())) + " cubic " + strDocDisplayUnit;
                                infoList.Add("Volume", sMsg);

                            }
                            if (dSurface > 0)
                            {
                                string sMsg = ESUtil.UnitConvert.GetRoundedValueAsString((dSurface * Math.Pow(CADDocument.GetDisplayConverFactor(), 2)), (this.CADDocument.GetDocumentPrecession())) + " square " + strDocDisplayUnit;
                                infoList.Add("Surface area", sMsg);
                            }

                            // Mass is shown only when the computation flagged it valid and it is
                            // not negative. Otherwise the row reads "Material is not set".
                            if (bMassResult && dMass >= 0)
                            {
                                CCEUNITS nDocUnit = CADDocument.GetDocumentDisplayUnit();
                                string sMsg = ESUtil.UnitConvert.GetRoundedValueAsString((dMass * Math.Pow(CADDocument.GetDisplayConverFactor(), 3) * ESUtil.UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit())), (this.CADDocument.GetDocumentPrecession())) + " " + CCECADFeatureUtility.GetMassUnitasString(nDocUnit);
                                infoList.Add("Weight", sMsg);
                            }
                            else
                            {
                                infoList.Add("Weight", "Material is not set");
                            }

                            // Material and density rows are added only for non-assembly files
                            // whose material name is neither empty nor "Not Set". The same check
                            // guards both rows, so the density is always taken from the block
                            // above.
                            if (!fileNode.IsAssembly)
                            {
                                double densValue = 0.0;
                                if (!string.IsNullOrEmpty(sMaterialName) && string.Compare(sMaterialName, "Not Set") != 0)
                                {
                                    materialName = sMaterialName;
                                    densValue = Convert.ToDouble(fileNode.GetMaterialDensity());
                                    string matName = ESUtil.MaterialsUtility.GetMaterialNodeName(sMaterialName);
                                    infoList.Add("Material", matName);
                                }

                                if (!string.IsNullOrEmpty(sMaterialName) && string.Compare(sMaterialName, "Not Set") != 0)
                                {
                                    infoList.Add("Density", ESUtil.UnitConvert.GetRoundedValueAsString(densValue * ESUtil.UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit()), (this.CADDocument.GetDocumentPrecession()))
                                                + " " + CCECADFeatureUtility.GetMassUnitasString(CADDocument.GetDocumentDisplayUnit()) + "/cubic " + strDocDisplayUnit);
                                }
                            }
                            SetInfoToMassGrid(infoList);
                        }
                    }
                    break;
                //selected Node is a EntityNode or HoleNode or FeatureNode: "face", "hole", "feature"
                case UnifiedInterop.NODETYPE.PART:
                    // Part nodes are handled by the entity-node mass routine.
                    this.ComputeMassForEntityNode();
                    break;
                //selected Node is a TesselationItemNode: "tess file", "tess body", "tess path"
                case UnifiedInterop.NODETYPE.TESSELLATION:
                case UnifiedInterop.NODETYPE.TESSELLATIONBODY:
                case UnifiedInterop.NODETYPE.TESSELLATIONPATH:
                    // All three tessellation node types share one path.
                    TesselationItemNode tesNode = m_MassSelectedNode as TesselationItemNode;
                    ShowMaterialProperties(tesNode);

                    break;
            }
            if (numthreadsForSMP > 1)
            {
                DRARINIX.Drivers.PsUtility.DisableSMP();
            }
        } // end of ComputeMassProperties()

        /// <summary>
        /// This function is used to show the material properties of a material
        /// </summary>
        /// <param name="tessNode">contains the TesselationItemNode</param>
        public void ShowMaterialProperties(TesselationItemNode tessNode)
        {
            Dictionary<string, string> infoList = new Dictionary<string, string>();
            // Volume, centre of gravity and surface area come directly from the tessellation node.
            double dVolume = tessNode.GetTotalEnclosedVolume();
            double[] dCOG = tessNode.GetCenterOfGravity();
            double dSurfaceArea = tessNode.GetTotalSurfaceArea();

            FileItemNode fileNode = null;
            // The parent is cast directly to FileItemNode. Its material property is read before
            // GetTessMaterialProperties, which receives the file node, and
            // GetTessMaterialProperties fills the info list.
            fileNode = (FileItemNode)((DRARINIXTreeNode)tessNode).Parent;
            if (fileNode != null)
            {
                fileNode.GetMaterialProperty();
            }
            GetTessMaterialProperties(dVolume, dSurfaceArea, dCOG, tessNode.Text, fileNode, ref infoList);
            SetInfoToMassGrid(infoList);
            dCOG = null;



        } // end of ShowMaterialProperties(TesselationItemNode tessNode)
    }
}
