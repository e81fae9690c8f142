/*
 * Recognises holes and reads face and edge geometry from the Parasolid kernel through the PK
 * unsafe bindings. Entities are passed in as int tags and cast to kernel types. GetHoleDetail
 * classifies a set of faces as one hole detail and reads diameter, depth and taper from its
 * component list. GetAdjacentHoleFaces uses GetNextFace to collect connected faces across shared
 * edges. The other helpers read fillet radii, normals, axes and perimeters. Arrays the kernel
 * allocates are released with MEMORY.free or the matching _r_f call.
 */
using System;
using System.Collections.Generic;
using PLMComponents.Parasolid.PK_.Unsafe;
using static PLMComponents.Parasolid.PK_.Unsafe.SESSION;
using static PLMComponents.Parasolid.PK_.Unsafe.FACE;
using static PLMComponents.Parasolid.PK_.Unsafe.EDGE;
using static PLMComponents.Parasolid.PK_.Unsafe.SURF;
using static PLMComponents.Parasolid.PK_.Unsafe.MEMORY;
using static PLMComponents.Parasolid.PK_.Unsafe.ENTITY;
using static PLMComponents.Parasolid.PK_.Unsafe.VECTOR;
using static PLMComponents.Parasolid.PK_.Unsafe.CIRCLE;
using System.Drawing.Imaging;






namespace DRARINIX.Drivers
{
    public static partial class PsUtility
    {
        /// <summary>
        /// Compared against the classified detail type cast to int; only a result equal to this
        /// value is read as a hole.
        /// </summary>
        private const int HoleDetailType = 22691;

