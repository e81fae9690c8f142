/*
 * Measures the distance between the two selected items held in m_Measure2PntEnty, where each entry
 * is a Pair whose First is a Parasolid entity handle and whose Second is the tree node behind it.
 * ComputeRelationBtnEntities finds the shortest distance. It builds temporary Parasolid bodies
 * placed through m_FirstEntTransf and m_SecondEntTransf, measures them, and sends the result to
 * the display, the table row and a dimension arrow. ComputeNormalDistance tries the parallel cases
 * in a fixed order: two datum planes, two datum axes, a datum plane with an axis, a datum with a
 * planar face, and two planar faces. The plane-based cases end in SetNormalDistanceRow, which
 * stores m_dNormalDistance and its display string.
 */
namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasureWPFCtrl : CADFeatureBase, DRARINIX.EnSuiteUIUtility.IFeatureUI, DRARINIX.EnSuiteUIUtility.ICADFeature, DRARINIX.EnSuiteUIUtility.ITreeEvents
    {
        /// <summary>
        /// Returns false when nothing is selected or the pair cannot be measured, and true once a
        /// shortest distance has been computed and shown. Every body it creates for measuring is
        /// deleted on each return path that follows the measurement.
        /// </summary>
        private bool ComputeRelationBtnEntities(System.Collections.ArrayList list, double[] MousePicked3DPoint)
        {
            int nSelectedTobjIndex = System.Convert.ToInt32(((System.Web.UI.Pair)list[0]).First);

            // With no selected entities, the method stops here, before m_Measure2PntEnty is read.
            if (m_EntityCnt == 0)
            {
                return false;
            }
            // MeasureEntity fills InitialPoint and Vector; later both are handed by element to
            // GetPoints and finally serve as the two ends for drawing and for the arrow.
            double[] InitialPoint = new double[3];
            double[] Vector = new double[3];

            // Select entity from Tree

            DRARINIX.MelveTor.DRARINIXTreeNode Entity1 = (DRARINIX.MelveTor.DRARINIXTreeNode)((System.Web.UI.Pair)(m_Measure2PntEnty[0])).Second;
            DRARINIX.MelveTor.DRARINIXTreeNode Entity2 = (DRARINIX.MelveTor.DRARINIXTreeNode)((System.Web.UI.Pair)(m_Measure2PntEnty[1])).Second;

            int FirstEnty = 0;
            int SecondEnty = 0;

            bool IsFirstDatumEntIsSelected = false;
            bool IsSecondDatumEntIsSelected = false;

            // Get PS entity for first selected item
            switch (Entity1.GetNodeType())
            {
                // For a datum point, a new point body is built at its already-transformed
                // location. The flag marks it as a body this method owns, and it also keeps the
                // body from being transformed a second time below.
                case UnifiedInterop.NODETYPE.NodeType_Datum:
                    DRARINIX.MelveTor.ReferencePointNode RefPoi = (DRARINIX.MelveTor.ReferencePointNode)Entity1;
                    FirstEnty = DRARINIX.Drivers.PsUtility.CreatePointBody(RefPoi.GetTransformedLocation().coord);
                    m_FirstEntTransf.MATRIX = RefPoi.GetTransformation_Cum();
                    IsFirstDatumEntIsSelected = true;
                    break;

                // Datum axes, planes and coordinate systems leave FirstEnty at 0, so this path
                // rejects them at the validity check further down.
                case UnifiedInterop.NODETYPE.NodeType_Datum_Axis:
                case UnifiedInterop.NODETYPE.NodeType_Datum_Plane:
                case UnifiedInterop.NODETYPE.NodeType_Datum_CSys:
                    break;

                default:
                    // Any other node already carries a Parasolid entity handle in First, and that
                    // handle is used directly.
                    FirstEnty = (int)((System.Web.UI.Pair)m_Measure2PntEnty[0]).First;
                    break;

            }

            // Get PS entity for Second selected item 

            switch (Entity2.GetNodeType())
            {
                // Mirrors the first switch for the second selection, filling SecondEnty,
                // m_SecondEntTransf and the second flag.
                case UnifiedInterop.NODETYPE.NodeType_Datum:
                    DRARINIX.MelveTor.ReferencePointNode RefPoi = (DRARINIX.MelveTor.ReferencePointNode)Entity2;
                    SecondEnty = DRARINIX.Drivers.PsUtility.CreatePointBody(RefPoi.GetTransformedLocation().coord);
                    m_SecondEntTransf.MATRIX = RefPoi.GetTransformation_Cum();
                    IsSecondDatumEntIsSelected = true;
                    break;
                case UnifiedInterop.NODETYPE.NodeType_Datum_Axis:
                case UnifiedInterop.NODETYPE.NodeType_Datum_Plane:
                case UnifiedInterop.NODETYPE.NodeType_Datum_CSys:
                    break;
                default:
                    SecondEnty = (int)((System.Web.UI.Pair)m_Measure2PntEnty[1]).First;
                    break;

            }

            // These hold the bodies that are actually measured. Each stays 0 when its entity is
            // neither a vertex nor under an EntityItemNode, and the later check turns that 0 into
            // a false result.
            int FisrtSelectedEntity = 0, SecondSelectedEntity = 0;

            // transform the Picked Entities from all relataive to local 
            if (!IsFirstDatumEntIsSelected)
            {
                // For a vertex, only its position is mapped through the transform, and a fresh
                // point body is built there, so the model's own vertex is never moved.
                if (DRARINIX.Drivers.PsUtility.IsVertex(FirstEnty))
                {
                    double[] l_doubArrrVertexPos = DRARINIX.Drivers.PsUtility.GetVertexPosition(FirstEnty);
                    l_doubArrrVertexPos = DRARINIX.MathUtil.VectorMath.Point3DTran(m_FirstEntTransf.MATRIX, l_doubArrrVertexPos);
                    FisrtSelectedEntity = DRARINIX.Drivers.PsUtility.CreatePointBody(l_doubArrrVertexPos);
                }
                else if (Entity1 is DRARINIX.CybeLor.EntityItemNode)
                {
                    // For a face, a sheet body copy is made; for an edge, a one-edge wire body is
                    // made. A sheet body handle is accepted only if it is positive.
                    int nTempEntity = 0;
                    if (DRARINIX.Drivers.PsUtility.IsFace(FirstEnty))
                    {
                        PLMComponents.Parasolid.PK_.Unsafe.BODY_t SheetBody = (PLMComponents.Parasolid.PK_.Unsafe.BODY_t)0;
                        DRARINIX.Drivers.PsUtility.FaceMakeSheetBody((PLMComponents.Parasolid.PK_.Unsafe.FACE_t)FirstEnty, ref SheetBody);
                        if ((int)SheetBody > 0)
                            nTempEntity = (int)SheetBody;
                    }
                    else if (DRARINIX.Drivers.PsUtility.IsEdge(FirstEnty))
                    {
                        System.Collections.ArrayList EdgeList = new System.Collections.ArrayList(1);
                        EdgeList.Add(FirstEnty);
                        DRARINIX.Drivers.PsUtility.CreateWireBodyFromEdges(EdgeList, ref nTempEntity);
                    }
                    // TransformBody writes a transformed body, using tolerance 1e-08, into
                    // FisrtSelectedEntity. That transformed body is the one measured, so the
                    // untransformed temporary body is deleted at once.
                    DRARINIX.Drivers.PsUtility.TransformBody(m_FirstEntTransf.MATRIX, nTempEntity, 1e-08, ref FisrtSelectedEntity);
                    DRARINIX.Drivers.PsUtility.DeleteEntity(nTempEntity);
                }
            }
            else
            {
                // A datum point body already sits at its transformed location, so it is measured
                // as is.
                FisrtSelectedEntity = FirstEnty;
            }


            // transform the Picked Entities from all relataive to local 
            if (!IsSecondDatumEntIsSelected)
            {
                // Same conversion as for the first side, using m_SecondEntTransf.
                if (DRARINIX.Drivers.PsUtility.IsVertex(SecondEnty))
                {

                    SecondSelectedEntity = SecondEnty;
                    double[] l_doubArrrVertexPos = DRARINIX.Drivers.PsUtility.GetVertexPosition(SecondEnty);
                    l_doubArrrVertexPos = DRARINIX.MathUtil.VectorMath.Point3DTran(m_SecondEntTransf.MATRIX, l_doubArrrVertexPos);
                    SecondSelectedEntity = DRARINIX.Drivers.PsUtility.CreatePointBody(l_doubArrrVertexPos);


                }
                else if (Entity2 is DRARINIX.CybeLor.EntityItemNode)
                {
                    int nTempEntity = 0;
                    if (DRARINIX.Drivers.PsUtility.IsFace(SecondEnty))
                    {
                        PLMComponents.Parasolid.PK_.Unsafe.BODY_t SheetBody = (PLMComponents.Parasolid.PK_.Unsafe.BODY_t)0;
                        DRARINIX.Drivers.PsUtility.FaceMakeSheetBody((PLMComponents.Parasolid.PK_.Unsafe.FACE_t)SecondEnty, ref SheetBody);
                        if ((int)SheetBody > 0)
                            nTempEntity = (int)SheetBody;
                    }
                    else if (DRARINIX.Drivers.PsUtility.IsEdge(SecondEnty))
                    {
                        System.Collections.ArrayList EdgeList = new System.Collections.ArrayList(1);
                        EdgeList.Add(SecondEnty);
                        DRARINIX.Drivers.PsUtility.CreateWireBodyFromEdges(EdgeList, ref nTempEntity);
                    }
                    DRARINIX.Drivers.PsUtility.TransformBody(m_SecondEntTransf.MATRIX, nTempEntity, 1e-08, ref SecondSelectedEntity);
                    DRARINIX.Drivers.PsUtility.DeleteEntity(nTempEntity);
                }
            }
            else
            {
                SecondSelectedEntity = SecondEnty;
            }

            // Invalid option for Measurment can return 
            if (FirstEnty == 0 || SecondEnty == 0 || (FirstEnty == SecondEnty) && (m_FirstEntTransf.IsEqual(m_SecondEntTransf)))
            {
                DeleteTemporaryBodies(FisrtSelectedEntity, SecondSelectedEntity);
                return false;
            }

            // A zero here means that building or transforming a body failed, even though the
            // source entities were valid.
            if (FisrtSelectedEntity == 0 || SecondSelectedEntity == 0)
            {
                DeleteTemporaryBodies(FisrtSelectedEntity, SecondSelectedEntity);
                return false;
            }
            // Measures between the transformed bodies, so the distance is taken in the shared
            // placement rather than in each part's local space.
            DRARINIX.Drivers.PsUtility.MeasureEntity((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)FisrtSelectedEntity, (PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)SecondSelectedEntity, ref m_dShortDist, ref InitialPoint, ref Vector);

            // A distance within 1e-9 of zero counts as touching or crossing. The label is chosen
            // by testing the original, untransformed handles with IntersectionBetweenEntities.
            if (DRARINIX.MathUtil.MathUtility.EQ_0(m_dShortDist, 1e-9))
            {
                DoMeasureGlStuff(InitialPoint, Vector, m_dShortDist);

                if (IntersectionBetweenEntities((PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)(int)((System.Web.UI.Pair)m_Measure2PntEnty[0]).First, (PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t)(int)((System.Web.UI.Pair)m_Measure2PntEnty[1]).First))
                    GetDimInStringFormat(InitialPoint, "Intersection", ref m_ShtDistDimMsg);
                else
                    m_ShtDistDimMsg = "0 " + CADDocument.GetDocumentDisplayUnitAsString();

                // No arrow is drawn for a zero distance. The temporary bodies are deleted before
                // this early return.
                DeleteTemporaryBodies(FisrtSelectedEntity, SecondSelectedEntity);
                // With no arrow, only the table row shows the zero result. The check box state
                // comes from the ShortestDistance bit of m_nMeasureSelection.
                m_dimShrtDistArrow = null;
                m_isGlEntityCreated = true;
                bool bCB1Checked = (m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance;
                SetValueToRow(bCB1Checked, "Shortest Distance", m_ShtDistDimMsg, mColorShrtDist);
                return true;
            }

            // Each body is passed with three coordinate slots by reference, so the arrow and
            // drawing ends come from the measured bodies.
            GetPoints(FisrtSelectedEntity, ref InitialPoint[0], ref InitialPoint[1], ref InitialPoint[2]);
            GetPoints(SecondSelectedEntity, ref Vector[0], ref Vector[1], ref Vector[2]);

            if (IsFirstDatumEntIsSelected)
                DRARINIX.Drivers.PsUtility.DeleteEntity(FirstEnty);

            if (IsSecondDatumEntIsSelected)
                DRARINIX.Drivers.PsUtility.DeleteEntity(SecondEnty);

            // delete the Point Entities created
            DRARINIX.Drivers.PsUtility.DeleteEntity(FisrtSelectedEntity);
            DRARINIX.Drivers.PsUtility.DeleteEntity(SecondSelectedEntity);

            // The drawing works only on the coordinate arrays, so it runs after the bodies are
            // gone.
            DoMeasureGlStuff(InitialPoint, Vector, m_dShortDist);

            // The row text is scaled by m_dConversionFactor. The arrow text is scaled separately
            // by the document display factor and rounded to the document precision. For example, a
            // distance of 0.025 with a factor of 1000 gives "25" followed by the unit string.
            if (m_dShortDist > 0.0)
            {
                GetDimInStringFormat(m_dShortDist * m_dConversionFactor, ref m_ShtDistDimMsg); //EditBox should contain value converted from Parasolid unit to CAD Display Unit.
                bool bCB1Checked = (m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance;
                SetValueToRow(bCB1Checked, "Shortest Distance", m_ShtDistDimMsg, mColorShrtDist);

                double[] ExtLineDir = CCECADFeatureUtility.GetExtensionLineDirection(InitialPoint, Vector);
                double dDistanceFortext = (m_dShortDist);
                string ModelUnit = CADDocument.GetDocumentDisplayUnitAsString();
                string strText = DRARINIX.EnSuiteUIUtility.UnitConvert.GetRoundedValueAsString(dDistanceFortext * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession()) + " " + ModelUnit;
                //set the points for arrow and create the arrow
                SetDimArrowParams(ref m_dimShrtDistArrow, ExtLineDir, strText, InitialPoint, Vector, DRARINIXDimensionArrow.DimensionLineType.LINE, true, System.Drawing.Color.Black, mColorShrtDist, false);
                // The arrow is built through m_dimShrtDistArrow by SetDimArrowParams and is drawn
                // at once.
                m_dimShrtDistArrow.DrawDimensionDisplayItem();
                ExtLineDir = null;
            }
            InitialPoint = null;
            Vector = null;
            return true;
        }

        /// <summary>
        /// Deletes the temporary bodies built for a measurement; a zero handle is skipped.
        /// </summary>
        private void DeleteTemporaryBodies(int nFirstBody, int nSecondBody)
        {
            if (nFirstBody != 0)
                DRARINIX.Drivers.PsUtility.DeleteEntity(nFirstBody);
            if (nSecondBody != 0)
                DRARINIX.Drivers.PsUtility.DeleteEntity(nSecondBody);
        }

        /// <summary>
        /// Reads the coordinates of a vertex in three checked steps: the handle must be a live
        /// entity, the vertex must have a point, and that point's standard form must be readable.
        /// The result is written to PntStruc only if all three succeed; on any failure it returns
        /// false and leaves PntStruc as it was.
        /// </summary>
        private unsafe bool GetPoints(PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t Enty, ref PLMComponents.Parasolid.PK_.Unsafe.POINT_sf_t PntStruc)
        {
            PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t pntLogic = PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t.@false;
            PLMComponents.Parasolid.PK_.Unsafe.ENTITY.@is((int)Enty, &pntLogic);
            if (pntLogic == PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t.@false)
                return false;
            PLMComponents.Parasolid.PK_.Unsafe.POINT_t Pnt = (PLMComponents.Parasolid.PK_.Unsafe.POINT_t)PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t.@null;
            if (!(PLMComponents.Parasolid.PK_.Unsafe.VERTEX.ask_point((PLMComponents.Parasolid.PK_.Unsafe.VERTEX_t)Enty, &Pnt) == PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.no_errors))
                return false;
            PLMComponents.Parasolid.PK_.Unsafe.POINT_sf_t psPnt;
            if (!(PLMComponents.Parasolid.PK_.Unsafe.POINT.ask(Pnt, &psPnt) == PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.no_errors))
                return false;
            PntStruc = psPnt;
            return true;
        }

        /// <summary>
        /// Returns true when the pair counts as an intersection for the zero-distance label. When
        /// either side is a body, or the pair is neither edge-face nor face-face, the answer is
        /// true by default. Two faces always give false.
        /// </summary>
        private unsafe bool IntersectionBetweenEntities(PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t l_pFirstEntity, PLMComponents.Parasolid.PK_.Unsafe.ENTITY_t l_pSecondEntity)
        {
            DRARINIX.EnSuiteUIUtility.ENTITYTYPE m_geomtype1 = DRARINIX.Drivers.PsUtility.GetTopolType((int)l_pFirstEntity);

            DRARINIX.EnSuiteUIUtility.ENTITYTYPE m_geomtype2 = DRARINIX.Drivers.PsUtility.GetTopolType((int)l_pSecondEntity);

            if (!(m_geomtype1 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.BODY || m_geomtype2 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.BODY))
            {
                PLMComponents.Parasolid.PK_.Unsafe.CLASS_t l_GeomType;
                PLMComponents.Parasolid.PK_.Unsafe.INTERVAL_t interval;
                PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t tangent = PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t.@true;
                // ask_geometry writes direction vectors through vDir, so room for two is reserved
                // on the stack.
                PLMComponents.Parasolid.PK_.Unsafe.VECTOR_t* vDir = stackalloc PLMComponents.Parasolid.PK_.Unsafe.VECTOR_t[2];
                PLMComponents.Parasolid.PK_.Unsafe.CURVE_t l_Curve = PLMComponents.Parasolid.PK_.Unsafe.CURVE_t.@null;

                if ((m_geomtype1 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.EDGE && m_geomtype2 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.FACE) ||
                    (m_geomtype2 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.EDGE && m_geomtype1 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.FACE))
                {
                    PLMComponents.Parasolid.PK_.Unsafe.CURVE_t[] l_pCure = new PLMComponents.Parasolid.PK_.Unsafe.CURVE_t[1];
                    PLMComponents.Parasolid.PK_.Unsafe.INTERVAL_t[] l_pIntrvl = new PLMComponents.Parasolid.PK_.Unsafe.INTERVAL_t[1];
                    PLMComponents.Parasolid.PK_.Unsafe.FACE.imprint_cus_normal_o_t options = new PLMComponents.Parasolid.PK_.Unsafe.FACE.imprint_cus_normal_o_t(true);
                    PLMComponents.Parasolid.PK_.Unsafe.TOPOL.track_r_t tracks;
                    PLMComponents.Parasolid.PK_.Unsafe.FACE_t[] tool = new PLMComponents.Parasolid.PK_.Unsafe.FACE_t[1];

                    // The imprint below changes the face, so a partition mark is set first. The
                    // mark lets the model be rolled back once the track records have been read.
                    int sp_mark = 0;
                    DRARINIX.Drivers.PsUtility.CreatePMark(ref sp_mark);

                    if (m_geomtype1 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.FACE)
                    {
                        // The edge's curve, class and interval become the single imprint tool,
                        // applied with tolerance 0.0001 onto the face. The edge and face roles are
                        // taken from whichever side holds each type.
                        PLMComponents.Parasolid.PK_.Unsafe.EDGE.ask_geometry((PLMComponents.Parasolid.PK_.Unsafe.EDGE_t)l_pSecondEntity, PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t.@true, &l_Curve, &l_GeomType, vDir, &interval, &tangent);
                        tool[0] = (PLMComponents.Parasolid.PK_.Unsafe.FACE_t)l_pFirstEntity;
                        l_pCure[0] = l_Curve;
                        l_pIntrvl[0] = interval;
                        PLMComponents.Parasolid.PK_.Unsafe.FACE.imprint_cus_normal(1, tool, 1, l_pCure, l_pIntrvl, 0.0001, &options, &tracks);
                    }
                    else
                    {
                        PLMComponents.Parasolid.PK_.Unsafe.EDGE.ask_geometry((PLMComponents.Parasolid.PK_.Unsafe.EDGE_t)l_pFirstEntity, PLMComponents.Parasolid.PK_.Unsafe.LOGICAL_t.@true, &l_Curve, &l_GeomType, vDir, &interval, &tangent);
                        tool[0] = (PLMComponents.Parasolid.PK_.Unsafe.FACE_t)l_pSecondEntity;
                        l_pCure[0] = l_Curve;
                        l_pIntrvl[0] = interval;
                        PLMComponents.Parasolid.PK_.Unsafe.FACE.imprint_cus_normal(1, tool, 1, l_pCure, l_pIntrvl, 0.0001, &options, &tracks);
                    }
                    // If the first product of the first track record is an edge, the result is
                    // false, and the caller then shows a plain zero instead of "Intersection". In
                    // both outcomes, GotoPmark undoes the imprint and DeletePMark releases the
                    // mark.
                    if (tracks.n_track_records >= 1)
                    {

                        if ((*tracks.track_records).n_product_topols > 0)
                        {
                            if (DRARINIX.Drivers.PsUtility.IsEdge((int)*(*tracks.track_records).product_topols))
                            {
                                DRARINIX.Drivers.PsUtility.GotoPmark(sp_mark);
                                DRARINIX.Drivers.PsUtility.DeletePMark(sp_mark);
                                return false;
                            }
                        }
                        DRARINIX.Drivers.PsUtility.GotoPmark(sp_mark);
                        DRARINIX.Drivers.PsUtility.DeletePMark(sp_mark);
                        return true;
                    }
                }
                else if (m_geomtype1 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.FACE && m_geomtype2 == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.FACE)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// For each selection that is present and is not a vertex, an X is drawn at that side's
        /// extension-line start point in the given color.
        /// </summary>
        private void DrawXMarkForPS(float[] MarkColor)
        {
            if ((m_Measure2PntEnty[0] != null) && !DRARINIX.Drivers.PsUtility.IsVertex((int)((System.Web.UI.Pair)m_Measure2PntEnty[0]).First))
            {
                // Draw x mark at m_ExtLine1_StartPnt
                DRARINIX.DisplayUtility.GlUtility.DrawXMark(m_ExtLine1_StartPnt, MarkColor);
            }
            if ((m_Measure2PntEnty[1] != null) && !DRARINIX.Drivers.PsUtility.IsVertex((int)((System.Web.UI.Pair)m_Measure2PntEnty[1]).First))
            {
                // Draw x mark at m_ExtLine2_StartPnt
                DRARINIX.DisplayUtility.GlUtility.DrawXMark(m_ExtLine2_StartPnt, MarkColor);
            }
        }

        /// <summary>
        /// The first case that returns true wins. ComputeNormalDistBetweenGeometryandDatums returns
        /// true whenever exactly one side is a datum axis or plane, so the planar-face case is
        /// reached only when neither side or both sides are datums.
        /// </summary>
        private bool ComputeNormalDistance(double[] MousePicked3D2ndPoint)
        {
            if (ComputeNormalDistBetweenDatumPlanes(MousePicked3D2ndPoint))
                return true;
            if (ComputeNormalDistBetweenDatumAxises(MousePicked3D2ndPoint))
                return true;
            if (ComputeNormalDistBetweenDatumPlaneandAxis(MousePicked3D2ndPoint))
                return true;
            if (ComputeNormalDistBetweenGeometryandDatums(MousePicked3D2ndPoint))
                return true;
            if (ComputeNormalDistBetweenPlanarsurfaces(MousePicked3D2ndPoint))
                return true;
            return false;
        }


        /// <summary>
        /// Both sides must be datum planes with parallel or anti-parallel normals. The stored first
        /// pick, m_MousePicked3DPoint, is projected onto the second plane. The result equals the
        /// gap between the planes only when that pick lies on the first plane.
        /// </summary>
        public bool ComputeNormalDistBetweenDatumPlanes(double[] MousePicked3D2ndPoint)
        {

            DRARINIX.MelveTor.RefPlaneNode Ent1 = ((System.Web.UI.Pair)m_Measure2PntEnty[0]).Second as DRARINIX.MelveTor.RefPlaneNode;
            DRARINIX.MelveTor.RefPlaneNode Ent2 = ((System.Web.UI.Pair)m_Measure2PntEnty[1]).Second as DRARINIX.MelveTor.RefPlaneNode;
            if (Ent1 == null || Ent2 == null)
                return false;

            DRARINIX.MathUtil.EsUnitVector RefAxis1 = Ent1.GetTransformedNormalDirection().GetUnitVector();
            DRARINIX.MathUtil.EsUnitVector RefAxis2 = Ent2.GetTransformedNormalDirection().GetUnitVector();
            if (!DRARINIX.MathUtil.MathUtility.IsParallel(RefAxis1, RefAxis2) && !(DRARINIX.MathUtil.MathUtility.AreVectorsAntiParallel(RefAxis1, RefAxis2, 1e-06)))
                return false;


            // The second plane's transformed normal, origin and reference direction define the
            // target plane.
            DRARINIX.MathUtil.EsAxis2 axis = new DRARINIX.MathUtil.EsAxis2();
            axis.axis = RefAxis2;
            axis.location = Ent2.GetTransformedLocation();
            axis.ref_direction = Ent2.GetTransformedRefDirection().GetUnitVector();

            DRARINIX.MathUtil.EsPlane plane = new DRARINIX.MathUtil.EsPlane();
            plane.basis_set = axis;

            double dU = 0;
            double dV = 0;


            DRARINIX.MathUtil.EsPoint p1 = new DRARINIX.MathUtil.EsPoint(m_MousePicked3DPoint);
            DRARINIX.MathUtil.EsPoint p2 = new DRARINIX.MathUtil.EsPoint();
            if (DRARINIX.MathUtil.MathUtility.EsProjectPointToPlane(plane, p1, ref dU, ref dV, ref p2) != DRARINIX.MathUtil.EsGeomError.EsGeomErrorNoError)
                return false;

            SetNormalDistanceRow(p1, p2);

            return true;
        }

        /// <summary>
        /// For parallel datum axes, the distance is from the first axis origin to its foot on the
        /// second axis, which is the distance between the two axis lines.
        /// </summary>
        public bool ComputeNormalDistBetweenDatumAxises(double[] MousePicked3D2ndPoint)
        {
            DRARINIX.MelveTor.RefAxisNode Ent1 = ((System.Web.UI.Pair)m_Measure2PntEnty[0]).Second as DRARINIX.MelveTor.RefAxisNode;
            DRARINIX.MelveTor.RefAxisNode Ent2 = ((System.Web.UI.Pair)m_Measure2PntEnty[1]).Second as DRARINIX.MelveTor.RefAxisNode;
            if (Ent1 == null || Ent2 == null)
                return false;

            DRARINIX.MathUtil.EsUnitVector RefAxis1 = Ent1.GetTransformedNormalDirection().GetUnitVector();
            DRARINIX.MathUtil.EsUnitVector RefAxis2 = Ent2.GetTransformedNormalDirection().GetUnitVector();
            if (!DRARINIX.MathUtil.MathUtility.IsParallel(RefAxis1, RefAxis2) && !(DRARINIX.MathUtil.MathUtility.AreVectorsAntiParallel(RefAxis1, RefAxis2, 1e-06)))
                return false;

            DRARINIX.MathUtil.EsPoint RefOrigin1 = Ent1.GetTransformedLocation();
            DRARINIX.MathUtil.EsPoint RefOrigin2 = Ent2.GetTransformedLocation();

            DRARINIX.MathUtil.EsAxis1 axis1 = new DRARINIX.MathUtil.EsAxis1();
            axis1.axis = RefAxis1;
            axis1.location = RefOrigin1;


            DRARINIX.MathUtil.EsAxis1 axis2 = new DRARINIX.MathUtil.EsAxis1();
            axis2.axis = RefAxis2;
            axis2.location = RefOrigin2;
            double dU = 0;
            DRARINIX.MathUtil.EsPoint InterSectionPoint = new DRARINIX.MathUtil.EsPoint();
            // The first axis origin is projected onto the second axis line. For example, with
            // origin (0,0,0) on the first axis, the second axis through (3,4,10) along z, and both
            // axes along z, the foot is (3,4,0) and the distance is 5.
            if (DRARINIX.MathUtil.MathUtility.EsAxisProjectPoint(axis2, axis1.location, ref dU, ref InterSectionPoint) != DRARINIX.MathUtil.EsGeomError.EsGeomErrorNoError)
                return false;

            DRARINIX.MathUtil.EsPoint p1 = new DRARINIX.MathUtil.EsPoint(RefOrigin1.coord);
            SetNormalDistanceRow(p1, InterSectionPoint);

            return true;
        }

        public bool ComputeNormalDistBetweenDatumPlaneandAxis(double[] MousePicked3D2ndPoint)
        {

            //check whether one is a datum plane and the other a datum axis
            DRARINIX.MelveTor.DRARINIXTreeNode Ent1 = ((System.Web.UI.Pair)m_Measure2PntEnty[0]).Second as DRARINIX.MelveTor.DRARINIXTreeNode;
            DRARINIX.MelveTor.DRARINIXTreeNode Ent2 = ((System.Web.UI.Pair)m_Measure2PntEnty[1]).Second as DRARINIX.MelveTor.DRARINIXTreeNode;

            DRARINIX.MelveTor.RefPlaneNode RefPlane = null;
            DRARINIX.MelveTor.RefAxisNode RefAxis = null;
            DRARINIX.MathUtil.EsPoint OtherPoint = new DRARINIX.MathUtil.EsPoint(m_MousePicked3DPoint);
            // When the plane comes first, the second pick, MousePicked3D2ndPoint (the one made on
            // the axis), is projected. When the axis comes first, the default stored first pick is
            // used.
            if (Ent1.GetNodeType() == UnifiedInterop.NODETYPE.NodeType_Datum_Plane && Ent2.GetNodeType() == UnifiedInterop.NODETYPE.NodeType_Datum_Axis)
            {
                RefPlane = Ent1 as DRARINIX.MelveTor.RefPlaneNode;
                RefAxis = Ent2 as DRARINIX.MelveTor.RefAxisNode;
                OtherPoint = new DRARINIX.MathUtil.EsPoint(MousePicked3D2ndPoint);
            }
            else if (Ent1.GetNodeType() == UnifiedInterop.NODETYPE.NodeType_Datum_Axis && Ent2.GetNodeType() == UnifiedInterop.NODETYPE.NodeType_Datum_Plane)
            {
                RefPlane = Ent2 as DRARINIX.MelveTor.RefPlaneNode;
                RefAxis = Ent1 as DRARINIX.MelveTor.RefAxisNode;
            }

            if (RefPlane == null || RefAxis == null)
                return false;

            //the normal distance applies only when the axis does not intersect the plane
            DRARINIX.MathUtil.EsAxis1 axis = new DRARINIX.MathUtil.EsAxis1();
            DRARINIX.MathUtil.EsAxis2 axis2 = new DRARINIX.MathUtil.EsAxis2();
            DRARINIX.MathUtil.EsPoint res = new DRARINIX.MathUtil.EsPoint();
            axis.axis.coord = RefAxis.GetTransformedNormalDirection().coord;
            axis.location.coord = RefAxis.GetTransformedLocation().coord;
            axis2.axis.coord = RefPlane.GetTransformedNormalDirection().coord;
            axis2.location.coord = RefPlane.GetTransformedLocation().coord;
            axis2.ref_direction.coord = RefPlane.GetTransformedRefDirection().coord;
            DRARINIX.MathUtil.EsLine line = new DRARINIX.MathUtil.EsLine();
            line.basis_set = axis;
            DRARINIX.MathUtil.EsPlane plane = new DRARINIX.MathUtil.EsPlane();
            plane.basis_set = axis2;
            double dU = 0;
            DRARINIX.MathUtil.EsPoint p1 = new DRARINIX.MathUtil.EsPoint();

            // A successful line-plane intersection means the axis crosses the plane, which leaves
            // no normal distance. Only an axis that does not cross the plane gets past this check.
            if (DRARINIX.MathUtil.MathUtility.EsLineIntersectToPlane(line, plane, ref dU, ref p1) == DRARINIX.MathUtil.EsGeomError.EsGeomErrorNoError)
                return false;

            double dU1 = 0, dV1 = 0;
            // The chosen pick point is projected onto the plane, and the gap from the pick to its
            // foot is shown.
            if (DRARINIX.MathUtil.MathUtility.EsProjectPointToPlane(plane, OtherPoint, ref dU1, ref dV1, ref res) != DRARINIX.MathUtil.EsGeomError.EsGeomErrorNoError)
                return false;

            SetNormalDistanceRow(OtherPoint, res);
            return true;
        }

        public bool ComputeNormalDistBetweenGeometryandDatums(double[] MousePicked3D2ndPoint)
        {
            // check either one is Datum Ent and another one is Geom.Ent.
            // prohibit the selection of two Datums.
            bool Ent1DatumObj = ((((System.Web.UI.Pair)m_Measure2PntEnty[0]).Second is DRARINIX.MelveTor.RefAxisNode) || (((System.Web.UI.Pair)m_Measure2PntEnty[0]).Second is DRARINIX.MelveTor.RefPlaneNode));
            bool Ent2DatumObj = ((((System.Web.UI.Pair)m_Measure2PntEnty[1]).Second is DRARINIX.MelveTor.RefAxisNode) || (((System.Web.UI.Pair)m_Measure2PntEnty[1]).Second is DRARINIX.MelveTor.RefPlaneNode));

            // Exactly one side may be a datum axis or plane; any other mix is left to the next
            // case.
            if ((!Ent1DatumObj && !Ent2DatumObj) || (Ent1DatumObj && Ent2DatumObj))
                return false;

            if (Ent2DatumObj)
            {
                // The face handle comes from the non-datum side. The last argument tells the
                // callee which side that is, so it can apply the matching transform. The callee's
                // own result is not checked, so this case returns true from here either way.
                ComputeNorDistBetweenDatumEntandPlanarsurface(m_Measure2PntEnty[1], m_MousePicked3DPoint, (int)((System.Web.UI.Pair)m_Measure2PntEnty[0]).First, false);
                return true;
            }
            else if (Ent1DatumObj)
            {
                ComputeNorDistBetweenDatumEntandPlanarsurface(m_Measure2PntEnty[0], MousePicked3D2ndPoint, (int)((System.Web.UI.Pair)m_Measure2PntEnty[1]).First, true);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Measures from a datum axis or datum plane to a planar face, from the datum's transformed
        /// origin to its foot on the face's plane. Returns false if the face is not a valid planar
        /// face, if the orientation is not parallel, or if the datum is neither an axis nor a
        /// plane.
        /// </summary>
        public bool ComputeNorDistBetweenDatumEntandPlanarsurface(object selMeasureEnty, double[] pickedPoint2, int selGeomEntity, bool IsFirstSelItemIsDatum)
        {
            if (!DRARINIX.Drivers.PsUtility.IsValidEnty(selGeomEntity) || !DRARINIX.Drivers.PsUtility.IsPlanarFace(selGeomEntity))
                return false;

            double[] axisLocation = new double[3];
            double[] axisDir = new double[3];
            double[] ref_direction = new double[3];
            double[] FaceNormal = new double[3];

            DRARINIX.Drivers.PsUtility.FaceGetNormal(selGeomEntity, FaceNormal);
            DRARINIX.MathUtil.Vector.Normalize(ref FaceNormal);
            DRARINIX.Drivers.PsUtility.FaceGetAxisLocationAndRefDir(selGeomEntity, axisDir, true, axisLocation, true, ref_direction);

            // The datum's values come already transformed from its node. Only the face data is
            // mapped, through the transform of the side it was picked on: the second side when the
            // datum is first.
            if (IsFirstSelItemIsDatum)
            {

                axisLocation = m_SecondEntTransf.TransformPoint(axisLocation);
                ref_direction = m_SecondEntTransf.TransformVector(ref_direction);
                FaceNormal = m_SecondEntTransf.TransformVector(FaceNormal);
            }
            else
            {
                axisLocation = m_FirstEntTransf.TransformPoint(axisLocation);
                ref_direction = m_FirstEntTransf.TransformVector(ref_direction);
                FaceNormal = m_FirstEntTransf.TransformVector(FaceNormal);
            }

            //check for parallel
            if ((selMeasureEnty as System.Web.UI.Pair).Second is DRARINIX.MelveTor.RefAxisNode)
            {
                // An axis is parallel to the face when its direction is perpendicular to the face
                // normal. For example, normal (0,0,1) with axis (1,0,0) gives a dot product of 0
                // and is accepted, while axis (0,0,1) gives 1 and is rejected.
                if (System.Math.Abs(DRARINIX.MathUtil.VectorMath.VectorDot(((selMeasureEnty as System.Web.UI.Pair).Second as DRARINIX.MelveTor.RefAxisNode).GetTransformedNormalDirection().coord, FaceNormal)) > 1e-08)
                {
                    return false; //Not parallel
                }
            }
            else if ((selMeasureEnty as System.Web.UI.Pair).Second is DRARINIX.MelveTor.RefPlaneNode)
            {
                DRARINIX.MelveTor.RefPlaneNode RefPlane = ((selMeasureEnty as System.Web.UI.Pair).Second as DRARINIX.MelveTor.RefPlaneNode);
                // A datum plane must have a normal parallel or anti-parallel to the face normal,
                // within 1e-06.
                if (!DRARINIX.MathUtil.Vector.IsParallel(RefPlane.GetTransformedNormalDirection().coord, FaceNormal) && !(DRARINIX.MathUtil.Vector.AreVectorsAntiParallel(RefPlane.GetTransformedNormalDirection().coord, FaceNormal, 1e-06)))
                    return false;
            }
            else
                return false;

            // The face's transformed normal, origin and reference direction define the plane onto
            // which the datum origin is projected.
            DRARINIX.MathUtil.EsAxis2 axis = new DRARINIX.MathUtil.EsAxis2();
            DRARINIX.MathUtil.EsPoint res = new DRARINIX.MathUtil.EsPoint();
            axis.axis.coord = FaceNormal;
            axis.location.coord = axisLocation;
            axis.ref_direction.coord = ref_direction;
            DRARINIX.MathUtil.EsPlane PlanarSurfcae = new DRARINIX.MathUtil.EsPlane();
            PlanarSurfcae.basis_set = axis;
            double dU = 0;
            double dV = 0;

            DRARINIX.MathUtil.EsPoint p1 = null;
            if ((selMeasureEnty as System.Web.UI.Pair).Second is DRARINIX.MelveTor.RefAxisNode)
            {
                p1 = new DRARINIX.MathUtil.EsPoint(((selMeasureEnty as System.Web.UI.Pair).Second as DRARINIX.MelveTor.RefAxisNode).GetTransformedLocation().coord);
            }
            else if ((selMeasureEnty as System.Web.UI.Pair).Second is DRARINIX.MelveTor.RefPlaneNode)
            {
                p1 = new DRARINIX.MathUtil.EsPoint(((selMeasureEnty as System.Web.UI.Pair).Second as DRARINIX.MelveTor.RefPlaneNode).GetTransformedLocation().coord);
            }
            DRARINIX.MathUtil.MathUtility.EsProjectPointToPlane(PlanarSurfcae, p1, ref dU, ref dV, ref res);
            SetNormalDistanceRow(p1, res);
            return true;
        }

        public bool ComputeNormalDistBetweenPlanarsurfaces(double[] MousePicked3D2ndPoint)
        {

            int FirstEnty = (int)(((System.Web.UI.Pair)m_Measure2PntEnty[0]).First);
            int SecondEnty = (int)(((System.Web.UI.Pair)m_Measure2PntEnty[1]).First);

            //check same entity as well
            if (!DRARINIX.Drivers.PsUtility.IsValidEnty(FirstEnty) || !DRARINIX.Drivers.PsUtility.IsValidEnty(SecondEnty))
                return false;

            //Same or different measure items but same PS entity

            if ((FirstEnty == SecondEnty) &&
                (((System.Web.UI.Pair)m_Measure2PntEnty[0]).Second == ((System.Web.UI.Pair)m_Measure2PntEnty[1]).Second))
                return false;

            if (!DRARINIX.Drivers.PsUtility.IsPlanarFace(FirstEnty) ||
                !DRARINIX.Drivers.PsUtility.IsPlanarFace(SecondEnty))
                return false;

            double[] FirstFaceAxis = new double[3];
            double[] SecondFaceAxis = new double[3];

            double[] axisLocation = new double[3];
            double[] axisDir = new double[3];
            double[] ref_direction = new double[3];

            // Each normal is transformed by its own side's placement before normalizing, so faces
            // from differently placed instances are compared in the same space.
            DRARINIX.Drivers.PsUtility.FaceGetNormal(FirstEnty, FirstFaceAxis);
            FirstFaceAxis = m_FirstEntTransf.TransformVector(FirstFaceAxis);
            DRARINIX.MathUtil.Vector.Normalize(ref FirstFaceAxis);

            DRARINIX.Drivers.PsUtility.FaceGetNormal(SecondEnty, SecondFaceAxis);
            SecondFaceAxis = m_SecondEntTransf.TransformVector(SecondFaceAxis);
            DRARINIX.MathUtil.Vector.Normalize(ref SecondFaceAxis);

            //Check with current axis param, whether they are parallel not
            if (!DRARINIX.MathUtil.Vector.IsParallel(FirstFaceAxis, SecondFaceAxis) && !DRARINIX.MathUtil.Vector.AreVectorsAntiParallel(FirstFaceAxis, SecondFaceAxis, 1e-06))
                return false;

            //Now, do the distance between the planes
            DRARINIX.MathUtil.EsAxis2 axis = new DRARINIX.MathUtil.EsAxis2();

            DRARINIX.MathUtil.EsPoint p1 = new DRARINIX.MathUtil.EsPoint(m_MousePicked3DPoint);
            DRARINIX.MathUtil.EsPoint res = new DRARINIX.MathUtil.EsPoint();

            // The plane is built from the second face in its transformed placement, and the stored
            // first pick is projected onto it.
            DRARINIX.Drivers.PsUtility.FaceGetAxisLocationAndRefDir(SecondEnty, axisDir, true, axisLocation, true, ref_direction);
            axisLocation = m_SecondEntTransf.TransformPoint(axisLocation);
            ref_direction = m_SecondEntTransf.TransformVector(ref_direction);
            axisDir = m_SecondEntTransf.TransformVector(axisDir);

            axis.axis.coord = SecondFaceAxis;
            axis.location.coord = axisLocation;
            axis.ref_direction.coord = ref_direction;
            DRARINIX.MathUtil.EsPlane PlanarSurfcae = new DRARINIX.MathUtil.EsPlane();
            PlanarSurfcae.basis_set = axis;
            double dU = 0;
            double dV = 0;
            DRARINIX.MathUtil.MathUtility.EsProjectPointToPlane(PlanarSurfcae, p1, ref dU, ref dV, ref res);
            SetNormalDistanceRow(p1, res);
            return true;
        }

        /// <summary>
        /// Stores the straight-line distance between the two points in m_dNormalDistance and always
        /// draws it. The display string, scaled by m_dConversionFactor, is set only for a positive
        /// distance. A zero distance returns false and leaves mNormalDistDimString as it was. For
        /// example, (0,0,0) and (3,4,0) give 5.
        /// </summary>
        public bool SetNormalDistanceRow(DRARINIX.MathUtil.EsPoint pickedPoint1, DRARINIX.MathUtil.EsPoint projPt)
        {
            m_dNormalDistance = DRARINIX.MathUtil.Vector.Distance(pickedPoint1.coord, projPt.coord);
            DoMeasureGlStuff(pickedPoint1.coord, projPt.coord, m_dNormalDistance);
            if (m_dNormalDistance > 0.0)
            {
                GetDimInStringFormat(m_dNormalDistance * m_dConversionFactor, ref mNormalDistDimString);//EditBox should contain value converted from Parasolid unit to CAD Display Unit.
                return true;
            }
            return false;
        }
    }
}
