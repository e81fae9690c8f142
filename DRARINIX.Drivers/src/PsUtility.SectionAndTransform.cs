/*
 * Wraps Parasolid calls for plane sectioning, distance measurement, deleting faces, facesets,
 * blends and entities, transform handling, and face and edge queries, moving between integer tags
 * and the wrapper's typed handles. The sectioning helpers copy each listed body and imprint or
 * section the copy instead of the listed body. The three face-deletion helpers set a rollback mark
 * first, return to it when the operation fails or throws, and then delete the mark. The transform
 * helpers read and write flat 16-element arrays as row-major 4x4 matrices, create or query
 * Parasolid transform tags from them, and include a separate transpose for column-major arrays.
 */
using System;
using System.Collections;
using PLMComponents.Parasolid.PK_.Unsafe;
using PLMComponents.Parasolid.PK_;
using System.Windows.Forms;

namespace DRARINIX.Drivers
{
    /// <summary>
    /// This class is used to call the Parasolid API using the C# Wrapper. It also provides various other general utility functions
    /// </summary>
    public static partial class PsUtility
    {
        #region Section Related Functions

        /// <summary>
        ///  This method imprints an edge with the given plane. Get the created edges.
        /// </summary>
        /// <param name="SecPlane">The plane with which the edges need to be imprinted.</param>
        /// <param name="SecEdges">The edges that are imprinted.</param>
        /// <param name="CurrentBodies">Tge body for which the section edges have to be found.</param>
        /// <param name="Vertices">The vertices of the edges.</param>
        public static unsafe void GetSectionBodyEdgesAndVertices(int SecPlane, ref ArrayList SecEdges,
                                         ArrayList CurrentBodies, ref ArrayList Vertices)
        {
            // Find the edges at each section face.
            PLANE_t AuxPlane = new PLANE_t(SecPlane);
            // Reused for every edge. It holds that edge's two vertex handles so that both ends can
            // be deduplicated against Vertices.
            VERTEX_t[] VerticesArr;
            for (int i = 0; i < CurrentBodies.Count; i++)
            {
                // CurrentBodies must hold boxed int tags; any other element type makes this
                // unboxing cast throw.
                BODY_t Body = new BODY_t((int)CurrentBodies[i]);
                ENTITY_t CompUpdatedBody;
                CompUpdatedBody = default(ENTITY_t);
                // The imprint is applied to this copy, not to the listed body. The edge and vertex
                // tags collected below therefore belong to the copy, which stays in the session.
                ENTITY.copy((ENTITY_t)Body, &CompUpdatedBody);

                int edge_count = 0;
                EDGE_t* edges_list;
                // The imprint uses a tolerance of 0.0. When it reports an error, this body adds
                // nothing and the loop moves on to the next body without signalling failure.
                ERROR.code_t ErrorCode = BODY.imprint_plane((BODY_t)CompUpdatedBody, AuxPlane, 0.0,
                                    &edge_count, &edges_list);
                if (ErrorCode == ERROR.code_t.PK_ERROR_no_errors)
                {
                    for (int j = 0; j < edge_count; j++)
                    {
                        // Receives the edge's two vertex slots. The stack buffer lives until the
                        // method returns.
                        VERTEX_t* vertices_list = stackalloc VERTEX_t[2];

                        // The first slot holds the edge's start vertex and the second its end
                        // vertex. Both are copied into VerticesArr before the duplicate checks.
                        EDGE.ask_vertices(edges_list[j], vertices_list);
                        VerticesArr = new VERTEX_t[] { vertices_list[0], vertices_list[1] };

                        // If the vertex is not already added add it
                        if (!Vertices.Contains(VerticesArr[0].Value))
                            Vertices.Add(VerticesArr[0].Value);

                        // Contains is a linear scan, so a vertex shared by two edges is stored
                        // once. For example, edges running 10→11 and 11→12 add 10, 11 and 12, not
                        // four entries.
                        if (!Vertices.Contains(VerticesArr[1].Value))
                            Vertices.Add(VerticesArr[1].Value);

                        // Edges are appended without any duplicate check and in body order, so
                        // SecEdges accumulates results across all bodies and across earlier calls
                        // with the same list.
                        SecEdges.Add(edges_list[j].Value);
                    }
                }
            }

            // The plane passed in as SecPlane is deleted once every body has been imprinted.
            // Callers must not use that plane tag after this method returns.
            DeleteEntity((int)AuxPlane);
        }

