/*
 * Drives Parasolid faceting and line rendering into OpenGL, samples bodies into point clouds, and
 * moves parts to and from transmit files. Face and edge rendering scale their chord and plane
 * tolerances from the bounding sphere radius and the displayQuality setting. When Parasolid
 * reports an error or throws, the tolerances are coarsened and the render is retried. Static state
 * is shared with the render path: m_pProgress, the Frustrum face counters, tess_type and the edge
 * highlight colour are set before a render call and reset afterward, so these methods should run
 * one at a time. Transform entities created for a render are deleted once it returns, and the file
 * methods choose text or binary transmit format from the file name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using PLMComponents.Parasolid.PK_;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.OpenGL;
using System.Web.UI;
using DRARINIX.LorlaLio;


namespace DRARINIX.Drivers
{
    /// <summary>
    /// This class provides utility operations by calling Parasolid APIs, include Parasolid/Open GL Rendering, topology and vertex tessellation,
    /// read, save parasolid file, and so on
    /// </summary>
    public static partial class PsUtility
    {  

        /// <summary>
        ///  return points based on body ID in Parasolid
        /// </summary>
        /// <param name="BodyId"> Body Tag </param>
        /// <param name="PointDataList">  return point data of the body</param>
        /// <returns>  </returns>
        public unsafe static ArrayList BodyGetCloudPoints(int BodyId, int NoParamInterval, ref ArrayList PointDataList)
        {
            
            // Samples a solid or sheet body into points appended to PointDataList: each vertex
            // position, NoParamInterval-1 interior points per edge, and an interior grid of
            // (NoParamInterval-1) by (NoParamInterval-1) candidates per face. The same list object
            // is returned. Any other body type, a non-positive or invalid tag, or a
            // NoParamInterval of zero or less leaves the list unchanged.
            BODY.type_t PSType = BODY.type_t.general;
            GetBodyType(new ENTITY_t(BodyId), ref PSType);

            ERROR.code_t PSStatus;

            if (BodyId > 0 && IsValidEnty(BodyId) && NoParamInterval > 0)
            {
                if (PSType == BODY.type_t.solid || PSType == BODY.type_t.sheet)
                {
                    //vertex points
                    PSStatus = 0;
                    int total_vertices = 0;
                    BODY_t body = (BODY_t)BodyId;
                    VERTEX_t* pVertices;

                    // ask_vertices hands back an array allocated by Parasolid. It is released with
                    // MEMORY.free inside the success branch, after the loop has read every entry.
                    PSStatus = BODY.ask_vertices(body, &total_vertices, &pVertices);
                    if (PSStatus == (ERROR.code_t)0)
                    {
                        for (int i = 0; i < total_vertices; i++)
                        {
                            double[] verpoint = new double[3];
                            verpoint = GetVertexPosition((int)pVertices[i]);
                            PointDataList.Add(verpoint);
                            verpoint = null;
                        }
                        MEMORY.free(pVertices);
                    }

                    //edges parameter lines
                    int total_edges = 0;
                    EDGE_t* pEdges;

                    PSStatus = BODY.ask_edges(body, &total_edges, &pEdges);
                    if (PSStatus == (ERROR.code_t)0)
                    {
                        for (int i = 0; i < total_edges; i++)
                        {
                            double[] interval = new double[2];

                            // An edge whose interval cannot be read contributes no points.
                            if (EdgeGetInterval((ENTITY_t)pEdges[i], ref interval))
                            {
                                // j runs from 1 to NoParamInterval-1, so the end parameters are
                                // never sampled. For an interval of [0, 2] and NoParamInterval 4,
                                // the step is 0.5 and points are taken at 0.5, 1.0 and 1.5.
                                double dTstepLength = (interval[1] - interval[0]) / NoParamInterval;
                                for (int j = 1; j < NoParamInterval; j++)
                                {
                                    double[] pointpos = new double[3];
                                    EdgeGetPointAtParam((ENTITY_t)pEdges[i], interval[0] + (dTstepLength * j), ref pointpos);
                                    PointDataList.Add(pointpos);
                                    pointpos = null;
                                }
                            }
                            interval = null;
                        }
                        MEMORY.free(pEdges);
                    }
                    //face surface
                    int total_faces = 0;
                    FACE_t* pFaces;

                    PSStatus = BODY.ask_faces(body, &total_faces, &pFaces);
                    if (PSStatus == (ERROR.code_t)0)
                    {
                        for (int i = 0; i < total_faces; i++)
                        {
                            UVBOX_t uvBox;

                            // The uv box bounds the face's parameter range. The step calculations
                            // read param[0] and param[2] as the u limits and param[1] and param[3]
                            // as the v limits.
                            PSStatus = FACE.find_uvbox(pFaces[i], &uvBox);

                            double dTstepU = (uvBox.param[2] - uvBox.param[0]) / (double)NoParamInterval;
                            double dTstepV = (uvBox.param[3] - uvBox.param[1]) / (double)NoParamInterval;

                            SURF_t surf;
                            PSStatus = FACE.ask_surf(pFaces[i], &surf);

                            if (PSStatus == (ERROR.code_t)0)
                            {
                                // Both loops skip index 0 and NoParamInterval, so only interior
                                // grid points are tested. With NoParamInterval 4 that is 3 by 3,
                                // or 9 candidates per face.
                                for (int m = 1; m < NoParamInterval; m++)
                                {
                                    double dU = uvBox.param[0] + dTstepU * m;

                                    for (int n = 1; n < NoParamInterval; n++)
                                    {
                                        double dV = uvBox.param[1] + dTstepV * n;

                                        UV_t testuv = new UV_t();
                                        testuv.param[0] = dU;
                                        testuv.param[1] = dV;

                                        TOPOL_t testTopol = new TOPOL_t();
                                        FACE.contains_vectors_o_t options = new FACE.contains_vectors_o_t(true);
                                        options.n_uvs = 1;
                                        options.uvs = &testuv;

                                        // The uv box is rectangular while the face may be trimmed,
                                        // so each uv pair is classified against the face before
                                        // the surface is evaluated there.
                                        PSStatus = FACE.contains_vectors(pFaces[i], &options, &testTopol);

                                        // A zero tag, or topology that is not a face, means the
                                        // sample does not lie in this face's interior, and the
                                        // point is dropped.
                                        if ((int)testTopol != 0 && IsFace((int)testTopol))
                                        {

                                            double[] facepoints = new double[3];
                                            VECTOR_t pos;
                                            // Derivative orders of zero in u and v return only the
                                            // surface position at testuv.
                                            PSStatus = SURF.eval(surf, testuv, 0, 0, LOGICAL_t.@false, &pos);
                                            facepoints[0] = pos.coord[0];
                                            facepoints[1] = pos.coord[1];
                                            facepoints[2] = pos.coord[2];
                                            PointDataList.Add(facepoints);
                                            facepoints = null;
                                        }

                                    }
                                }
                            }

                        }
                        MEMORY.free(pFaces);
                    }
                }
            }
            return PointDataList;
        }

        /// <summary>
        /// tessillate the body and return the point list
        /// </summary>
        /// <param name="Entities">An array of topology tags</param>
        /// <param name="PntDen"> An enum type holding the following values:
        /// ByChordHeight:       
        /// ByNormalTolerance: 
        /// ByCurveDeflection:
        /// ByLowDensity: 
        /// ByMediumDensity: 
        ///ByHighDensity:</param>
        /// <param name="PointList">  An arraylist that collects the point</param>
        /// <param name="IsNeedNormal"> true when need compute surface normal</param>
        /// <returns>An Arraylist holding the vertex data</returns>
        public static ArrayList GetTopologyTessiliatedPoint(int[] Entities, EnSuiteUIUtility.DRARINIXCloudPntDensity PntDen, ref ArrayList PointList, bool IsNeedNormal)
        {
            // Wraps each integer tag as a TOPOL_t, then hands the array, density and normal flag
            // to GetTopologyTessiliatedPoints and returns whatever list it produces.
            TOPOL_t[] body = new TOPOL_t[Entities.Length];
            for (int i = 0; i < Entities.Length; ++i)
            {
                body[i] = new TOPOL_t(Entities[i]);
            }
            return GetTopologyTessiliatedPoints(body, PntDen, ref PointList, IsNeedNormal);
        }

        /// <summary>
        ///  creates face display list by calling Parasolid's tessillation and OPEN GL rendering APIs
        /// </summary>
        /// <param name="Body">  A body</param>
        /// <param name="dSphereRadius"> Radisu of the including sphere</param>
        public unsafe static void CreateFaceDisplayList(int Body, double dSphereRadius, DRARINIX.LorlaLio.DRARINIXProgressDialog progress)
        {
            // The progress dialog and the Frustrum face counters are static. They are set here for
            // the duration of the render and cleared at the end, so the next caller starts from
            // zero with no dialog attached.
            m_pProgress = progress;
            Frustrum.total_faces = 0;
            Frustrum.current_face = 0;
            int facelistindex = 0;
            BODY.type_t psType = BODY.type_t.general;
            GetBodyType(new ENTITY_t(Body), ref psType);

            int total_faces;
            ERROR.code_t PSStatus;

            // Only solid, sheet and general bodies are faceted. For them, the face count is added
            // to the progress total, and the body tag itself becomes the single entry passed on.
            if (psType == BODY.type_t.solid || psType == BODY.type_t.sheet || psType == BODY.type_t.general)
            {
                PSStatus = BODY.ask_faces((BODY_t)Body, &total_faces, null);
                Frustrum.total_faces += total_faces;
                facelistindex = Body;
            }

            // Any other body type leaves facelistindex at 0, so the method drops the progress
            // reference and returns without rendering.
            if (facelistindex == 0)
            {
                m_pProgress = null;
                return;
            }
            if (m_pProgress != null)
                m_pProgress.CustomizeStatusMessage("Preparing for display", Frustrum.current_face, Frustrum.total_faces);

            ArrayList facelist = new ArrayList(1);
            facelist.Add(facelistindex);
            // bIsGeneralBody is passed as false, so the list overload will retry with coarser
            // tolerances if faceting fails.
            CreateFaceDisplayList(ref facelist, dSphereRadius, false);
            facelist.Clear();

            // Static progress state is reset here so it does not carry over to a later render that
            // has no dialog.
            m_pProgress = null;
            Frustrum.total_faces = 0;
            Frustrum.current_face = 0;
        }

        /// <summary>
        /// creates face display list by calling Parasolid's tessillation and OPEN GL rendering APIs
        /// </summary>
        /// <param name="FaceList">  A list of face selected</param>
        /// <param name="SphereRadius"> Radius of the including sphere</param>
        /// <param name="bIsGeneralBody"></param>
        public unsafe static void CreateFaceDisplayList(ref ArrayList FaceList, double SphereRadius, bool bIsGeneralBody)
        {

            // Facets the given faces or bodies through TOPOL.render_facet, with normals and
            // triangle strips of at most 500 facets each. Both tolerances are fractions of
            // SphereRadius picked by displayQuality; for quality 1 and a radius of 100,
            // curve_chord_tol is 0.1 and surface_plane_tol is 0.05. A quality other than 0, 1 or 2
            // keeps the tolerance values from the options constructor.
            TOPOL.render_facet_o_t options = new TOPOL.render_facet_o_t(true);

            options.go_option.go_normals = facet_go_normals_t.go_normals;
            options.control.is_surface_plane_tol = LOGICAL_t.@true;
            options.control.is_curve_chord_tol = LOGICAL_t.@true;
            options.go_option.go_strips = facet_go_strips_t.go_strips;
            options.go_option.go_max_facets_per_strip = 500;

            TOPOL_t[] faces = new TOPOL_t[FaceList.Count];

            if (bIsGeneralBody)
            {
                // For general bodies, facet matching is turned off, and the failure retry below is
                // not attempted.
                options.control.match = facet_match_t.facet_no_match;
            }

            for (int i = 0; i < FaceList.Count; ++i)
            {
                // Each FaceList entry must be a boxed int tag; the unboxing cast throws for any
                // other type.
                faces[i].Value = (int)FaceList[i];
            }

            if (EnSuiteUIUtility.LoadSettings.m_LoadSettings.displayQuality.quality == 0)
            {
                options.control.curve_chord_tol = 0.1 * SphereRadius;
                options.control.surface_plane_tol = 0.05 * SphereRadius;
            }
            else if (EnSuiteUIUtility.LoadSettings.m_LoadSettings.displayQuality.quality == 1)
            {
                options.control.curve_chord_tol = 0.001 * SphereRadius;
                options.control.surface_plane_tol = 0.0005 * SphereRadius;
            }
            else if (EnSuiteUIUtility.LoadSettings.m_LoadSettings.displayQuality.quality == 2)
            {
                options.control.curve_chord_tol = 0.00001 * SphereRadius;
                options.control.surface_plane_tol = 0.00005 * SphereRadius;
            }

            // No per-topology transforms are passed, and the view transform is null.
            ERROR.code_t pSStatus = TOPOL.render_facet(FaceList.Count, faces, (TRANSF_t[])null, (TRANSF_t)ENTITY_t.@null, &options);

            // Retry trace: after the first failure, the tolerances are multiplied by 10 and
            // rendering is retried. After a second failure they are multiplied by a further 100,
            // giving 1000 times the original. A third failure multiplies them by 1000 more and
            // exits without rendering again. So at most two retries follow the first attempt, and
            // the method returns nothing either way.
            if (pSStatus != (ERROR.code_t)0 && !bIsGeneralBody)
            {
                int iloop = 1;
                while (pSStatus != (ERROR.code_t)0)
                {
                    options.control.curve_chord_tol = options.control.curve_chord_tol * Math.Pow(10, iloop);
                    options.control.surface_plane_tol = options.control.surface_plane_tol * Math.Pow(10, iloop);
                    iloop++;

                    if (iloop > 3)   // extra condition added to avoid an infinite while loop
                    {
                        break;
                    }
                    pSStatus = TOPOL.render_facet(FaceList.Count, faces, (TRANSF_t[])null, (TRANSF_t)ENTITY_t.@null, &options);
                }
            }
        }

        /// <summary>
        ///  this method read the body list and verify the topology type, it reads only body, sheet, wire, facet body
        /// </summary>
        /// <param name="bodyTransfList"> A list of body tag</param>
        /// <param name="displaytype">  mode of display</param>
        /// <param name="dSphereRadius"> Radius of the including sphere</param>
        /// <returns> true if that is renderable</returns>
        public unsafe static bool CreateEdgeDisplayList(List<Pair> bodyTransfList, EnSuiteUIUtility.ShadeMode displaytype,
                                                                        double dSphereRadius, float[] edgecolor)
        {
            // Remove non-renderable body, and call tessellate for wire body
            for (int k = 0; k < bodyTransfList.Count; k++)
            {
                // Entries are visited in order. Wire bodies are tessellated here in wireframe mode
                // and then removed from the caller's list. Anything that is not a solid, sheet or
                // general body and not a face is also removed. Only solid, sheet and general
                // bodies and faces stay in the list for edge rendering.
                Pair bodyTransfPair = bodyTransfList[k];
                int bodyTag = (int)bodyTransfPair.First;
                BODY.type_t PSType = BODY.type_t.general;
                GetBodyType(new ENTITY_t(bodyTag), ref PSType);

                bool bIsRenderable = false;

                if (PSType == BODY.type_t.wire)
                {
                    if (displaytype == EnSuiteUIUtility.ShadeMode.wireframe)
                    {
                        TessellateWireBody(bodyTransfPair, dSphereRadius);
                    }

                    // bIsRenderable marks entries handled or excluded here; when it is true, the
                    // entry is removed below.
                    bIsRenderable = true;
                }
                else if ((PSType != BODY.type_t.solid) && (PSType != BODY.type_t.sheet)
                    && (PSType != BODY.type_t.general) && !IsFace(bodyTag))
                {
                    bIsRenderable = true;
                }


                if (bIsRenderable)
                {
                    // Decrementing k after RemoveAt makes the next iteration read the element that
                    // moved into slot k.
                    bodyTransfList.RemoveAt(k);
                    k--;
                }
            }

            // Returns false when nothing is left, for example when every entry was a wire body.
            // The caller's list is then empty as well.
            if (bodyTransfList.Count == 0)
            {
                return false;
            }
            // Render PS Edge
            TOPOL_t[] facelist = new TOPOL_t[bodyTransfList.Count];
            TRANSF_t[] transflist = new TRANSF_t[bodyTransfList.Count];
            for (int nbodyCount = 0; nbodyCount < bodyTransfList.Count; nbodyCount++)
            {
                int btransftag = 0;
                double[,] transfmatrix = null;
                // The pair's Second, when set, must be a double[4,4]. Otherwise an identity matrix
                // is built, so every entry still gets a transform tag.
                if (bodyTransfList[nbodyCount].Second != null)
                {
                    transfmatrix = (double[,])bodyTransfList[nbodyCount].Second;
                }
                if (transfmatrix == null)
                {
                    transfmatrix = new double[4, 4];
                    for (int x = 0; x < 4; x++)
                    {
                        for (int y = 0; y < 4; y++)
                        {
                            if (x == y)
                            {
                                transfmatrix[x, y] = 1.0d;
                            }
                        }
                    }
                }
                // If the transform tag cannot be created, both array slots for this entry keep
                // their default value.
                if (CreateTransformationTag(transfmatrix, ref btransftag))
                {
                    facelist[nbodyCount].Value = (int)bodyTransfList[nbodyCount].First;
                    transflist[nbodyCount].Value = btransftag;
                }
            }
            // Line options start from render_line_o_t(false) and include all boundary curves and
            // all edges. tess_type is 1 for plain edge rendering and is raised to 4 below for the
            // shaded-with-edges and Gouraud modes, which also request fancy silhouettes.
            TOPOL.render_line_o_t lineoptions = new TOPOL.render_line_o_t(false);
            lineoptions.bcurve = render_bcurve_t.bcurve_all;
            lineoptions.edge = render_edge_t.all_edges;
            Frustrum.tess_type = 1;
            // A non-positive radius or an unmatched quality leaves curve_chord_tol at its
            // constructor value. For quality 0 and a radius of 20, it becomes 2.0.
            if (dSphereRadius > 0.0)
            {
                switch (EnSuiteUIUtility.LoadSettings.m_LoadSettings.displayQuality.quality)
                {
                    case 0:
                        lineoptions.curve_chord_tol = 0.1 * dSphereRadius;
                        break;
                    case 1:
                        lineoptions.curve_chord_tol = 0.001 * dSphereRadius;
                        break;
                    case 2:
                        lineoptions.curve_chord_tol = 0.00001 * dSphereRadius;
                        break;
                    default:
                        break;

                }
            }
            switch (displaytype)
            {
                case EnSuiteUIUtility.ShadeMode.wireframeshadedWithEdges:
                case EnSuiteUIUtility.ShadeMode.FlatshadedWithEdges:
                case EnSuiteUIUtility.ShadeMode.Gouraudshaded:
                    lineoptions.silhouette = render_silhouette_t.silhouette_fancy;
                    Frustrum.tess_type = 4;
                    break;
            }
            TRANSF_t viewTransfTag = (TRANSF_t)ENTITY_t.@null;

            double[] viewingmatrix = new double[16];
            // The current OpenGL modelview matrix is read and turned into a Parasolid view
            // transform by FixUpMatrix, so this must run while the rendering GL context is
            // current.
            gl.GetDoublev(gl.MODELVIEW_MATRIX, viewingmatrix);
            FixUpMatrix(viewingmatrix, ref viewTransfTag);
            viewingmatrix = null;

            if (edgecolor != null)
            {
                // A highlight colour applies only to this call; it is cleared with null after
                // rendering.
                Frustrum.SetEdgeHighLightColor(edgecolor);
            }
            bool bStatus = RenderPSEdge(facelist, transflist, viewTransfTag, lineoptions);
            // Every transform tag created above is deleted after rendering, whether or not
            // rendering succeeded. tess_type is then returned to 0.
            for (int m = 0; m < transflist.GetLength(0); m++)
            {
                DeleteEntity((int)transflist[m]);
            }
            Frustrum.tess_type = 0;
            Frustrum.SetEdgeHighLightColor(null);
            return bStatus;
        }

        /// <summary>
        /// This method set tessellation option for render line
        /// </summary>
        /// <param name="dSphereRadius"></param>
        /// <returns></returns>
        static TOPOL.render_line_o_t SetPSEdgeTessellateOption(double dSphereRadius)
        {
            // Builds line options for edge-only rendering: marked edges are excluded, silhouettes
            // are off, and every visibility class is drawn. Chord tolerance follows displayQuality
            // as a fraction of dSphereRadius, and the chord angle is set from a fixed factor.
            double edgeTessellationFactor = 0.34906585;

            TOPOL.render_line_o_t options = new TOPOL.render_line_o_t(false);

            options.edge = render_edge_t.all_edges_exc_marked;
            options.bcurve = render_bcurve_t.bcurve_all;
            options.is_curve_chord_tol = LOGICAL_t.@true;
            switch (EnSuiteUIUtility.LoadSettings.m_LoadSettings.displayQuality.quality)
            {
                case 0:
                    options.curve_chord_tol = 0.1 * dSphereRadius;
                    break;
                case 1:
                    options.curve_chord_tol = 0.001 * dSphereRadius;
                    break;
                case 2:
                    options.curve_chord_tol = 0.00001 * dSphereRadius;
                    break;
                default:
                    break;
            }
            options.curve_chord_ang = edgeTessellationFactor;
            options.silhouette = render_silhouette_t.silhouette_none;
            options.visibility = render_vis_t.vis_all;

            return options;
        }

        /// <summary>
        /// This method renders edges for the visible faces
        /// </summary>
        /// <param name="topols"></param>
        /// <param name="topolTransfs"></param>
        /// <param name="viewTra"></param>
        /// <param name="m_LineOptions"></param>
        unsafe static bool RenderPSEdge(TOPOL_t[] topols, TRANSF_t[] topolTransfs, TRANSF_t viewTra,
                                        TOPOL.render_line_o_t m_LineOptions)
        {
            // Calls TOPOL.render_line, then retries in two ways. A non-zero status with an enabled
            // chord tolerance below 1e-7 retries once at exactly 1e-7. An exception instead tidies
            // the session and retries with the tolerance ten times coarser, then a hundred times
            // coarser. m_LineOptions is a struct copy, so these changes never reach the caller's
            // options.
            ERROR.code_t PSStatus = 0;

            try
            {
                PSStatus = TOPOL.render_line(topols.GetLength(0), topols, topolTransfs, viewTra, &m_LineOptions);
                if (PSStatus != (ERROR.code_t)0)
                {
                    // The 1e-7 floor applies only when the chord tolerance is enabled. A failure
                    // at a larger tolerance gets no status-based retry.
                    if (m_LineOptions.is_curve_chord_tol == LOGICAL_t.@true && m_LineOptions.curve_chord_tol < 0.0000001)
                    {
                        m_LineOptions.curve_chord_tol = 0.0000001;
                        PSStatus = TOPOL.render_line(topols.GetLength(0), topols, topolTransfs, viewTra, &m_LineOptions);
                    }
                }
            }
            catch
            {
                SESSION.tidy();
                m_LineOptions.curve_chord_tol = m_LineOptions.curve_chord_tol * 10.0;
                try
                {
                    PSStatus = TOPOL.render_line(topols.GetLength(0), topols, topolTransfs, viewTra, &m_LineOptions);
                }
                catch
                {
                    SESSION.tidy();
                    m_LineOptions.curve_chord_tol = m_LineOptions.curve_chord_tol * 10.0;
                    try
                    {
                        PSStatus = TOPOL.render_line(topols.GetLength(0), topols, topolTransfs, viewTra, &m_LineOptions);
                    }
                    catch
                    {
                        SESSION.tidy();
                        // After a third exception, gl.EndList is called only when tess_type is 4.
                        // tess_type is then reset to 0 and false is returned.
                        if (Frustrum.tess_type == 4)
                        {
                            gl.EndList();
                        }
                        Frustrum.tess_type = 0;
                        return false;
                    }
                }
            }

            // A status still non-zero after the retries returns false; otherwise the method
            // returns true.
            if (PSStatus != (ERROR.code_t)0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method calls the tessellation method for visible vertex
        /// </summary>
        /// <param name="OrginalBodyID"></param>
        /// <param name="PSVertexList"></param>
        public static void TessellateAllBodyVertices(int OrginalBodyID, ref List<int> PSVertexList)
        {
            // Reuses the caller's list after clearing it, or creates one when it is null. Either
            // way, it ends up holding only this body's distinct vertex tags.
            if (PSVertexList == null)
            {
                PSVertexList = new List<int>();
            }
            else
            {
                PSVertexList.Clear();
            }

            List<int> vertexlist = new List<int>();
            int verticecount = 0;
            BodyGetVertices(OrginalBodyID, ref verticecount, ref vertexlist);

            // Each vertex is drawn as one GL point inside its own PushName/PopName pair, with the
            // vertex tag as the name, so GL selection reports the tag of a picked vertex.
            // Positions are narrowed from double to float. The Contains check keeps PSVertexList
            // free of duplicates, but a repeated tag is still drawn each time it appears. The loop
            // relies on vertexlist holding at least verticecount entries.
            for (int i = 0; i < verticecount; i++)
            {
                EnSuiteUIUtility.UniqueIDGenerator.GetUniqueTag();
                if (!PSVertexList.Contains(vertexlist[i]))
                {
                    PSVertexList.Add(vertexlist[i]);
                }

                gl.PushName((uint)vertexlist[i]);                
                double[] verpoint = new double[3];
                verpoint = GetVertexPosition(vertexlist[i]);
                gl.Begin(gl.POINTS);
                gl.Vertex3f((float)verpoint[0], (float)verpoint[1], (float)verpoint[2]);
                gl.End();
                gl.PopName();
            }
            vertexlist.Clear();
            vertexlist = null;
        }

        /// <summary>
        /// This method calls the tessellation method for rendering edges for all visible faces
        /// </summary>
        /// <param name="OrginalBodyID"></param>
        /// <param name="SphereRadius"></param>
        public static void TessellateAllBodyEdges(int OrginalBodyID, double SphereRadius)
        {
            // Only solid, sheet and wire bodies are handled. Every edge is rendered in its own
            // render_line call, with no transforms and a null view transform, reusing one
            // one-element array and one option set. tess_type is 1 during the loop and reset to 0
            // afterward.
            BODY.type_t PSType = BODY.type_t.general;
            GetBodyType(new ENTITY_t(OrginalBodyID), ref PSType);
            
            if (PSType == BODY.type_t.solid ||
                PSType == BODY.type_t.sheet ||
                PSType == BODY.type_t.wire)
            {
                List<int> fulledge = new List<int>();
                GetEdgeList(OrginalBodyID, ref fulledge);
                if (fulledge != null)
                {
                    TOPOL_t[] topolarray = new TOPOL_t[1];
                    TOPOL.render_line_o_t RenderOptions = SetPSEdgeTessellateOption(SphereRadius);
                    Frustrum.tess_type = 1;
                    TRANSF_t nullTranf = (TRANSF_t)ENTITY_t.@null;
                    for (int i = 0; i < fulledge.Count; i++)
                    {
                        topolarray[0] = (TOPOL_t)fulledge[i];                      
                        RenderPSEdge(topolarray, null, nullTranf, RenderOptions);
                    }
                    Frustrum.tess_type = 0;
                }
                fulledge.Clear();
                fulledge = null;
            }
        }

        /// <summary>
        /// This method calls the tessellation method for rendering a wire body 
        /// </summary>
        /// <param name="bodyTransfPair"></param>
        /// <param name="dSphereRadius"></param>
        public static unsafe void TessellateWireBody(Pair bodyTransfPair, double dSphereRadius)
        {
            // Renders a wire body's edges, or a lone curve or edge tag, through render_line with
            // one transform shared by every entry. The pair's Second supplies the 4x4 matrix; when
            // it is null, the identity is used. The transform tag is deleted after rendering, and
            // tess_type is 1 only while the render runs.
            int wirebody = (int)bodyTransfPair.First;
            CLASS_t pclass;
            // The class is read because a bare curve or edge is not a body, so the body type alone
            // cannot identify it.
            ENTITY.ask_class(new ENTITY_t(wirebody), &pclass);
            BODY.type_t psType = BODY.type_t.general;
            GetBodyType(new ENTITY_t(wirebody), ref psType);

            // A bare curve or edge is also accepted, and is rendered as the only line entity.
            if (psType == BODY.type_t.wire || pclass == CLASS_t.CURVE || pclass == CLASS_t.EDGE)
            {

                List<int> fulledge = new List<int>();
                if (psType == BODY.type_t.wire)
                {
                    GetEdgeList(wirebody, ref fulledge);
                }
                else
                {
                    fulledge.Add(wirebody);
                }
                TOPOL_t[] topolarray = new TOPOL_t[fulledge.Count];
                TRANSF_t[] transfarray = new TRANSF_t[fulledge.Count];

                int transftag = 0;
                double[,] transfmatrix = null;
                if (bodyTransfPair.Second != null)
                {
                    transfmatrix = (double[,])bodyTransfPair.Second;
                }
                if (transfmatrix == null)
                {
                    transfmatrix = new double[4, 4];
                    for (int m = 0; m < 4; m++)
                    {
                        for (int n = 0; n < 4; n++)
                        {
                            if (m == n)
                            {
                                transfmatrix[m, n] = 1.0d;
                            }
                        }
                    }
                }
                // When the transform cannot be created, the arrays keep their default entries and
                // are still passed to RenderPSEdge.
                if (CreateTransformationTag(transfmatrix, ref transftag))
                {
                    for (int nwireBdBodyCount = 0; nwireBdBodyCount < fulledge.Count; nwireBdBodyCount++)
                    {
                        topolarray[nwireBdBodyCount].Value = fulledge[nwireBdBodyCount];
                        transfarray[nwireBdBodyCount].Value = transftag;
                    }
                }

                TOPOL.render_line_o_t RenderOptions = SetPSEdgeTessellateOption(dSphereRadius);
                Frustrum.tess_type = 1;
                TRANSF_t viewTransfTag = (TRANSF_t)ENTITY_t.@null;

                // The view transform comes from the current GL modelview matrix, as in
                // CreateEdgeDisplayList.
                double[] viewingmatrix = new double[16];
                gl.GetDoublev(gl.MODELVIEW_MATRIX, viewingmatrix);
                FixUpMatrix(viewingmatrix, ref viewTransfTag);

                RenderPSEdge(topolarray, transfarray, viewTransfTag, RenderOptions);
                DeleteEntity(transftag);
                Frustrum.tess_type = 0;
            }
        }

        /// <summary>
        /// This method calls the function to render a visible vertex
        /// </summary>
        /// <param name="entity"></param>
        public static unsafe void TessellateVertex(int entity)
        {
            // Draws one vertex as a single GL point in immediate mode, reading its position
            // through the vertex's point geometry and narrowing each coordinate to float.
            PLMComponents.Parasolid.PK_.Unsafe.POINT_t point;
            PLMComponents.Parasolid.PK_.Unsafe.VERTEX.ask_point(new VERTEX_t(entity), &point);
            PLMComponents.Parasolid.PK_.Unsafe.POINT_sf_t ps;
            PLMComponents.Parasolid.PK_.Unsafe.POINT.ask(point, &ps);
            gl.Begin(gl.POINTS);
            gl.Vertex3f((float)ps.position.coord[0], (float)ps.position.coord[1], (float)ps.position.coord[2]);
            gl.End();
            return;
        }

        /// <summary>
        /// Saves a part as a file of transmit file format
        /// </summary>
        /// <param name="versionType">Ext type of parasolid file</param>
        /// <param name="outputFileName">File name to save</param>
        public unsafe static void SaveAsPSTypeFile(string versionType, string outputFileName)
        {
            // Reads a transmit file and writes its parts back out under the same base name with a
            // new transmit version. The receive format is chosen by case-sensitive substrings
            // anywhere in the full path. The transmit format uses only the lower-cased text after
            // the last dot: x_b there gives binary, and anything else gives text.
            int dotIndex = outputFileName.LastIndexOf('.');
            string fileExt = outputFileName.Substring(dotIndex + 1);
            PART.receive_o_t options = new PART.receive_o_t(true);
            if (outputFileName.Contains("x_b") || outputFileName.Contains("xmt_bin"))
            {
                options.transmit_format = transmit_format_t.binary;
            }
            else if (outputFileName.Contains("x_t") || outputFileName.Contains("xmt_txt"))
            {
                options.transmit_format = transmit_format_t.text;
            }
            // If receiving fails, the method returns and nothing is written.
            int notioned = 0;
            PART_t* topolList;
            ERROR.code_t receiveStatus = PART.receive(outputFileName, &options, &notioned, &topolList);
            if (receiveStatus != ERROR.code_t.no_errors)
            {
                return;
            }
            PART.transmit_o_t tOptions = new PART.transmit_o_t(true);
            if (fileExt.ToLower().Contains("x_b"))
            {
                tOptions.transmit_format = transmit_format_t.binary;
            }
            else
            {
                tOptions.transmit_format = transmit_format_t.text;
            }

            // versionType is parsed as a number using the current culture, multiplied by ten and
            // rounded. A single decimal digit therefore becomes part of the integer version.
            tOptions.transmit_version = (int)Math.Round(Convert.ToDouble(versionType) * 10);
            // Everything from the last dot onward is removed, so transmit receives the name
            // without its extension.
            int substrIndex = outputFileName.LastIndexOf('.');
            outputFileName = outputFileName.Remove(substrIndex, outputFileName.Length - substrIndex);
            PART.transmit(notioned, topolList, outputFileName, &tOptions);
            // The part array returned by receive is freed after transmit.
            MEMORY.free(topolList);
        }

        /// <summary>
        /// This method save as Parasolid file based on selected index
        /// </summary>
        /// <param name="psids"></param>
        /// <param name="filename"></param>
        public unsafe static void SavePSFile(ArrayList psids, string filename)
        {
            // Writes the given part tags into one binary transmit file. Each psids entry must be a
            // boxed int. The list is copied to an array and pinned with fixed so transmit can read
            // it through a pointer.
            List<PART_t> psList = new List<PART_t>();
            for (int i = 0; i < psids.Count; i++)
            {
                psList.Add((PART_t)(int)psids[i]);
            }
            PART.transmit_o_t options = new PART.transmit_o_t(true);
            options.transmit_format = transmit_format_t.binary;
            // The name is passed through GetUTF8EncodedBytes and turned back into a string with
            // the sbyte pointer constructor before it is handed to transmit.
            sbyte* filenameb = EnSuiteUIUtility.GeneralUtility.GetUTF8EncodedBytes(filename);
            string _filename = new string(filenameb);
            fixed (PART_t* arrPtr = psList.ToArray())
            {
                PART.transmit(psids.Count, arrPtr, _filename, &options);
            }
        }

        /// <summary>
        /// This method read Parasolid file from disk and returns a sorted list
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public unsafe static SortedList ReadParasolidFile(string FileName)
        {
            // Returns null for a null or empty name. Otherwise it receives every part in the file
            // and stores each part tag in a SortedList keyed by the first integer of its __ESID
            // attribute, so the result is ordered by that index.
            if (FileName == null)
            {
                return null;
            }
                    
            if (FileName.Length == 0)
            {
                return null;
            }

            PART.receive_o_t pro = new PART.receive_o_t(true);
            int sPos = FileName.LastIndexOf('.');
            // ftype keeps the dot and the extension. Only the four listed spellings select text
            // format; every other extension selects binary.
            String ftype = FileName.Remove(0, sPos);

            if (ftype.Length != 0)
            {
                if (ftype.Equals(".x_t") || ftype.Equals(".xmt_txt") ||
                     ftype.Equals(".X_T") || ftype.Equals(".XMT_TXT"))
                {
                    pro.transmit_format = transmit_format_t.text;
                }
                else
                {
                    pro.transmit_format = transmit_format_t.binary;
                }
            }

            sbyte*  filenameb = EnSuiteUIUtility.GeneralUtility.GetUTF8EncodedBytes(FileName);
            string filename = new string(filenameb);
            int notioned = 0;
            PART_t* part_list;
            ERROR.code_t status = PART.receive(filename, &pro, &notioned, &part_list);
            // A failed receive shows a message box but does not return early; the code below still
            // runs.
            if (status != 0)
            {
                MessageBox.Show("Unable To Read Parasolid File");
            }

            //Now insert entities based on index saved

            SortedList allIndexList = new SortedList();
            int* indexvgalue;
            int attribcount = 0;
            int count = 0;
            ATTDEF_t attdef;
            // Parts with no attribute of this definition, or whose attribute holds no integers,
            // are skipped.
            ATTDEF.find("__ESID", &attdef);

            ATTRIB_t* attriblist;
            for (int i = 0; i < notioned; i++)
            {
                attribcount = 0;
                ENTITY.ask_attribs((ENTITY_t)part_list[i].Value, attdef, &attribcount, &attriblist);
                if (attribcount <= 0)
                {
                    continue;
                }
                count = 0;
                // Only the first matching attribute and its first integer value are read.
                ATTRIB.ask_ints(attriblist[0], 0, &count, &indexvgalue);
                if (count <= 0)
                {
                    continue;
                }
                // SortedList.Add throws ArgumentException if two parts carry the same index; the
                // part tag is stored as the value.
                allIndexList.Add(*indexvgalue, part_list[i].Value);
            }
            MEMORY.free(part_list);
            return allIndexList;
        }
    }
}
