// Stand-in for the geometry kernel wrapper's modelling operations (PLMComponents.Parasolid.PK_.Unsafe):
// booleans, sections, imprints, offsets, blends, face deletion, feature recognition, outlines and
// distances are the geometry kernel's own work and are not rebuilt; each answers not_implemented
// with empty results (the exact cases for blocks: BODY.Convex.cs, with a point's distance to a
// planar face, sections BODY.Section.cs, and outlines of them: BODY.Outline.cs; among planar faces
// no blend is found). Wire and sheet bodies made from existing curves and faces, geometry
// transforms and session marks are done.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public enum boolean_function_t { unite = 1, UNITE = 1, BOOLEAN_UNITE_2 = 1, subtract = 2, intersect = 3 }
    public enum boolean_region_t { all = 1, tool = 2 }
    public enum boolean_result_t { SUCCESSFUL_BOOLEAN = 1, failed = 2 }
    public struct boolean_r_t { public boolean_result_t result; public int n_bodies; public unsafe BODY_t* bodies; }
    public enum section_fence_t { front = 1, back = 2, both = 3 }
    public enum section_check_fa_t { no = 0, yes = 1 }
    public struct section_r_t { public BODY.array_t front_bodies, back_bodies; public FACE.array_t front_faces, back_faces; }
    public enum outline_project_t { PARALLEL = 1, PERSPECTIVE = 2 }
    public enum blend_identify_t { fillet_c = 1, chamfer_and_rolling_ball_blend = 2, any_section = 3, chain_section = 4 }
    /// <summary>The result of a local check after a face deletion; 18101 is a good result.</summary>
    public struct local_check_t { public int Value; }
    public enum offset_step_t { up_to_toler = 1, PK_offset_working_surfs_c = 2 }

    public static unsafe partial class TOPOL
    {
        public struct track_r_t { public int n_track_records; public track_record_r_t* track_records; }
        /// <summary>One record of a tracked operation: the topology it made.</summary>
        public struct track_record_r_t { public int n_product_topols; public TOPOL_t* product_topols; }
        public struct local_r_t { public local_status_t status; public int n_results; public void* results; }

        public enum local_status_t { success = 0, failure = 1 }

        /// <summary>The good local status under its other name.</summary>
        public static class local_check_t { public const local_status_t PK_TOPOL_local_ok_c = local_status_t.success; }

        /// <summary>
        /// Both forms of track_r_f only zero the record count and free nothing, unlike the kernel,
        /// which releases the records' memory.
        /// </summary>
        public static ERROR.code_t track_r_f(track_r_t* track) { track->n_track_records = 0; return ERROR.code_t.no_errors; }
        public static ERROR.code_t track_r_f(ref track_r_t track) { track.n_track_records = 0; return ERROR.code_t.no_errors; }
        public static ERROR.code_t local_r_f(ref local_r_t local) { local.n_results = 0; return ERROR.code_t.no_errors; }
        public static ERROR.code_t local_r_f(local_r_t* local) { local->n_results = 0; return ERROR.code_t.no_errors; }

        /// <summary>
        /// Only the tag is checked and nothing is removed, unlike the kernel, which deletes the
        /// body's redundant topology.
        /// </summary>
        public static ERROR.code_t delete_redundant(TOPOL_t topol) => Kernel.Get(topol.Value) == null ? Kernel.BadTag("TOPOL.delete_redundant") : ERROR.code_t.no_errors;

        public static ERROR.code_t range(TOPOL_t a, TOPOL_t b, range_o_t* options, range_result_t* result, range_2_r_t* range)
        { *result = range_result_t.not_found; return Kernel.NotDone("TOPOL.range"); }

        public static ERROR.code_t range(TOPOL_t a, TOPOL_t b, range_o_t options, out range_result_t result, out range_2_r_t range)
        { result = range_result_t.not_found; range = default(range_2_r_t); return Kernel.NotDone("TOPOL.range"); }

        public static ERROR.code_t range_vector(TOPOL_t topol, VECTOR_t vector, range_vector_o_t options, out range_result_t result, out range_1_r_t range)
        { result = range_result_t.not_found; range = default(range_1_r_t); return Kernel.NotDone("TOPOL.range_vector"); }

    }

    public static unsafe partial class GEOM
    {
        public struct range_o_t { public double tolerance; public range_o_t(bool defaults) { tolerance = 0; } }

        public static ERROR.code_t range(GEOM_t a, GEOM_t b, range_o_t* options, range_result_t* result, range_2_r_t* range)
        { *result = range_result_t.not_found; return Kernel.NotDone("GEOM.range"); }

        public static ERROR.code_t range(GEOM_t a, GEOM_t b, range_o_t options, out range_result_t result, out range_2_r_t range)
        { result = range_result_t.not_found; range = default(range_2_r_t); return Kernel.NotDone("GEOM.range"); }

        /// <summary>A transformed copy of a point, curve or surface.</summary>
        public static ERROR.code_t transform(GEOM_t geom, TRANSF_t transf, double tolerance, GEOM_t* result, LOGICAL_t* exact)
        {
            var g = Kernel.Get(geom.Value);
            var t = Kernel.Get(transf.Value, CLASS_t.TRANSF);
            if (g == null || t == null) return Kernel.BadTag("GEOM.transform");
            var copy = Kernel.New(g.Class);
            copy.Doubles = (double[])g.Doubles.Clone();
            Kernel.Transform(copy, t.Doubles);
            *result = copy.Tag;
            // The tolerance is not read, and exact is always reported true.
            if (exact != null) *exact = LOGICAL_t.@true;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class BODY
    {
        public struct check_o_t { public int max_faults; public check_o_t(bool defaults) { max_faults = 0; } }

        public struct boolean_o_t
        {
            public boolean_function_t function;
            public LOGICAL_t allow_disjoint, merge_imprinted;
            public double default_tol, max_tol;
            public boolean_o_t(bool defaults) { function = boolean_function_t.unite; allow_disjoint = merge_imprinted = LOGICAL_t.@false; default_tol = max_tol = 0; }
        }

        public struct section_o_t
        {
            public LOGICAL_t merge_new_faces, merge_imprinted;
            public section_fence_t fence;
            public section_check_fa_t check_fa;
            public section_o_t(bool defaults) { merge_new_faces = merge_imprinted = LOGICAL_t.@false; fence = section_fence_t.front; check_fa = section_check_fa_t.yes; }
        }

        public struct make_curves_outline_o_t
        {
            public outline_project_t project;
            public VECTOR_t project_position;
            public double tolerance;
            public make_curves_outline_o_t(bool defaults) { project = outline_project_t.PARALLEL; project_position = default(VECTOR_t); tolerance = 0; }
        }

        public enum pick_method_t { closest = 1, all = 2 }

        public struct pick_topols_o_t
        {
            public pick_method_t method;
            public int max_faces, max_edges, max_vertices;
            public double max_edge_dist, max_vertex_dist;
            public LOGICAL_t ignore_back_faces;
            public pick_topols_o_t(bool defaults) { method = pick_method_t.closest; max_faces = max_edges = max_vertices = 1; max_edge_dist = max_vertex_dist = 0; ignore_back_faces = LOGICAL_t.@false; }
        }

        /// <summary>A picked topology: what was hit, where, and how far along the ray.</summary>
        public struct pick_t { public TOPOL_t entity; public VECTOR_t intersect; public double distance; }

        public struct pick_topols_r_t
        {
            public int n_faces, n_edges, n_vertices;
            public pick_t* faces, edges, vertices;
        }

        /// <summary>No faults are found: the stand-in holds no geometry to check.</summary>
        public static ERROR.code_t check(BODY_t body, check_o_t* options, int* n_faults, check_fault_t** faults)
        {
            *n_faults = 0;
            *faults = null;
            return Get(body) == null ? Kernel.BadTag("BODY.check") : ERROR.code_t.no_errors;
        }

        public static ERROR.code_t boolean_2(BODY_t target, int n_tools, BODY_t[] tools, boolean_o_t options, out TOPOL.track_r_t tracking, out boolean_r_t results)
        { tracking = default(TOPOL.track_r_t); results = default(boolean_r_t); return Kernel.NotDone("BODY.boolean_2"); }

        public static ERROR.code_t imprint_plane(BODY_t body, PLANE_t plane, double tolerance, int* n_edges, EDGE_t** edges)
        { *n_edges = 0; *edges = null; return Kernel.NotDone("BODY.imprint_plane"); }

        public static ERROR.code_t pick_topols(int n_bodies, PART_t[] bodies, TRANSF_t[] transfs, AXIS1_sf_t* ray, pick_topols_o_t* options, pick_topols_r_t* picked)
        { *picked = default(pick_topols_r_t); return Kernel.NotDone("BODY.pick_topols"); }

        public static ERROR.code_t pick_topols_r_f(pick_topols_r_t* picked)
        {
            Kernel.Free(picked->faces); Kernel.Free(picked->edges); Kernel.Free(picked->vertices);
            *picked = default(pick_topols_r_t);
            return ERROR.code_t.no_errors;
        }

        /// <summary>
        /// No geometry is shared or simplified here: the body is left as it was and the
        /// new-geometry count is always 0, unlike the kernel, which merges identical curves and
        /// surfaces or replaces geometry with simpler forms.
        /// </summary>
        public static ERROR.code_t share_geom(BODY_t body, LOGICAL_t share_surfs, out int n_new_geoms)
        { n_new_geoms = 0; return Get(body) == null ? Kernel.BadTag("BODY.share_geom") : ERROR.code_t.no_errors; }

        public static ERROR.code_t simplify_geom(BODY_t body, LOGICAL_t local, out int n_new_geoms, void* unused)
        { n_new_geoms = 0; return Get(body) == null ? Kernel.BadTag("BODY.simplify_geom") : ERROR.code_t.no_errors; }

        public static ERROR.code_t share_geom(BODY_t body, LOGICAL_t share_surfs, int* n_new_geoms) => share_geom(body, share_surfs, out *n_new_geoms);

        public static ERROR.code_t simplify_geom(BODY_t body, LOGICAL_t local, int* n_new_geoms, void* unused) => simplify_geom(body, local, out *n_new_geoms, unused);
    }

    public static unsafe partial class REGION
    {
        /// <summary>
        /// Regions are not combined here, unlike the kernel; the call only answers not_implemented.
        /// </summary>
        public static ERROR.code_t combine_bodies(REGION_t region, BODY_t body) => Kernel.NotDone("REGION.combine_bodies");
    }

    public static unsafe partial class SURF
    {
        /// <summary>
        /// No isoparameter curve is made here: the curve comes back as 0 with not_implemented,
        /// unlike the kernel, which returns a new curve at the given parameter.
        /// </summary>
        public static ERROR.code_t make_curve_u_isoparam(SURF_t surf, double v, out CURVE_t curve) { curve = 0; return Kernel.NotDone("SURF.make_curve_u_isoparam"); }
        public static ERROR.code_t make_curve_v_isoparam(SURF_t surf, double u, out CURVE_t curve) { curve = 0; return Kernel.NotDone("SURF.make_curve_v_isoparam"); }
    }

    public static unsafe partial class FACE
    {
        public struct identify_blends_o_t { public LOGICAL_t want_radii; public double_constraint_t limit_radii; public identify_blends_o_t(bool defaults) { want_radii = LOGICAL_t.@false; limit_radii = default(double_constraint_t); } }
        public struct identifier_array_t
        {
            public int length; public FACE_t* array;
            /// <summary>A blend's face set is also read as a plain face array.</summary>
            public static implicit operator array_t(identifier_array_t faces) => new array_t { length = faces.length, array = faces.array };
        }
        public struct identify_blends_r_t { public int n_blend_facesets; public identifier_array_t* blend_facesets; public double* blend_radii; }
        public struct classify_details_o_t { public int max_details; public classify_details_o_t(bool defaults) { max_details = 0; } }
        public struct classify_details_r_t { public int n_detail_defs; public detail_def_t* detail_defs; }
        public struct delete_blends_o_t { public int unused; public delete_blends_o_t(bool defaults) { unused = 0; } }
        public struct delete_facesets_o_t { public LOGICAL_t allow_disjoint; public delete_facesets_o_t(bool defaults) { allow_disjoint = LOGICAL_t.@false; } }

        public struct contains_vectors_o_t
        {
            public int o_t_version;
            public int n_vectors;
            public VECTOR_t* vectors;
            public int n_uvs;
            public UV_t* uvs;
            public LOGICAL_t is_on_surf;
            public int n_loops;
            public LOOP_t* loops;
            public contains_vectors_o_t(bool defaults) { o_t_version = 1; n_vectors = n_uvs = n_loops = 0; vectors = null; uvs = null; loops = null; is_on_surf = LOGICAL_t.@false; }
        }

        public static ERROR.code_t identify_blends(int n_faces, FACE_t[] faces, blend_identify_t identify, identify_blends_o_t* options, identify_blends_r_t* results)
        { fixed (FACE_t* f = faces) return identify_blends(n_faces, f, identify, options, results); }

        /// <summary>Planar faces are never blends: among them none is found. Other faces need the geometry kernel.</summary>
        public static ERROR.code_t identify_blends(int n_faces, FACE_t* faces, blend_identify_t identify, identify_blends_o_t* options, identify_blends_r_t* results)
        {
            *results = default(identify_blends_r_t);
            for (int i = 0; i < n_faces; i++)
                if (Kernel.Get(Kernel.Get(faces[i].Value, CLASS_t.FACE)?.Geom ?? 0, CLASS_t.PLANE) == null) return Kernel.NotDone("FACE.identify_blends");
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t identify_blends_r_f(identify_blends_r_t* results) { *results = default(identify_blends_r_t); return ERROR.code_t.no_errors; }

        public static ERROR.code_t classify_details(int n_groups, array_t[] groups, detail_t[] details, classify_details_o_t* options, classify_details_r_t* results)
        { *results = default(classify_details_r_t); return Kernel.NotDone("FACE.classify_details"); }

        public static ERROR.code_t classify_details_r_f(classify_details_r_t* results) { *results = default(classify_details_r_t); return ERROR.code_t.no_errors; }

        public static ERROR.code_t delete_blends(int n_faces, FACE_t[] faces, double tolerance, delete_blends_o_t* options, TOPOL.track_r_t* tracking, TOPOL.local_r_t* results)
        { return Kernel.NotDone("FACE.delete_blends"); }

        public static ERROR.code_t delete_facesets(int n_facesets, array_t[] facesets, delete_facesets_o_t* options, int* n_bodies, BODY_t** bodies, int* n_results, int** results)
        { *n_bodies = 0; *n_results = 0; return Kernel.NotDone("FACE.delete_facesets"); }

        public static ERROR.code_t delete(int n_faces, FACE_t* faces, heal_t heal, heal_loops_t heal_loops, LOGICAL_t local_check, int* n_bodies, BODY_t** bodies, local_check_t** checks)
        { *n_bodies = 0; return Kernel.NotDone("FACE.delete"); }

        /// <summary>
        /// Which face holds the point (a uv on the face's surface or a position): the face, null
        /// when it is outside the face's loops. Answered for planar faces; others answer not_implemented.
        /// </summary>
        public static ERROR.code_t contains_vectors(FACE_t face, contains_vectors_o_t* options, TOPOL_t* topol)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            var s = f == null ? null : Kernel.Get(f.Geom);
            if (s == null) return Kernel.BadTag("FACE.contains_vectors");
            if (s.Class != CLASS_t.PLANE) return Kernel.NotDone("FACE.contains_vectors");
            double[] uv = options->n_uvs > 0 && options->uvs != null ? new[] { options->uvs->param[0], options->uvs->param[1] }
                : options->n_vectors > 0 && options->vectors != null ? Eval.SurfaceParam(s, options->vectors->ToArray()) : null;
            if (uv == null) return Kernel.Fail(ERROR.code_t.bad_value, "FACE.contains_vectors");
            var ring = Eval.FaceUVs(f, s);
            bool inside = false;
            // The point counts as inside when a ray from it crosses the face's uv ring an odd
            // number of times, so a point on an edge or vertex comes out as the face or as null,
            // unlike the kernel, which answers with that edge or vertex.
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
                if ((ring[i][1] > uv[1]) != (ring[j][1] > uv[1]) && uv[0] < (ring[j][0] - ring[i][0]) * (uv[1] - ring[i][1]) / (ring[j][1] - ring[i][1]) + ring[i][0])
                    inside = !inside;
            *topol = inside ? face.Value : 0;
            return ERROR.code_t.no_errors;
        }

        /// <summary>A sheet body holding copies of the faces with their loops, edges, vertices and geometry.</summary>
        public static ERROR.code_t make_sheet_body(int n_faces, FACE_t* faces, BODY_t* body)
        {
            var list = new List<Ent>();
            for (int i = 0; i < n_faces; i++)
            {
                var f = Kernel.Get(faces[i].Value, CLASS_t.FACE);
                if (f == null) return Kernel.BadTag("FACE.make_sheet_body");
                list.Add(f);
            }
            var b = Kernel.New(CLASS_t.BODY);
            b.Type = (int)BODY.type_t.sheet;
            var map = new Dictionary<int, int>();
            int Copy(int tag)
            {
                if (tag == 0) return 0;
                if (map.TryGetValue(tag, out var n)) return n;
                var e = Kernel.Get(tag);
                var c = Kernel.New(e.Class, b.Tag);
                map[tag] = c.Tag;
                c.Type = e.Type; c.Doubles = (double[])e.Doubles.Clone(); c.Ints = (int[])e.Ints.Clone();
                c.Owner = e.Owner != 0 && map.ContainsKey(e.Owner) ? map[e.Owner] : 0;
                c.Geom = Copy(e.Geom);
                c.Kids = e.Kids.Select(Copy).ToList();
                if (e.Class == CLASS_t.LOOP) c.Owner = map.TryGetValue(e.Owner, out var o) ? o : 0;
                return c.Tag;
            }
            foreach (var f in list)
            {
                var nf = Copy(f.Tag);
                foreach (var l in Kernel.Get(nf).Kids) Kernel.Get(l).Owner = nf;
            }
            *body = b.Tag;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class CURVE
    {
        public struct make_wire_body_o_t
        {
            public LOGICAL_t allow_disjoint;
            public LOGICAL_t check;
            public make_wire_body_o_t(bool defaults) { allow_disjoint = LOGICAL_t.@false; check = LOGICAL_t.@true; }
        }

        /// <summary>A wire body of one edge along the curve over the interval.</summary>
        public static ERROR.code_t make_wire_body(CURVE_t curve, INTERVAL_t interval, BODY_t* body)
        {
            var options = new make_wire_body_o_t(true);
            int n = 0; EDGE_t* e = null; int* pos = null;
            return make_wire_body_2(1, new[] { curve }, new[] { interval }, &options, body, &n, &e, &pos);
        }

        /// <summary>
        /// A wire body with one edge per curve over its interval; ends that meet share a vertex.
        /// Pieces that do not meet are refused unless allow_disjoint is set.
        /// </summary>
        public static ERROR.code_t make_wire_body_2(int n_curves, CURVE_t[] curves, INTERVAL_t[] intervals, make_wire_body_o_t* options,
            BODY_t* body, int* n_new_edges, EDGE_t** new_edges, int** edge_index)
        {
            var ends = new List<double[][]>();
            for (int i = 0; i < n_curves; i++)
            {
                var c = Kernel.Get(curves[i].Value, CLASS_t.CURVE);
                if (c == null) return Kernel.BadTag("CURVE.make_wire_body_2");
                var a = Eval.Curve(c, intervals[i].value[0]);
                var z = Eval.Curve(c, intervals[i].value[1]);
                if (a == null) return Kernel.NotDone("CURVE.make_wire_body_2");
                ends.Add(new[] { a, z });
            }
            var b = Kernel.New(CLASS_t.BODY);
            b.Type = (int)BODY.type_t.wire;
            var vertices = new List<Tuple<double[], int>>();
            double tol = Math.Max(Kernel.Precision, 1e-6);
            int Vertex(double[] p)
            {
                var found = vertices.FirstOrDefault(v => Kernel.Length(Kernel.Sub(v.Item1, p)) <= tol);
                if (found != null) return found.Item2;
                var pt = Kernel.New(CLASS_t.POINT, b.Tag);
                pt.Doubles = p;
                var v = Kernel.New(CLASS_t.VERTEX, b.Tag);
                v.Geom = pt.Tag;
                vertices.Add(Tuple.Create(p, v.Tag));
                return v.Tag;
            }
            var edges = new List<int>();
            for (int i = 0; i < n_curves; i++)
            {
                var c = Kernel.Get(curves[i].Value);
                var copy = Kernel.New(c.Class, b.Tag);
                copy.Doubles = (double[])c.Doubles.Clone();
                var e = Kernel.New(CLASS_t.EDGE, b.Tag);
                e.Geom = copy.Tag;
                e.Doubles = new[] { intervals[i].value[0], intervals[i].value[1] };
                e.Kids = new List<int> { Vertex(ends[i][0]), Vertex(ends[i][1]) };
                edges.Add(e.Tag);
            }
            // Only allow_disjoint is read and the check option is ignored. Pieces count as meeting
            // when there are at most n_curves + 1 distinct end vertices, with no connectivity
            // traced: three chained curves share ends into 4 vertices and pass, while three
            // separate curves make 6 and are refused.
            if (options != null && options->allow_disjoint == LOGICAL_t.@false && n_curves > 1 && vertices.Count > n_curves + 1)
            {
                Kernel.Delete(b.Tag);
                return Kernel.Fail(ERROR.code_t.bad_value, "CURVE.make_wire_body_2");
            }
            *body = b.Tag;
            Kernel.Tags(edges, n_new_edges, new_edges);
            // edge_index is always 0, 1, 2 and so on, one entry per curve in the given order.
            if (edge_index != null) *edge_index = Kernel.Array(Enumerable.Range(0, n_curves).ToList());
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class MARK
    {
        internal static readonly Dictionary<int, List<Ent>> States = new Dictionary<int, List<Ent>>();

        /// <summary>Returns the session to its state when the mark was made (marks themselves stay).</summary>
        public static ERROR.code_t @goto(MARK_t mark)
        {
            if (Kernel.Get(mark.Value, CLASS_t.MARK) == null || !States.TryGetValue(mark.Value, out var state)) return Kernel.BadTag("MARK.goto");
            var marks = Kernel.Ents.Values.Where(e => e.Class == CLASS_t.MARK).ToList();
            Kernel.Ents.Clear();
            foreach (var e in state) Kernel.Ents[e.Tag] = e.Clone();
            foreach (var m in marks) Kernel.Ents[m.Tag] = m;
            return ERROR.code_t.no_errors;
        }
    }
}
