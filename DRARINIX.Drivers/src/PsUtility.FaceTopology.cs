/*
 * Face-level queries over Parasolid entity tags passed around as ints: they test a face's surface
 * class, turn faces into sheet bodies, gather edges, loops and neighbouring faces, spot blend
 * faces, and recognise drilled holes. Arrays that the kernel allocates through out pointers are
 * copied into managed lists and then released with MEMORY.free. Several methods catch any
 * exception, call SESSION.tidy, and return a neutral value such as null, false or the zero tag.
 * Hole detection starts in FaceHasHole, which gets neighbours through FaceGetAdjacentFaces (built
 * on FaceGetEdgesList) and tests each one with isHoleFace. The ArrayList overload of
 * HoleFaceGetGeom forwards to the FACE.array_t overload, which hands unmanaged component memory to
 * its caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        /// <summary>
        /// Casts the int to a face tag, confirms it is a face through IsFace, asks for the face's
        /// underlying surface, and returns true only when that surface's class is PLANE_SURF. An
        /// invalid tag or a tag that is not a face gives false. The error codes of ask_surf and
        /// ask_class are not checked.
        /// </summary>
        public static bool IsPlanarFace(int pairId)
        {
            unsafe
            {
                FACE_t face = (FACE_t)pairId;
                if (PsUtility.IsFace((int)face))
                {
                    SURF_t surf;
                    FACE.ask_surf(face, &surf);

                    CLASS_t type;
                    ENTITY.ask_class((ENTITY_t)surf, &type);
                    if (type == CLASS_t.PLANE_SURF)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The validity check comes first, so ENTITY.ask_class is only reached for a tag that
        /// IsValidEnty accepts. The result is true only when the class is exactly FACE.
        /// </summary>
        public static bool IsFace(int entityid)
        {
            if (!PsUtility.IsValidEnty(entityid))
                return false;

            CLASS_t classValue;
            unsafe
            {
                ENTITY.ask_class((ENTITY_t)entityid, &classValue);
            }
            if (classValue == CLASS_t.FACE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shares its pattern with IsConeFace and IsTorusFace; the three differ only in the surface
        /// class they compare against.
        /// </summary>
        public static bool IsCylindFace(int entityid)
        {
            // Tag 0 is rejected before any kernel call. ENTITY.is then checks that the tag names a
            // live entity. After that, IsFace and FaceGetSurfType decide the class.
            if (entityid == 0) return false;
            unsafe
            {
                LOGICAL_t isValid;
                ENTITY.@is(entityid, &isValid);
                if (isValid == LOGICAL_t.@false) return false;
            }
            if (PsUtility.IsFace(entityid))
            {
                if (PsUtility.FaceGetSurfType((FACE_t)entityid) == CLASS_t.CYLINDER_SURF)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same null, validity and face checks as IsCylindFace, but matches CONE_SURF.
        /// </summary>
        public static bool IsConeFace(int entityid)
        {
            if (entityid == 0) return false;
            unsafe
            {
                LOGICAL_t isValid;
                ENTITY.@is(entityid, &isValid);
                if (isValid == LOGICAL_t.@false) return false;
            }
            if (PsUtility.IsFace(entityid))
            {
                if (PsUtility.FaceGetSurfType((FACE_t)entityid) == CLASS_t.CONE_SURF)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same null, validity and face checks as IsCylindFace, but matches TORUS_SURF.
        /// </summary>
        public static bool IsTorusFace(int entityid)
        {
            if (entityid == 0) return false;
            unsafe
            {
                LOGICAL_t isValid;
                ENTITY.@is(entityid, &isValid);
                if (isValid == LOGICAL_t.@false) return false;
            }
            if (PsUtility.IsFace(entityid))
            {
                if (PsUtility.FaceGetSurfType((FACE_t)entityid) == CLASS_t.TORUS_SURF)
                {
                    return true;
                }
            }
            return false;
        }

        #region Face functions
        /// <summary>
        /// Creates Sheet body from a face
        /// </summary>
        /// <param name="Face">Pointer to the Face from which sheet body is obtained</param>
        /// <param name="ShetBody"> Pointer to Sheetbody</param>
        public static void FaceMakeSheetBody(FACE_t Face, ref BODY_t ShetBody)
        {
            // ShetBody is written only when make_sheet_body returns a zero error code. For any
            // other code it keeps whatever value the caller passed in. If an exception occurs, the
            // session is tidied and ShetBody is set to the zero tag.
            try
            {
                BODY_t bodyId = new BODY_t();
                unsafe
                {
                    // Face is a by-value parameter, so its address serves as a one-element face
                    // array, which matches the count of 1.
                    ERROR.code_t errorCode =  FACE.make_sheet_body(1, (&Face), &bodyId);
                    if (errorCode == 0)
                    {
                        ShetBody = bodyId;
                    }
                }
            }
            catch
            {
                unsafe
                {
                    SESSION.tidy();
                }
                ShetBody = (BODY_t)0;
            }

        }
        /// <summary>
        /// Gets PSShet Body of each face in a solid
        /// </summary>
        /// <param name="psBody">solid body</param>
        /// <param name="ListofSheets">list of sheet body</param>
        public static void GetSheetsFromSolid(int psBody, ref List<int> ListofSheets)
        {

            // ListofSheets is replaced only when the solid has at least one face; if there are
            // none, the caller's list is left as it was. Each face produces exactly one entry, in
            // face order. Each entry starts as tag 0, and a face whose sheet body cannot be made
            // keeps that 0.
            List<int> faces = new List<int>();
            GetFaceList(psBody, ref faces);
            if (faces.Count > 0)
            {
                ListofSheets = new List<int>(faces.Count);
            
                foreach (int i in faces)
                {
                    BODY_t body = (BODY_t)0;
                    FaceMakeSheetBody((FACE_t)i, ref body);
                    ListofSheets.Add((int)body);
                }
            }
            
        }

        /// <summary>
        /// Gets list of edges bounding of a face
        /// </summary>
        /// <param name="FaceId">Faceid</param>
        /// <returns>GetEdgeList</returns>
        public static ArrayList FaceGetEdgesList(ENTITY_t FaceId)
        {
            // Returns the face's edges as boxed ints in an ArrayList. It returns null on a nonzero
            // kernel error code or an exception, and FaceGetAdjacentFaces treats that null as
            // having no edges.
            try
            {
                int n_edges=0;
                ArrayList edgeList=new ArrayList();
                unsafe
                {


                    EDGE_t* array_edge = null;
                    ERROR.code_t errorCode = FACE.ask_edges((FACE_t)FaceId, &n_edges, &array_edge);
                    if (errorCode == 0)
                    {
                        for (int i = 0; i < n_edges; i++)
                        {
                            edgeList.Add((int)array_edge[i]);
                        }
                        // The kernel-owned edge array is released only after every tag has been
                        // copied out of it.
                        MEMORY.free(array_edge);
                    }
                    else
                    {
                        return null;
                    }

                }
                return edgeList;
            }
            catch
            {
                unsafe
                {
                    SESSION.tidy();
                }
                return null;
            }
        }

        /// <summary>
        /// Gets Boundary Edges of a face
        /// </summary>
        /// <param name="face">Face</param>
        /// <param name="edgeList">outvalue-edge list</param>
        /// <returns>True/False</returns>
        public static unsafe bool FaceGetBoundaryEdges(int face, ref List<int> edgeList)
        {
            // Appends to edgeList without clearing it, so the list must already exist. Only edges
            // from loops of type outer are added, which leaves out the rims of holes and pockets
            // cut into the face. The method returns false only when FACE.ask_loops fails;
            // otherwise it returns true, even if no outer loop was found.
            ERROR.code_t faceerr = ERROR.code_t.NO_ERROR;
            int n_loops = 0;
            LOOP_t* loops = null;
            faceerr = FACE.ask_loops((FACE_t)face, &n_loops, &loops);
            if (faceerr != ERROR.code_t.NO_ERROR)
            {
                if (loops != null)
                {
                    MEMORY.free(loops);
                    loops = null;
                }
                return false;
            }
            for (int i = 0; i < n_loops; i++)
            {
                LOOP.type_t type;
                faceerr = LOOP.ask_type(loops[i], &type);
                if (faceerr == ERROR.code_t.NO_ERROR)
                {
                    if (type == LOOP.type_t.outer)
                    {
                        EDGE_t* edges = null;
                        int n_edge = 0;
                        // The edge array of each outer loop is released once its tags are in
                        // edgeList, before the next loop is read.
                        LOOP.ask_edges(loops[i], &n_edge, &edges);
                        if (faceerr == ERROR.code_t.NO_ERROR)
                        {
                            for (int j = 0; j < n_edge; j++)
                                edgeList.Add((int)edges[j]);

                            if (edges != null)
                            {
                                MEMORY.free(edges);
                                edges = null;
                            }
                        }
                    }
                }
            }
            if (loops != null)
            {
                MEMORY.free(loops);
                loops = null;
            }
            return true;
        }

        /// <summary>
        /// Gets Faces Adjacent to a Face
        /// </summary>
        /// <param name="face">face</param>
        /// <param name="adjFaces">returns adjacent faces</param>
        public static void FaceGetAdjacentFaces(int face, ref List<int> adjFaces)
        {
            // For every edge of the face, lists the faces meeting at that edge and keeps those
            // other than the face itself. The Contains check drops repeats, so a neighbour that
            // shares several edges appears only once, at its first edge. adjFaces must be
            // non-null. New faces are appended after any already in it.
            ArrayList Edges = FaceGetEdgesList((ENTITY_t)face);
            if (Edges == null || Edges.Count < 1)
                return;
            foreach (int edge in Edges)
            {
                int n_faces=0;
                unsafe
                {
                    FACE_t* faces = null;
                    EDGE.ask_faces((EDGE_t)edge, &n_faces, &faces);
                    for(int i=0; i<n_faces; i++)
                    {
                        if ((int)faces[i] != face)
                        {
                            if (!adjFaces.Contains((int)faces[i]))
                                adjFaces.Add((int)faces[i]);
                        }
                    }
                    faces = null;
                }
            }
        }
        /// <summary>
        /// Gets if a face has a inner loop edge
        /// </summary>
        /// <param name="face">Face</param>
        /// <returns>bool value</returns>

        public static bool FaceHasInnerLoop(int face)
        {

            // Returns true at the first loop of type inner or single. For example, a plate face
            // with one through-hole has an outer loop and an inner loop, so the answer is true. A
            // face with only an outer loop runs through every loop and returns false.
            int n_loops = 0;
            unsafe
            {
                LOOP_t* loops = null;
                FACE.ask_loops((FACE_t)face, &n_loops, &loops);
                for (int i = 0; i < n_loops; i++)
                {
                    LOOP.type_t type;
                    LOOP.ask_type(loops[i], &type);
                    if (type == LOOP.type_t.inner)
                        return true;
                    else if (type == LOOP.type_t.single)
                        return true;

                }

                if (loops != null)
                {
                    MEMORY.free(loops);
                    loops = null;
                }
            }

            return false;
        }

        /// <summary>
        /// Get list of faces sharing inner loop edges of a parent face
        /// </summary>
        /// <param name="parentFace">Face</param>
        /// <param name="lateralFaces">list of  faces sharing edges</param>
        /// <returns>True if the face has an inner loop</returns>

        public static bool FaceGetInnerLoopFaces(int parentFace, ref List<int> lateralFaces)
        {
            // For each loop of type inner or single, walks that loop's edges and collects every
            // face across them other than parentFace, without repeats. For a face with a
            // rectangular pocket, the four pocket walls are returned. The return value is true
            // whenever at least one such loop exists, even if no new face was added.
            int n_loops=0;
            unsafe
            {
                LOOP_t* loops = null;
                FACE.ask_loops((FACE_t)parentFace, &n_loops, &loops);
                bool Feature = false;
                for (int i = 0; i < n_loops; i++)
                {
                    LOOP.type_t type;
                    LOOP.ask_type(loops[i], &type);
                    if (type == LOOP.type_t.inner || type == LOOP.type_t.single)
                    {
                        int n_edge = 0;
                        EDGE_t* edges;
                        LOOP.ask_edges(loops[i], &n_edge, &edges);
                        for (int j = 0; j < n_edge; j++)
                        {
                            FACE_t* faceSet = null;
                            int n_faces = 0;
                            EDGE.ask_faces(edges[j], &n_faces, &faceSet);
                            for (int k = 0; k < n_faces; k++)
                            {
                                int currFace = (int)faceSet[k];
                                if (currFace != parentFace)
                                {
                                    if (!lateralFaces.Contains(currFace))
                                        lateralFaces.Add(currFace);
                                }
                            }
                            // Each edge's face array is released inside the edge loop, so only one
                            // kernel array per edge is held at a time.
                            if (faceSet != null)
                            {
                                MEMORY.free(faceSet);
                                faceSet = null;
                            }
                        }
                        if (edges != null)
                        {
                            MEMORY.free(edges);
                            edges = null;
                        }
                        Feature = true;
                    }
                }
                if (loops != null)
                {
                    MEMORY.free(loops);
                    loops = null;
                }
                return Feature;
            }
        }

        /// <summary>
        /// Asks FACE.identify_blends about this single face, looking for chamfers and rolling-ball
        /// blends. The result is true when at least one blend face set comes back. A tag that is
        /// not a face returns false before the kernel is called. An exception tidies the session
        /// and returns false.
        /// </summary>
        public static bool isFilletFace(int Faceid)
        {
             unsafe
            {
            try
            {
                if(!IsFace(Faceid))
                    return false;
                ERROR.code_t err = ERROR.code_t.NO_ERROR;
                bool result = false;
                int n_faces = 1;
                FACE_t[] faces = new FACE_t[1];
                faces[0] = (FACE_t)Faceid;
                    FACE.identify_blends_o_t options = 
                    new FACE.identify_blends_o_t(true);
                    FACE.identify_blends_r_t results;
                    err = FACE.identify_blends(n_faces, faces, blend_identify_t.chamfer_and_rolling_ball_blend, &options, &results);
                    if (err == ERROR.code_t.NO_ERROR)
                    {
                        if (results.n_blend_facesets > 0)
                        {
                            result = true;
                        }
                    }

                    // The results structure is released here whether or not identify_blends
                    // succeeded, before the result is returned.
                    FACE.identify_blends_r_f(&results);
                   
                    return result;

             }
            catch
            {
                SESSION.tidy();
                return false;
            }
            }
        }
        #endregion
        #region For hole faces
        /// <summary>
        /// Copies the boxed int tags into a stack buffer sized to the list, wraps it in a
        /// FACE.array_t, and forwards it to the overload below. The buffer lives only as long as
        /// this call, so the pointer is valid only during the forwarded call. An element that is
        /// not a boxed int throws while being cast, and that exception is caught here, giving
        /// false.
        /// </summary>
        public static bool HoleFaceGetGeom(ArrayList HoleFaceList, ref detail_def_hole_t HoleDetails)
        {
            try
            {
                unsafe
                {
                    FACE_t* baseFaces = stackalloc FACE_t[HoleFaceList.Count];
                    int n_base;
                    for (n_base = 0; n_base < HoleFaceList.Count; n_base++)
                    {
                        baseFaces[n_base] = (FACE_t)((int)HoleFaceList[n_base]);
                    }
                    bool result = HoleFaceGetGeom(new FACE.array_t() { length = HoleFaceList.Count, array = baseFaces }, ref HoleDetails);
                    baseFaces = null;
                    return result;
                }
            }
            catch
            {
                unsafe
                {
                    SESSION.tidy();
                }
                return false;
            }
        }
        /// <summary>
        /// Sends the face set to FACE.classify_details as a single group and requests only HOLE
        /// details. The method returns true only when the first returned detail definition is a
        /// HOLE_DEF; in that case its radius, depth, origin and components are copied into
        /// HoleDetails. In every other case it returns false and leaves HoleDetails unchanged.
        /// </summary>
        public static bool HoleFaceGetGeom(FACE.array_t faceset, ref detail_def_hole_t HoleDetails)
        {
            try
            {
                unsafe
                {
                    ERROR.code_t err = ERROR.code_t.NO_ERROR;
                    FACE.array_t[] group = new FACE.array_t[1];
                    group[0] = faceset;
                    detail_t[] tDetailsReq = new detail_t[1];
                    tDetailsReq[0] = detail_t.HOLE;
                    FACE.classify_details_o_t options =
                        new FACE.classify_details_o_t(true);
                    FACE.classify_details_r_t results = new FACE.classify_details_r_t();
                    err = FACE.classify_details(1, group, tDetailsReq, &options, &results);
                    if (err == ERROR.code_t.NO_ERROR)
                    {
                        // Only the first entry of results.detail_defs is examined.
                        if ((*results.detail_defs).detail_type == detail_t.HOLE_DEF)
                        {
                            HoleDetails.smallest_radius = (*(*results.detail_defs).detail.hole).smallest_radius;
                            HoleDetails.total_depth = (*(*results.detail_defs).detail.hole).total_depth;
                            HoleDetails.origin = (*(*results.detail_defs).detail.hole).origin;
                            HoleDetails.n_components = (*(*results.detail_defs).detail.hole).n_components;
                            // The component array is allocated in unmanaged memory and its
                            // pointer is stored in HoleDetails.components, so that pointer stays
                            // valid after this call returns; the caller frees it with FreeHGlobal.
                            hole_component_t* listHtcomp = (hole_component_t*)Marshal.AllocHGlobal(sizeof(hole_component_t) * HoleDetails.n_components);
                            HoleDetails.components = listHtcomp;
                            // The components are copied one by one into the new buffer, because
                            // the kernel's component array belongs to results, which
                            // classify_details_r_f releases just below.
                            for (int i = 0; i < HoleDetails.n_components; i++)
                            {
                                HoleDetails.components[i].hole_comp = (*(*results.detail_defs).detail.hole).components[i].hole_comp;
                                HoleDetails.components[i].depth = (*(*results.detail_defs).detail.hole).components[i].depth;
                                HoleDetails.components[i].data = (*(*results.detail_defs).detail.hole).components[i].data;
                                HoleDetails.components[i].entity = (*(*results.detail_defs).detail.hole).components[i].entity;
                            }
                            FACE.classify_details_r_f(&results);
                            tDetailsReq = null;
                            return true;
                        }
                    }
                    // The results are also released when the call failed or the first detail was
                    // not a hole definition.
                    FACE.classify_details_r_f(&results);
                    tDetailsReq = null;
                    return false;
                }
            }
            catch
            {
                unsafe
                {
                    SESSION.tidy();
                }
                return false;
            }
        }

        /// <summary>
        /// Tests each neighbour of the face with the one-argument isHoleFace. When bNeedHoleFaces
        /// is false, it returns true at the first hole face found. When it is true, it checks every
        /// neighbour and appends each hole face to holeFaces, if that list is given. For example, a
        /// top face with two drilled bores returns true and adds both bore walls.
        /// </summary>
        public static bool FaceHasHole(int face, bool bNeedHoleFaces, ref List<int> holeFaces)
        {
            List<int> adjFaces = new List<int>();
            FaceGetAdjacentFaces(face, ref adjFaces);
            if (adjFaces.Count < 1)
                return false;
            bool bHasHole = false;
            foreach (int currface in adjFaces)
            {
                if (isHoleFace((FACE_t)currface))
                {
                    if (bNeedHoleFaces)
                    {
                        bHasHole = true;
                        if (holeFaces != null)
                            holeFaces.Add(currface);
                    }
                    else
                        return true;
                }
            }
            adjFaces.Clear();
            return bHasHole;
        }

        /// <summary>
        /// Accepts only cylinder or cone faces whose sense is false, meaning the face normal runs
        /// opposite the surface normal. For a cylinder, whose surface normal points away from its
        /// axis, that is the concave side of a bore. The face must also be periodic in exactly one
        /// parameter. A full bore, periodic in u but not in v, passes. A partial cylinder that is
        /// periodic in neither parameter fails.
        /// </summary>
        public static bool isHoleFace(FACE_t face)
        {
            ERROR.code_t err = ERROR.code_t.NO_ERROR;
unsafe
{
            CLASS_t type = FaceGetSurfType(face);
            if (type != CLASS_t.CYLINDER_SURF && type != CLASS_t.CONE_SURF)
                return false;
            SURF_t surf;
            LOGICAL_t bSense;
            err = FACE.ask_oriented_surf(face, &surf, &bSense);
            if (err != ERROR.code_t.NO_ERROR || bSense == LOGICAL_t.@true)
                return false;
            PARAM.periodic_t uPeriodic, vPeriodic;
            err = FACE.is_periodic(face, &uPeriodic, &vPeriodic);
            if (err != ERROR.code_t.NO_ERROR)
                 return false;
            if (uPeriodic == PARAM.periodic_t.present && vPeriodic == PARAM.periodic_t.absent)
                return true;
            if (uPeriodic == PARAM.periodic_t.absent && vPeriodic == PARAM.periodic_t.present)
                return true;
            return false;
}
        }

        /// <summary>
        /// Extends the hole test to planar faces and adds an optional axis check. A nonzero axis
        /// must be parallel to the direction that FaceGetAxisLocationAndRefDir reports for the
        /// face; a zero vector skips this check. Cylinder and cone faces then go through the same
        /// sense and periodicity test as the one-argument overload. Planar faces are judged by
        /// their loops and edges instead.
        /// </summary>
        public static bool isHoleFace(FACE_t face, VECTOR_t axis)
        {
            ERROR.code_t err = ERROR.code_t.NO_ERROR;
            LOGICAL_t bIsParallel = LOGICAL_t.@false;
            unsafe
            {
                CLASS_t type = FaceGetSurfType(face);
                
                if (type != CLASS_t.CYLINDER_SURF && type != CLASS_t.CONE_SURF && type != CLASS_t.PLANE_SURF)
                    return false;
                LOGICAL_t isZero = LOGICAL_t.@true;
                VECTOR.is_zero(axis, &isZero);
                if (isZero == LOGICAL_t.@false)
                {

                    double[] refDir = new double[3];
                    // Only refDir is used from this call; it receives the face's direction, which
                    // is then compared with the axis.
                    FaceGetAxisLocationAndRefDir((int)face, refDir, false, null,
                        false, null);
                    VECTOR_t refAxis = new VECTOR_t(refDir);
                    err = VECTOR.is_parallel(axis, refAxis, &bIsParallel);
                    if (err != ERROR.code_t.NO_ERROR || bIsParallel == LOGICAL_t.@false)
                    {
                        refDir = null;
                        return false;
                    }
                    refDir = null;
                }
                if (type == CLASS_t.PLANE_SURF)
                {
                    int n_loops = 0;
                    LOOP_t* loops = null;
                    err = FACE.ask_loops(face, &n_loops, &loops);
                    // A planar face with more than two loops cannot be a flat hole bottom or a
                    // single step ring, so it is rejected.
                    if (err != ERROR.code_t.NO_ERROR || n_loops > 2)
                    {
                        MEMORY.free(loops);
                        return false;
                    }
                    int n_edges = 0;
                    EDGE_t* edges=null;
                    switch (n_loops)
                    {
                        // Blind-hole bottom: the only loop must be outer and must consist of one
                        // edge that is a circle. For example, the flat floor of a drilled pocket
                        // has one outer loop with one circular edge.
                        case 1:
                            LOOP.type_t loopType;
                            err = LOOP.ask_type(loops[0], &loopType);
                            if (err != ERROR.code_t.NO_ERROR || loopType != LOOP.type_t.outer)
                            {
                                MEMORY.free(loops);
                                return false;
                            }
                            err = LOOP.ask_edges(loops[0], &n_edges, &edges);
                            if (err != ERROR.code_t.NO_ERROR || n_edges != 1)
                            {
                                // cannot get edges or attached to more than one edge therefore not a hole face
                                MEMORY.free(loops);
                                MEMORY.free(edges);
                                return false;
                            }
                            CLASS_t edgeType = EdgeGetCurveType(edges[0]);
                            if (edgeType != CLASS_t.CIRCLE_CURVE)
                            {
                                //edge attached to the face is not a circle 
                                MEMORY.free(loops);
                                MEMORY.free(edges);
                                return false;
                            }
                            break;
                        // Step ring, such as a counterbore shoulder: one inner and one outer loop,
                        // each consisting of one circular edge. For each edge, the face on the far
                        // side, found by GetNextFace, must itself pass this test with the same
                        // axis. That way both the wall above the step and the wall below it are
                        // confirmed as hole faces.
                        case 2:
                            LOOP.type_t loopType1;
                            err = LOOP.ask_type(loops[0], &loopType1);
                            LOOP.type_t loopType2;
                            err = LOOP.ask_type(loops[1], &loopType2);
                            bool found = false;
                            if ((loopType1 == LOOP.type_t.inner && loopType2 == LOOP.type_t.outer) || (loopType1 == LOOP.type_t.outer && loopType2 == LOOP.type_t.inner))
                                found = true;
                            if (!found)
                            {
                                MEMORY.free(loops);
                                return found;
                            }

                            for (int i = 0; i < 2; i++)
                            {
                                err = LOOP.ask_edges(loops[i], &n_edges, &edges);
                                if (err != ERROR.code_t.NO_ERROR || n_edges != 1)
                                {
                                    // cannot get edges or attached to more than one edge therefore not a hole face
                                    MEMORY.free(loops);
                                    MEMORY.free(edges);
                                    return false;
                                }
                                CLASS_t edgeType1 = EdgeGetCurveType(edges[0]);
                                FACE_t face1 = GetNextFace(face, edges[0]);
                                if (edgeType1 != CLASS_t.CIRCLE_CURVE || !isHoleFace(face1, axis))
                                {
                                    //edge attached to the face is not a circle 
                                    MEMORY.free(loops);
                                    MEMORY.free(edges);
                                    return false;
                                }
                            }
                            break;
                        // Also covers a planar face with no loops, which is rejected.
                        default:
                            return false;

                    }
                    // Reached only after the one-loop or two-loop planar checks pass, with the
                    // last edge array read still held in edges.
                    MEMORY.free(loops);
                    MEMORY.free(edges);
                    return true;
                }
                else
                {
                    // Cylinder or cone: the same concave-sense and single-periodic-direction test
                    // as the one-argument isHoleFace.
                    SURF_t surf;
                    LOGICAL_t bSense;
                    err = FACE.ask_oriented_surf(face, &surf, &bSense);
                    if (err != ERROR.code_t.NO_ERROR || bSense == LOGICAL_t.@true)
                        return false;
                    PARAM.periodic_t uPeriodic, vPeriodic;
                    err = FACE.is_periodic(face, &uPeriodic, &vPeriodic);
                    if (err != ERROR.code_t.NO_ERROR)
                        return false;
                    if (uPeriodic == PARAM.periodic_t.present && vPeriodic == PARAM.periodic_t.absent)
                        return true;
                    if (uPeriodic == PARAM.periodic_t.absent && vPeriodic == PARAM.periodic_t.present)
                        return true;
                    return false;
                }
            }
        }
        #endregion
    }
}
