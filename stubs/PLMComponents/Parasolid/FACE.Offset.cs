// Stand-in for the geometry kernel wrapper's FACE.offset_2 (PLMComponents.Parasolid.PK_.Unsafe), done
// exactly for planar faces of bodies of planar faces and straight edges (a block's face): the face's
// plane moves along its outward normal and its vertices slide along the other edges that meet them,
// so the neighbouring faces keep their planes. Other faces answer not_implemented.
using System;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class FACE
    {
        public static ERROR.code_t offset_2(int n_faces, FACE_t[] faces, double[] offsets, double tolerance, ref offset_o_t options, ref TOPOL.track_r_t tracking, ref TOPOL.local_r_t results)
        {
            fixed (offset_o_t* o = &options) fixed (TOPOL.track_r_t* t = &tracking) fixed (TOPOL.local_r_t* r = &results)
                return offset_2(n_faces, faces, offsets, tolerance, o, t, r);
        }

        public static ERROR.code_t offset_2(int n_faces, FACE_t[] faces, double[] offsets, double tolerance, offset_o_t* options, TOPOL.track_r_t* tracking, TOPOL.local_r_t* results)
        {
            tracking->n_track_records = 0;
            results->n_results = 0;
            results->status = TOPOL.local_status_t.failure;
            for (int i = 0; i < n_faces; i++)
            {
                var face = Kernel.Get(faces[i].Value, CLASS_t.FACE);
                if (face == null) return Kernel.BadTag("FACE.offset_2");
                var plane = Kernel.Get(face.Geom, CLASS_t.PLANE);
                var edges = Kernel.Of(face.Body, CLASS_t.EDGE).ToList();
                if (plane == null || edges.Any(e => Kernel.Get(e.Geom, CLASS_t.LINE) == null)) return Kernel.NotDone("FACE.offset_2");
                double[] n = Kernel.Unit(Topo.Outward(face, plane));
                double[] centre = Kernel.Add(plane.Doubles.Take(3).ToArray(), n, offsets[i]);
                var own = Topo.EdgesOfFace(face).ToList();
                var vertices = own.SelectMany(e => Kernel.Get(e).Kids).Distinct().ToList();
                var moved = new System.Collections.Generic.Dictionary<int, double[]>();
                foreach (int v in vertices)
                {
                    // The vertex slides along an edge of another face that meets it.
                    var side = edges.FirstOrDefault(e => !own.Contains(e.Tag) && e.Kids.Contains(v));
                    if (side == null) return Kernel.NotDone("FACE.offset_2");
                    double[] p = Kernel.Pos(Kernel.Get(v).Geom), d = Kernel.Get(side.Geom).Doubles.Skip(3).Take(3).ToArray();
                    double rate = Kernel.Dot(d, n);
                    if (Math.Abs(rate) < 1e-9) return Kernel.NotDone("FACE.offset_2");
                    moved[v] = Kernel.Add(p, d, Kernel.Dot(Kernel.Sub(centre, p), n) / rate);
                }
                // An edge that would shrink to nothing or turn round leaves the body as it was.
                var lines = edges.Where(e => e.Kids.Any(moved.ContainsKey)).Select(e =>
                {
                    double[] a = moved.TryGetValue(e.Kids[0], out var ma) ? ma : Kernel.Pos(Kernel.Get(e.Kids[0]).Geom);
                    double[] b = moved.TryGetValue(e.Kids[1], out var mb) ? mb : Kernel.Pos(Kernel.Get(e.Kids[1]).Geom);
                    return new { Edge = e, Start = a, Span = Kernel.Sub(b, a) };
                }).ToList();
                if (lines.Any(l => Kernel.Length(l.Span) <= Kernel.Precision || Kernel.Dot(l.Span, Kernel.Get(l.Edge.Geom).Doubles.Skip(3).Take(3).ToArray()) <= 0))
                    return ERROR.code_t.no_errors;
                foreach (var v in moved) { Kernel.Get(Kernel.Get(v.Key).Geom).Doubles = v.Value; Kernel.Changed(v.Key); }
                foreach (var l in lines)
                {
                    Kernel.Get(l.Edge.Geom).Doubles = l.Start.Concat(Kernel.Unit(l.Span)).ToArray();
                    l.Edge.Doubles = new[] { 0, Kernel.Length(l.Span) };
                    Kernel.Changed(l.Edge.Tag);
                }
                plane.Doubles = centre.Concat(plane.Doubles.Skip(3)).ToArray();
                Kernel.Changed(face.Tag);
            }
            results->status = TOPOL.local_status_t.success;
            return ERROR.code_t.no_errors;
        }
    }
}
