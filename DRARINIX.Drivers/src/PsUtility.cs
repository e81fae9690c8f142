using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PLMComponents.Parasolid.PK_.Unsafe;
using System.Runtime.InteropServices;
using DRARINIX.MathUtil;
using DRARINIX.LorlaLio;
using System.Windows.Forms;

namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        internal static DRARINIXProgressDialog m_pProgress = null;
        /// <summary>
        /// Check the given partition. If valid Partition means it will return true else return false
        /// </summary>
        /// <param name="Partition"></param>
        /// <returns></returns>
        public static unsafe bool IsValidPartition(int Partition)
        {
            // A zero tag is rejected before the kernel is called.
            if (Partition == 0)
                return false;

            LOGICAL_t Validity = LOGICAL_t.@false;

            PARTITION.@is(Partition, &Validity);
            if (Validity == LOGICAL_t.@false)
                return false;

            return true;
        }
        /// <summary>
        /// Function which creates a new empty partition
        /// </summary>
        /// <param name="partitionID">A int reference value which receives the ID of the newly created partition</param>
        public static unsafe void GetPartition(ref int partitionID)
        {
            PARTITION_t Partition;
            ERROR.code_t retCode = PARTITION.create_empty(&Partition);
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                throw new Exception();

            partitionID = (int)Partition;
        }
        /// <summary>
        /// A function to set the partition.
        /// </summary>
        /// <param name="partitionID">A int value which represents the ID of the partition in which the objects needs to be set</param>
        public static void SetPartition(int partitionID)
        {
            ERROR.code_t retCode = PARTITION.set_current((PARTITION_t)partitionID);
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                throw new Exception();
        }
        /// <summary>
        /// The function to delete the partition based on the ID.
        /// </summary>
        /// <param name="partitionID">A int value which represents the ID of the partition which is delted from Parasolid</param>
        public static unsafe void DeletePartition(int partitionID)
        {
            ERROR.code_t retCode;
            PARTITION.delete_o_t options = new PARTITION.delete_o_t(true);
            // A partition that still holds bodies is deleted along with them rather than the call
            // failing.
            options.delete_non_empty = LOGICAL_t.@true;
            retCode = PARTITION.delete((PARTITION_t)partitionID, &options);
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                throw new Exception();
        }
        /// <summary>
        /// Change the body from one partition to another.
        /// </summary>
        /// <param name="oldPartition">A int value which represents the ID of the body which needs to be moved</param>
        /// <param name="newPartition">A int value which represents the ID of the partition in which the objects needs to be set</param>
        public static void ChangePartition(int oldPartition, int newPartition)
        {
            // Despite its name, oldPartition is a body tag, cast to BODY_t.
            ERROR.code_t retCode = BODY.change_partition((BODY_t)oldPartition, (PARTITION_t)newPartition);
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                throw new Exception();
        }
        /// <summary>
        /// Function which returns the present partition
        /// </summary>
        /// <param name="CurntPartion">A int reference value which gives the current partition on calling this function</param>
        public static unsafe void GetSesCurntPartition(ref int CurntPartion)
        {
            PARTITION_t qCurtPartion;

            SESSION.ask_curr_partition(&qCurtPartion);

            CurntPartion = qCurtPartion.Value;
        }
        /// <summary>
        /// Function to move all the body from one partition to another.
        /// </summary>
        /// <param name="iPartition">A int value which represents the ID of the partition in which the objects needs to be set</param>
        /// <param name="ia_SectionedBody">A array of int values which represents the ID's of the objects which needs to be transfered to  new partition</param>
        public static void MoveBodyToPartition(int iPartition, int[] ia_SectionedBody)
        {
            if (ia_SectionedBody != null)
            {
                for (int iInd = 0; iInd < ia_SectionedBody.GetLength(0); iInd++)
                {
                    // A zero tag in the array is skipped. Any other failure throws from
                    // ChangePartition and stops the remaining moves.
                    if (ia_SectionedBody[iInd] != 0)
                    {
                        PsUtility.ChangePartition(ia_SectionedBody[iInd], iPartition);
                    }
                }
            }
        }
        /// <summary> 
        /// NewPMark tagged to the current session partition.
        /// </summary>
        /// <param name="NewPMark">[In/Out] </param>
        /// <returns></returns>
        public static unsafe bool CreatePMark(ref int NewPMark)
        {
            // The mark is always made on whatever partition is current in the session, so call
            // SetPartition first when a different partition is meant.
            int CurntPartion = 0;

            GetSesCurntPartition(ref CurntPartion);
            PARTITION_t qCurntPartion = new PARTITION_t(CurntPartion);
            PMARK_t qPMarkTemp;
            ERROR.code_t RetCode = PARTITION.make_pmark(qCurntPartion, &qPMarkTemp);
            if (RetCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                return false;
            }
            NewPMark = qPMarkTemp.Value;
            return true;
        }
        /// <summary>
        /// To delete the PMARK 
        /// </summary>
        /// <param name="PMark">[In/Out] </param>
        /// <returns>if no error ocurrs return true else returns false</returns>
        public static unsafe bool DeletePMark(int PMark)
        {
            PMARK_t qPMark = new PMARK_t(PMark);

            int nFailedCount;
            PMARK_t* pFailedCount;

            ERROR.code_t RetCode = PMARK.delete(1, &qPMark, &nFailedCount, &pFailedCount);
            // The failed-mark array is freed only on this path. On success it is left as returned.
            if (RetCode != ERROR.code_t.PK_ERROR_no_errors || nFailedCount > 0)
            {
                MEMORY.free(pFailedCount);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To move the session to PMARK
        /// </summary>
        /// <param name="pMark">[In/Out] always equal to the session PMARK</param>
        /// <returns></returns>
        public static unsafe bool GotoPmark(int pMark)
        {
            int PartitionId = 0;
            int nTE = 0;
            int nBodies = 0;

            PMARK_t pMrk = new PMARK_t(pMark);

            // The counts of new, modified and deleted entities are fetched, but the arrays are
            // declined by passing null. Only the return code decides the result.
            ERROR.code_t RetCode = PMARK.@goto(pMrk, &PartitionId, null, &nTE, null, &nBodies, null);
            if (RetCode != ERROR.code_t.PK_ERROR_no_errors)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        //======================================================================
        /// <summary>
        /// A function to set the pk kernel's global tolerance.
        /// </summary>
        /// <param name="Tolerance">double value which gets the global tolerance.</param>
        public static void SetTolerance(double Tolerance)
        {
            ERROR.code_t retCode = SESSION.set_precision(Tolerance);
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                throw new Exception();
        }
        /// <summary>
        /// The funstion to return the EDGE TYPE.
        /// </summary>
        /// <param name="Edge">EDGE_t is the different edge types that the Parasolid Modelling Kernel (PK) supports. We call this the Edge Type.</param>
        /// <returns>PLMComponents.Parasolid.PK_.Unsafe.CLASS_t.</returns>
        public static unsafe PLMComponents.Parasolid.PK_.Unsafe.CLASS_t EdgeGetCurveType(EDGE_t Edge)
        {
            try
            {
                ERROR.code_t retCode = new ERROR.code_t();
                INTERVAL_t param_edge;
                CLASS_t param_class = CLASS_t.CLASS_null;
                LOGICAL_t local_sense = LOGICAL_t.@true;
                VECTOR_t* ends = stackalloc VECTOR_t[2];
                LOGICAL_t param_need_forwards = LOGICAL_t.@false;
                CURVE_t param_geom = CURVE_t.@null;
                // Do not need to free the memory here
                retCode = EDGE.ask_geometry(Edge, param_need_forwards, &param_geom, &param_class, ends, &param_edge, &local_sense);
                if (retCode == ERROR.code_t.PK_ERROR_no_errors)
                    return param_class;
                else
                    return param_class;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
            return CLASS_t.CLASS_null;
        }
        /// <summary>
        /// The function to ask the CURVE_T for the given ENTITY_T (only for EDGE_T).
        /// </summary>
        /// <param name="Edge">The EDGE_t whose the CURVE needed to be found</param>
        /// <returns>A CURVE_t object which is returned from Parasolid, based on this curve the validation will be done in par functions.
        /// REMARKS: The Curve needs to be freed after using it</returns>
        public static unsafe CURVE_t EdgeGetCurve(EDGE_t Edge)
        {
            try
            {
                CURVE_t param_curve = CURVE_t.@null;
                ERROR.code_t retCode = new ERROR.code_t();
                retCode = EDGE.ask_curve(Edge, &param_curve);
                // When ask_curve fails or returns no curve, the edge's geometry is tried instead,
                // which may supply a curve for edges that have no directly attached one.
                if (retCode != ERROR.code_t.PK_ERROR_no_errors || (int)CURVE_t.@null == (int)param_curve)
                {
                    CLASS_t param_class = CLASS_t.CLASS_null;
                    INTERVAL_t param_edge;
                    LOGICAL_t local_sense = LOGICAL_t.@true;
                    VECTOR_t* ends = stackalloc VECTOR_t[2];
                    LOGICAL_t param_need_forwards = LOGICAL_t.@false;
                    retCode = EDGE.ask_geometry(Edge, param_need_forwards, &param_curve, &param_class, ends, &param_edge, &local_sense);
                }
                if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                    return CURVE_t.@null;

                return param_curve;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
            return CURVE_t.@null;
        }
        /// <summary>
        /// The function to determine whether the entity passed to it was edge.
        /// </summary>
        /// <param name="Enty">The ID of the entity which was expected to be edge</param>
        /// <returns>returns true if entity is edge false else </returns>
        public static unsafe bool IsEdge(int Enty)
        {
            CLASS_t qClass = CLASS_t.CLASS_null;
            if (!IsValidEnty(Enty))
                return false;

            ENTITY.ask_class(new ENTITY_t(Enty), &qClass);
            if (qClass == CLASS_t.EDGE)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The function to ask the PARAMMETRIC interval for the given ENTITY_t (only for EDGE_t).
        /// </summary>
        /// <param name="Edge">The EDGE_t whose the PARAMMETRIC interval needed to be found.</param>
        /// <param name="ParamInterval">Returns the PARAMMETRIC interval of the EDGE_t in the form of array.</param>
        /// <returns>returns type bool to represents the status of the function succeed or fail.</returns>
        public static unsafe bool EdgeGetInterval(ENTITY_t Edge, ref double[] ParamInterval)
        {
            try
            {
                INTERVAL_t param_edge;
                ERROR.code_t retCode = new ERROR.code_t();
                retCode = EDGE.find_interval((EDGE_t)Edge, &param_edge);
                // When find_interval fails, the interval is taken from the edge geometry with
                // forward orientation.
                if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    CLASS_t param_class = CLASS_t.CLASS_null;
                    LOGICAL_t local_sense = LOGICAL_t.@true;
                    VECTOR_t* ends = stackalloc VECTOR_t[2];
                    LOGICAL_t param_need_forwards = LOGICAL_t.@true;
                    CURVE_t param_geom = CURVE_t.@null;
                    retCode = EDGE.ask_geometry((EDGE_t)Edge, param_need_forwards, &param_geom, &param_class, ends, &param_edge, &local_sense);
                }
                if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                    return false;

                // ParamInterval must already hold at least two elements. It is filled in place and
                // never resized.
                ParamInterval[0] = param_edge.value[0];
                ParamInterval[1] = param_edge.value[1];
                return true;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
            return false;
        }
        /// <summary>
        /// The function to get SpecificIntervalPoint of Edge.
        /// </summary>
        /// <param name="Entity">The ENTITY_t which needs to be of EDGE_t type.</param>
        /// <param name="SpecificInterval">double value which represents the specific interval value.</param>
        /// <param name="EdgeSpecIntervalPt">Returns the point of SpecificInterval of Edge.</param>
        /// <returns>returns bool type represents the status of the function found or not.</returns>
        public static unsafe bool EdgeGetSpecificIntervalPoint(ENTITY_t Entity, double SpecificInterval, ref double[] EdgeSpecIntervalPt)
        {
            try
            {
                CLASS_t param_class = CLASS_t.CLASS_null;
                INTERVAL_t param_edge;
                LOGICAL_t local_sense = LOGICAL_t.@true;
                VECTOR_t* ends = stackalloc VECTOR_t[2];
                LOGICAL_t param_need_forwards = LOGICAL_t.@true;
                CURVE_t param_geom = CURVE_t.@null;
                ERROR.code_t retCode = EDGE.ask_geometry((EDGE_t)Entity, param_need_forwards, &param_geom, &param_class, ends, &param_edge, &local_sense);
                if (retCode == ERROR.code_t.PK_ERROR_no_errors)
                {
                    // This maps a fraction of the edge onto its parameter range. With an interval
                    // of [2, 6] and SpecificInterval 0.25, the parameter is 2 + 4*0.25 = 3. Values
                    // outside 0..1 give parameters beyond the edge's ends.
                    double dIntervalVal = param_edge.value[0] + (param_edge.value[1] - param_edge.value[0]) * SpecificInterval;
                    return CurveGetPointAtParam(param_geom, dIntervalVal, ref EdgeSpecIntervalPt);
                }
                return false;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
            return false;
        }
        /// <summary>
        /// The function to get mid point of Edge.
        /// </summary>
        /// <param name="Entity">The ENTITY_t which needs to be of EDGE_t type.</param>
        /// <param name="EdgeCentPt">Returns the mid point or center point of the Edge.</param>
        /// <returns>returns bool type represents the status of the function found or not.</returns>
        public static unsafe bool EdgeGetMidPoint(ENTITY_t Entity, ref double[] EdgeCentPt)
        {
            try
            {					
				CLASS_t param_class = CLASS_t.CLASS_null;
				INTERVAL_t param_edge;
				LOGICAL_t local_sense = LOGICAL_t.@true;
				VECTOR_t* ends = stackalloc VECTOR_t[2];
				LOGICAL_t param_need_forwards = LOGICAL_t.@true;
				CURVE_t param_geom = CURVE_t.@null;
                ERROR.code_t retCode = EDGE.ask_geometry((EDGE_t)Entity, param_need_forwards, &param_geom, &param_class, ends, &param_edge, &local_sense);
                if (retCode == ERROR.code_t.PK_ERROR_no_errors)
                {
                    // For an interval of [2, 6] this gives a parameter of 4. That is the
                    // parametric middle, which equals the arc-length middle only for uniformly
                    // parameterised curves.
                    double dIntervalVal = param_edge.value[0] + ((param_edge.value[1] - param_edge.value[0]) / 2.0);
                    return CurveGetPointAtParam(param_geom, dIntervalVal, ref EdgeCentPt);
                }
                return false;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
            return false;
        }
        /// <summary>
        /// The function to get start point of Edge.
        /// </summary>
        /// <param name="Entity">The ENTITY_t which needs to be of EDGE_t type.</param>
        /// <param name="EdgeStatPnt">Returns the start point os the Edge.</param>
        /// <returns>returns bool type represents the status of the function found or not.</returns>
        public static bool EdgeGetStartPoint(ENTITY_t Entity, ref EsPoint EdgeStatPnt)
        {

            // The array filled by the overload that takes double[] is handed to the caller's
            // EsPoint, replacing its coord array.
            double[] EsPoint = new double[3];
            bool RetVal = EdgeGetStartPoint(Entity, ref EsPoint);
            EdgeStatPnt.coord = EsPoint;
            EsPoint = null;
            return RetVal;
        }
        /// <summary>
        /// The function to get end point of Edge.
        /// </summary>
        /// <param name="Entity">The ENTITY_t which needs to be of EDGE_t type.</param>
        /// <param name="EdgeEndPnt">Returns the end point os the Edge.</param>
        /// <returns>returns bool type represents the status of the function found or not.</returns>
        public static bool EdgeGetEndPoint(ENTITY_t Entity, ref EsPoint EdgeEndPnt)
        {
            double[] EsPoint = new double[3];
            bool RetVal = EdgeGetEndPoint(Entity, ref EsPoint);
            EdgeEndPnt.coord = EsPoint;
            EsPoint = null;
            return RetVal;
        }
        /// <summary>
        /// The function to get start end point of Edge.
        /// </summary>
        /// <param name="Enty">The ID of the Edge which needs to be find the start and end point of the given Edge.</param>
        /// <param name="StartPoint">Returns the start point os the Edge.</param>
        /// <param name="EndPoint">Returns the end point os the Edge.</param>
        public static void EdgeGetEnds(int Enty, ref EsPoint StartPoint, ref EsPoint EndPoint)
        {
            try
            {
                double[] sPoint = new double[3] { 0, 0, 0 };
                double[] ePoint = new double[3] { 0, 0, 0 };
                // Failures from the start and end lookups are ignored. Either point may then stay
                // at the origin, or at whatever the lookup left there.
                EdgeGetStartPoint((ENTITY_t)Enty, ref sPoint);
                EdgeGetEndPoint((ENTITY_t)Enty, ref ePoint);
                StartPoint.coord = sPoint;
                EndPoint.coord = ePoint;
                sPoint = null;
                ePoint = null;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
        }
        /// <summary>
        /// Function to get the list of edges for the given body or face
        /// </summary>
        /// <param name="BodyorFaceid"></param>
        /// <param name="edgelist"></param>
        /// <returns></returns>
        public static unsafe int GetEdgeList(int BodyorFaceid, ref List<int> edgelist)
        {
            ERROR.code_t retCode = 0;
            if (edgelist != null)
            {
                int nEdges = 0;
                EDGE_t* pEdges = null;
                CLASS_t qClass;
                // The class is read without checking the return code. A tag that is neither a body
                // nor a face adds nothing, and the method can still return 0.
                PLMComponents.Parasolid.PK_.Unsafe.ENTITY.ask_class(new ENTITY_t(BodyorFaceid), &qClass);

                if (qClass == CLASS_t.BODY)
                {
                    retCode = BODY.ask_edges((BODY_t)BodyorFaceid, &nEdges, &pEdges);
                    if (retCode == ERROR.code_t.PK_ERROR_no_errors)
                    {
                        for (int i = 0; i < nEdges; i++)
                        {
                            edgelist.Add(pEdges[i].Value);
                        }
                    }
                }
                else if (qClass == CLASS_t.FACE)
                {
                    retCode = FACE.ask_edges((FACE_t)BodyorFaceid, &nEdges, &pEdges);
                    if (retCode == ERROR.code_t.PK_ERROR_no_errors)
                    {
                        for (int i = 0; i < nEdges; i++)
                        {
                            edgelist.Add(pEdges[i].Value);
                        }
                    }
                }
                // This free's return code overwrites any earlier failure. A failed ask_edges with
                // a null pointer can therefore still yield 0.
                retCode = PLMComponents.Parasolid.PK_.Unsafe.MEMORY.free(pEdges);
            }
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                return -1;

            return 0;
        }
        /// <summary>
        /// The function to get start end vertices of Edge.
        /// </summary>
        /// <param name="Entity">The ID of the Edge which needs to be find the start and end Vertices of the given Edge.</param>
        /// <param name="Vertices">Returns the start point os the Edge</param>
        public static unsafe void EdgeGetEnds(ENTITY_t Entity, ref VERTEX_t* Vertices)
        {
            // Because the two conditions are joined with &&, this returns early only when the
            // entity is neither a valid entity nor an edge. A valid entity of any class falls
            // through to ask_vertices.
            if(!IsValidEnty((int)Entity) && !IsEdge((int)Entity))
                return;

            // Vertices must already point at room for two VERTEX_t values, one for each end. The
            // caller owns that memory.
            EDGE.ask_vertices((EDGE_t)Entity, Vertices);
            
        }
        /// <summary>
        /// The function to check whether the given point belongs to Edge.
        /// </summary>
        /// <param name="Entity">The ID of the Edge which needs to be find the start and end Vertices of the given Edge.</param>
        /// <param name="Point">double array value which represnets the point.</param>
        /// <returns>returns bool type the status of the function found or not.</returns>
        public static unsafe bool IsPointOnEdge(ENTITY_t Entity, double[] Point)
        {
            if (!IsValidEnty((int)Entity) && !IsEdge((int)Entity))
                return false;

            VECTOR_t qVector = new VECTOR_t();
            qVector.coord[0] = Point[0];
            qVector.coord[1] = Point[1];
            qVector.coord[2] = Point[2];

            TOPOL_t param_containment = TOPOL_t.@null;
            EDGE.contains_vector((EDGE_t)Entity, qVector, &param_containment);
            // Any containment result other than null, whether on a vertex, an edge or inside, is
            // treated as a hit before the distance check is applied.
            if ((int)param_containment != (int)TOPOL_t.@null)
            {
                double[] dpoint1 = new double[3], dpoint2 = new double[3];
                EdgeGetStartPoint(Entity, ref dpoint1);
                EdgeGetEndPoint(Entity, ref dpoint2);
                // The point counts as lying between the ends when the two distances from it to the
                // ends add up to the distance between the ends, within 1e-06. Start (0,0,0), end
                // (2,0,0) and point (1,0,0) give 2 - (1+1) = 0. This test holds only for straight
                // edges, so other edges rely on the kernel containment result alone.
                if (EdgeGetCurveType((EDGE_t)Entity) != CLASS_t.LINE)
                    return true;
                if (System.Math.Abs(Vector.Distance(dpoint1, dpoint2) - (Vector.Distance(dpoint1, Point) + Vector.Distance(dpoint2, Point))) < 1e-06)
                {
                    dpoint1 = null;
                    dpoint2 = null;
                    return true;
                }
                dpoint1 = null;
                dpoint2 = null;
                return false;
            }
            return false;
        }
        /// <summary>
        /// The function to check whether the given point belongs to Face.
        /// </summary>
        /// <param name="Entity">The ID of the Face which is to be validated for the given point.</param>
        /// <param name="Point">array of double value which represnets the point.</param>
        /// <returns>returns bool type the status of the function found or not.</returns>
        public static unsafe bool IsPointOnFace(ENTITY_t Entity, double[] Point)
        {
            if (!IsValidEnty((int)Entity) && !IsFace((int)Entity))
                return false;

            VECTOR_t pVechtor = new VECTOR_t();
            pVechtor.coord[0] = Point[0];
            pVechtor.coord[1] = Point[1];
            pVechtor.coord[2] = Point[2];

            FACE.contains_vectors_o_t options = new FACE.contains_vectors_o_t(true);
            // The point is tested against the face's own boundaries rather than only against the
            // underlying surface. Only one vector is supplied, and no uv values or loop
            // restrictions.
            options.is_on_surf = LOGICAL_t.@false;
            options.n_loops = 0;
            options.loops = null;
            options.n_uvs = 0;
            options.n_vectors = 1;
            options.uvs = null;
            options.o_t_version = 1;
            options.vectors = &pVechtor;
            TOPOL_t containment;
            ERROR.code_t retPlaneCode = FACE.contains_vectors((FACE_t)Entity, &options, &containment);
            if (retPlaneCode != ERROR.code_t.PK_ERROR_no_errors)
                return false;
            // Any non-null containment counts as on the face, and a point on the boundary counts
            // too.
            if ((int)containment != (int)TOPOL_t.@null)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The function to check the valid plane for the given input values.
        /// </summary>
        /// <param name="Location">double array value which represents the origin point for plane to contruct.</param>
        /// <param name="Normal">double array value which represents the normal to plane to contruct.</param>
        /// <param name="RefDirection">double array value which represents the reference vector to normal.</param>
        /// <returns></returns>
        public static unsafe bool IsValidPlaneData(double[] Location, double[] Normal, double[] RefDirection)
        {
            //Create a mark which will be undone at the end of the session
            MARK_t pMark;
            // This is a kernel mark, not a PMARK. It lets a plane be built as a trial and then
            // removed, so a validity check leaves no geometry behind.
            MARK.create(&pMark);

            //rollback to that mark at the end of the session
            int dummyoffset = 0;
            // The arguments are passed as Location, RefDirection, Normal, which is not the order
            // of this method's own parameters. Keep that order in step with CreatePlane's
            // signature.
            bool success = CreatePlane(Location, RefDirection, Normal, ref dummyoffset);
            // The rollback happens whatever the outcome, so a plane built on success is discarded
            // as well. Only the boolean result survives.
            MARK.@goto(pMark);
            MARK.delete(pMark);
            if (true == success)
                return true;

            return false;
        }
        /// <summary>
        /// The function to check whether the given two edge are coplanar or not.
        /// </summary>
        /// <param name="FirstEntity">The ID of the first Edge which needs to be validated for coplanr edge.</param>
        /// <param name="SecondEntity">The ID of the second Edge which needs to be validated for coplanr edge.</param>
        /// <returns>returns bool type the status of the function found or not.</returns>
        public static unsafe bool IsCoplanarEdges(ENTITY_t FirstEntity, ENTITY_t SecondEntity)
        {
            if (!IsValidEnty((int)FirstEntity) || !IsValidEnty((int)SecondEntity) || !IsEdge((int)FirstEntity) || !IsEdge((int)SecondEntity))
                return false;

            double[] dirVector1 = new double[3];
            double[] dirVector2 = new double[3];
            double[] normal = new double[3];
            double[] l_StartPt = new double[3];
            double[] l_EndPt = new double[3];
            ERROR.code_t retCode;
            EdgeGetStartPoint(SecondEntity, ref l_StartPt);
            EdgeGetMidPoint(SecondEntity, ref l_EndPt);
            // The direction runs from the start point to the midpoint rather than to the end
            // point. A closed edge has equal start and end points, but its midpoint still gives a
            // usable direction.
            dirVector2 = Vector.Subtract(l_EndPt, l_StartPt);
            Vector.Normalize(ref dirVector2);
            // The arrays used for the second edge are reused here, so after this point l_StartPt
            // holds the first edge's start point. That point becomes the plane's origin.
            EdgeGetStartPoint(FirstEntity, ref l_StartPt);
            EdgeGetMidPoint(FirstEntity, ref l_EndPt);
            dirVector1 = Vector.Subtract(l_EndPt, l_StartPt);
            Vector.Normalize(ref dirVector1);
            // If the two edges are parallel, the cross product is a zero vector. The plane is then
            // built on a degenerate axis, and PLANE.create is expected to reject it.
            normal = Vector.Cross(dirVector1, dirVector2);
            Vector.Normalize(ref normal);
            //The tag for rollback
            MARK_t pMark;
            MARK.create(&pMark);
            int dummyoffset = 0;
            //rollback to that mark at the end of the session
            PLANE_sf_t sPlane_def = new PLANE_sf_t();
            for (dummyoffset = 0; dummyoffset < 3; dummyoffset++)
            {
                sPlane_def.basis_set.axis.coord[dummyoffset] = normal[dummyoffset];
                sPlane_def.basis_set.ref_direction.coord[dummyoffset] = dirVector1[dummyoffset];
                sPlane_def.basis_set.location.coord[dummyoffset] = l_StartPt[dummyoffset];
            }
            PLANE_t pPlaneGeom = new PLANE_t();
            retCode = PLANE.create(&sPlane_def, &pPlaneGeom);
            dirVector1 = null;
            dirVector2 = null;
            normal = null;
            l_StartPt = null;
            l_EndPt = null;
            // Any non-zero code means the plane could not be built, so the state is rolled back
            // before returning, the same as on the success path.
            if (retCode != 0)
            {
                MARK.@goto(pMark);
                MARK.delete(pMark);
                return false;
            }
            //using TOPOL.range_geom
            TOPOL.range_geom_o_t rg_options = new TOPOL.range_geom_o_t(true);
            range_result_t s_range_result = new range_result_t();
            range_2_r_t range_2_r_t = new range_2_r_t();
            retCode = TOPOL.range_geom((TOPOL_t)SecondEntity, (GEOM_t)pPlaneGeom, &rg_options, &s_range_result, &range_2_r_t);
            // The rollback runs before the result is examined, so the temporary plane is gone
            // whether or not range_geom succeeded. Only the plain distance value is read
            // afterwards.
            MARK.@goto(pMark);
            MARK.delete(pMark);
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                return false;
            // This needs an exact zero distance from the plane, with no tolerance. A second edge
            // lying slightly off the plane therefore counts as not coplanar.
            if (range_2_r_t.distance == 0.0)
                return true;
            return false;
        }
        /// <summary>
        /// Function to create a wire body for the given list of edge's Id
        /// </summary>
        /// <param name="edgeList"></param>
        /// <param name="wireBody"></param>
        /// <returns></returns>
        public static unsafe bool CreateWireBodyFromEdges(ArrayList edgeList, ref int wireBody)
        {
            // edgeList must contain only boxed int edge tags, because each element is unboxed with
            // (int) and any other type throws.
            CURVE_t[] trimCurves = new CURVE_t[edgeList.Count];
            INTERVAL_t[] trimIntervals = new INTERVAL_t[edgeList.Count];
            int count, edgeTag;
            CURVE_t temp_curve;
            INTERVAL_t temp_interval;
            for (count = 0; count < edgeList.Count; count++)
            {
                edgeTag = (int)edgeList[count];
                temp_curve = (CURVE_t)0;
                EDGE.ask_curve((EDGE_t)edgeTag, &temp_curve);
                ref CURVE_t r = ref trimCurves[count];
                r = temp_curve;
                temp_interval = new INTERVAL_t();
                EDGE.find_interval((EDGE_t)edgeTag, &temp_interval);
                ref INTERVAL_t s = ref trimIntervals[count];
                s = temp_interval;
            }

            ERROR.code_t retCode = 0;
            BODY_t transBody = (BODY_t)0;
            CURVE.make_wire_body_o_t options = new CURVE.make_wire_body_o_t(true);
            // Edges that do not connect are allowed to form separate pieces, and kernel checking
            // is switched off. The result is therefore not validated.
            options.allow_disjoint.Value = (byte)LOGICAL_t.@true;
            options.check.Value = (byte)LOGICAL_t.@false;

            int n_curve_trimmed = 0;
            EDGE_t* p_curve_trim = null;
            int* pos_trim = null;
            retCode = CURVE.make_wire_body_2(edgeList.Count, trimCurves, trimIntervals, &options, &transBody, &n_curve_trimmed, &p_curve_trim, &pos_trim);
            p_curve_trim = null;
            pos_trim = null;
            trimCurves = null;
            trimIntervals = null;
            if (retCode != ERROR.code_t.PK_ERROR_no_errors)
                return false;
            // A call that succeeds but yields a null body is treated as a failure, and wireBody is
            // left unchanged.
            if ((int)transBody != 0)
            {
                wireBody = (int)transBody;
            }
            else
                return false;
            return true;
        }
        /// <summary>
        /// The function to return the SURFACE TYPE of a face.
        /// </summary>
        /// <param name="Face">FACE_t is the embedding geometry for the face</param>
        /// <returns>returns the CLASS_t which represnets the type of the surface of the FACE_t.</returns>
        public static unsafe CLASS_t FaceGetSurfType(FACE_t Face)
        {
            try
            {
                ERROR.code_t RetCode = new ERROR.code_t();
                SURF_t SurfGot;
                // The surface class comes from the face's attached surface. A face with no surface
                // returns CLASS_null.
                RetCode = FACE.ask_surf(Face, &SurfGot);
                if (RetCode != ERROR.code_t.PK_ERROR_no_errors)
                    return CLASS_t.CLASS_null;
                CLASS_t nFaceClass;
                RetCode = ENTITY.ask_class((ENTITY_t)SurfGot, &nFaceClass);
                if (RetCode != ERROR.code_t.PK_ERROR_no_errors)
                {
                    return CLASS_t.CLASS_null;
                }
                return nFaceClass;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
            return CLASS_t.CLASS_null;
        }
        /// <summary>
        /// The function to determine whether the entity is plane.
        /// </summary>
        /// <param name="Entity">The ID of the entity which needs to be checked.</param>
        /// <returns>returns type bool to represents the status of the function entity is plane or not.</returns>
        public static unsafe bool isPlane(int Entity)
        {
            try
            {
                CLASS_t nClass = CLASS_t.CLASS_null;
                // This tests the entity itself. A face tag gives FACE rather than PLANE, so use
                // FaceGetSurfType for faces.
                ENTITY.ask_class((ENTITY_t)Entity, &nClass);
                if (nClass == CLASS_t.PLANE)
                    return true;
                else
                    return false;
            }
            catch
            {
                PLMComponents.Parasolid.PK_.Unsafe.SESSION.tidy();
            }
            return false;
        }
    }
}
