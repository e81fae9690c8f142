// Stand-in for the geometry kernel wrapper's EDGE.make_wire_body (PLMComponents.Parasolid.PK_.Unsafe):
// a new wire body with one edge on each given edge's curve over its interval, made as
// CURVE.make_wire_body_2 makes wire bodies from curves.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class EDGE
    {
        public struct make_wire_body_o_t
        {
            public LOGICAL_t allow_disjoint;
            public make_wire_body_o_t(bool defaults) { allow_disjoint = LOGICAL_t.@false; }
        }

        public static ERROR.code_t make_wire_body(int n_edges, EDGE_t[] edges, ref make_wire_body_o_t options, out BODY_t body, ref TOPOL.track_r_t tracking)
        {
            body = BODY_t.@null;
            tracking.n_track_records = 0;
            var curves = new CURVE_t[n_edges];
            var intervals = new INTERVAL_t[n_edges];
            for (int i = 0; i < n_edges; i++)
            {
                CURVE_t curve; CLASS_t curveClass; INTERVAL_t interval; LOGICAL_t sense;
                var code = ask_geometry(edges[i], LOGICAL_t.@true, &curve, &curveClass, null, &interval, &sense);
                if (code != ERROR.code_t.no_errors) return code;
                curves[i] = curve;
                intervals[i] = interval;
            }
            var curveOptions = new CURVE.make_wire_body_o_t(true);
            curveOptions.allow_disjoint = options.allow_disjoint;
            BODY_t wire; int nNewEdges; EDGE_t* newEdges; int* edgeIndex;
            var result = CURVE.make_wire_body_2(n_edges, curves, intervals, &curveOptions, &wire, &nNewEdges, &newEdges, &edgeIndex);
            body = wire;
            return result;
        }
    }
}