        /// <summary>
        /// Writes the hole's diameter and depth, both scaled by ConvFactor, and for cone cases its
        /// taper angle in degrees. It returns true whenever classification succeeds with the
        /// expected detail type, even if the configuration matches no case; the ref outputs then
        /// keep their incoming values. It returns false on a kernel error, on another detail type,
        /// in a rejected closed-end case, or on any exception.
        /// </summary>
        public static unsafe bool GetHoleDetail(List<int> faceSets, double ConvFactor,
            ref double dia, ref double depth, ref double taper_angle)
        {
            try
            {
                // Starts as null, so adding the first component name gives just that name. With no
                // components it stays null and falls to the default case.
                string sConfig = null;

                ERROR.code_t error_code = new ERROR.code_t();
                FACE.array_t[] face_sets = new FACE.array_t[1];

                unsafe
                {
                    // stackalloc memory lives until the method returns, so the pointer stored in
                    // face_sets stays valid through classify_details below. There is one entry per
                    // input tag.
                    FACE_t* faces = stackalloc FACE_t[faceSets.Count];
                    for (int i = 0; i < faceSets.Count; i++)
                        faces[i] = (FACE_t)faceSets[i];


                    face_sets[0].array = faces;
                    face_sets[0].length = faceSets.Count;
                }



                // Only the hole detail type is requested, and only detail_defs[0] of the result is
                // read.
                detail_t[] detail_typess = new detail_t[1];
                detail_typess[0] = detail_t.hole_c;


                FACE.classify_details_o_t details_options = new FACE.classify_details_o_t(true);
                FACE.classify_details_r_t details_result = new FACE.classify_details_r_t();

                // One face set is passed. The result holds kernel memory that classify_details_r_f
                // releases in the branches below.
                error_code = FACE.classify_details(1, face_sets, detail_typess, &details_options, &details_result);



                if (error_code == ERROR.code_t.no_errors && (int)details_result.detail_defs[0].detail_type == HoleDetailType)
                {
                    // Joins the component enum names, separated by commas, into a key for the
                    // switch. For example, components open_end_c, cyl_c and open_end_c give
                    // "open_end_c, cyl_c, open_end_c". The separator is skipped after the last
                    // component.
                    int n_components = details_result.detail_defs[0].detail.hole->n_components;

                    for (int i = 0; i < n_components; i++)
                    {
                        sConfig += details_result.detail_defs[0].detail.hole->components[i].hole_comp;
                        if (i != n_components - 1)
                            sConfig += ", ";
                    }

                    // Filled only by the cone cases through GetMinMaxRadiusofCone. n_faces and
                    // faces_ten receive the kernel array from SURF.ask_faces, which is freed right
                    // after use.
                    double radius_min, radius_max;
                    radius_min = radius_max = 0.0;
                    int n_faces = 0;
                    FACE_t* faces_ten = null;


                    switch (sConfig)
                    {
                        // Component 1 is the cylinder, and its data is doubled as a radius. For
                        // example, data 5 with ConvFactor 25.4 gives dia 254. Depth is
                        // total_depth, and Math.Abs keeps it non-negative whatever sign the kernel
                        // returns.
                        case "open_end_c, cyl_c, open_end_c": 
                        case "open_end_c, cyl_c, closed_end_c":
                            dia = details_result.detail_defs[0].detail.hole->components[1].data * 2 * ConvFactor;
                            depth = details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            break;

                        // The diameter is twice the radius_min that GetMinMaxRadiusofCone reports.
                        // Only the first face that ask_faces returns for the surface of cone
                        // component 1 is passed to it. The cone's data is read as radians and
                        // converted to degrees; for example, π/36 gives 5.
                        case "open_end_c, cone_in_c, closed_end_c":
                        case "open_end_c, cone_in_c, open_end_c":
                        case "open_end_c, cone_out_c, open_end_c":
                            error_code = SURF.ask_faces((SURF_t)details_result.detail_defs[0].detail.hole->components[1].entity,
                                        &n_faces, &faces_ten);
                            GetMinMaxRadiusofCone(*faces_ten, ref radius_min, ref radius_max);
                            MEMORY.free(faces_ten);
                            dia = radius_min * 2 * ConvFactor;
                            depth = details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            taper_angle = details_result.detail_defs[0].detail.hole->components[1].data * 180 / Math.PI;
                            break;
                        // Two cylinders joined by a zero_depth_in_c step: the diameter comes from
                        // component 3, the second cylinder.
                        case "open_end_c, cyl_c, zero_depth_in_c, cyl_c, open_end_c":
                        case "open_end_c, cyl_c, zero_depth_in_c, cyl_c, closed_end_c":
                            dia = details_result.detail_defs[0].detail.hole->components[3].data * 2 * ConvFactor;
                            depth =
                                details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            break;
                        // With a zero_depth_out_c step the diameter comes from component 1, the
                        // first cylinder.
                        case "open_end_c, cyl_c, zero_depth_out_c, cyl_c, open_end_c":
                            dia = details_result.detail_defs[0].detail.hole->components[1].data * 2 * ConvFactor;
                            depth =
                                details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            break;
                        // Cone then cylinder: component 2, the cylinder, gives the diameter.
                        case "open_end_c, cone_in_c, cyl_c, open_end_c":
                        case "open_end_c, cone_in_c, cyl_c, closed_end_c":
                            dia = details_result.detail_defs[0].detail.hole->components[2].data * 2 * ConvFactor;
                            depth =
                                details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            break;
                        // Cylinder then outward cone: the diameter comes from the cylinder at
                        // component 1.
                        case "open_end_c, cyl_c, cone_out_c, open_end_c":
                            dia = details_result.detail_defs[0].detail.hole->components[1].data * 2 * ConvFactor;
                            depth =
                                details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            break;
                        // Inward cone between two cylinders: the diameter comes from component 3,
                        // the cylinder after the cone.
                        case "open_end_c, cyl_c, cone_in_c, cyl_c, open_end_c":
                        case "open_end_c, cyl_c, cone_in_c, cyl_c, closed_end_c":
                            dia = details_result.detail_defs[0].detail.hole->components[3].data * 2 * ConvFactor;
                            depth =
                                details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            break;
                        // Outward cone between two cylinders: the diameter comes from component 1,
                        // the first cylinder.
                        case "open_end_c, cyl_c, cone_out_c, cyl_c, open_end_c":
                            dia = details_result.detail_defs[0].detail.hole->components[1].data * 2 * ConvFactor;
                            depth =
                                details_result.detail_defs[0].detail.hole->total_depth * ConvFactor;
                            depth = Math.Abs(depth);
                            break;
                        // Accepted only when the last component carries no entity (ENTITY_t null);
                        // otherwise the method returns false at once. Depth here is component 1's
                        // own depth rather than total_depth.
                        case "open_end_c, cyl_c, cone_in_c, closed_end_c":
                            if ((int)details_result.detail_defs[0].detail.hole->components[n_components - 1].entity == (int)ENTITY_t.@null)
                            {
                                dia = details_result.detail_defs[0].detail.hole->components[1].data * 2 * ConvFactor;
                                depth = details_result.detail_defs[0].detail.hole->components[1].depth * ConvFactor;
                                depth = Math.Abs(depth);
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        // Same null-entity check. Diameter and taper are read from cone component
                        // 1 as in the tapered cases above, with depth from that component's own
                        // depth.
                        case "open_end_c, cone_in_c, cone_in_c, closed_end_c":
                            if ((int)details_result.detail_defs[0].detail.hole->components[n_components - 1].entity == (int)ENTITY_t.@null)
                            {
                                error_code = SURF.ask_faces((SURF_t)details_result.detail_defs[0].detail.hole->components[1].entity, &n_faces, &faces_ten);
                                GetMinMaxRadiusofCone(*faces_ten, ref radius_min, ref radius_max);
                                MEMORY.free(faces_ten);
                                dia = radius_min * 2 * ConvFactor;
                                depth =
                                    details_result.detail_defs[0].detail.hole->components[1].depth * ConvFactor;
                                depth = Math.Abs(depth);
                                taper_angle =
                                    details_result.detail_defs[0].detail.hole->components[1].data * 180 / Math.PI;
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        // Diameter and depth both come from component 3, the cylinder after the
                        // step.
                        case "open_end_c, cyl_c, zero_depth_in_c, cyl_c, cone_in_c, closed_end_c":
                            if ((int)details_result.detail_defs[0].detail.hole->components[n_components - 1].entity == (int)ENTITY_t.@null)
                            {
                                dia = details_result.detail_defs[0].detail.hole->components[3].data * 2 * ConvFactor;
                                depth = details_result.detail_defs[0].detail.hole->components[3].depth * ConvFactor;
                                depth = Math.Abs(depth);
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        // Diameter and depth both come from component 2, the cylinder between the
                        // two cones.
                        case "open_end_c, cone_in_c, cyl_c, cone_in_c, closed_end_c":
                            if ((int)details_result.detail_defs[0].detail.hole->components[n_components - 1].entity == (int)ENTITY_t.@null)
                            {
                                dia = details_result.detail_defs[0].detail.hole->components[2].data * 2 * ConvFactor;
                                depth = details_result.detail_defs[0].detail.hole->components[2].depth * ConvFactor;
                                depth = Math.Abs(depth);
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        // Diameter and depth both come from component 3, the cylinder after the
                        // first cone.
                        case "open_end_c, cyl_c, cone_in_c, cyl_c, cone_in_c, closed_end_c":
                            if ((int)details_result.detail_defs[0].detail.hole->components[n_components - 1].entity == (int)ENTITY_t.@null)
                            {
                                dia = details_result.detail_defs[0].detail.hole->components[3].data * 2 * ConvFactor;
                                depth = details_result.detail_defs[0].detail.hole->components[3].depth * ConvFactor;
                                depth = Math.Abs(depth);
                            }
                            else
                            {
                                return false;
                            }
                            break;
                        // Any other configuration leaves dia, depth and taper_angle as passed in,
                        // yet the method still returns true below.
                        default:
                            break;
                    }

                    // Releases the kernel memory held by the classification result before
                    // reporting success.
                    FACE.classify_details_r_f(&details_result);
                    detail_typess = null;
                    return true;
                }
                else
                {
                    // The result is also released when classification fails or yields another
                    // detail type.
                    FACE.classify_details_r_f(&details_result);
                    detail_typess = null;
                    return false;
                }


            }
            catch { return false; }
        }

        /// <summary>
        /// Returns the face on the other side of the edge from face. It returns tag 0 when the
        /// query fails or the edge does not bound exactly two faces. If face is first in the pair,
        /// the second is returned; otherwise the first is returned, even when face is not on the
        /// edge at all.
        /// </summary>
        public static unsafe FACE_t GetNextFace(FACE_t face, EDGE_t edge)
        {
            ERROR.code_t error_code = new ERROR.code_t();
            int n_faces = 0;
            FACE_t* faces = null;
            FACE_t nextFace = (FACE_t)0;

            // retrieve next face
            error_code = EDGE.ask_faces(edge, &n_faces, &faces);
            if (error_code != ERROR.code_t.no_errors || n_faces != 2)
                return (FACE_t)0;

            // Tags are compared as ints.
            if ((int)*faces == (int)face)
                nextFace = *(faces + 1);
            else
                nextFace = *faces;

            // The face array is owned by the kernel and is released after the chosen tag has been
            // copied out.
            MEMORY.free(faces);
            return nextFace;
        }

        /// <summary>
        /// Depth-first walk over faces joined by edges. For each edge it finds the neighbour with
        /// GetNextFace. Each neighbour that isHoleFace accepts for axis and that is not yet in
        /// HoleFaces is added and walked from in turn. The Contains check is what stops the walk
        /// from cycling around rings of faces. The start face is not added here; it joins only if
        /// reached back through a neighbour and accepted.
        /// </summary>
        public static unsafe void GetAdjacentHoleFaces(FACE_t face, VECTOR_t axis, ref List<int> HoleFaces)
        {
            ERROR.code_t error_code = new ERROR.code_t();
            int n_edges = 0;
            EDGE_t* edgesa = null;

            // retrieve the face edges
            error_code = FACE.ask_edges(face, &n_edges, &edgesa);
            // A failed query or a face with no edges leaves HoleFaces unchanged.
            if (error_code != ERROR.code_t.no_errors || n_edges == 0)
                return;

            for (int i = 0; i < n_edges; i++)
            {
                FACE_t nextFace = GetNextFace(face, edgesa[i]);

                if (isHoleFace(nextFace, axis) &&
                      !HoleFaces.Contains((int)nextFace))
                {
                    // Added before recursing, so deeper calls already see it and do not walk back
                    // into it across the shared edge.
                    HoleFaces.Add((int)nextFace);
                    GetAdjacentHoleFaces(nextFace, axis, ref HoleFaces);
                }
            }
            // Freed only after every edge of this face, and the walks started from them, are done.
            MEMORY.free(edgesa);
        }

        /// <summary>
        /// Returns the fillte radius of a given fillet face
        /// </summary>
        /// <param name="Faceid"></param>
        /// <returns></returns>
        public static unsafe double FilletFaceGetRadius(int Faceid)
        {
            try
            {
                // Non-faces, and faces that isFilletFace rejects, return 0 without calling
                // identify_blends.
                if (!IsFace(Faceid))
                    return 0;

                if (!isFilletFace(Faceid))
                    return 0;

                ERROR.code_t error_code = new ERROR.code_t();
                int n_faces = 1;
                FACE_t[] face_list = new FACE_t[1] { (FACE_t)Faceid };
                double fillet_radius = 0.0;

                // want_radii makes identify_blends fill blend_radii. The first radius is read only
                // when exactly one blend face set is found, so zero or several sets give 0.
                FACE.identify_blends_o_t options = new FACE.identify_blends_o_t(true);
                options.want_radii = LOGICAL_t.@true;
                FACE.identify_blends_r_t results;

                //Identify the Fillet Radii using Parasolid Identify Blends API.
                error_code = FACE.identify_blends(n_faces, face_list, blend_identify_t.fillet_c, &options, &results);

                if (error_code == ERROR.code_t.no_errors && results.n_blend_facesets == 1)
                {
                    fillet_radius = *results.blend_radii;
                }
                // The result is released whether or not the call succeeded.
                FACE.identify_blends_r_f(&results);
                return fillet_radius;
            }
            catch
            {
                // Any exception runs tidy and reports a radius of 0.
                tidy();
                return 0;
            }
        }
        /// <summary>
        /// Gets face normal from parasolid kernel
        /// </summary>
        /// <param name="l_pFaceID"></param>
        /// <param name="l_SelPoint"></param>
        /// <param name="l_dFace_normal"></param>
        /// <returns></returns>
        public static unsafe bool FaceGetNormalAt(int l_pFaceID, double[] l_SelPoint, double[] l_dFace_normal)
        {
            // Maps the picked point to uv parameters on the face's surface and evaluates the
            // surface normal there. The normal is normalised and reversed when the face runs
            // opposite its surface. Both arrays need at least three entries. A non-face, a failed
            // projection or evaluation, or an exception gives false.
            try
            {
                if (!IsFace(l_pFaceID))
                    return false;

                ERROR.code_t error_code = new ERROR.code_t();

                VECTOR_t l_vPoint = new VECTOR_t();
                l_vPoint.coord[0] = l_SelPoint[0];
                l_vPoint.coord[1] = l_SelPoint[1];
                l_vPoint.coord[2] = l_SelPoint[2];

                SURF_t l_pSurface;
                LOGICAL_t l_iSense;
                // l_iSense is false when the face's normal points opposite to the surface's own
                // normal; it decides the flip below.
                error_code = FACE.ask_oriented_surf((FACE_t)l_pFaceID, &l_pSurface,
                        &l_iSense);

                UV_t l_vUVParameter;
                error_code = SURF.parameterise_vector(l_pSurface, l_vPoint, &l_vUVParameter);
                if (error_code != ERROR.code_t.no_errors)
                    return false;

                VECTOR_t l_position, l_normal;
                // The two zeros ask for no u or v derivatives, so only the position and normal are
                // produced.
                error_code = SURF.eval_with_normal(l_pSurface, l_vUVParameter, 0, 0, LOGICAL_t.@false,
                        &l_position, &l_normal);
                if (error_code != ERROR.code_t.no_errors)
                    return false;

                VECTOR1_t l_derivative;
                // Gives unit length; for example, (0,0,2) becomes (0,0,1), and a reversed face
                // then gets (0,0,-1).
                error_code = VECTOR.normalise(l_normal, &l_derivative);

                if (!(bool)l_iSense)
                {
                    l_derivative.coord[0] *= (-1);
                    l_derivative.coord[1] *= (-1);
                    l_derivative.coord[2] *= (-1);
                }
                for (int i = 0; i < 3; i++)
                    l_dFace_normal[i] = l_derivative.coord[i];
                return true;
            }
            catch { tidy(); return false; }
        }

        /// <summary>
        /// Gets face normal from parasolid kernel irrespective of location
        /// </summary>
        /// <param name="FaceID"></param>
        /// <param name="Face_normal"></param>
        /// <returns></returns>
        public static unsafe bool FaceGetNormal(int FaceID, double[] Face_normal)
        {
            // Same normal computation as FaceGetNormalAt, but taken at the centre of the face's uv
            // box instead of at a picked point. Face_normal needs at least three entries.
            try
            {
                if (!IsFace(FaceID))
                    return false;

                ERROR.code_t error_code = new ERROR.code_t();
                SURF_t surface = new SURF_t();


                UVBOX_t uvbox;
                // param holds u low, v low, u high, v high, in the order the midpoint below reads
                // them.
                error_code = FACE.find_uvbox((FACE_t)FaceID, &uvbox);


                // Overwritten by ask_oriented_surf; the flip below depends on the value it
                // returns.
                LOGICAL_t sense = LOGICAL_t.@true;
                error_code = FACE.ask_oriented_surf((FACE_t)FaceID, &surface, &sense);


                UV_t loc2 = new UV_t();


                // For example, a uv box of (0,0,10,4) gives (5,2). The normal is evaluated on the
                // underlying surface, so for a face such as a ring this point can lie outside the
                // face boundary.
                loc2.param[0] = uvbox.param[0] +
                        (uvbox.param[2] - uvbox.param[0]) / 2;
                loc2.param[1] = uvbox.param[1] +
                        (uvbox.param[3] - uvbox.param[1]) / 2;


                VECTOR_t position, normal;
                error_code = SURF.eval_with_normal(surface, loc2, 0, 0,
                       LOGICAL_t.@false, &position, &normal);
                if (error_code != ERROR.code_t.no_errors)
                    return false;

                VECTOR1_t derivative;
                error_code = VECTOR.normalise(normal, &derivative);
                // Reversed for faces whose sense runs opposite their surface, as in
                // FaceGetNormalAt.
                if (!(bool)sense)
                {
                    derivative.coord[0] *= (-1);
                    derivative.coord[1] *= (-1);
                    derivative.coord[2] *= (-1);
                }
                for (int i = 0; i < 3; i++)
                    Face_normal[i] = derivative.coord[i];
                return true;
            }
            catch { tidy(); return false; }
        }


        /// <summary>
        /// True only for plane, cylinder, torus and cone surface classes; every other class,
        /// spheres included, gives false.
        /// </summary>
        public static bool IsFaceSupportedForDirection(int FaceId)
        {
            CLASS_t FaceType = FaceGetSurfType((FACE_t)FaceId);
            if (FaceType == CLASS_t.plane ||
                FaceType == CLASS_t.cyl ||
                FaceType == CLASS_t.torus ||
                FaceType == CLASS_t.cone)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only when the edge's curve class is one of the four listed here; every other class
        /// gives false.
        /// </summary>
        public static bool IsEdgeSupportedForDirection(int EdgeId)
        {
            CLASS_t EdgeType = EdgeGetCurveType((EDGE_t)EdgeId);
            if (EdgeType == CLASS_t.line ||
                EdgeType == CLASS_t.circle ||
                EdgeType == CLASS_t.ellipse ||
                EdgeType == CLASS_t.cone)
                return true;
            else
                return false;

        }

        /// <summary>
        /// CurveEntity is cast to EDGE_t, so it must be an edge tag, and the axis is read from that
        /// edge's curve. For lines, circles and ellipses it copies the basis_set axis into Axis,
        /// which needs three entries. Any other curve class leaves Axis holding whatever it held
        /// before.
        /// </summary>
        public static unsafe void CurveGetAxis(int CurveEntity, double[] Axis)
        {
            CURVE_t pCurve_t = EdgeGetCurve((EDGE_t)CurveEntity);
            CLASS_t curvetype;
            // The class decides which standard form the curve is read as.
            ENTITY.ask_class((ENTITY_t)pCurve_t, &curvetype);
            switch (curvetype)
            {
                case CLASS_t.line:
                    {
                        LINE_sf_t line_t;
                        LINE.ask((LINE_t)pCurve_t, &line_t);
                        for (int i = 0; i < 3; i++)
                            Axis[i] = line_t.basis_set.axis.coord[i];
                        break;
                    }
                case CLASS_t.circle:
                    {
                        CIRCLE_sf_t circle_t;
                        CIRCLE.ask((CIRCLE_t)pCurve_t, &circle_t);
                        for (int i = 0; i < 3; i++)
                            Axis[i] = circle_t.basis_set.axis.coord[i];
                        break;
                    }
                case CLASS_t.ellipse:
                    {
                        ELLIPSE_sf_t ellipse_t;
                        ELLIPSE.ask((ELLIPSE_t)pCurve_t, &ellipse_t);
                        for (int i = 0; i < 3; i++)
                            Axis[i] = ellipse_t.basis_set.axis.coord[i];
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Evaluates mass properties of the single face and takes the first value of the last
        /// output array as the perimeter. A kernel error sets perimeter to 0.
        /// </summary>
        public static unsafe void GetFacePerimeter(FACE_t face, ref double perimeter)
        {
            ERROR.code_t error_code = new ERROR.code_t();
            TOPOL.eval_mass_props_o_t mass_props_options_t = new TOPOL.eval_mass_props_o_t(true);
            double[] amount = new double[1];
            double[] accuracy = new double[1];
            double[] cog = new double[3];
            double[] eigen_tensor = new double[9];
            double[] lengths = new double[1];
            // The face tag is reused as a topology tag through its Value.
            TOPOL_t[] pTopology_t = new TOPOL_t[1] { (TOPOL_t)face.Value };

            error_code = TOPOL.eval_mass_props(1, pTopology_t, 0,
                                                    &mass_props_options_t, amount, accuracy,
                                                    cog, eigen_tensor, lengths);
            if (error_code != ERROR.code_t.no_errors)
            {
                perimeter = 0;
                return;
            }

            perimeter = lengths[0];
        }


        /// <summary>
        /// Reads the basis set of the face's surface for cylinders, cones, planes, tori and
        /// spheres. Axis is always written; Location and RefDir only when their flags are set, so
        /// those arrays may be null when the flag is false. Any other surface class leaves all
        /// three arrays untouched.
        /// </summary>
        public static unsafe void FaceGetAxisLocationAndRefDir(int face, double[] Axis,
                    bool bNeedLocation, double[] Location, bool needRefDir, double[] RefDir)
        {
            SURF_t pSurface_t;
            // Uses ask_surf rather than ask_oriented_surf, so the axis follows the surface and is
            // not flipped for a reversed face.
            FACE.ask_surf((FACE_t)face, &pSurface_t);

            // The class decides which surface struct the tag is cast to and read as in each case.
            CLASS_t FaceType = FaceGetSurfType((FACE_t)face);
            switch (FaceType)
            {
                case CLASS_t.cyl:
                    CYL_sf_t cyl_t;
                    CYL.ask((CYL_t)pSurface_t, &cyl_t);
                    for (int i = 0; i < 3; i++)
                        Axis[i] = cyl_t.basis_set.axis.coord[i];

                    if (bNeedLocation)
                        for (int j = 0; j < 3; j++)
                            Location[j] = cyl_t.basis_set.location.coord[j];
                    if (needRefDir)
                        for (int k = 0; k < 3; k++)
                            RefDir[k] = cyl_t.basis_set.ref_direction.coord[k];

                    return;
                case CLASS_t.cone:
                    {
                        CONE_sf_t cone_t;
                        CONE.ask((CONE_t)pSurface_t, &cone_t);
                        for (int i = 0; i < 3; i++)
                            Axis[i] = cone_t.basis_set.axis.coord[i];

                        if (bNeedLocation)
                            for (int j = 0; j < 3; j++)
                                Location[j] = cone_t.basis_set.location.coord[j];
                        if (needRefDir)
                            for (int k = 0; k < 3; k++)
                                RefDir[k] = cone_t.basis_set.ref_direction.coord[k];

                        return;
                    }
                case CLASS_t.plane:
                    {
                        PLANE_sf_t plane_t;
                        PLANE.ask((PLANE_t)pSurface_t, &plane_t);
                        for (int i = 0; i < 3; i++)
                            Axis[i] = plane_t.basis_set.axis.coord[i];

                        if (bNeedLocation)
                            for (int j = 0; j < 3; j++)
                                Location[j] = plane_t.basis_set.location.coord[j];
                        if (needRefDir)
                            for (int k = 0; k < 3; k++)
                                RefDir[k] = plane_t.basis_set.ref_direction.coord[k];

                        return;
                    }
                case CLASS_t.torus:
                    {
                        TORUS_sf_t torus_t;
                        TORUS.ask((TORUS_t)pSurface_t, &torus_t);
                        for (int i = 0; i < 3; i++)
                            Axis[i] = torus_t.basis_set.axis.coord[i];

                        if (bNeedLocation)
                            for (int j = 0; j < 3; j++)
                                Location[j] = torus_t.basis_set.location.coord[j];
                        if (needRefDir)
                            for (int k = 0; k < 3; k++)
                                RefDir[k] = torus_t.basis_set.ref_direction.coord[k];

                        return;
                    }
                case CLASS_t.sphere:
                    {
                        SPHERE_sf_t sphere_t;
                        SPHERE.ask((SPHERE_t)pSurface_t, &sphere_t);
                        for (int i = 0; i < 3; i++)
                            Axis[i] = sphere_t.basis_set.axis.coord[i];

                        if (bNeedLocation)
                            for (int j = 0; j < 3; j++)
                                Location[j] = sphere_t.basis_set.location.coord[j];
                        if (needRefDir)
                            for (int k = 0; k < 3; k++)
                                RefDir[k] = sphere_t.basis_set.ref_direction.coord[k];

                        return;
                    }
                // Unlisted surface classes return with no output written.
                default:
                    {
                        break;
                    }
            }
        }
    }
}
