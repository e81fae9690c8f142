// Stand-in for the geometry kernel wrapper's BODY class (PLMComponents.Parasolid.PK_.Unsafe):
// a body's type and the topology it owns, moving it between partitions, transforming it, and
// picking along a ray. Modelling (booleans, sections, offsets, outlines) answers not_implemented.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        /// <summary>Body types; the numbers follow the frustrum's own tests (5602 acorn, 5605 solid).</summary>
        public enum type_t
        {
            minimum = 5601, point = 5601, VERTEX = 5601,
            acorn_c = 5602, ACORN_BODY = 5602, AcornBody = 5602,
            wire = 5603, wire_c = 5603, WIRE = 5603, WIRE_BODY = 5603, WireBody = 5603,
            sheet = 5604, sheet_c = 5604, SHEET = 5604, SHEET_BODY = 5604, SheetBody = 5604,
            solid = 5605, solid_c = 5605, SOLID = 5605, SOLID_BODY = 5605, SolidBody = 5605,
            general = 5606, GeneralBody = 5606, empty = 5607
        }

        public struct array_t { public int length; public BODY_t* array; }

        internal static Ent Get(BODY_t body) => Kernel.Get(body.Value, CLASS_t.BODY);

        public static ERROR.code_t ask_type(BODY_t body, type_t* type)
        {
            var b = Get(body);
            if (b == null) return Kernel.BadTag("BODY.ask_type");
            *type = (type_t)b.Type;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_faces(BODY_t body, int* n_faces, FACE_t** faces) => Ask(body, CLASS_t.FACE, n_faces, faces, "BODY.ask_faces");
        public static ERROR.code_t ask_edges(BODY_t body, int* n_edges, EDGE_t** edges) => Ask(body, CLASS_t.EDGE, n_edges, edges, "BODY.ask_edges");
        public static ERROR.code_t ask_vertices(BODY_t body, int* n_vertices, VERTEX_t** vertices) => Ask(body, CLASS_t.VERTEX, n_vertices, vertices, "BODY.ask_vertices");
        public static ERROR.code_t ask_regions(BODY_t body, int* n_regions, REGION_t** regions) => Ask(body, CLASS_t.REGION, n_regions, regions, "BODY.ask_regions");

        public static ERROR.code_t ask_edges(BODY_t body, out int n_edges, out EDGE_t* edges)
        {
            int n = 0; EDGE_t* e = null;
            var code = ask_edges(body, &n, &e);
            n_edges = n; edges = e;
            return code;
        }

        public static ERROR.code_t ask_regions(BODY_t body, out int n_regions, out REGION_t* regions)
        {
            int n = 0; REGION_t* r = null;
            var code = ask_regions(body, &n, &r);
            n_regions = n; regions = r;
            return code;
        }

        public static ERROR.code_t ask_first_face(BODY_t body, FACE_t* face)
        {
            if (Get(body) == null) return Kernel.BadTag("BODY.ask_first_face");
            *face = Kernel.Of(body.Value, CLASS_t.FACE).Select(f => f.Tag).FirstOrDefault();
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_first_edge(BODY_t body, EDGE_t* edge)
        {
            if (Get(body) == null) return Kernel.BadTag("BODY.ask_first_edge");
            *edge = Kernel.Of(body.Value, CLASS_t.EDGE).Select(f => f.Tag).FirstOrDefault();
            return ERROR.code_t.no_errors;
        }

        static ERROR.code_t Ask(BODY_t body, CLASS_t cls, int* n, void* array, string function)
        {
            if (Get(body) == null) { if (n != null) *n = 0; return Kernel.BadTag(function); }
            Kernel.Tags(Kernel.Of(body.Value, cls).Select(e => e.Tag), n, array);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t change_partition(BODY_t body, PARTITION_t partition)
        {
            if (Get(body) == null || Kernel.Get(partition.Value, CLASS_t.PARTITION) == null) return Kernel.BadTag("BODY.change_partition");
            foreach (var e in Kernel.Closure(new[] { body.Value }).Where(e => e.Class != CLASS_t.ATTDEF)) e.Partition = partition.Value;
            return ERROR.code_t.no_errors;
        }

        /// <summary>Moves every point, curve and surface of the body by the transform.</summary>
        public static ERROR.code_t transform(BODY_t body, TRANSF_t transf, double tolerance, int* transformable, void* unused1, void* unused2)
        {
            var b = Get(body);
            var t = Kernel.Get(transf.Value, CLASS_t.TRANSF);
            if (b == null || t == null) return Kernel.BadTag("BODY.transform");
            foreach (var g in Kernel.Closure(new[] { body.Value }).Where(e => e.Class == CLASS_t.POINT || Kernel.Family(e.Class) == CLASS_t.CURVE || Kernel.Family(e.Class) == CLASS_t.SURF))
                Kernel.Transform(g, t.Doubles);
            // The tolerance is ignored here and transformable is set to 1 for any transform, since
            // every point, curve and surface is moved exactly; the kernel uses the tolerance where
            // a curve or surface can only be approximated under the transform.
            if (transformable != null) *transformable = 1;
            Kernel.Changed(body.Value);
            return ERROR.code_t.no_errors;
        }
    }
}
