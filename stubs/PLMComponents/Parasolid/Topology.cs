// Stand-in for the geometry kernel wrapper's topology classes VERTEX, EDGE, FIN, LOOP, FACE,
// REGION and ASSEMBLY (PLMComponents.Parasolid.PK_.Unsafe): walking the topology the kernel
// stand-in holds. A face's loops hold edges, an edge holds its two vertices.
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    internal static unsafe class Topo
    {
        internal static IEnumerable<Ent> FacesOfEdge(int edge) =>
            Kernel.Ents.Values.Where(f => f.Class == CLASS_t.FACE && f.Kids.Any(l => Kernel.Get(l)?.Kids.Contains(edge) == true)).OrderBy(f => f.Tag).ToList();

        internal static IEnumerable<int> EdgesOfFace(Ent face) => face.Kids.SelectMany(l => Kernel.Get(l)?.Kids ?? new List<int>()).Distinct().ToList();

        /// <summary>The face's outward normal: its plane's normal, turned round where the face runs against its surface.</summary>
        internal static double[] Outward(Ent face, Ent plane)
        {
            double[] n = plane.Doubles.Skip(3).Take(3).ToArray();
            return face.Type == 0 ? n : n.Select(c => -c).ToArray();
        }

        internal static ERROR.code_t Body(int tag, CLASS_t cls, BODY_t* body, string function)
        {
            var e = Kernel.Get(tag, cls);
            if (e == null) return Kernel.BadTag(function);
            *body = e.Body;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class VERTEX
    {
        public static ERROR.code_t ask_point(VERTEX_t vertex, POINT_t* point)
        {
            var v = Kernel.Get(vertex.Value, CLASS_t.VERTEX);
            if (v == null) return Kernel.BadTag("VERTEX.ask_point");
            *point = v.Geom;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_body(VERTEX_t vertex, BODY_t* body) => Topo.Body(vertex.Value, CLASS_t.VERTEX, body, "VERTEX.ask_body");

        public static ERROR.code_t ask_faces(VERTEX_t vertex, int* n_faces, FACE_t** faces)
        {
            if (Kernel.Get(vertex.Value, CLASS_t.VERTEX) == null) { *n_faces = 0; return Kernel.BadTag("VERTEX.ask_faces"); }
            var edges = Kernel.Ents.Values.Where(e => e.Class == CLASS_t.EDGE && e.Kids.Contains(vertex.Value)).Select(e => e.Tag).ToList();
            Kernel.Tags(edges.SelectMany(e => Topo.FacesOfEdge(e)).Select(f => f.Tag).Distinct().OrderBy(t => t), n_faces, faces);
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class LOOP
    {
        public enum type_t { outer = 5410, inner = 5411, wire = 5412, winding = 5413, inner_sing = 5414, likely_outer = 5415, likely_inner = 5416, single = 5417 }

        public static ERROR.code_t ask_edges(LOOP_t loop, int* n_edges, EDGE_t** edges)
        {
            var l = Kernel.Get(loop.Value, CLASS_t.LOOP);
            if (l == null) { *n_edges = 0; return Kernel.BadTag("LOOP.ask_edges"); }
            Kernel.Tags(l.Kids, n_edges, edges);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_face(LOOP_t loop, FACE_t* face)
        {
            var l = Kernel.Get(loop.Value, CLASS_t.LOOP);
            if (l == null) return Kernel.BadTag("LOOP.ask_face");
            *face = l.Owner;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_type(LOOP_t loop, type_t* type)
        {
            var l = Kernel.Get(loop.Value, CLASS_t.LOOP);
            if (l == null) return Kernel.BadTag("LOOP.ask_type");
            *type = (type_t)l.Type;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class FACE
    {
        public struct array_t { public int length; public FACE_t* array; }

        public static ERROR.code_t ask_body(FACE_t face, BODY_t* body) => Topo.Body(face.Value, CLASS_t.FACE, body, "FACE.ask_body");

        public static ERROR.code_t ask_loops(FACE_t face, int* n_loops, LOOP_t** loops)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            if (f == null) { *n_loops = 0; return Kernel.BadTag("FACE.ask_loops"); }
            Kernel.Tags(f.Kids, n_loops, loops);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_edges(FACE_t face, int* n_edges, EDGE_t** edges)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            if (f == null) { *n_edges = 0; return Kernel.BadTag("FACE.ask_edges"); }
            Kernel.Tags(Topo.EdgesOfFace(f), n_edges, edges);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_surf(FACE_t face, SURF_t* surf)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            if (f == null) return Kernel.BadTag("FACE.ask_surf");
            *surf = f.Geom;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_surf(FACE_t face, out SURF_t surf)
        {
            SURF_t s = 0;
            var code = ask_surf(face, &s);
            surf = s;
            return code;
        }

        /// <summary>The face's surface and whether the face normal runs with it (Type 0) or against it.</summary>
        public static ERROR.code_t ask_oriented_surf(FACE_t face, SURF_t* surf, LOGICAL_t* orientation)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            if (f == null) return Kernel.BadTag("FACE.ask_oriented_surf");
            *surf = f.Geom;
            *orientation = (LOGICAL_t)(f.Type == 0);
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class EDGE
    {
        public static ERROR.code_t ask_body(EDGE_t edge, BODY_t* body) => Topo.Body(edge.Value, CLASS_t.EDGE, body, "EDGE.ask_body");

        public static ERROR.code_t ask_curve(EDGE_t edge, CURVE_t* curve)
        {
            var e = Kernel.Get(edge.Value, CLASS_t.EDGE);
            if (e == null) return Kernel.BadTag("EDGE.ask_curve");
            *curve = e.Geom;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_faces(EDGE_t edge, int* n_faces, FACE_t** faces)
        {
            if (Kernel.Get(edge.Value, CLASS_t.EDGE) == null) { *n_faces = 0; return Kernel.BadTag("EDGE.ask_faces"); }
            Kernel.Tags(Topo.FacesOfEdge(edge.Value).Select(f => f.Tag), n_faces, faces);
            return ERROR.code_t.no_errors;
        }

        /// <summary>The start and end vertex (the same for a closed edge, null for a ring).</summary>
        public static ERROR.code_t ask_vertices(EDGE_t edge, VERTEX_t* vertices)
        {
            var e = Kernel.Get(edge.Value, CLASS_t.EDGE);
            if (e == null) return Kernel.BadTag("EDGE.ask_vertices");
            vertices[0] = e.Kids.Count > 0 ? e.Kids[0] : 0;
            vertices[1] = e.Kids.Count > 1 ? e.Kids[1] : vertices[0];
            return ERROR.code_t.no_errors;
        }

        /// <summary>The parameter interval of the edge on its curve.</summary>
        public static ERROR.code_t find_interval(EDGE_t edge, INTERVAL_t* interval)
        {
            var e = Kernel.Get(edge.Value, CLASS_t.EDGE);
            // The stub only reads two numbers stored with the edge, and an edge holding fewer
            // gives the NotDone result. The kernel instead works the interval out from the edge
            // and its curve.
            if (e == null || e.Doubles.Length < 2) return e == null ? Kernel.BadTag("EDGE.find_interval") : Kernel.NotDone("EDGE.find_interval");
            *interval = new INTERVAL_t(e.Doubles[0], e.Doubles[1]);
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class REGION
    {
        public static ERROR.code_t is_solid(REGION_t region, out LOGICAL_t is_solid)
        {
            var r = Kernel.Get(region.Value, CLASS_t.REGION);
            is_solid = (LOGICAL_t)(r != null && r.Type == 1);
            return r == null ? Kernel.BadTag("REGION.is_solid") : ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class ASSEMBLY
    {
        public static ERROR.code_t ask_parts(ASSEMBLY_t assembly, int* n_parts, PART_t** parts)
        {
            var a = Kernel.Get(assembly.Value, CLASS_t.ASSEMBLY);
            if (a == null) { *n_parts = 0; return Kernel.BadTag("ASSEMBLY.ask_parts"); }
            Kernel.Tags(a.Kids, n_parts, parts);
            return ERROR.code_t.no_errors;
        }

        /// <summary>An assembly whose parts are all bodies: sub-assemblies are opened into their parts.</summary>
        public static ERROR.code_t make_level_assembly(ASSEMBLY_t assembly, ASSEMBLY_t* level)
        {
            var a = Kernel.Get(assembly.Value, CLASS_t.ASSEMBLY);
            if (a == null) return Kernel.BadTag("ASSEMBLY.make_level_assembly");
            // Sub-assemblies at any depth are opened into the bodies they hold, which become the
            // new assembly's kids as they stand. No instances or combined transforms are made,
            // unlike the kernel, whose level assembly holds instances carrying the combined
            // transforms.
            List<int> Bodies(Ent x) => x.Kids.SelectMany(k => Kernel.Get(k, CLASS_t.ASSEMBLY) is Ent sub ? Bodies(sub) : new List<int> { k }).ToList();
            var l = Kernel.New(CLASS_t.ASSEMBLY);
            l.Kids = Bodies(a);
            *level = l.Tag;
            return ERROR.code_t.no_errors;
        }
    }
}