        /// <summary>
        /// This method collects the sectioned bodies for the given body at the given tool body
        /// </summary>
        /// <param name="TargetBody">The main body that needs to be sectioned at the given too</param>
        /// <param name="ToolBody">The tool to section the body</param>
        /// <param name="SectionedBody">The returned section bodies</param>
        /// <returns>true if Successful else false</returns>
        public static bool CollectSectionedBodies(ArrayList TargetBody, int ToolBody,
                                        ref int[][] SectionedBody)
        {
            // Front-only overload. These per-body face slots are required by the full overload's
            // signature, but their contents are dropped because needSecFaces is false.
            int[][] ScetionFaces = new int[TargetBody.Count][];
            return CollectSectionedBodies(TargetBody, ToolBody, ref SectionedBody,
                                        ref ScetionFaces, false);
        }

        public static unsafe bool CollectSectionedBodies(ArrayList TargetBody, int ToolBody,
            ref int[][] SectionedFrontBody, ref int[][] ScetionFaces, bool needSecFaces)
        {
            // An empty body list or a non-positive tool tag fails at once, leaving every output
            // untouched. Otherwise SectionedFrontBody and ScetionFaces need at least
            // TargetBody.Count rows, or the indexing below throws.
            if (TargetBody.Count == 0 || ToolBody <= 0) {
                return false;
            }

            for (int i = 0; i < TargetBody.Count; i++)
            {

                ENTITY_t compUpdatedBody = (ENTITY_t)0;
                // Sectioning runs on a fresh copy of each target, so the caller's body tag is not
                // passed to the section call.
                ENTITY.copy((ENTITY_t)((int)TargetBody[i]), &compUpdatedBody);
                // Section back bodies not required
                int[] br = new int[] { 0 };
                // Back results go into the one-element br array and are discarded. The copy's
                // front results land in row i of SectionedFrontBody, and, when requested, its
                // section faces in row i of ScetionFaces.
                bool isSectioned = SectionBodyWithPlane(compUpdatedBody.Value, ToolBody,
                    ref SectionedFrontBody[i], ref br, ref ScetionFaces[i], false, needSecFaces);
                // Stops at the first body that fails. Rows for earlier bodies are already filled,
                // so a false result can leave partial output.
                if (!isSectioned) {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Imprints the plane directly onto SheetBody, with no copy, and adds up the lengths of the
        /// new edges. It returns 0.0 when the imprint fails or creates no edges.
        /// </summary>
        public static unsafe double GetSectionedSheetPerimeter(int SheetBody, int SectionPlane)
        {
            double Perimeter = 0.0;
            int edgeCount = 0;
            EDGE_t* edges = null;

            ERROR.code_t outfun = BODY.imprint_plane((BODY_t)SheetBody, (PLANE_t)SectionPlane, 0.0, &edgeCount, &edges);
            if (outfun == ERROR.code_t.PK_ERROR_no_errors)
            {
                for (int i = 0; i < edgeCount; i++)
                {
                    INTERVAL_t i_itvl;
                    // The edge's parameter interval limits the length measurement to the part of
                    // the underlying curve that the edge covers, rather than the whole curve.
                    EDGE.find_interval(edges[i], &i_itvl);

                    CURVE_t c = (CURVE_t)0;
                    EDGE.ask_curve(edges[i], &c);
                    /* Get the curve's length. */
                    double curveLength = 0.0;
                    INTERVAL_t f_itvl;
                    CURVE.find_length(c, i_itvl, &curveLength, &f_itvl);
                    // Only positive lengths are added. For example, two section edges of length
                    // 3.0 and 4.5 give a perimeter of 7.5.
                    if (curveLength > 0)
                        Perimeter += curveLength;
                }
            }

            // The edge array is freed on every path, including when the imprint failed and edges
            // is still null.
            MEMORY.free(edges);
            return Perimeter;
        }
        #endregion

        #region Measure Functions
        /// <summary>
        /// This function measures the distance bewteen the two enities and return the distance and 
        /// coordinates of the eniies at which the distance was measured
        /// </summary>
        /// <param name="FirstEnty"></param>
        /// <param name="SecondEnty"></param>
        /// <param name="Distance"></param>
        /// <param name="l_dFirstPt"></param>
        /// <param name="l_dSecondPt"></param>
        /// <returns></returns>
        public static unsafe bool MeasureEntity(ENTITY_t FirstEnty, ENTITY_t SecondEnty,
                                        ref double Distance, ref double[] l_dFirstPt, ref double[] l_dSecondPt)
        {

            // Either tag failing the validity check returns false before any output is written.
            // Otherwise l_dFirstPt and l_dSecondPt must each have room for three coordinates.
            if (IsValidEnty((int)FirstEnty) == false || IsValidEnty((int)SecondEnty) == false)
            {
                return false;
            }

            LOGICAL_t CurrentIsGeom = LOGICAL_t.@false;
            LOGICAL_t NewEntyIsGeom = LOGICAL_t.@false;

            // The geometry flags of the two entities choose the range call: geometry to geometry,
            // topology to topology, or the mixed topology-to-geometry call.
            ENTITY.is_geom(FirstEnty, &CurrentIsGeom);
            ENTITY.is_geom(SecondEnty, &NewEntyIsGeom);

            // The result is seeded with the same code that every branch later requires. A call
            // must both report no error and leave this value equal to 18270 before any output is
            // written.
            range_result_t range_result = (range_result_t)18270;
            range_2_r_t range_2_r;
            ERROR.code_t outfun = ERROR.code_t.PK_ERROR_no_errors;

            
            {
                if (CurrentIsGeom == LOGICAL_t.@true && NewEntyIsGeom == LOGICAL_t.@true)
                {
                    // The geometry-to-geometry range uses the wrapper's default options, with no
                    // tolerance override, unlike the two topology branches.
                    GEOM.range_o_t range_options = new GEOM.range_o_t(true);

                    outfun = GEOM.range((GEOM_t)FirstEnty, (GEOM_t)SecondEnty,
                                        &range_options, &range_result, &range_2_r);

                    if (outfun == ERROR.code_t.PK_ERROR_no_errors && range_result == (range_result_t)18270)
                    {
                        Distance = range_2_r.distance;

                        l_dFirstPt[0] = range_2_r.endsI0.vector.coord[0];
                        l_dFirstPt[1] = range_2_r.endsI0.vector.coord[1];
                        l_dFirstPt[2] = range_2_r.endsI0.vector.coord[2];

                        l_dSecondPt[0] = range_2_r.endsI1.vector.coord[0];
                        l_dSecondPt[1] = range_2_r.endsI1.vector.coord[1];
                        l_dSecondPt[2] = range_2_r.endsI1.vector.coord[2];

                        return true;
                    }
                }
                else if (CurrentIsGeom == LOGICAL_t.@false && NewEntyIsGeom == LOGICAL_t.@false)
                {
                    // Topology-to-topology range with the tolerance set to 1E-06.
                    TOPOL.range_o_t range_topol_options = new TOPOL.range_o_t(true);
                    range_topol_options.tolerance = 1E-06;
                    outfun = TOPOL.range((TOPOL_t)FirstEnty, (TOPOL_t)SecondEnty,
                        &range_topol_options, &range_result, &range_2_r);
                    if (outfun == ERROR.code_t.PK_ERROR_no_errors && range_result == (range_result_t)18270)
                    {
                        Distance = range_2_r.distance;

                        l_dFirstPt[0] = range_2_r.endsI0.vector.coord[0];
                        l_dFirstPt[1] = range_2_r.endsI0.vector.coord[1];
                        l_dFirstPt[2] = range_2_r.endsI0.vector.coord[2];

                        l_dSecondPt[0] = range_2_r.endsI1.vector.coord[0];
                        l_dSecondPt[1] = range_2_r.endsI1.vector.coord[1];
                        l_dSecondPt[2] = range_2_r.endsI1.vector.coord[2];

                        return true;
                    }
                }
                else
                {
                    // Mixed case: exactly one of the two entities is geometry. The flag is read
                    // again to find out which one.
                    LOGICAL_t IsGeom = LOGICAL_t.@false;

                    ENTITY.is_geom(FirstEnty, &IsGeom);

                    // TOPOL.range_geom takes the topological entity first and the geometric one
                    // second, so the handles are swapped when the first argument is geometry.
                    // After a swap, l_dFirstPt holds the point on the caller's second entity and
                    // l_dSecondPt the point on the first.
                    if (IsGeom == LOGICAL_t.@true)
                        unsafe
                        {
                            int Entity = (int)SecondEnty;
                            SecondEnty = FirstEnty;
                            FirstEnty = (ENTITY_t)Entity;
                        }

                    TOPOL.range_geom_o_t range_geom_options = new TOPOL.range_geom_o_t(true);
                    range_geom_options.tolerance = 1E-06;

                    // The mixed-case range also uses the 1E-06 tolerance.
                    outfun = TOPOL.range_geom((TOPOL_t)FirstEnty, (GEOM_t)SecondEnty,
                        &range_geom_options, &range_result, &range_2_r);

                    if (outfun == ERROR.code_t.PK_ERROR_no_errors && range_result == (range_result_t)18270)
                    {
                        Distance = range_2_r.distance;

                        l_dFirstPt[0] = range_2_r.endsI0.vector.coord[0];
                        l_dFirstPt[1] = range_2_r.endsI0.vector.coord[1];
                        l_dFirstPt[2] = range_2_r.endsI0.vector.coord[2];

                        l_dSecondPt[0] = range_2_r.endsI1.vector.coord[0];
                        l_dSecondPt[1] = range_2_r.endsI1.vector.coord[1];
                        l_dSecondPt[2] = range_2_r.endsI1.vector.coord[2];

                        return true;
                    }
                }
            }
            // Reached when the chosen range call returns an error or a different result code.
            // Distance and both point arrays then keep the values they had on entry.
            return false;
        }
        #endregion

        #region deleting parts of bodies

        /// <summary>
        /// Removes the given blend faces with a tolerance of 1e-6. A rollback mark set first lets
        /// any failure return the model to its state before the call.
        /// </summary>
        public static unsafe bool DeleteBlends(int n_faces, FACE_t[] faces)
        {
            MARK_t m;
            MARK.create(&m);

            try
            {
                ERROR.code_t outfun = ERROR.code_t.PK_ERROR_no_errors;

                FACE.delete_blends_o_t options = new FACE.delete_blends_o_t(true);

                TOPOL.track_r_t track = new TOPOL.track_r_t();
                TOPOL.local_r_t local = new TOPOL.local_r_t();

                outfun = FACE.delete_blends(n_faces, faces, 0.000001, &options, &track, &local);

                // An error, or a run that produced no tracking records, counts as failure. In
                // either case the model is rolled back to the mark, so nothing the call did is
                // kept.
                if (outfun != ERROR.code_t.PK_ERROR_no_errors || track.n_track_records == 0)
                {
                    TOPOL.track_r_f(&track);
                    TOPOL.local_r_f(&local);

                    MARK.@goto(m);
                    MARK.delete(m);
                    return false;

                }

                // The tracking and local-check structures are freed on the success path too. Only
                // the mark is removed, so the deletion stays in the model.
                TOPOL.track_r_f(&track);
                TOPOL.local_r_f(&local);

                MARK.delete(m);
                return true;

            }
            catch
            {
                // If any wrapper call throws, the model is rolled back to the mark, the mark is
                // deleted and the session is tidied before false is returned.
                MARK.@goto(m);
                MARK.delete(m);
                SESSION.tidy();
                return false;
            }
        }

        public static unsafe bool DeleteFacesets(int n_facesets, FACE.array_t[] facesets)
        {
            MARK_t m;
            MARK.create(&m);

            try
            {
                ERROR.code_t outfun = ERROR.code_t.PK_ERROR_no_errors;

                FACE.delete_facesets_o_t options = new FACE.delete_facesets_o_t(true);
                // Disjoint results are allowed, so removing a faceset that splits a body is not
                // rejected for that reason alone.
                options.allow_disjoint = LOGICAL_t.@true;


                int n_bodies = 0;
                BODY_t* bodies = null;
                int n_results = 0;
                int* results = null;

                outfun = FACE.delete_facesets(n_facesets, facesets, &options,
                     &n_bodies, &bodies, &n_results, &results);

                // Success requires no error and zero result entries. Any entry in the results
                // array is treated as failure and rolls the model back to the mark.
                if (outfun != ERROR.code_t.PK_ERROR_no_errors || n_results != 0)
                {
                    outfun = MEMORY.free(bodies);
                    outfun = MEMORY.free(results);
                    MARK.@goto(m);
                    MARK.delete(m);
                    return false;

                }

                // Both the output bodies and the results array are freed on success as well, so
                // only the model change itself survives the call.
                outfun = MEMORY.free(bodies);
                outfun = MEMORY.free(results);
                MARK.delete(m);
                return true;
            }
            catch
            {
                MARK.@goto(m);
                MARK.delete(m);
                SESSION.tidy();
                return false;
            }
        }

        public static unsafe bool DeleteFaces(int n_face, FACE_t* faces, FACE.heal_t heal_action)
        {
            // The local-check value that counts as a pass. The face deletion is kept only when the
            // first local-check entry equals it.
            const int LocalCheckOk = 18101;

            MARK_t m;
            MARK.create(&m);

            try
            {
                ERROR.code_t outfun = ERROR.code_t.PK_ERROR_no_errors;
                bool PropagatedCorrectly = false;

                /* Delete the face. */
                int n_out_bodies = 0;
                BODY_t* out_bodies = null;
                local_check_t* local_check = null;

                /* Try to heal freed edges into a single singly-manifold edge 
                       rather than leaving 
                       isolated loops in the attached faces. */
                outfun = FACE.delete(n_face, faces, heal_action, FACE.heal_loops_t.heal_isolated_new,
                                     LOGICAL_t.@true, &n_out_bodies, &out_bodies, &local_check);

                // Success needs no error, exactly one output body, and a first local check equal
                // to LocalCheckOk. The && order means local_check is only dereferenced after the
                // first two conditions hold. Any other outcome rolls the model back to the mark.
                if (outfun == ERROR.code_t.PK_ERROR_no_errors && n_out_bodies == 1 &&
                    local_check->Value == LocalCheckOk)
                {
                    PropagatedCorrectly = true;
                }
                else
                {
                    MARK.@goto(m);
                }

                if (n_out_bodies > 1)
                {
                    MEMORY.free(out_bodies);
                    out_bodies = null;
                }

                // The mark is deleted on both outcomes. On success the deletion stays; on failure
                // the rollback has already undone it.
                MARK.delete(m);
                return PropagatedCorrectly;
            }
            catch
            {
                MARK.@goto(m);
                MARK.delete(m);
                SESSION.tidy();
                return false;
            }

        }
        #endregion

        public static unsafe bool DeleteEntity(int BodyToDel)
        {
            // Tags of zero or below are rejected without calling Parasolid.
            if (BodyToDel <= 0)
                return false;

            try
            {
                // ENTITY.delete takes an array, so the single tag is wrapped in a one-element
                // stack buffer.
                ENTITY_t* Entities = stackalloc ENTITY_t[] { (ENTITY_t)BodyToDel };
                ERROR.code_t outfun = ENTITY.delete(1, Entities);
                if (outfun == ERROR.code_t.PK_ERROR_no_errors)
                    return true;

                return false;
            }
            catch
            {
                // An exception from the wrapper is absorbed: the session is tidied and the
                // deletion reported as failed.
                SESSION.tidy();
                return false;
            }
        }

        #region Transformation Functions

        /// <summary>
        /// Builds a transform tag from the flat array and uses it to transform the vector in place.
        /// A null array returns false and leaves the vector unchanged.
        /// </summary>
        public static bool TransformVector(double[] glTransformation, ref double[] vector)
        {
            if (glTransformation != null)
            {
                int CreatedTransTag = 0;

                // Writes zeros into the caller's own array. Entries 3, 7 and 11 become [0,3],
                // [1,3] and [2,3] of the 4x4 matrix built next, so those three positions never
                // reach the transform.
                glTransformation[3] = 0.0; glTransformation[7] = 0.0; glTransformation[11] = 0.0;

                // When the array is not 16 long, an identity matrix is used instead. If tag
                // creation fails, the tag stays 0 and is still passed to the next call.
                CreateTransformationTag(glTransformation, ref CreatedTransTag);
                return TransformVector(CreatedTransTag, ref vector);
            }
            return false;
        }

        /// <summary>
        /// This method transforms a vector with a set of values
        /// in GL transformation matrix(4X4) OpenGL is "ColumnMajor" layout
        /// Row Major:
        /// --> m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23,  m30, m31, m32, m33
        /// Column Major:
        /// --> m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33
        /// VBasic, C++, C#: Column Major Layout
        /// Column Major is used by GLFrame,GLMatrix, Parasolid KEV Matrix, PLM Matrix
        /// DirectXSDK: Row Major Layout
        /// The point of confusion is Parasolid maintain transf as below:
        /// Row Major:
        /// m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23,  m30, m31, m32, m33
        /// m11,m12,m13,
        /// m21,m22,m23,
        /// m31,m32,m33
        /// But the transf_to_mat, make_rotation_transf use "Column Major"
        /// 因而传入数值必须是ColumnMajor模式的数值, 尤其是在vector pointint
        /// </summary>
        /// <param name="TransMatrixTag"></param>
        /// <param name="Vector"></param>
        /// <returns></returns>
        //PK_ERROR_bad_transf ------‘transf’ is bad.This may be because it does not exist, or because it does 
        //not contain correct geometrical information.
        //PK_ERROR_vector_zero_length ------ Zero length vector.This may be because ‘vector’ has zero length.
        public static unsafe bool TransformVector(int TransMatrixTag, ref double[] Vector)
        {
            // Vector needs at least three elements. Its first three entries are overwritten with
            // the transformed result only when the transform succeeds; on failure they keep their
            // input values.
            if (Vector != null)
            {
                VECTOR_t TransformedVector;

                VECTOR_t CheckVector = new VECTOR_t();
                CheckVector.coord[0] = Vector[0];
                CheckVector.coord[1] = Vector[1];
                CheckVector.coord[2] = Vector[2];

                ERROR.code_t outfun = VECTOR.transform(CheckVector,
                                    (TRANSF_t)TransMatrixTag, &TransformedVector);
                if (outfun == ERROR.code_t.PK_ERROR_no_errors)
                {
                    Vector[0] = TransformedVector.coord[0];
                    Vector[1] = TransformedVector.coord[1];
                    Vector[2] = TransformedVector.coord[2];

                    return true;
                }
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Copies a 4x4 array into the definition struct, with element [r,c] going to field
        /// matrixIrJc, and creates a transform tag from it. A smaller array makes the indexing
        /// throw.
        /// </summary>
        public static unsafe bool CreateTransformationTag(double[,] MatrixValue, ref int CreatedTransTag)
        {
            ERROR.code_t ReturnValue = ERROR.code_t.PK_ERROR_no_errors;

            TRANSF_sf_t MatrixToMult;

            MatrixToMult.matrixI0J0 = MatrixValue[0, 0];
            MatrixToMult.matrixI0J1 = MatrixValue[0, 1];
            MatrixToMult.matrixI0J2 = MatrixValue[0, 2];
            MatrixToMult.matrixI0J3 = MatrixValue[0, 3];

            MatrixToMult.matrixI1J0 = MatrixValue[1, 0];
            MatrixToMult.matrixI1J1 = MatrixValue[1, 1];
            MatrixToMult.matrixI1J2 = MatrixValue[1, 2];
            MatrixToMult.matrixI1J3 = MatrixValue[1, 3];

            MatrixToMult.matrixI2J0 = MatrixValue[2, 0];
            MatrixToMult.matrixI2J1 = MatrixValue[2, 1];
            MatrixToMult.matrixI2J2 = MatrixValue[2, 2];
            MatrixToMult.matrixI2J3 = MatrixValue[2, 3];


            MatrixToMult.matrixI3J0 = MatrixValue[3, 0];
            MatrixToMult.matrixI3J1 = MatrixValue[3, 1];
            MatrixToMult.matrixI3J2 = MatrixValue[3, 2];
            MatrixToMult.matrixI3J3 = MatrixValue[3, 3];

            TRANSF_t CreateTrans;
            ReturnValue = TRANSF.create(&MatrixToMult, &CreateTrans);

            if (ReturnValue == ERROR.code_t.PK_ERROR_no_errors)
            {
                CreatedTransTag = CreateTrans.Value;
                return true;
            }
            else
            {
                // The output tag is set to 0 on failure, so callers can test the tag as well as
                // the return value.
                CreatedTransTag = 0;
                return false;
            }
        }

        public static bool CreateTransformationTag(double[] MatrixValue, ref int CreatedTransTag)
        {
            double[,] TempMatrix4x4 = new double[4, 4];

            // Reads the flat array as row-major: element k goes to [k/4, k%4]. For example, index
            // 7 lands at [1,3] and index 13 at [3,1].
            if (MatrixValue != null && MatrixValue.Length == 16)
            {
                TempMatrix4x4[0, 0] = MatrixValue[0]; TempMatrix4x4[1, 0] = MatrixValue[4]; TempMatrix4x4[2, 0] = MatrixValue[8]; TempMatrix4x4[3, 0] = MatrixValue[12];
                TempMatrix4x4[0, 1] = MatrixValue[1]; TempMatrix4x4[1, 1] = MatrixValue[5]; TempMatrix4x4[2, 1] = MatrixValue[9]; TempMatrix4x4[3, 1] = MatrixValue[13];
                TempMatrix4x4[0, 2] = MatrixValue[2]; TempMatrix4x4[1, 2] = MatrixValue[6]; TempMatrix4x4[2, 2] = MatrixValue[10]; TempMatrix4x4[3, 2] = MatrixValue[14];
                TempMatrix4x4[0, 3] = MatrixValue[3]; TempMatrix4x4[1, 3] = MatrixValue[7]; TempMatrix4x4[2, 3] = MatrixValue[11]; TempMatrix4x4[3, 3] = MatrixValue[15];

            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // A null array, or one whose length is not 16, gives an identity matrix
                        // rather than a failure. The identity is then turned into a tag like any
                        // other matrix.
                        TempMatrix4x4[i, j] = i == j ? 1 : 0;
                    }
                }
            }
            return CreateTransformationTag(TempMatrix4x4, ref CreatedTransTag);


        }

        public static unsafe bool GetProductTransformation(int trans1, int trans2, ref int productTrans)
        {
            // The output is cleared first, so any failure leaves it at 0.
            productTrans = 0;
            TRANSF_t outOfTrans;
            outOfTrans = default(TRANSF_t);
            if (trans1 > 0 && trans2 > 0)
            {
                // Combines the two transforms into a new tag. Either input of zero or below skips
                // the call and returns false.
                ERROR.code_t outfun = TRANSF.transform((TRANSF_t)trans1, (TRANSF_t)trans2, &outOfTrans);
                if (outfun == ERROR.code_t.PK_ERROR_no_errors)
                {
                    productTrans = (int)outOfTrans.Value;
                    return true;
                }
                return false;

            }
            return false;
        }

        /// <summary>
        /// This method gets the transformation matrix value for the given
        /// tag.
        /// </summary>
        /// <param name="TransMatrixTag"></param>
        /// <param name="TransMatrixValue"></param>
        /// <returns></returns>
        public static unsafe bool GetTransformationMatrixValue(int TransMatrixTag, ref double[,] TransMatrixValue)
        {
            // A null array or one without 16 elements is replaced by a new zeroed 4x4. Because the
            // parameter is passed by ref, the caller then holds the new array even if the query
            // below fails.
            if (TransMatrixValue == null || TransMatrixValue.Length != 16)
            {
                TransMatrixValue = null;
                TransMatrixValue = new double[4, 4];
            }

            ERROR.code_t ReturnValue = ERROR.code_t.PK_ERROR_no_errors;

            TRANSF_sf_t DefinitionStruct;
            // Reads the definition of the transform tag. Field matrixIrJc is copied to [r,c], the
            // reverse of the mapping used by the 4x4 creation overload.
            ReturnValue = TRANSF.ask((TRANSF_t)TransMatrixTag, &DefinitionStruct);


            if (ReturnValue == ERROR.code_t.PK_ERROR_no_errors)
            {
                TransMatrixValue[0, 0] = DefinitionStruct.matrixI0J0;
                TransMatrixValue[0, 1] = DefinitionStruct.matrixI0J1;
                TransMatrixValue[0, 2] = DefinitionStruct.matrixI0J2;
                TransMatrixValue[0, 3] = DefinitionStruct.matrixI0J3;
                TransMatrixValue[1, 0] = DefinitionStruct.matrixI1J0;
                TransMatrixValue[1, 1] = DefinitionStruct.matrixI1J1;
                TransMatrixValue[1, 2] = DefinitionStruct.matrixI1J2;
                TransMatrixValue[1, 3] = DefinitionStruct.matrixI1J3;
                TransMatrixValue[2, 0] = DefinitionStruct.matrixI2J0;
                TransMatrixValue[2, 1] = DefinitionStruct.matrixI2J1;
                TransMatrixValue[2, 2] = DefinitionStruct.matrixI2J2;
                TransMatrixValue[2, 3] = DefinitionStruct.matrixI2J3;
                TransMatrixValue[3, 0] = DefinitionStruct.matrixI3J0;
                TransMatrixValue[3, 1] = DefinitionStruct.matrixI3J1;
                TransMatrixValue[3, 2] = DefinitionStruct.matrixI3J2;
                TransMatrixValue[3, 3] = DefinitionStruct.matrixI3J3;

                return true;
            }
            else
                return false;
        }

        public static bool GetTransformationMatrixValue(int TransMatrixTag, ref double[] TransMatrixValue)
        {
            // A local 4x4 buffer is filled first. On success its contents are flattened into the
            // caller's array, which must already hold 16 elements.
            double[,] T = new double[4, 4];
            bool bRet = false;
            bRet = GetTransformationMatrixValue(TransMatrixTag, ref T);
            if (bRet && T != null)
            {
                // Flattens row-major: [r,c] goes to index 4r+c, the same layout that the flat
                // creation overload reads. A tag written out here and read back there gives the
                // same matrix.
                TransMatrixValue[0] = T[0, 0]; TransMatrixValue[4] = T[1, 0]; TransMatrixValue[8] = T[2, 0];
                TransMatrixValue[12] = T[3, 0];

                TransMatrixValue[1] = T[0, 1]; TransMatrixValue[5] = T[1, 1]; TransMatrixValue[9] = T[2, 1];
                TransMatrixValue[13] = T[3, 1];

                TransMatrixValue[2] = T[0, 2]; TransMatrixValue[6] = T[1, 2]; TransMatrixValue[10] = T[2, 2];
                TransMatrixValue[14] = T[3, 2];

                TransMatrixValue[3] = T[0, 3]; TransMatrixValue[7] = T[1, 3]; TransMatrixValue[11] = T[2, 3];
                TransMatrixValue[15] = T[3, 3];
            }
            T = null;
            // On failure the caller's array is not written and false is returned.
            return bRet;

        }

        /// <summary>
        /// Get the gl columnmajor matrix.
        /// Row Major:
        ///    m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23,  m30, m31, m32, m33
        ///    Column Major:
        ///    m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33
        /// </summary>
        /// <param name="glTransformation"></param>
        /// <param name="glColumTransformation"></param>
        public static void GetColumnMajorMatrix(double[] glTransformation,
                                        ref double[] glColumTransformation)
        {
            // Transposes a flat 4x4: output index k takes input index (k%4)*4 + k/4. For example,
            // output 1 takes input 4 and output 7 takes input 13. The two arrays must be distinct,
            // since writing into the input would overwrite values not yet read.
            if (glTransformation != null && glColumTransformation != null)
            {
                glColumTransformation[0] = glTransformation[0];
                glColumTransformation[1] = glTransformation[4];
                glColumTransformation[2] = glTransformation[8];
                glColumTransformation[3] = glTransformation[12];

                glColumTransformation[4] = glTransformation[1];
                glColumTransformation[5] = glTransformation[5];
                glColumTransformation[6] = glTransformation[9];
                glColumTransformation[7] = glTransformation[13];

                glColumTransformation[8] = glTransformation[2];
                glColumTransformation[9] = glTransformation[6];
                glColumTransformation[10] = glTransformation[10];
                glColumTransformation[11] = glTransformation[14];

                glColumTransformation[12] = glTransformation[3];
                glColumTransformation[13] = glTransformation[7];
                glColumTransformation[14] = glTransformation[11];
                glColumTransformation[15] = glTransformation[15];
            }
        }

        public static unsafe void FixUpMatrix(double[] vtsf, ref TRANSF_t view_transform)
        {
            // Takes the upper-left 3x3 of the flat array from indices 0-2, 4-6 and 8-10. The
            // fourth entry of each row and the whole last row are ignored.
            double[][] vtsf3x3 = new double[3][];

            vtsf3x3[0] = new double[] { vtsf[0], vtsf[1], vtsf[2] };
            vtsf3x3[1] = new double[] { vtsf[4], vtsf[5], vtsf[6] };
            vtsf3x3[2] = new double[] { vtsf[8], vtsf[9], vtsf[10] };

            // view direction is negative z-axis
            double[] viewdir = { 0.0, 0.0, -1.0 };
            // The negative z direction is multiplied by that 3x3 and normalised to give the view
            // direction used for the view transform.
            viewdir = DRARINIX.MathUtil.VectorMath.VectorNormalise(DRARINIX.MathUtil.VectorMath.VectorMultiply(viewdir, vtsf3x3));

            VECTOR1_t view_v = new VECTOR1_t(viewdir[0], viewdir[1], viewdir[2]);
            TRANSF_t created_transform = (TRANSF_t)ENTITY_t.@null;
            // The new transform tag is returned through view_transform, replacing any tag the
            // caller passed in.
            VECTOR.make_view_transf(view_v, &created_transform);
            view_transform = created_transform;


        }
        #endregion

        #region some special utility functions
        public static unsafe void GetFacePSTagsFromBodyPSTag(int BodyTag_in, ref ArrayList FaceTags_inout)
        {
            int PsFaceCountOfBody = 0;
            FACE_t* FacesOfBody = null;
            ERROR.code_t outfun = BODY.ask_faces((BODY_t)BodyTag_in, &PsFaceCountOfBody, &FacesOfBody);
            // The list is cleared before the result is checked, so a failed query leaves it empty
            // rather than holding old tags.
            FaceTags_inout.Clear();
            if (outfun == ERROR.code_t.PK_ERROR_no_errors)
            {
                for (int i = 0; i < PsFaceCountOfBody; i++)
                {
                    FaceTags_inout.Add(FacesOfBody[i].Value);
                }
                // The face array is freed only inside the success branch, after its tags have been
                // copied into the list as ints.
                MEMORY.free(FacesOfBody);
            }
        }

        /// <summary>
        /// Get All Edges and their sampling points in the Polygon Model
        /// based on Parasolid the index of same point in GetEdgeList
        /// is consistent with it in EdgeToTessPointsMap_inout
        /// </summary>
        /// <param name="BodyTag_in"></param>
        /// <param name="DisplayQuality_in"></param> 
        /// <param name="EdgeToTessPointsMap_inout"></param>
        /// <returns>0 if the edges could not be listed, otherwise the code of the last sampled edge</returns>
        public static int TesselateBodyEdges(int BodyTag_in, int DisplayQuality_in, ref ArrayList EdgeToTessPointsMap_inout)
        {
            int RetCode = 0;
            var EdgeTags = new System.Collections.Generic.List<int>();
            // Any non-zero code from GetEdgeList makes this method return 0 without touching the
            // caller's list.
            RetCode = GetEdgeList(BodyTag_in, ref EdgeTags);
            if (RetCode != 0)
            {
                return 0;
            }

            // Replaces the caller's list with a new one sized for the edge count, so earlier
            // contents are dropped.
            EdgeToTessPointsMap_inout = new ArrayList(EdgeTags.Count);
            for (int index = 0; index < EdgeTags.Count; index++)
            {
                System.Collections.Generic.List<Single> typicalPoints = null;
                RetCode = ComputePositionVectorsAlongCrv(EdgeTags[index], DisplayQuality_in, ref typicalPoints);
                // Only edges whose sampling returns 1 get an entry. Positions in the output
                // therefore match EdgeTags only when every edge succeeds; one failure shifts every
                // later entry down by one.
                if (1 == RetCode)
                {
                    EdgeToTessPointsMap_inout.Add(typicalPoints);
                }
            }
            // Returns the code from the last edge sampled. A body with no edges never enters the
            // loop and returns 0, the code left by GetEdgeList.
            return RetCode;
        }
        #endregion
    }
}
