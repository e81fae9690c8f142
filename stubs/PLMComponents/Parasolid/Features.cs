// Stand-in for the geometry kernel wrapper's feature-tool operations (PLMComponents.Parasolid.PK_.Unsafe)
// that the feature tools (002) call: extrusion, booleans, body offsets, imprints, face sets, feature
// recognition and trimmed sheets are the geometry kernel's own work and answer not_implemented
// with empty results (face offsets and clashes: FACE.Offset.cs, BODY.Convex.cs; SP-curves and
// trimmed sheets on planes: BODY.Outline.cs; a body of planar faces holds no holes). Fins, common
// edges, outer loops and void regions are answered from the topology the kernel stand-in holds.
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public enum comparison_t { less = 1, equal = 2, greater = 3 }
    public struct double_constraint_t { public comparison_t comparison; public double value; }
    public enum hole_blended_t { not_blended = 0, blended = 1 }
    public enum hole_ortho_t { no = 0, yes = 1, maybe = 2 }
    public unsafe struct identify_details_r_t { public int n_facesets; public FACE.array_t* facesets; public int* details; }

    /// <summary>Surface classes as ints, for comparing with a face's surface class.</summary>
    public static class SURFACE
    {
        public const int planar = (int)CLASS_t.PLANE, cylinder = (int)CLASS_t.CYL, conical = (int)CLASS_t.CONE,
            spherical = (int)CLASS_t.SPHERE, toroidal = (int)CLASS_t.TORUS;
    }

    public static unsafe partial class BODY
    {
        public struct bound_t { public double distance; }
        public struct extrude_o_t { public bound_t start_bound, end_bound; public extrude_o_t(bool defaults) { start_bound = end_bound = default(bound_t); } }
        public struct find_facesets_o_t
        {
            public boolean_region_t selector;
            public TOPOL_t* selecting_topol;
            public int n_selecting_topol;
            public LOGICAL_t alternate, want_bounds;
            public find_facesets_o_t(bool defaults) { selector = boolean_region_t.all; selecting_topol = null; n_selecting_topol = 0; alternate = want_bounds = LOGICAL_t.@false; }
        }
        public struct find_facesets_r_t { public int n_selected_facesets; public FACE.array_t* selected_facesets; public EDGE.array_t* bound_edgesets; }
        public struct identify_details_o_t
        {
            public double_constraint_t hole_cyl_radius, hole_blend_radius;
            public hole_blended_t hole_blended;
            public hole_ortho_t hole_ortho;
            public identify_details_o_t(bool defaults) { hole_cyl_radius = hole_blend_radius = default(double_constraint_t); hole_blended = hole_blended_t.not_blended; hole_ortho = hole_ortho_t.no; }
        }
        public struct imprint_cus_normal_o_t { public int unused; public imprint_cus_normal_o_t(bool defaults) { unused = 0; } }
        public struct offset_o_t { public offset_step_t offset_step; public offset_o_t(bool defaults) { offset_step = offset_step_t.up_to_toler; } }

        public static ERROR.code_t extrude(BODY_t profile, VECTOR1_t path, extrude_o_t* options, BODY_t* body, TOPOL.track_r_t* tracking, TOPOL.local_r_t* results)
        { *body = 0; return Kernel.NotDone("BODY.extrude"); }

        public static ERROR.code_t boolean(BODY_t target, int n_tools, BODY_t[] tools, boolean_o_t* options, int* n_bodies, BODY_t** bodies)
        { *n_bodies = 0; *bodies = null; return Kernel.NotDone("BODY.boolean"); }

        public static ERROR.code_t find_facesets(BODY_t body, int n_edges, EDGE_t* edges, find_facesets_o_t* options, find_facesets_r_t* results)
        { *results = default(find_facesets_r_t); return Kernel.NotDone("BODY.find_facesets"); }

        public static ERROR.code_t find_facesets_r_f(find_facesets_r_t* results) { *results = default(find_facesets_r_t); return ERROR.code_t.no_errors; }

        /// <summary>A body of planar faces holds no holes: none is found. Other bodies need the geometry kernel.</summary>
        public static ERROR.code_t identify_details(BODY_t body, int n_types, detail_t[] types, identify_details_o_t* options, identify_details_r_t* results)
        {
            *results = default(identify_details_r_t);
            if (Kernel.Get(body.Value, CLASS_t.BODY) == null) return Kernel.BadTag("BODY.identify_details");
            return Kernel.Of(body.Value, CLASS_t.FACE).All(f => Kernel.Get(f.Geom, CLASS_t.PLANE) != null) ? ERROR.code_t.no_errors : Kernel.NotDone("BODY.identify_details");
        }

        public static ERROR.code_t imprint_cus_normal(BODY_t body, int n_curves, CURVE_t[] curves, INTERVAL_t[] intervals, double tolerance, imprint_cus_normal_o_t* options, TOPOL.track_r_t* tracking)
        { return Kernel.NotDone("BODY.imprint_cus_normal"); }

        public static ERROR.code_t offset_2(BODY_t body, double offset, double tolerance, offset_o_t* options, TOPOL.track_r_t* tracking, TOPOL.local_r_t* results)
        { return Kernel.NotDone("BODY.offset_2"); }

        public static ERROR.code_t offset_2(BODY_t body, double offset, double tolerance, ref offset_o_t options, ref TOPOL.track_r_t tracking, ref TOPOL.local_r_t results)
        { return Kernel.NotDone("BODY.offset_2"); }
    }

    public static unsafe partial class FACE
    {
        public struct find_outer_loop_o_t { public int unused; public find_outer_loop_o_t(bool defaults) { unused = 0; } }
        public struct imprint_cus_normal_o_t { public int unused; public imprint_cus_normal_o_t(bool defaults) { unused = 0; } }
        public struct make_sheet_bodies_o_t { public LOGICAL_t allow_disjoint; public make_sheet_bodies_o_t(bool defaults) { allow_disjoint = LOGICAL_t.@false; } }
        public struct offset_o_t { public offset_step_t offset_step; public offset_o_t(bool defaults) { offset_step = offset_step_t.up_to_toler; } }

        public static ERROR.code_t make_sheet_body(int n_faces, FACE_t[] faces, BODY_t* body)
        {
            fixed (FACE_t* f = faces) return make_sheet_body(n_faces, f, body);
        }

        /// <summary>One sheet body holding copies of all the faces (the stand-in does not split them into connected pieces).</summary>
        public static ERROR.code_t make_sheet_bodies(int n_faces, FACE_t* faces, ref make_sheet_bodies_o_t options, out int n_bodies, out BODY_t* bodies, ref TOPOL.track_r_t tracking)
        {
            BODY_t body;
            var code = make_sheet_body(n_faces, faces, &body);
            n_bodies = code == ERROR.code_t.no_errors ? 1 : 0;
            bodies = code == ERROR.code_t.no_errors ? Kernel.Array(new[] { body }) : null;
            return code;
        }

        public static ERROR.code_t find_edges_common(FACE_t face, FACE_t other, int* n_edges, EDGE_t** edges)
        {
            var a = Kernel.Get(face.Value, CLASS_t.FACE);
            var b = Kernel.Get(other.Value, CLASS_t.FACE);
            if (a == null || b == null) { *n_edges = 0; return Kernel.BadTag("FACE.find_edges_common"); }
            Kernel.Tags(Topo.EdgesOfFace(a).Intersect(Topo.EdgesOfFace(b)), n_edges, edges);
            return ERROR.code_t.no_errors;
        }

        /// <summary>The face's outer loop: the one marked outer, else its first loop.</summary>
        public static ERROR.code_t find_outer_loop(FACE_t face, find_outer_loop_o_t* options, LOOP_t* loop)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            if (f == null || f.Kids.Count == 0) return f == null ? Kernel.BadTag("FACE.find_outer_loop") : Kernel.NotDone("FACE.find_outer_loop");
            *loop = f.Kids.FirstOrDefault(l => Kernel.Get(l)?.Type == (int)LOOP.type_t.outer) is int outer && outer != 0 ? outer : f.Kids[0];
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t imprint_cus_normal(int n_faces, FACE_t[] faces, int n_curves, CURVE_t[] curves, INTERVAL_t[] intervals, double tolerance, imprint_cus_normal_o_t* options, TOPOL.track_r_t* tracking)
        { return Kernel.NotDone("FACE.imprint_cus_normal"); }

        public static ERROR.code_t remove_to_solid_bodies(int n_faces, FACE_t[] faces, heal_t heal, heal_t repair, LOGICAL_t local_check, int* n_bodies, BODY_t** bodies,
            local_check_t** checks, int* n_rubber_bodies, BODY_t** rubber_bodies, local_check_t** rubber_checks)
        { *n_bodies = 0; *n_rubber_bodies = 0; *rubber_bodies = null; return Kernel.NotDone("FACE.remove_to_solid_bodies"); }
    }

    public static unsafe partial class EDGE
    {
        /// <summary>The edge's fins: one for each loop that runs along it.</summary>
        public static ERROR.code_t ask_fins(EDGE_t edge, int* n_fins, FIN_t** fins)
        {
            if (Kernel.Get(edge.Value, CLASS_t.EDGE) == null) { *n_fins = 0; return Kernel.BadTag("EDGE.ask_fins"); }
            var loops = Kernel.Ents.Values.Where(l => l.Class == CLASS_t.LOOP && l.Kids.Contains(edge.Value)).Select(l => l.Tag).OrderBy(t => t).ToList();
            var result = new List<int>();
            foreach (var loop in loops)
            {
                var fin = Kernel.Ents.Values.FirstOrDefault(f => f.Class == CLASS_t.FIN && f.Owner == loop && f.Kids.Contains(edge.Value));
                // In this stub a fin is made on the first ask and kept, so this query adds FIN
                // entities to the body and the next call returns the same tags. In Parasolid, fins
                // already exist with the edge's topology, and asking for them creates nothing.
                if (fin == null)
                {
                    fin = Kernel.New(CLASS_t.FIN, Kernel.Get(edge.Value).Body);
                    fin.Owner = loop;
                    fin.Kids.Add(edge.Value);
                }
                result.Add(fin.Tag);
            }
            Kernel.Tags(result, n_fins, fins);
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class EDGE
    {
        /// <summary>Deletes the edges from their loops and body; loops left without edges go too, and so do vertices no edge uses.</summary>
        public static ERROR.code_t delete(int n_edges, EDGE_t* edges)
        {
            for (int i = 0; i < n_edges; i++)
                if (Kernel.Get(edges[i].Value, CLASS_t.EDGE) == null) return Kernel.BadTag("EDGE.delete");
            for (int i = 0; i < n_edges; i++)
            {
                var e = Kernel.Get(edges[i].Value);
                foreach (var loop in Kernel.Ents.Values.Where(l => l.Class == CLASS_t.LOOP && l.Kids.Contains(e.Tag)).ToList())
                {
                    loop.Kids.Remove(e.Tag);
                    if (loop.Kids.Count == 0)
                    {
                        Kernel.Get(loop.Owner)?.Kids.Remove(loop.Tag);
                        Kernel.Delete(loop.Tag);
                    }
                }
                Kernel.Delete(e.Tag);
                foreach (var v in e.Kids.Distinct())
                    if (!Kernel.Ents.Values.Any(x => x.Class == CLASS_t.EDGE && x.Kids.Contains(v))) Kernel.Delete(v);
                Kernel.Changed(e.Body);
            }
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class FIN
    {
        public static ERROR.code_t ask_loop(FIN_t fin, LOOP_t* loop)
        {
            var f = Kernel.Get(fin.Value, CLASS_t.FIN);
            if (f == null) return Kernel.BadTag("FIN.ask_loop");
            *loop = f.Owner;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class REGION
    {
        public static ERROR.code_t make_void(REGION_t region)
        {
            var r = Kernel.Get(region.Value, CLASS_t.REGION);
            if (r == null) return Kernel.BadTag("REGION.make_void");
            r.Type = 0;
            Kernel.Changed(r.Body);
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class CURVE
    {
        public struct make_spcurves_o_t { public int unused; public make_spcurves_o_t(bool defaults) { unused = 0; } }
    }

    public static unsafe partial class SURF
    {
        public struct trim_data_t
        {
            public int n_spcurves;
            public CURVE_t* spcurves;
            public INTERVAL_t* intervals;
            public int* trim_loop;
            public int* trim_set;
        }

        public struct make_sheet_trimmed_o_t { public int unused; public make_sheet_trimmed_o_t(bool defaults) { unused = 0; } }
    }

    public static unsafe partial class TOPOL
    {
        public enum clash_type_t
        {
            @equal = 1, contains = 2, positive = 3, abut_b_in_a = 4, abut_b_out_a = 5, abut_no_class = 6,
            clash_contact_bndry_inside = 7, clash_contact_bndry_outside = 8, clash_contact_not_intersection = 9
        }

        public struct clash_t { public clash_type_t clash_type; public TOPOL_t topol_1; public TOPOL_t topol_2; }

        public struct clash_o_t { public LOGICAL_t find_all, find_intersect; public clash_o_t(bool defaults) { find_all = find_intersect = LOGICAL_t.@false; } }
    }
}
