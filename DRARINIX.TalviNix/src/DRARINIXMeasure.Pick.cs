/*
 * Handles a pick in the measure feature. PickedEntity first wipes the previous results through
 * InitialiseForPick, then branches on m_nSubOption to measure between two picked entities, measure
 * a single edge, or report mass properties. Two-entity measuring spans two picks. On the first
 * pick CollectFirstEntity stores the entity and moves m_EntityCnt from 0 to 1. The second pick
 * computes the point-to-point distance and, for 3D CAD documents, further measurements, then sets
 * m_EntityCnt back to 0. Result rows in measureInfoList hold a check flag, a label and a formatted
 * value; dimension arrows are built by SetDimArrowParams and drawn at once, while mass results go
 * to a separate grid as label/text dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;

using DRARINIX.MelveTor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.DisplayUtility;
using UnifiedInterop;
using DRARINIX.CybeLor;
using DRARINIX.Drivers;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using DRARINIX.LorlaLio;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Returns true only on the second pick of a pair, when the point-to-point distance is
        /// positive and both picks carry the same First id; every other path returns false.
        /// InitialiseForPick runs before the empty check, so even an empty pick discards the
        /// previous arrows, rows and mass info.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            InitialiseForPick();
            UpdateUserActionLabelText();
            // A pick with no ids also clears the GL entity and resets the pick counter, so the
            // next pick starts a fresh pair instead of completing the old one.
            if (e.PsIDs.Count == 0)
            {
                ClearGLEntity();
                m_EntityCnt = 0;
                return false;
            }
            // The feature display node is created on first use; on later picks only its old GL
            // display list is deleted, so new graphics are not drawn on top of the previous
            // measurement.
            if (m_featureDisplayNode == null)
            { 
                CreateFeatureDisplayNode();
            }
            else
            {
                if (DisplayUtility.GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
                    DisplayUtility.GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
            }
            // Both redraw flags go back to their idle values here; the first pick of a pair sets
            // isEntityPickMeasure again inside ComputeDistanceBtnEntities.
            isEntityPickMeasure = false;
            eMeasureFeatureRedrawOption = MeasureAngleType.None;
            // The centre axis list is deleted and its handle zeroed, so a later IsGLList check on
            // the same field finds no list to delete.
            if (DisplayUtility.GlUtility.IsGLList((uint)m_glCntrAxisList))
            {
                DisplayUtility.GlUtility.DelGLListAndId((uint)m_glCntrAxisList, 1);
                m_glCntrAxisList = 0;
            }
            // Precision and conversion factors are read again on each pick, so a change of display
            // units between picks shows up in the next result.
            m_iDocumentPrecession = CADDocument.GetDocumentPrecession();
            m_dConversionFactor = CADDocument.GetDisplayConverFactor();
            m_dAngleConversionFactor  = CADDocument.GetAngularDisplayConverFactor();
            bool sameentity = false;
            switch (m_nSubOption)
            {
                // With no sub-option, only point cloud and tessellation documents measure
                // anything, and only the point-to-point distance. Other document types do nothing
                // in this branch.
                case MeasureSubOption.None:
                    if (Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD
                        || Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION)
                    {
                        // The pick is stored in slot m_EntityCnt, so with 0 it fills slot 0 and
                        // with 1 it fills slot 1. On the first pick CollectFirstEntity writes the
                        // same slot and advances the counter.
                        m_Measure2PntEnty[m_EntityCnt] = e.PsIDs[0];
                        if (m_EntityCnt == 0)
                        {
                            ComputeDistanceBtnEntities(e);
                        }
                        else if (m_EntityCnt == 1)
                        {
                            // The second pick finishes the pair: the distance is computed against
                            // the stored first pick, the counter returns to 0, and both picks are
                            // added to the document selection.
                            ComputeDistanceBtnEntities(e);
                            isEntityPickMeasure = false;
                            m_EntityCnt = 0;
                            CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                            CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                        }
                    }
                    break;
                // The two-entity measure fills slot 0 on the first pick and slot 1 on the second
                // pick.
                case MeasureSubOption.TwoEntities:
                        m_Measure2PntEnty[m_EntityCnt] = e.PsIDs[0];
                        if (m_EntityCnt == 0)
                        {  
                            // After the first pick the prompt asks for the second entity and the
                            // fourth tab is shown while the user makes that pick.
                            UserActionLabel.Text = "Select second entity";
                            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[3];

                            ComputeDistanceBtnEntities(e);
                        }
                        else if (m_EntityCnt == 1)
                        {
                            // sameentity becomes the method's return value. It is true when both
                            // picks share the same First id and the point-to-point distance came
                            // out positive.
                            sameentity = ComputeDistanceBtnEntities(e);
                            isEntityPickMeasure = false;
                            // The First ids of both picks are compared below, so the same entity
                            // picked twice is added to the selection only once.
                            int item1 = (int)((Pair)m_Measure2PntEnty[0]).First;
                            int item2 = (int)((Pair)m_Measure2PntEnty[1]).First;
                            
                            // Tessellation and point cloud documents stop at the point-to-point
                            // result. They skip the node-type checks, MeasureTwoEntitiesSubOption
                            // and SetPriorityForDisplay.
                            if (Document.GetDocumentType() == DOCUMENTTYPE.TESSELATION
                                || Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
                            {
                                m_EntityCnt = 0;
                                Set_Info_to_Grid();
                                CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                                if (item1 != item2)
                                {
                                    CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                                }

                                // The create-dimension button is enabled, and the first tab shown,
                                // only when at least one result row exists.
                                if (measureInfoList.Count > 0)
                                {
                                    distInfoCreatDimBtn.Enabled = true;
                                    ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[0];
                                    
                                }
                            }
                            else
                            {
                                // The Second element of each pick pair is cast to the picked tree
                                // node. Its node type and cumulative transformation are read for
                                // the checks below.
                                DRARINIXTreeNode pt1NodeText = (DRARINIXTreeNode)((Pair)m_Measure2PntEnty[0]).Second;
                                NODETYPE pt1node = (NODETYPE)pt1NodeText.GetNodeType();
                                DRARINIXTreeNode pt2NodeText = (DRARINIXTreeNode)((Pair)m_Measure2PntEnty[1]).Second;
                                NODETYPE pt2node = (NODETYPE)pt2NodeText.GetNodeType();

                                // Both transforms are kept in fields until InitialiseForPick
                                // clears them at the start of the next pick.
                                m_FirstEntTransf = new DRARINIX.MathUtil.EsTransfMatrix(pt1NodeText.GetTransformation_Cum());
                                m_SecondEntTransf = new DRARINIX.MathUtil.EsTransfMatrix(pt2NodeText.GetTransformation_Cum());

                                // A reference entity of GDT type sets its ref flag. A reference
                                // entity of any other type sets nothing. A non-reference node that
                                // is not a plain ENTITY sets displayCondition, which suppresses
                                // the extra measurements. For example, a plain ENTITY first and a
                                // GDT reference second gives ref1 false, ref2 true and
                                // displayCondition false, so both are measured.
                                bool ref1 = false;
                                bool ref2 = false;
                                bool displayCondition = false;
                                if (pt1NodeText is IReferenceEntity)
                                {
                                    if (pt1node == NODETYPE.GDTTYPE)
                                        ref1 = true;
                                }
                                else
                                {
                                    if (pt1node != NODETYPE.ENTITY)
                                        displayCondition = true;
                                }
                                if (pt2NodeText is IReferenceEntity)
                                {
                                    if (pt2node == NODETYPE.GDTTYPE)
                                        ref2 = true;
                                }
                                else
                                {
                                    if (pt2node != NODETYPE.ENTITY)
                                        displayCondition = true;
                                }
                                // The extra two-entity measurements run only in 3D CAD documents,
                                // and only when neither pick set displayCondition.
                                if (Document.GetDocumentType() == DOCUMENTTYPE.CAD3D && !displayCondition)
                                {
                                    MeasureTwoEntitiesSubOption(e, item1, item2, ref1, ref2);
                                }
                                // The counter is reset and the check flags are settled by
                                // SetPriorityForDisplay before the grid is filled. That way the
                                // rows reach the grid with their final check state.
                                m_EntityCnt = 0;
                                SetPriorityForDisplay();
                                Set_Info_to_Grid();
                                CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                                if (item1 != item2)
                                {
                                    CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                                }

                                if (measureInfoList.Count > 0)
                                {
                                    distInfoCreatDimBtn.Enabled = true;
                                    ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[0];
                                   
                                }
                            }
                        }

                    break;
                // 3D CAD documents measure the picked edge through ComputeEdgeValue. Every other
                // document type goes through the tessellation path.
                case MeasureSubOption.EdgeMeasure:
                    if (Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
                    {
                        ComputeEdgeValue(e.PsIDs, e.Mouse3DPoint);
                    }
                    else
                    {
                        ComputeTessEdgeValue(e.PsIDs, e.Mouse3DPoint);
                    }
                    // InitialiseForPick nulled m_dimArrow at the start of this pick, so a non-null
                    // value here means an edge dimension was built by this pick. Only then are the
                    // button, sub-option and tab switched on.
                    if (m_dimArrow != null)
                    {
                        edgeInfoCreatDimBtn.Enabled = edgeInfoCreatDimBtn.Visible = true;
                        FeatureSubOption["Length/Radius"] = true;
                        CADDocument.ShowFeatureUI(EdgeInfoBGPanel.Height);
                        ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[1];
                    }
                    break;
                // Only the first picked item is used. Node types outside the five listed below are
                // ignored, which leaves the mass grid as ClearMassInfo left it.
                case MeasureSubOption.Mass:
                    DRARINIXTreeNode pSelNode = ((Pair)e.PsIDs[0]).Second as DRARINIXTreeNode;
                    if (pSelNode != null)
                    {
                        NODETYPE nodetype2 = (NODETYPE)pSelNode.GetNodeType();
                        
                        if (nodetype2 == NODETYPE.ENSFILEITEM ||
                            nodetype2 == NODETYPE.ENTITY ||
                            nodetype2 == NODETYPE.TESSELATION ||
                            nodetype2 == NODETYPE.FLATTESSELATION ||
                            nodetype2 == NODETYPE.UNORGANISEDPNTCLD)
                        {
                            m_MassSelectedNode = pSelNode;
                            ComputeMassProperties();
                            ShowHideMaterialLabel();
                        }
                    }
                    break;
            }
            // Feature controls are revalidated after every non-empty pick, whichever branch ran.
            ValidateFeatureControls();
            return sameentity;
        }

        /// <summary>
        /// Puts the feature back to a blank state before a new pick. It releases the four dimension
        /// arrows and the centre-distance parameters, zeroes all distances and messages, empties
        /// the result rows and mass info, and restores the default colours and measure mask.
        /// </summary>
        private void InitialiseForPick()
        {
            // ClearDimArrow only releases the arrow's GL list and memory. Assigning null to its
            // parameter does not reach these fields, so each field is nulled here explicitly.
            ClearDimArrow(m_dimArrow);
            ClearDimArrow(m_dimPt2PtArrow);
            ClearDimArrow(m_dimShrtDistArrow);
            ClearDimArrow(m_dimCntrArrow);
            m_dimArrow = null;
            m_dimPt2PtArrow = null;
            m_dimShrtDistArrow = null;
            m_dimCntrArrow = null;

            m_dPtToPtDist = 0.0;
            m_dShortDist = 0.0;
            m_dCenterDist = 0.0;
            m_dAngle = 0.0;
            m_dDistance = 0.0;
            m_dNormalDistance = 0.0;
            m_FirstEntTransf = null;
            m_SecondEntTransf = null;
            m_ShtDistDimMsg= "";
            m_AngleDimMsg = "";
            m_DimMsg = "";
            if (mCtrDistParams != null)
            {
                mCtrDistParams.ReleaseMemory();
                mCtrDistParams = null;
            }
            measureInfoList.Clear();
            ClearMeasureInfo();
            // With no rows, the grid and both create-dimension buttons are hidden until a new
            // measurement fills them.
            if (measureInfoList.Count == 0)
            {
                measureInfoGrid.Visible = false;
                distInfoCreatDimBtn.Visible = false;
                edgeInfoCreatDimBtn.Visible = false;
            }
            ClearMassInfo();
            // Default colours: red for point to point, yellow for centre distance, lime for
            // shortest distance and blue for angle. SetValueToRow and the dimension arrows use
            // these.
            mColorPt2Pt     = Color.Red;
            mColorCntrDist  = Color.Yellow;
            mColorShrtDist  = Color.Lime;
            mColorAngle     = Color.Blue;
            // The mask is reset to m_nMaskFlag, which undoes any bits SetPriorityForDisplay
            // cleared on the previous pick.
            m_nMeasureSelection = MeasureType.m_nMaskFlag;
            if (m_nSubOption == MeasureSubOption.EdgeMeasure)
            {
                drarinixLabel2.Text = "Select an Edge";
            }
        }

        /// <summary>
        /// Leaves only the most specific measurement checked. A zero point-to-point,
        /// shortest-distance or angle row is unchecked. A non-zero angle is always unchecked. Point
        /// to point yields to shortest or centre distance, and shortest distance yields to centre
        /// distance. Example: rows reading 12 mm, 3 mm and 10 mm for point to point, shortest and
        /// centre distance set all three flags, so both point to point and shortest are unchecked
        /// and only Center Distance stays checked. Centre distance has no zero test.
        /// </summary>
        private void SetPriorityForDisplay()
        {                      
            if (measureInfoList.Count < 1)
                return;
            
            bool bPoint2Point = false;
            bool bCntrDistance = false;
            bool bShrtDist = false;
            bool bAngle = false;
            // Zero is detected by exact text, so only a value reading exactly "0 " followed by the
            // display unit string counts as zero. If that unit string is "mm", the match is "0
            // mm".
            string zeroLength = "0 "+ CADDocument.GetDocumentDisplayUnitAsString();

            // Each row is a list whose index 1 holds the measurement label and index 2 the
            // formatted value. Rows with other labels are ignored.
            foreach (List<object> item in measureInfoList)
            {
                string sValueType = (string)item[1];                
                switch(sValueType)
                {
                    case "Point to Point":                    
                        if ( (string)item[2] != zeroLength)
                        {
                            bPoint2Point = true;
                        }
                        else
                        {
                            // Clearing a bit in m_nMeasureSelection and unchecking the row keeps
                            // the mask and the grid flags in step.
                            m_nMeasureSelection &= ~(MeasureType.PointToPoint);
                            UncheckUI("Point to Point");
                        }
                        break;
                    case "Shortest Distance":
                        if ( (string)item[2] != zeroLength)
                        {
                            bShrtDist = true;
                        }
                        else
                        {
                            m_nMeasureSelection &= ~(MeasureType.ShortestDistance);
                            UncheckUI("Shortest Distance");
                        }
                        break;
                    case "Angle":
                        string zeroAngle = "0 "+ CADDocument.GetDocumentDisplayAngularUnitAsString();
                        if ( (string)item[2] != zeroAngle)
                        {
                            bAngle = true;
                        }
                        else
                        {
                            m_nMeasureSelection &= ~(MeasureType.Angle);
                            UncheckUI("Angle");
                        }
                        break;
                    case "Center Distance":
                        bCntrDistance = true;
                        break;
                }                
            }
            if (bPoint2Point)
            {
                if (bShrtDist || bCntrDistance)
                {
                    m_nMeasureSelection &= ~(MeasureType.PointToPoint);
                    UncheckUI("Point to Point");
                }
            }
            if (bAngle)
            {
                m_nMeasureSelection &= ~(MeasureType.Angle);
                UncheckUI("Angle");
            }
            if (bShrtDist)
            {
                if (bCntrDistance)
                {
                    m_nMeasureSelection &= ~(MeasureType.ShortestDistance);
                    UncheckUI("Shortest Distance");
                }
            }
        }

        /// <summary>
        /// Sets the check flag at index 0 to false on the first row whose label matches. Later rows
        /// with the same label are left alone, and an unknown label changes nothing.
        /// </summary>
        private void UncheckUI(string sMeasureTest)
        {
            for (int i = 0; i < measureInfoList.Count; i++)
            {
                string s = (string)((List<object>)measureInfoList[i])[1];
                if (s == sMeasureTest)
                {
                    ((List<object>)measureInfoList[i])[0] = false;
                    return;
                }
            }
        }

        /// <summary>
        /// On the first pick it stores the entity and the mouse point and marks a pick-measure in
        /// progress. On the second pick it computes distances through PickMouseMoveEntities and,
        /// for a positive point-to-point distance, adds the row and draws the arrow. Returns true
        /// only when that distance is positive and both stored picks share the same First id.
        /// </summary>
        private bool ComputeDistanceBtnEntities(PickEventArgs e)
        {
            int nPartId = Convert.ToInt32(((Pair)e.PsIDs[0]).First);
            bool bRtn = false;
            if (m_EntityCnt == 0)
            {
                CollectFirstEntity(e.PsIDs);
                // The mouse point is copied element by element, so the stored first point does not
                // depend on the event's array.
                m_MousePicked3DPoint[0] = e.Mouse3DPoint[0];
                m_MousePicked3DPoint[1] = e.Mouse3DPoint[1];
                m_MousePicked3DPoint[2] = e.Mouse3DPoint[2];
                isEntityPickMeasure = true;
            }
            else
            {
                isEntityPickMeasure = false;
                PickMouseMoveEntities(e);
                // A zero point-to-point distance adds no row and draws no arrow, and the method
                // returns false.
                if (m_dPtToPtDist > 0)
                {
                    GetDimInStringFormat(m_dPtToPtDist * m_dConversionFactor, ref m_DimMsg);
                    double[] extLine = CCECADFeatureUtility.GetExtensionLineDirection(m_MousePicked3DPoint, e.Mouse3DPoint);
                    string sUnit = CADDocument.GetDocumentDisplayUnitAsString();
                    // The value is the distance times the display conversion factor, rounded to
                    // the document precision, followed by a space and the unit string. It is both
                    // the grid text and the dimension text.
                    string temp = UnitConvert.GetRoundedValueAsString(m_dPtToPtDist * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession())
                                    + " " + sUnit;
                    // The row's check flag follows the PointToPoint bit of the current measure
                    // mask.
                    bool bCheckVal = ((m_nMeasureSelection & MeasureType.PointToPoint) == MeasureType.PointToPoint);
                    SetValueToRow(bCheckVal, "Point to Point", temp, mColorPt2Pt);
                    // The arrow runs from the first pick's mouse point to this pick's mouse point.
                    // It shows black end points and a point-to-point colour line, without
                    // extension lines, and is drawn at once.
                    SetDimArrowParams(ref m_dimPt2PtArrow, extLine, temp, m_MousePicked3DPoint, e.Mouse3DPoint, DRARINIXDimensionArrow.DimensionLineType.LINE, true, Color.Black, mColorPt2Pt, false);                    
                    m_dimPt2PtArrow.DrawDimensionDisplayItem();
                    extLine = null;
                    if ((int)((Pair)m_Measure2PntEnty[0]).First == (int)((Pair)m_Measure2PntEnty[1]).First)
                    {
                        bRtn = true;
                    }
                }
            }
            return bRtn;
        }

        /// <summary>
        /// Measures one tessellated edge. A straight segment gets its length, a circle or arc its
        /// dRadOrDia value, each drawn as a red dimension in the node's transformed frame. The
        /// method only acts when the picked node is a TesselationItemNode whose indexed entity is a
        /// line strip. Early returns leave m_dimArrow null and the prompt text unchanged.
        /// </summary>
        private void ComputeTessEdgeValue(ArrayList list, double[] MousePicked3DPoint)
        {
            Pair pSelPair = (Pair)list[0];
            int nEntityIndex = Convert.ToInt32(pSelPair.First);
            TesselationItemNode pTessNode = pSelPair.Second as TesselationItemNode;
            if (pTessNode == null)
                return;
            m_FirstEntTransf = new DRARINIX.MathUtil.EsTransfMatrix(pTessNode.GetTransformation_Cum());
            double m_dConversionFactor = CADDocument.GetDisplayConverFactor();
            string sUnit = CADDocument.GetDocumentDisplayUnitAsString();
            string sDimensionText = "";
            double[] dStartPt = new double[3];
            double[] dEndPt = new double[3];
            ITessGeometry pTessGeom;            
            // Non-geometry entities and geometry other than a line strip end the measurement here
            // without a dimension.
            if (pTessNode.GetEntityType(nEntityIndex) != ENTITYTYPE.TESSGEOMETRY)
                return;
            pTessGeom = pTessNode.GetShapeData(nEntityIndex);
            if (pTessGeom == null || pTessGeom.GetTessGeometryType() != TESSGEOMETRYTYPE.LINESTRIP)
                return;
            LineStrip lineStrpTmp = pTessGeom as LineStrip;
            TESSCURVETYPE ecurvetype = lineStrpTmp.GetCurveType(pTessNode);
            double dLength = lineStrpTmp.GetCurveLength(pTessNode);
            LineStrip.EdgeData stEdgeData = lineStrpTmp.GetCurveDetails(pTessNode);
            double r;
            // Curve types other than segment, circle and arc draw nothing; only the prompt is
            // cleared.
            switch (ecurvetype)
            {
                case TESSCURVETYPE.LINESEGMENT:
                    // Edge measuring takes a single pick, so the pair counter is reset and the
                    // edge is selected straight away.
                    m_EntityCnt = 0;
                    CADDocument.AddSelectedEntity(list[0]);
                    DRARINIX.MathUtil.EsPoint startPt = new DRARINIX.MathUtil.EsPoint(stEdgeData.startPt);
                    DRARINIX.MathUtil.EsPoint endPt = new DRARINIX.MathUtil.EsPoint(stEdgeData.endPt);
                    // Both end points are mapped through the node's cumulative transformation
                    // before the distance is taken, so the length is measured in the transformed
                    // frame.
                    startPt = m_FirstEntTransf.Transform(startPt);
                    endPt = m_FirstEntTransf.Transform(endPt);
                    dStartPt[0] = startPt.X;
                    dStartPt[1] = startPt.Y; 
                    dStartPt[2] = startPt.Z;
                    dEndPt[0]   = endPt.X; 
                    dEndPt[1]   = endPt.Y; 
                    dEndPt[2]   = endPt.Z;
                    m_dDistance = DRARINIX.MathUtil.Vector.Distance(dStartPt,dEndPt);
                    // A zero-length segment returns before any arrow is built or the prompt is
                    // cleared.
                    if (m_dDistance == 0)
                    {
                        return;
                    }
                    double[] vExtensionLine = CCECADFeatureUtility.GetExtensionLineDirection(dStartPt,dEndPt);                            
                    sDimensionText = UnitConvert.GetRoundedValueAsString(m_dDistance * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession())
                            + " " + sUnit;                            
                    // Segments get extension lines but no end points, drawn in red.
                    SetDimArrowParams(ref m_dimArrow, vExtensionLine, sDimensionText, dStartPt, dEndPt, DRARINIXDimensionArrow.DimensionLineType.LINE, false, Color.Empty, Color.Red, true);
                    m_dimArrow.DrawDimensionDisplayItem();
                    m_isGlEntityCreated = true;
                    break;
                case TESSCURVETYPE.CIRCLE:
                case TESSCURVETYPE.ARC:
                    m_EntityCnt = 0;
                    CADDocument.AddSelectedEntity(list[0]);
                    DRARINIX.MathUtil.EsPoint centrePt = new DRARINIX.MathUtil.EsPoint(stEdgeData.centrePt);
                    DRARINIX.MathUtil.EsVector axisPt = new DRARINIX.MathUtil.EsVector(stEdgeData.axis);
                    centrePt = m_FirstEntTransf.Transform(centrePt);
                    axisPt = m_FirstEntTransf.Transform(axisPt);
                    // The centre and axis are transformed like the segment points. The mouse point
                    // is stored so the dimension can be placed where the user clicked.
                    r = stEdgeData.dRadOrDia;
                    m_MousePicked3DPoint[0] = MousePicked3DPoint[0];
                    m_MousePicked3DPoint[1] = MousePicked3DPoint[1];
                    m_MousePicked3DPoint[2] = MousePicked3DPoint[2];
                    if (m_DimLineDirection == null)
                        m_DimLineDirection = new double[3];
                    // m_DimLineDirection becomes the unit vector from the transformed centre
                    // toward the click point.
                    DRARINIX.MathUtil.Vector.FindUnitVector(centrePt.coord, m_MousePicked3DPoint, m_DimLineDirection);
                    m_DimLineDirection = DRARINIX.MathUtil.VectorMath.VectorNormalise(m_DimLineDirection);
                    // For a circle the line runs from the centre to the click point. The text
                    // shows r, whatever the distance between those two points.
                    if (ecurvetype == TESSCURVETYPE.CIRCLE)
                    {
                        m_dDistance = r;
                        for (int i=0; i<3; i++)
                        {
                            dStartPt[i] = centrePt.coord[i];
                            dEndPt[i]   = m_MousePicked3DPoint[i];
                        }
                        sDimensionText = UnitConvert.GetRoundedValueAsString(r * m_dConversionFactor, CADDocument.GetDocumentPrecession())
                            + " " + sUnit;
                    }
                    else if (ecurvetype == TESSCURVETYPE.ARC)
                    {
                        // For an arc the line starts at the click point, and the direction is
                        // reversed to point back toward the centre. The end point is then found
                        // from the start point, r and that reversed direction, and the direction
                        // is recomputed from the two points.
                        m_dDistance = r;
                        dStartPt[0] = m_MousePicked3DPoint[0];
                        dStartPt[1] = m_MousePicked3DPoint[1];
                        dStartPt[2] = m_MousePicked3DPoint[2];
                        m_DimLineDirection[0] = m_DimLineDirection[0] * -1;
                        m_DimLineDirection[1] = m_DimLineDirection[1] * -1;
                        m_DimLineDirection[2] = m_DimLineDirection[2] * -1;
                        DRARINIX.MathUtil.Vector.FindEndPoint(dStartPt, r, m_DimLineDirection, dEndPt);
                        DRARINIX.MathUtil.Vector.FindUnitVector(dStartPt, dEndPt, m_DimLineDirection);
                        sDimensionText = UnitConvert.GetRoundedValueAsString(r * m_dConversionFactor,CADDocument.GetDocumentPrecession())
                            + " "+ sUnit;
                    }
                    double[] axisDir = axisPt.coord;
                    // The arrow's offset direction is the cross product of the aligned axis and
                    // the dimension line, so it is perpendicular to both. A zero axis draws no
                    // arrow and leaves m_dimArrow null.
                    CCECADFeatureUtility.AlignCircluarEdgeAxis(ref axisDir);
                    double[] dDir = new double[3];
                    if (!DRARINIX.MathUtil.Vector.IsZeroVector(axisDir))
                    {
                        DRARINIX.MathUtil.Vector.FindUnitVector(dStartPt, dEndPt, dDir);
                        double[] cross_product = DRARINIX.MathUtil.Vector.Cross(axisDir, dDir);
                        SetDimArrowParams(ref m_dimArrow, cross_product, sDimensionText, dStartPt, dEndPt, (ecurvetype == TESSCURVETYPE.CIRCLE) ? DRARINIXDimensionArrow.DimensionLineType.CIRCLE : DRARINIXDimensionArrow.DimensionLineType.ARC, false, Color.Empty, Color.Red, false);
                        m_dimArrow.DrawDimensionDisplayItem();
                        m_isGlEntityCreated = true;
                    }
                    axisDir = null;
                    dDir = null;
                    centrePt = null;
                    axisPt = null;
                    break;
            }
            dStartPt = null;
            dEndPt = null;
            // The prompt is cleared only when the method runs to the end, whether or not an arrow
            // was drawn.
            drarinixLabel2.Text = "";
        }

        /// <summary>
        /// Replaces the caller's arrow with a new one between the two points and sets its text,
        /// type, end-point display and colours. It then computes its parameters; callers draw it
        /// afterwards. The old arrow is not released here, because InitialiseForPick clears all
        /// four arrow fields at the start of each pick.
        /// </summary>
        private void SetDimArrowParams(ref DRARINIXDimensionArrow dimArrow, double[] dDimVerDir, string sDimMsg, double[] FirstPnt, double[] SecndPnt, DRARINIXDimensionArrow.DimensionLineType nType, bool bNeedEndPts, Color dDimEndPtsColor, Color dDimColor, bool bNeedExtnLine)
        {
            dimArrow = null;
            dimArrow = new DRARINIXDimensionArrow(CADDocument, FirstPnt, SecndPnt, dDimVerDir);
            // The global GL text size is changed only for a positive size; otherwise the current
            // size stays.
            if (m_dDimTextSize > 0)
            {
                GlUtility.SetGlTextSize(m_dDimTextSize);
            }
            dimArrow.NeedExtensionLine = bNeedExtnLine;
            dimArrow.DimensionText = sDimMsg;
            dimArrow.DimensionType = nType;
            dimArrow.ShowDimEndPoints = bNeedEndPts;
            dimArrow.DimTextSize = m_dDimTextSize;
            dimArrow.DimDisplayPreference = DRARINIXDimensionArrow.DimensionDisplayPreference.PMIDISPLAY;
            // Colours are turned into RGBA fractions, so Color.Red (255, 0, 0, 255) becomes {1, 0,
            // 0, 1}. Color.Empty skips the assignment and keeps the arrow's own colour.
            if (dDimColor != Color.Empty)
            {
                double[] dDimCol = { dDimColor.R / 255.0, dDimColor.G / 255.0, dDimColor.B / 255.0, dDimColor.A / 255.0 };
                dimArrow.DimensionColor = dDimCol;
                dDimCol = null;
            }
            if (dDimEndPtsColor != Color.Empty)
            {
                double[] dDimCol = { dDimEndPtsColor.R / 255.0, dDimEndPtsColor.G / 255.0, dDimEndPtsColor.B / 255.0, dDimEndPtsColor.A / 255.0 };
                dimArrow.DimEndPtColor = dDimCol;
                dDimCol = null;
            }
            // The text is always opaque black, and ComputeDimensionParams runs after every
            // property is set.
            dimArrow.DimTextColor = new double[] { 0.0, 0.0, 0.0, 1.0 };
            dimArrow.ComputeDimensionParams();
        }

        /// <summary>
        /// Releases the arrow's GL list and memory. Setting the parameter to null does not touch
        /// the caller's variable, so callers null their own field.
        /// </summary>
        private void ClearDimArrow(DRARINIXDimensionArrow dimArrow)
        {
            if (dimArrow != null)
            {
                dimArrow.ClearGlList();
                dimArrow.ReleaseMemory();
                dimArrow = null;
            }
        }

        /// <summary>
        /// A positive distance formats the dimension message, selects both picks and marks the GL
        /// entity as created. Otherwise each stored pick that is not null is removed from the
        /// selection, and the flag is cleared.
        /// </summary>
        private void CreateMeasureDisplayItemNode(double dComputedDist)
        {            
            if (dComputedDist > 0)
            {                
                GetDimInStringFormat(dComputedDist * m_dConversionFactor, ref m_DimMsg);
                CADDocument.AddSelectedEntity(m_Measure2PntEnty[0]);
                CADDocument.AddSelectedEntity(m_Measure2PntEnty[1]);
                m_isGlEntityCreated = true;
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
        /// Clears the previous GL entity, stores and selects the first picked item in the current
        /// slot, then advances the counter, so the next pick is treated as the second one.
        /// </summary>
        private void CollectFirstEntity(ArrayList list)
        {                        
            m_isGlEntityCreated = false;
            ClearGLEntity();
            m_Measure2PntEnty[m_EntityCnt] = list[0];            
            CADDocument.AddSelectedEntity(list[0]);
            m_EntityCnt++;            
        }

        /// <summary>
        /// Fills the mass grid for the node chosen in PickedEntity, according to its node type. For
        /// 3D CAD documents, multi-threaded processing is enabled when the optimum thread count
        /// exceeds one. It is disabled again at the end, so enable and disable stay paired. The
        /// null check returns before anything is enabled.
        /// </summary>
        private void ComputeMassProperties()
        {
            DRARINIXTreeNode pselectedNode = m_MassSelectedNode;            
            if (pselectedNode == null)
                return;
            int iThreadCount = 0;
            if (Document.GetDocumentType() == DOCUMENTTYPE.CAD3D)
            {
                iThreadCount = GeneralUtility.GetOptimumThreadCountForSMP();
                if (iThreadCount > 1)
                {
                    PsUtility.EnableSMP(iThreadCount);
                }
            }
            NODETYPE nodetype = (NODETYPE)pselectedNode.GetNodeType();
            switch (nodetype)
            {
                case (NODETYPE.ENSFILEITEM):
                    FileItemNode pFileItemNode = m_MassSelectedNode as FileItemNode;
                    if (pFileItemNode != null)
                    {
                        // Excluded file items show nothing, and nothing is shown when the volume
                        // and mass computation returns false.
                        if (!pFileItemNode.ExcludedState)
                        {                            
                            double mass = 0;
                            double amount = 0;
                            double area = 0;
                            int iPrecision = CADDocument.GetDocumentPrecession();
                            string sUnit = CADDocument.GetDocumentDisplayUnitAsString();
                            double fConvFactor = CADDocument.GetDisplayConverFactor();
                            string matName = "";

                            bool bMassAvailable = true;
                            // Volume, mass, surface area, material name and mass availability come
                            // back through the ref arguments.
                            if (CCECADFeatureUtility.ComputeMassAndVolumeofFileItem(pFileItemNode, ref amount, ref mass, ref area,ref matName,ref bMassAvailable,((DocumentBase)CADDocument).MainApplication.GetApplicationName(),true))
                            {                                
                                double value;
                                string unit;                                
                                Dictionary<string, string> matMassData = new Dictionary<string, string>();
                                matMassData.Clear();
                                if (amount > 0)
                                {
                                    // Volume scales with the cube and area with the square of the
                                    // conversion factor. With a factor of 10, a volume of 2 shows
                                    // as 2000 and an area of 3 as 300.
                                    value = amount * Math.Pow(fConvFactor, 3);
                                    unit = "cubic " + sUnit;
                                    matMassData.Add("Volume", UnitConvert.GetRoundedValueAsString(value, iPrecision) + " "+ unit);
                                }
                                if (area > 0)
                                {
                                    value = area * Math.Pow(fConvFactor, 2);
                                    unit = "square " + sUnit;
                                    matMassData.Add("Surface area", UnitConvert.GetRoundedValueAsString(value, iPrecision) + " " + unit);
                                }
                                // Mass is scaled by the cubed factor and then by the density
                                // conversion factor for the display unit. Without mass data or
                                // with a negative mass, the weight row reads "Material is not
                                // set".
                                if (bMassAvailable && mass >= 0)
                                {
                                    value = mass * Math.Pow(fConvFactor, 3);
                                    CCEUNITS eDisplayUnit = CADDocument.GetDocumentDisplayUnit();
                                    double dConversionFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit());
                                    value = value * dConversionFactor;
                                    unit = DRARINIX.TalviNix.CCECADFeatureUtility.GetMassUnitasString(eDisplayUnit);
                                    matMassData.Add("Weight", UnitConvert.GetRoundedValueAsString(value, iPrecision) + " "+ unit);
                                }
                                else
                                {
                                    matMassData.Add("Weight", "Material is not set");
                                }
                                // Material and density rows are added only for a single part, and
                                // only when a material name other than "Not Set" exists. Both
                                // checks use the same test, so the two rows appear together or not
                                // at all.
                                if (!pFileItemNode.IsAssembly)
                                {
                                    double density = 0;
                                    if (!string.IsNullOrEmpty(matName) && string.Compare(matName,"Not Set") != 0)
                                    {
                                        density = Convert.ToDouble(pFileItemNode.GetMaterialDensity());
                                        string modifiedMatName = MaterialsUtility.GetMaterialNodeName(matName);
                                        matMassData.Add("Material", modifiedMatName);
                                    }
                                    if (!string.IsNullOrEmpty(matName) && string.Compare(matName, "Not Set") != 0)
                                    {
                                        CCEUNITS eDisplayUnit = CADDocument.GetDocumentDisplayUnit();
                                        double dConversionFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit());
                                        // The stored density is multiplied by the density
                                        // conversion factor. Its unit text is the mass unit,
                                        // "/cubic " and the length unit.
                                        density = density * dConversionFactor;
                                        matMassData.Add("Density", UnitConvert.GetRoundedValueAsString(density, iPrecision) + " " + DRARINIX.TalviNix.CCECADFeatureUtility.GetMassUnitasString(CADDocument.GetDocumentDisplayUnit()) + "/cubic " + sUnit);
                                    }                                    
                                }                                                                    
                                // Each key is added at most once on this path, so Dictionary.Add
                                // does not meet a duplicate key.
                                SetInfoToMassGrid(matMassData);
                                matMassData.Clear();
                                matMassData = null;
                            }
                        }
                    }
                    break;
                // Entity nodes are handled by ComputeMassForEntityNode. Tessellation, flat
                // tessellation and unorganised point cloud nodes all go through
                // ShowMaterialProperties.
                case (NODETYPE.ENTITY):
                    ComputeMassForEntityNode();
                    break;
                case (NODETYPE.TESSELATION):
                case (NODETYPE.FLATTESSELATION):
                case (NODETYPE.UNORGANISEDPNTCLD):
                        TesselationItemNode ptessNode = m_MassSelectedNode as TesselationItemNode;
                        ShowMaterialProperties(ptessNode);
                        break;
            }
            // iThreadCount stays 0 for non-CAD3D documents, so disabling happens only when
            // enabling did.
            if (iThreadCount > 1)
            {
                PsUtility.DisableSMP();
            }
        }

        /// <summary>
        /// displays info to Mass Properties grid
        /// </summary>
        public void ShowMaterialProperties(TesselationItemNode tessNode)
        {
            // Volume, centre of gravity and surface area come from the tessellation node itself.
            // The material comes from the node's parent, cast to FileItemNode.
            Dictionary<string, string> matData = new Dictionary<string, string>();
           
            double amount = tessNode.GetTotalEnclosedVolume();
            double[] c_of_g = tessNode.GetCenterOfGravity();
            double periphery = tessNode.GetTotalSurfaceArea();
            FileItemNode pFileItemNode = null;
            
            pFileItemNode = (FileItemNode)tessNode.Parent;
            string matName;
            if (pFileItemNode != null)
            {
                matName = pFileItemNode.GetMaterialProperty();
            }
            // The dictionary is filled by GetTessMaterialProperties and then handed to the mass
            // grid.
            GetTessMaterialProperties(amount, periphery, c_of_g, tessNode.Text, pFileItemNode, ref matData);            
            SetInfoToMassGrid(matData);
            c_of_g = null;            
        }

        /// <summary>
        /// gets material info and fills in the dictionary with material info
        /// </summary>
        private void GetTessMaterialProperties(double amount, double periphery, double[] c_of_g, string partName, FileItemNode fNode, ref Dictionary<string, string> matData)
        {
            // Builds Volume, Surface area and Center of Gravity rows in display units. With a
            // material set it also adds Weight, Material and Density; otherwise Weight reads
            // "Material is not set". The centre of gravity is one string of the three scaled
            // coordinates, each rounded to document precision, in the form "( x, y, z )" followed
            // by the unit.
            double fConvFactor = CADDocument.GetDisplayConverFactor();
            string sUnit = CADDocument.GetDocumentDisplayUnitAsString();
            CCEUNITS eUnit = CADDocument.GetDocumentDisplayUnit();
            double value = amount * Math.Pow(fConvFactor, 3);
            matData.Add("Volume", UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " cubic " + sUnit);
            value = periphery * Math.Pow(fConvFactor, 2);
            matData.Add("Surface area", UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " square " + sUnit);
            value = c_of_g[0] * fConvFactor;
            string centerofGravity = "( " + UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + ", ";
            value = c_of_g[1] * fConvFactor;
            centerofGravity += UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + ", ";
            value = c_of_g[2] * fConvFactor;
            centerofGravity += UnitConvert.GetRoundedValueAsString(value, CADDocument.GetDocumentPrecession()) + " ) " + sUnit;
            matData.Add("Center of Gravity", centerofGravity);
            string matName = fNode.GetMaterialProperty();
            // An empty name or "Not Set" counts as no material, so Weight carries the message and
            // no Material or Density row is added.
            if (!string.IsNullOrEmpty(matName) && string.Compare(matName, "Not Set") != 0)
            {
                double density = Convert.ToDouble(fNode.GetMaterialDensity());
                double dConversionFactor = DRARINIX.EnSuiteUIUtility.UnitConvert.GetDensityConversionFactor(CADDocument.GetDocumentDisplayUnit());
                density = density * dConversionFactor;
                // Weight is the converted density times the volume scaled by the cubed factor, the
                // same scaling the Volume row uses.
                double weight = density * amount * Math.Pow(fConvFactor, 3);
                matData.Add("Weight", UnitConvert.GetRoundedValueAsString(weight, CADDocument.GetDocumentPrecession()) + " " + TalviNix.CCECADFeatureUtility.GetMassUnitasString(eUnit));
                string modifiedMatName = MaterialsUtility.GetMaterialNodeName(matName);
                matData.Add("Material", modifiedMatName);
                matData.Add("Density", UnitConvert.GetRoundedValueAsString(density, CADDocument.GetDocumentPrecession()) + " " + TalviNix.CCECADFeatureUtility.GetMassUnitasString(eUnit) + "/cubic " + sUnit);
            }
            else
            {
                matData.Add("Weight", "Material is not set");
            }
        }

        /// <summary>
        /// Each read returns a new delegate bound to PickedEntityValidate.
        /// </summary>
        public OnPickValidate PickValidate
        {
            get
            {
                return new OnPickValidate(this.PickedEntityValidate);
            }
        }
    }
}
