/*
 * Measures the relation between two picked items of a Parasolid model and turns the result into
 * table rows and dimension graphics. ComputeRelationBtnEntities builds temporary world-space
 * copies of the two picks stored in m_Measure2PntEnty, calls the shortest-distance query and then
 * draws an arrow or writes a zero or intersection message. ComputeNormalDistance tries a fixed
 * chain of normal-distance handlers for datum planes, datum axes and planar or cylindrical faces,
 * and the first one that returns true ends the chain. Every routine reads the pick pairs, the
 * transforms m_FirstEntTransf and m_SecondEntTransf and the point m_MousePicked3DPoint, so those
 * fields must be set before any of them is called.
 */
using System;
using System.Collections;
using System.Web.UI;
using DRARINIX.Drivers;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using UnifiedInterop;
using DRARINIX.MathUtil;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{
    public partial class DRARINIXMeasure : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Reads the coordinates of a vertex into PntStruc. It checks that the tag is a live
        /// entity, asks the vertex for its point geometry, and then asks that point for its
        /// coordinate struct. If any of the three calls fails it returns false and leaves PntStruc
        /// as it was.
        /// </summary>
        private unsafe bool GetPoints(ENTITY_t Enty, ref POINT_sf_t PntStruc)
        {
            unsafe
            {
                LOGICAL_t Editity = LOGICAL_t.@false;
                // ENTITY.is writes false for a tag that does not name an existing entity, so any
                // stale or zero tag is turned away before it is cast to a vertex.
                ENTITY.@is((int)Enty, &Editity);
                if (Editity == LOGICAL_t.@false)
                {
                    return false;
                }
                POINT_t pPntBody = (POINT_t)ENTITY_t.@null;
                ERROR.code_t l_errCode = VERTEX.ask_point((VERTEX_t)Enty, &pPntBody);
                if (l_errCode != ERROR.code_t.NO_ERROR)
                {
                    return false;
                }
                POINT_sf_t pPntStrut;
                l_errCode = POINT.ask(pPntBody, &pPntStrut);
                if (l_errCode != ERROR.code_t.NO_ERROR)
                {
                    return false;
                }
                PntStruc = pPntStrut;
                return true;
            }
        }


        /// <summary>
        /// Decides whether two items touch by crossing or by overlap, for the zero-distance case in
        /// ComputeRelationBtnEntities, which shows an intersection label on true and a plain zero
        /// length on false. If either item is a vertex, or the pair is neither edge-face nor
        /// face-face, the answer is true. A face-face pair is always false. An edge-face pair is
        /// tested by imprinting the edge's curve on the face and then rolling the model back.
        /// </summary>
        private unsafe bool IntersectionBetweenEntities(ENTITY_t l_pFirstEntity, ENTITY_t l_pSecondEntity)
        {
            ENTITYTYPE l_nFirstEnityType = PsUtility.GetTopolType((int)l_pFirstEntity);
            ENTITYTYPE l_nSecondEnityType = PsUtility.GetTopolType((int)l_pSecondEntity);
            // A vertex pick skips every geometric test and falls through to the final true.
            if (l_nFirstEnityType != ENTITYTYPE.VERTEX_TYPE && l_nSecondEnityType != ENTITYTYPE.VERTEX_TYPE)
            {
                unsafe
                {
                    CLASS_t surf_class = (CLASS_t)500;
                    INTERVAL_t prange;
                    LOGICAL_t direction = LOGICAL_t.@true;
                    // Two vectors are reserved on the stack because EDGE.ask_geometry writes its
                    // vector output into this buffer. The values are not read afterwards.
                    VECTOR_t* pvs = stackalloc VECTOR_t[2];
                    CURVE_t curve = CURVE_t.@null;
                    if ((l_nFirstEnityType == ENTITYTYPE.EDGE
                        && l_nSecondEnityType == ENTITYTYPE.FACE) ||
                        (l_nSecondEnityType == ENTITYTYPE.EDGE
                        && l_nFirstEnityType == ENTITYTYPE.FACE))
                    {
                        // Each of these single-element arrays holds the one face, curve and
                        // parameter interval that FACE.imprint_cus_normal takes as its lists.
                        CURVE_t[] acurve = new CURVE_t[1];
                        INTERVAL_t[] bcurve = new INTERVAL_t[1];
                        FACE.imprint_cus_normal_o_t optp = new FACE.imprint_cus_normal_o_t(true);
                        TOPOL.track_r_t Track = new TOPOL.track_r_t();
                        FACE_t[] imposeface = new FACE_t[1];
                        int l_nPmark = 0;
                        // A partition mark is taken before the imprint. The imprint changes the
                        // face, and rolling back to this mark undoes that change, so the
                        // measurement never alters the model.
                        PsUtility.CreatePMark(ref l_nPmark);
                        // Whichever of the two items is the face becomes the imprint target, and
                        // the edge supplies its curve and parameter range. Both branches fill the
                        // same three arrays.
                        if (l_nFirstEnityType == ENTITYTYPE.FACE)
                        {
                            EDGE.ask_geometry((EDGE_t)l_pSecondEntity, LOGICAL_t.@true, &curve, &surf_class, pvs, &prange, &direction);
                            imposeface[0] = (FACE_t)l_pFirstEntity;
                            acurve[0] = curve;
                            bcurve[0] = prange;
                        }
                        else
                        {
                            EDGE.ask_geometry((EDGE_t)l_pFirstEntity, LOGICAL_t.@true, &curve, &surf_class, pvs, &prange, &direction);
                            imposeface[0] = (FACE_t)l_pSecondEntity;
                            acurve[0] = curve;
                            bcurve[0] = prange;
                        }
                        // The edge curve is imprinted along the face normal with a tolerance of
                        // 1e-4. The track records list the topology that the imprint produced.
                        FACE.imprint_cus_normal(1, imposeface, 1, acurve, bcurve, 1e-4, &optp, &Track);
                        if (Track.n_track_records >= 1)
                        {
                            // If the first product of the imprint is an edge, the curve lies along
                            // the face rather than piercing it, so the touch is reported as false.
                            // Any other product counts as a crossing.
                            if (Track.track_records->n_product_topols > 0
                                  && PsUtility.IsEdge((int)(Track.track_records->product_topols[0])))
                            {
                                // The rollback and mark deletion happen on both outcomes, so the
                                // face is restored before the method returns.
                                PsUtility.GotoPmark(l_nPmark);
                                PsUtility.DeletePMark(l_nPmark);
                                return false;
                            }
                            PsUtility.GotoPmark(l_nPmark);
                            PsUtility.DeletePMark(l_nPmark);
                            return true;
                        }
                    }
                    else if (l_nFirstEnityType == ENTITYTYPE.FACE && l_nSecondEnityType == ENTITYTYPE.FACE)
                    {
                        return false;
                    }
                }
            }
            // Reached for vertex picks, for pairs other than edge-face and face-face, and for an
            // edge-face imprint that produced no track records.
            return true;
        }

        /// <summary>
        /// Computes the shortest distance between the two picks and publishes it. Each pick's First
        /// holds an entity tag and its Second holds a tree node. Each pick is turned into a
        /// temporary world-space body: a point body for datum points and vertices, and a
        /// transformed sheet or wire body for face or edge entity items. These bodies are measured
        /// and deleted before either successful return.
        /// </summary>
        private bool ComputeRelationBtnEntities(ArrayList list, double[] MousePicked3DPoint)
        {
            // First get the info on selected edge's
            Convert.ToInt32(((Pair)list[0]).First);
            // With no picked entities counted there is nothing to measure.
            if (m_EntityCnt == 0)//ERS_CCECAD_00003103
                return false;

            double[] m_nClrstEntityPnt = new double[3];
            double[] m_nClrstEntityPntFirent = new double[3];

            DRARINIXTreeNode firstnode = (DRARINIXTreeNode)((Pair)m_Measure2PntEnty[0]).Second;
            DRARINIXTreeNode secondnode = (DRARINIXTreeNode)((Pair)m_Measure2PntEnty[1]).Second;
            int nfirstVertex = 0;
            int nSecondVertex = 0;

            bool IsFirstEntTransformed = false;
            bool isSecondEntTransformed = false;

            // A datum point has no model tag, so a point body is built at its already transformed
            // location, and its cumulative transform is stored in m_FirstEntTransf. Datum axis,
            // datum plane and entity-item nodes leave the tag at zero. Any other node type uses
            // the tag from the pick pair.
            switch (firstnode.GetNodeType())
            {
                case NODETYPE.DATUMPOINT:
                    {
                        ReferencePointNode tmpVertNode = firstnode as ReferencePointNode;
                        nfirstVertex= PsUtility.CreatePointBody(tmpVertNode.GetTransformedLocation().coord);
                        m_FirstEntTransf.MATRIX = tmpVertNode.GetTransformation_Cum();
                        IsFirstEntTransformed = true;
                        break;
                    }
                case NODETYPE.DATUMAXIS:
                case NODETYPE.DATUMPLANE:
                case NODETYPE.ENTITYITEM:
                    break;
                default:
                    {
                        nfirstVertex = (int)((Pair)m_Measure2PntEnty[0]).First;
                        break;
                    }
            }
            // Same dispatch as for the first node, writing to m_SecondEntTransf and nSecondVertex.
            switch (secondnode.GetNodeType())
            {
                case NODETYPE.DATUMPOINT:
                    {
                        ReferencePointNode tmpVertNode = secondnode as ReferencePointNode;
                        nSecondVertex = PsUtility.CreatePointBody(tmpVertNode.GetTransformedLocation().coord);
                        m_SecondEntTransf.MATRIX = tmpVertNode.GetTransformation_Cum();
                        isSecondEntTransformed = true;
                        break;
                    }
                case NODETYPE.DATUMAXIS:
                case NODETYPE.DATUMPLANE:
                case NODETYPE.ENTITYITEM:
                    break;
                default:
                    {
                        nSecondVertex = (int)((Pair)m_Measure2PntEnty[1]).First;
                        break;
                    }
            }

            int firstEntity = 0;
            int secondEntity = 0;
            
            // The datum-point body is already in world space and is used directly. Otherwise a
            // vertex is copied to a new point body at its position moved by m_FirstEntTransf.
            if (!IsFirstEntTransformed)
            {
                if (PsUtility.IsVertex(nfirstVertex))
                {
                    double[] l_dVertxPoint = PsUtility.GetVertexPosition(nfirstVertex);
                    l_dVertxPoint = VectorMath.Point3DTran(m_FirstEntTransf.MATRIX, l_dVertxPoint);
                    firstEntity = PsUtility.CreatePointBody(l_dVertxPoint);
                }
                else if (firstnode is EntityItemNode)
                {
                    int nSheetBody = 0;
                    if (PsUtility.IsFace(nfirstVertex))
                    {
                        BODY_t pBody = (BODY_t)0;
                        PsUtility.FaceMakeSheetBody((FACE_t)nfirstVertex, ref pBody);
                        // The sheet body is kept only when the returned tag is positive. A tag of
                        // zero or less leaves nSheetBody at zero.
                        if ((int)pBody > 0)
                        {
                            nSheetBody = (int)pBody;
                        }
                    }
                    else if (PsUtility.IsEdge(nfirstVertex))
                    {
                        PsUtility.CreateWireBodyFromEdges(new ArrayList { nfirstVertex }, ref nSheetBody);
                    }
                    PsUtility.TransformBody(m_FirstEntTransf.MATRIX, nSheetBody, 1e-08, ref firstEntity);
                    PsUtility.DeleteEntity(nSheetBody);
                }
            }
            else
            {
                firstEntity = nfirstVertex;

            }
            
            // Mirrors the first-entity preparation, using m_SecondEntTransf, so that both bodies
            // are compared in the same world frame.
            if (!isSecondEntTransformed)
            {
                if (PsUtility.IsVertex(nSecondVertex))
                {
                    secondEntity = nSecondVertex;
                    double[] l_dVertxPoint = PsUtility.GetVertexPosition(nSecondVertex);
                    l_dVertxPoint = VectorMath.Point3DTran(m_SecondEntTransf.MATRIX, l_dVertxPoint);
                    secondEntity = PsUtility.CreatePointBody(l_dVertxPoint);
                }
                else if (secondnode is EntityItemNode)
                {
                    int nSheetBody = 0;
                    if (PsUtility.IsFace(nSecondVertex))
                    {
                        BODY_t pBody = (BODY_t)0;
                        PsUtility.FaceMakeSheetBody((FACE_t)nSecondVertex, ref pBody);
                        if ((int)pBody > 0)
                        {
                            nSheetBody = (int)pBody;
                        }
                    }
                    else if (PsUtility.IsEdge(nSecondVertex))
                    {
                        PsUtility.CreateWireBodyFromEdges(new ArrayList { nSecondVertex }, ref nSheetBody);
                    }
                    PsUtility.TransformBody(m_SecondEntTransf.MATRIX, nSheetBody, 1e-08, ref secondEntity);
                    PsUtility.DeleteEntity(nSheetBody);
                }
            }
            else
            {
                secondEntity = nSecondVertex;
            }

            // A zero tag, or the same tag under equal transforms (one item picked twice), means
            // there is nothing to measure, so the method returns false.
            if (nfirstVertex == 0 || nSecondVertex == 0 || (nfirstVertex == nSecondVertex && m_FirstEntTransf.IsEqual(m_SecondEntTransf)))
            {
                return false;
            }
            // Also stops when the preparation produced no body for either pick, for example a node
            // type that matched neither the vertex branch nor the entity-item branch.
            if (firstEntity == 0 || secondEntity ==0)
            {
                return false;
            }
            // MeasureEntity fills m_dShortDist and one closest point on each body. These points
            // anchor the graphics drawn below.
            PsUtility.MeasureEntity((ENTITY_t)firstEntity,
                                    (ENTITY_t)secondEntity,
                                    ref m_dShortDist, 
                                    ref m_nClrstEntityPnt, 
                                    ref m_nClrstEntityPntFirent);
            // A distance within 1e-09 of zero means the items touch. The caller's intersection
            // test uses the original pick tags, not the transformed copies, and chooses between
            // the formatted intersection point and a "0" string in document units.
            if (MathUtility.EQ_0(m_dShortDist, 1e-09))
            {
                DoMeasureGlStuff(m_nClrstEntityPnt, m_nClrstEntityPntFirent, m_dShortDist);
                if(IntersectionBetweenEntities((ENTITY_t)((int)((Pair)m_Measure2PntEnty[0]).First), (ENTITY_t)((int)((Pair)m_Measure2PntEnty[1]).First)))
                    GetDimInStringFormat(m_nClrstEntityPnt, "Intersection", ref m_ShtDistDimMsg);
                else
                    m_ShtDistDimMsg = "0 " +CADDocument.GetDocumentDisplayUnitAsString();
                // No dimension arrow is shown for a zero distance, so the arrow reference is
                // cleared.
                m_dimShrtDistArrow = null;
                m_isGlEntityCreated = true;
                // The row is visible only when the ShortestDistance bit is set in the selection
                // mask. For example, a mask with ShortestDistance and another flag set still ANDs
                // to ShortestDistance, so the row is shown.
                bool isvisible = (((m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance));
                SetValueToRow(isvisible, "Shortest Distance", m_ShtDistDimMsg, mColorShrtDist);
                // Datum-point bodies were created here and are deleted. The transformed copies
                // firstEntity and secondEntity are deleted in every case that reaches this point.
                if (IsFirstEntTransformed)
                {
                    PsUtility.DeleteEntity(nfirstVertex);
                }
                if (isSecondEntTransformed)
                {
                    PsUtility.DeleteEntity(nSecondVertex);
                }
                PsUtility.DeleteEntity(firstEntity);
                PsUtility.DeleteEntity(secondEntity);
                return true;
            }
            
            // Get the points tooo
            GetPoints(firstEntity, ref m_nClrstEntityPnt[0], ref m_nClrstEntityPnt[1], ref m_nClrstEntityPnt[2]);
            GetPoints(secondEntity, ref m_nClrstEntityPntFirent[0], ref m_nClrstEntityPntFirent[1], ref m_nClrstEntityPntFirent[2]);

            // The temporary bodies are released before drawing. Everything needed later is already
            // held in the two point arrays.
            if (IsFirstEntTransformed)
            {
                PsUtility.DeleteEntity(nfirstVertex);
            }
            if (isSecondEntTransformed)
            {
                PsUtility.DeleteEntity(nSecondVertex);
            }
            PsUtility.DeleteEntity(firstEntity);
            PsUtility.DeleteEntity(secondEntity);

            DoMeasureGlStuff(m_nClrstEntityPnt, m_nClrstEntityPntFirent, m_dShortDist);
            // A positive distance gets both a table row, scaled by m_dConversionFactor, and a
            // drawn dimension. The arrow label is built separately from the raw distance times the
            // document display factor, rounded to the document precision and followed by the unit
            // name.
            if (m_dShortDist > 0)
            {
                GetDimInStringFormat(m_dShortDist *m_dConversionFactor, ref m_ShtDistDimMsg);
                bool isvisible = (((m_nMeasureSelection & MeasureType.ShortestDistance) == MeasureType.ShortestDistance));
                SetValueToRow(isvisible, "Shortest Distance", m_ShtDistDimMsg, mColorShrtDist);

                // The extension direction computed from the two closest points orients the
                // dimension line between them.
                double[] tempDir = CCECADFeatureUtility.GetExtensionLineDirection(m_nClrstEntityPnt, m_nClrstEntityPntFirent);
                double m_dValue = m_dShortDist;
                String m_stUnit = CADDocument.GetDocumentDisplayUnitAsString();
                String dimString = UnitConvert.GetRoundedValueAsString(m_dValue * CADDocument.GetDisplayConverFactor(), CADDocument.GetDocumentPrecession())
                      + " " + m_stUnit;

                // The arrow is configured as a straight line dimension in the shortest-distance
                // colour. It is created or updated through the ref field m_dimShrtDistArrow and
                // drawn immediately.
                SetDimArrowParams(ref m_dimShrtDistArrow,
                                  tempDir,
                                  dimString,
                                  m_nClrstEntityPnt,
                                  m_nClrstEntityPntFirent,
                                  DRARINIXDimensionArrow.DimensionLineType.LINE,
                                  true,
                                  System.Drawing.Color.Black,
                                  mColorShrtDist,
                                  false);

                m_dimShrtDistArrow.DrawDimensionDisplayItem();
                tempDir = null;
            }
            // The local point arrays are cleared only after the arrow has used them.
            m_nClrstEntityPnt = null;
            m_nClrstEntityPntFirent = null;
            return true;
        }

        /// <summary>
        /// Tries each normal-distance case in a fixed order and stops at the first handler that
        /// returns true. The order matters. ComputeNormalDistBetweenGeometryandDatums returns true
        /// whenever exactly one pick is a datum, so the planar-surface handler is reached only when
        /// neither pick is a datum axis or datum plane.
        /// </summary>
        private bool ComputeNormalDistance(double[] MousePicked3D2ndPoint)
        {
            //If two user datum planes are selected
            if (ComputeNormalDistBetweenDatumPlanes(MousePicked3D2ndPoint))
            {
                return true;
            }
            //If two user datum Axes are selected
            if(ComputeNormalDistBetweenDatumAxises(MousePicked3D2ndPoint))
            {
                return true;
            }
            //If User Datum Plane and User Datum Axis
            if(ComputeNormalDistBetweenDatumPlaneandAxis(MousePicked3D2ndPoint))
            {
                return true;
            }
            //If User Geometry and Datums
            if (ComputeNormalDistBetweenGeometryandDatums(MousePicked3D2ndPoint))
            {
                return true;
            }
            //If planar surface and planar surface
            if(ComputeNormalDistBetweenPlanarsurfaces(MousePicked3D2ndPoint))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles two datum planes. Their normals must be parallel or anti-parallel within 1e-06,
        /// otherwise the method returns false. The stored point m_MousePicked3DPoint, not the
        /// parameter, is projected onto the second plane, and the row spans that point and its
        /// foot. This equals the plane gap when the point lies on the first plane: for planes z=0
        /// and z=4 with the point (1,2,0), the foot is (1,2,4) and the distance is 4.
        /// </summary>
        public bool ComputeNormalDistBetweenDatumPlanes(double[] MousePicked3D2ndPoint)
        {
            //Get User Plane Details
            RefPlaneNode moveEntRefPlaneNode = ((Pair)m_Measure2PntEnty[0]).Second as RefPlaneNode;
            RefPlaneNode tarEntRefPlaneNode = ((Pair)m_Measure2PntEnty[1]).Second as RefPlaneNode;
            if (moveEntRefPlaneNode == null || tarEntRefPlaneNode == null)
                return false;

            EsUnitVector m_MoveRefPlaneNormal = moveEntRefPlaneNode.GetTransformedNormalDirection().GetUnitVector();
            EsUnitVector m_TarRefPlaneNormal = tarEntRefPlaneNode.GetTransformedNormalDirection().GetUnitVector();            
            if (!MathUtility.IsParallel(m_MoveRefPlaneNormal, m_TarRefPlaneNormal) &&
                !MathUtility.AreVectorsAntiParallel(m_MoveRefPlaneNormal,
                                                    m_TarRefPlaneNormal,
                                                    1e-06))
            {
                return false;
            }
            
            // The target plane is built from the second datum's transformed normal, location and
            // reference direction, so the projection happens in world space.
            EsAxis2 m_tarRefPlaneBasesSet = new EsAxis2();
            m_tarRefPlaneBasesSet.axis = m_TarRefPlaneNormal;
            m_tarRefPlaneBasesSet.location = tarEntRefPlaneNode.GetTransformedLocation();
            m_tarRefPlaneBasesSet.ref_direction = tarEntRefPlaneNode.GetTransformedRefDirection().GetUnitVector();

            EsPlane m_tarRefPlane = new EsPlane();
            m_tarRefPlane.basis_set = m_tarRefPlaneBasesSet;

            double U = 0 ;
            double V = 0 ;
            EsPoint m_MousePicked3DPointObj = new EsPoint(m_MousePicked3DPoint);
            EsPoint m_ProPointPnt = new EsPoint();
            // A failed projection returns false so that the next handler in the chain can try.
            if(MathUtility.EsProjectPointToPlane(m_tarRefPlane, m_MousePicked3DPointObj,ref U, ref V, ref m_ProPointPnt) != EsGeomError.ok)
                return false;

            SetNormalDistanceRow(m_MousePicked3DPointObj, m_ProPointPnt);
            return true;
        }
        
        /// <summary>
        /// Both picks must be reference axes whose directions are parallel or anti-parallel. The
        /// first axis's location is projected onto the second axis, and the row spans that
        /// location and its projection, the distance between the two axis lines.
        /// </summary>
        public bool ComputeNormalDistBetweenDatumAxises(double[] MousePicked3D2ndPoint)
        {
            //Get User Axis Details
            RefAxisNode moveEntRefaxisNode = ((Pair)m_Measure2PntEnty[0]).Second as RefAxisNode;
            RefAxisNode tarEntRefaxisNode = ((Pair)m_Measure2PntEnty[1]).Second as RefAxisNode;
            if (moveEntRefaxisNode == null || tarEntRefaxisNode == null)
                return false;

            // Both directions are reduced to unit vectors before the parallel test, so the test
            // depends only on direction and not on length.
            EsUnitVector m_MoveRefAxisNormal = moveEntRefaxisNode.GetTransformedNormalDirection().GetUnitVector();
            EsUnitVector m_TarRefAxisNormal = tarEntRefaxisNode.GetTransformedNormalDirection().GetUnitVector();
            if (!MathUtility.IsParallel(m_MoveRefAxisNormal, m_TarRefAxisNormal) &&
                !MathUtility.AreVectorsAntiParallel(m_MoveRefAxisNormal,
                                                    m_TarRefAxisNormal,
                                                    1e-06))
            {
                return false;
            }

            EsPoint m_MoveAxisPoint = moveEntRefaxisNode.GetTransformedLocation();
            EsPoint m_TarAxisPoint = tarEntRefaxisNode.GetTransformedLocation();
            
            EsAxis1 m_MoveAxis = new EsAxis1();
            m_MoveAxis.axis = m_MoveRefAxisNormal;
            m_MoveAxis.location = m_MoveAxisPoint;
            
            EsAxis1 m_TarAxis = new EsAxis1();
            m_TarAxis.axis = m_TarRefAxisNormal;
            m_TarAxis.location = m_TarAxisPoint;

            double U = 0;
            EsPoint m_MoveProPnt = new EsPoint();

            // The first axis's location is projected onto the second axis. The method returns
            // false if the projection reports an error.
            if(MathUtility.EsAxisProjectPoint(m_TarAxis, m_MoveAxis.location, ref U, ref m_MoveProPnt) !=EsGeomError.ok)
                return false;

            EsPoint m_MoveAxisPnt = new EsPoint(m_MoveAxisPoint.coord);
            SetNormalDistanceRow(m_MoveAxisPnt, m_MoveProPnt);
            return true;
        }

        /// <summary>
        /// Handles one datum plane and one datum axis in either order. Pick order selects the
        /// measured point: plane then axis uses the parameter MousePicked3D2ndPoint, while axis
        /// then plane keeps the stored m_MousePicked3DPoint. The axis is treated as a line and the
        /// plane is built from its transformed normal, location and reference direction.
        /// </summary>
        public bool ComputeNormalDistBetweenDatumPlaneandAxis(double[] MousePicked3D2ndPoint)
        {
            //Get User Details
            DRARINIXTreeNode moveEntNode = ((Pair)m_Measure2PntEnty[0]).Second as DRARINIXTreeNode;
            DRARINIXTreeNode tarEntNode = ((Pair)m_Measure2PntEnty[1]).Second as DRARINIXTreeNode;
            RefPlaneNode refPlaneNode = null;
            RefAxisNode refAxisNode = null;
            EsPoint Pnt1 =new EsPoint(m_MousePicked3DPoint); ;
            if (moveEntNode.GetNodeType() == NODETYPE.DATUMPLANE && tarEntNode.GetNodeType() == NODETYPE.DATUMAXIS)
            {
                refPlaneNode = moveEntNode as RefPlaneNode;
                refAxisNode = tarEntNode as RefAxisNode;
                Pnt1 = new EsPoint(MousePicked3D2ndPoint);
            }
            else if (moveEntNode.GetNodeType() == NODETYPE.DATUMAXIS && tarEntNode.GetNodeType() == NODETYPE.DATUMPLANE)
            {
                refPlaneNode = tarEntNode as RefPlaneNode;
                refAxisNode = moveEntNode as RefAxisNode;
            }

            if (refPlaneNode == null || refAxisNode == null)
                return false;

            EsAxis1 m_axis1 = new EsAxis1();
            EsAxis2 m_axis2 = new EsAxis2();
            EsPoint m_Intpnt = new EsPoint();

            // Only the coordinate arrays are copied into the new axis and plane objects, so the
            // geometry is taken directly from the nodes' transformed values.
            m_axis1.axis.coord = refAxisNode.GetTransformedNormalDirection().coord;
            m_axis1.location.coord = refAxisNode.GetTransformedLocation().coord;

            m_axis2.axis.coord = refPlaneNode.GetTransformedNormalDirection().coord;
            m_axis2.location.coord = refPlaneNode.GetTransformedLocation().coord;
            m_axis2.ref_direction.coord = refPlaneNode.GetTransformedRefDirection().coord;
            
            EsLine tmpAxis = new EsLine();
            tmpAxis.basis_set = m_axis1;
            
            EsPlane tmpPlane = new EsPlane();
            tmpPlane.basis_set = m_axis2;

            double U = 0d;
            double V =0d;

            double Distance = 0;

            EsPoint IntPoint = new EsPoint();
            // A successful line-plane intersection means the axis crosses the plane, which has no
            // single normal distance, so the method returns false. Only an axis parallel to the
            // plane gets past this check.
            if (MathUtility.EsLineIntersectToPlane(tmpAxis, tmpPlane, ref Distance, ref IntPoint) == EsGeomError.ok)
            {
                return false;
            }

            // The chosen point is dropped onto the plane, and that perpendicular foot becomes the
            // other end of the row.
            if (MathUtility.EsProjectPointToPlane(tmpPlane, Pnt1, ref U, ref V, ref m_Intpnt) !=EsGeomError.ok)
            {
                return false;
            }

            SetNormalDistanceRow(Pnt1, m_Intpnt);
            return true;

        }

        /// <summary>
        /// Handles a pair in which exactly one pick is a datum axis or datum plane. The flag
        /// isdatumnormalAxis is set for the first pick and isdatumnormalPln for the second. It
        /// returns false when neither or both picks are datums. Otherwise it calls the planar-face
        /// routine with the datum's pair, the geometry tag of the other pick and a flag telling
        /// which side holds the datum, and returns true whatever that routine returns.
        /// </summary>
        public bool ComputeNormalDistBetweenGeometryandDatums(double[] MousePicked3D2ndPoint)
        {
            bool isdatumnormalAxis = (((Pair)m_Measure2PntEnty[0]).Second is RefAxisNode || ((Pair)m_Measure2PntEnty[0]).Second  is RefPlaneNode);
            bool isdatumnormalPln = (((Pair)m_Measure2PntEnty[1]).Second is RefAxisNode || ((Pair)m_Measure2PntEnty[1]).Second is RefPlaneNode);
            if (!isdatumnormalAxis && !isdatumnormalPln)
                return false;
            if (isdatumnormalAxis && isdatumnormalPln)
                return false;
            // With the datum second, the geometry is the first pick, so the stored point is passed
            // and the face is later transformed with m_FirstEntTransf.
            if (isdatumnormalPln)
            {
                ComputeNorDistBetweenDatumEntandPlanarsurface(m_Measure2PntEnty[1],
                                                              m_MousePicked3DPoint,
                                                              (int)(((Pair)m_Measure2PntEnty[0]).First),
                                                              false);

                return true;
            }
            // With the datum first, the geometry is the second pick, so the second picked point is
            // passed and the flag true makes the face use m_SecondEntTransf.
            if (isdatumnormalAxis)
            {
                ComputeNorDistBetweenDatumEntandPlanarsurface(m_Measure2PntEnty[0],
                                                              MousePicked3D2ndPoint, 
                                                              (int)(((Pair)m_Measure2PntEnty[1]).First),
                                                              true);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Measures from a datum axis or datum plane to a planar face. The face plane is rebuilt in
        /// world space from its normal, axis location and reference direction, and the datum's
        /// location is projected onto it. An axis must be parallel to the face, meaning
        /// perpendicular to the face normal. A plane must have a normal parallel or anti-parallel
        /// to the face normal. Any other datum, or an invalid or non-planar tag, returns false.
        /// </summary>
        public bool ComputeNorDistBetweenDatumEntandPlanarsurface(object selMeasureEnty,
                                                                  double[] pickedPoint2,
                                                                  int selGeomEntity,
                                                                  bool IsFirstSelItemIsDatum)
        {
            if (!PsUtility.IsValidEnty(selGeomEntity))
            {
                return false;
            }
            if (!PsUtility.IsPlanarFace(selGeomEntity))
            {
                return false;
            }

            
            double[] m_axisLocation = new double[3];
            double[] m_faceAxis = new double[3];
            double[] m_refDirection = new double[3];
            double[] m_nFaceNormal = new double[3];

            // The normal is normalized before the perpendicularity check below, so the dot product
            // depends only on the datum direction's length.
            PsUtility.FaceGetNormal(selGeomEntity, m_nFaceNormal);
            Vector.Normalize(ref m_nFaceNormal);
            PsUtility.FaceGetAxisLocationAndRefDir(selGeomEntity,
                                                    m_faceAxis,
                                                    true,
                                                    m_axisLocation,
                                                    true, 
                                                    m_refDirection);
            // The face belongs to the non-datum pick, so it takes that pick's transform:
            // m_SecondEntTransf when the datum came first, and m_FirstEntTransf otherwise. Points
            // and vectors are transformed separately, so the directions are not shifted by the
            // translation.
            if (IsFirstSelItemIsDatum)
            {
                m_axisLocation = m_SecondEntTransf.TransformPoint(m_axisLocation);
                m_nFaceNormal = m_SecondEntTransf.TransformVector(m_nFaceNormal);
                m_refDirection = m_SecondEntTransf.TransformVector(m_refDirection);
            }
            else
            {
                m_axisLocation = m_FirstEntTransf.TransformPoint(m_axisLocation);
                m_nFaceNormal = m_FirstEntTransf.TransformVector(m_nFaceNormal);
                m_refDirection = m_FirstEntTransf.TransformVector(m_refDirection);
            }
            

            EsAxis2 tmpaxis = new EsAxis2();

            EsPlane tmpPlane = new EsPlane();
            EsPoint pProPoint = new EsPoint();

            tmpaxis.axis.coord = m_nFaceNormal;
            tmpaxis.location.coord = m_axisLocation;
            tmpaxis.ref_direction.coord = m_refDirection;

            tmpPlane.basis_set = tmpaxis;

            double U = 0d;
            double V = 0d;

            EsPoint tarPoint = null;
            if (((Pair)selMeasureEnty).Second is RefAxisNode)
            {
                RefAxisNode tmpAxisNode = ((Pair)selMeasureEnty).Second as RefAxisNode;
                // The axis is accepted only if |axis · normal| ≤ 1e-08. For a face normal (0,0,1),
                // an axis along (1,0,0) gives 0 and passes, while one along (0,1,1) gives 1 and is
                // rejected.
                if (Math.Abs(VectorMath.VectorDot(tmpAxisNode.GetTransformedNormalDirection().coord,
                                                  m_nFaceNormal)) > 1e-08)
                    return false;
                EsPoint tmpRefAxisLoc = tmpAxisNode.GetTransformedLocation();
                tarPoint = new EsPoint(tmpRefAxisLoc.coord);
            }
            else if (((Pair)selMeasureEnty).Second is RefPlaneNode)
            {
                RefPlaneNode tmpPlnNode = ((Pair)selMeasureEnty).Second as RefPlaneNode;
                // Plane against face uses the parallel and anti-parallel tests with tolerance
                // 1e-06, so a plane facing the opposite way is still accepted.
                if (!Vector.IsParallel(tmpPlnNode.GetTransformedNormalDirection().coord, m_nFaceNormal) &&
                    !Vector.AreVectorsAntiParallel(tmpPlnNode.GetTransformedNormalDirection().coord,
                                                   m_nFaceNormal,
                                                   1e-06))
                    return false;
                EsPoint tmpRefPlnLoc = tmpPlnNode.GetTransformedLocation();
                tarPoint = new EsPoint(tmpRefPlnLoc.coord);
            }
            else
            {
                return false;
            }
            // The datum's location is dropped perpendicularly onto the face plane, and the row
            // spans the datum point and its foot.
            MathUtility.EsProjectPointToPlane(tmpPlane, tarPoint, ref U, ref V, ref pProPoint);

            SetNormalDistanceRow(tarPoint, pProPoint);
            return true;
        }

        /// <summary>
        /// Measures from a datum axis or datum plane to the axis of a cylindrical face. It rejects
        /// an invalid tag, a non-cylindrical face and failed face parameters. The cylinder axis is
        /// rebuilt in world space, the picked point is projected onto it, and that foot is then
        /// projected onto the datum. For a cylinder axis along z through the origin, a datum axis
        /// along z through (5,0,0) and the pick (1,0,3): the foot is (0,0,3), its projection is
        /// (5,0,3), and the distance is 5.
        /// </summary>
        public bool ComputeNormDistBetweenDatumEntandCylSurface(object selMeasureEnty,
                                                                double[] pickedPoint2,
                                                                int selGeomEntity,
                                                                bool IsFirstSelItemIsDatum)
        {
            if (!PsUtility.IsValidEnty(selGeomEntity))
            {
                return false;
            }
            if (!PsUtility.IsCylindFace(selGeomEntity))
            {
                return false;
            }

            double[] m_axisLocation = new double[3];
            double[] m_refDirection = new double[3];

            double pDist = 0;
            double U = 0;

            double[] tmppoint3d = new double[3];
            
            // GetFaceParameters supplies the cylinder's axis direction in tmppoint3d along with
            // the axis location and reference direction.
            if (!GetFaceParameters(selGeomEntity, pickedPoint2, ref tmppoint3d, ref m_refDirection, ref m_axisLocation, ref pDist))
            {
                return false;
            }
            // The face belongs to the non-datum pick, so it uses the transform of the opposite
            // side from the datum. The direction goes through TransformVector and the location
            // through TransformPoint.
            if (IsFirstSelItemIsDatum)
            {
                m_axisLocation = m_SecondEntTransf.TransformPoint(m_axisLocation);
                tmppoint3d = m_SecondEntTransf.TransformVector(tmppoint3d);
                m_refDirection = m_SecondEntTransf.TransformVector(m_refDirection);
            }
            else
            {
                m_axisLocation = m_FirstEntTransf.TransformPoint(m_axisLocation);
                tmppoint3d = m_FirstEntTransf.TransformVector(tmppoint3d);
                m_refDirection = m_FirstEntTransf.TransformVector(m_refDirection);
            }
            EsAxis1 tmpaxis = new EsAxis1();
            EsAxis2 tmpaxis2 = new EsAxis2();
            
            tmpaxis.axis.coord = tmppoint3d;
            tmpaxis.location.coord = m_axisLocation;
            EsPoint tmpPoint = new EsPoint(pickedPoint2);
            
            EsPoint projPoint = new EsPoint();
            EsLine tmpLine = new EsLine();
            tmpLine.basis_set = tmpaxis;
            EsPoint localpmark = new EsPoint();

            // Projecting the picked point onto the cylinder axis gives a point on the centre line.
            // The measurement therefore runs from the axis, not from the cylinder surface.
            MathUtility.EsProjectPointToLine(tmpLine, tmpPoint, ref U, ref localpmark);
            tmpPoint = new EsPoint(localpmark.coord);

            if (((Pair)selMeasureEnty).Second is RefAxisNode)
            {
                RefAxisNode tmpAxisNode = ((Pair)selMeasureEnty).Second as RefAxisNode;
                // A datum axis must be parallel or anti-parallel to the cylinder axis within
                // 1e-06. The foot is then projected onto the datum axis line.
                if (!Vector.IsParallel(tmpAxisNode.GetTransformedNormalDirection().coord, tmppoint3d) &&
                    !Vector.AreVectorsAntiParallel(tmpAxisNode.GetTransformedNormalDirection().coord,
                                                   tmppoint3d,
                                                   1e-06))
                    return false;
                
                tmpaxis = new EsAxis1();

                tmpaxis.axis.coord = tmpAxisNode.GetTransformedNormalDirection().coord;
                tmpaxis.location.coord = tmpAxisNode.GetTransformedLocation().coord;
                MathUtility.EsProjectPointToLine(new EsLine(){basis_set = tmpaxis}, tmpPoint, ref U, ref projPoint);
            }
            else if (((Pair)selMeasureEnty).Second is RefPlaneNode)
            {
                RefPlaneNode tmpPlnNode = ((Pair)selMeasureEnty).Second as RefPlaneNode;
                // A datum plane is accepted only when |normal · cylinder axis| ≤ 1e-08, which
                // means the cylinder axis lies parallel to the plane, and the foot is then
                // projected onto the plane.
                if (Math.Abs(VectorMath.VectorDot(tmpPlnNode.GetTransformedNormalDirection().coord,
                                                  tmppoint3d)) > 1e-08)
                    return false;

                tmpaxis2 = new EsAxis2();

                tmpaxis2.axis.coord = tmpPlnNode.GetTransformedNormalDirection().coord;
                tmpaxis2.location.coord = tmpPlnNode.GetTransformedLocation().coord;
                tmpaxis2.ref_direction.coord = tmpPlnNode.GetTransformedRefDirection().coord;

                EsPlane tmpPlane = new EsPlane();
                tmpPlane.basis_set = tmpaxis2;
                double p_U = 0;
                double p_V = 0;
                MathUtility.EsProjectPointToPlane(tmpPlane, tmpPoint, ref p_U, ref p_V, ref projPoint);
            }
            
            // The row spans the point on the cylinder axis and its projection onto the datum.
            SetNormalDistanceRow(tmpPoint, projPoint);
            return true;
        }

     
    }
}
