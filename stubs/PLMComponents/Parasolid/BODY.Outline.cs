// Stand-in for the geometry kernel wrapper's BODY.create_sheet_polygon, BODY.make_curves_outline,
// CURVE.make_spcurves_2 and SURF.make_sheet_trimmed (PLMComponents.Parasolid.PK_.Unsafe), done
// exactly for planar, straight-edged geometry (the footprint of a block): a sheet of one planar face
// on a polygon; the outline of convex solids of planar faces seen along a direction, the convex hull
// of their corners laid as lines on the plane through the options' project_position normal to it
// (outlines that overlap are not joined); a line lying on a plane as a straight SP-curve bounded by
// the interval; a planar sheet trimmed by loops of straight curves, one face per trim set, the loop
// round the largest area the outer one. Other geometry answers not_implemented.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        /// <summary>
        /// A sheet body of one face on the plane (location, normal, ref direction; the surface
        /// given, else a new one) for each list of rings, the rings its loops of straight edges: the
        /// largest is the outer loop, wound round the normal, the others holes wound against it.
        /// </summary>
        internal static int PlanarSheet(double[] plane, List<List<List<double[]>>> faces, int surf = 0)
        {
            var b = Kernel.New(CLASS_t.BODY);
            b.Type = (int)type_t.sheet;
            Kernel.New(CLASS_t.REGION, b.Tag).Type = 0;
            double[] n = plane.Skip(3).Take(3).ToArray();
            foreach (var rings in faces)
            {
                var face = Kernel.New(CLASS_t.FACE, b.Tag);
                var geom = surf != 0 ? Kernel.Get(surf) : Kernel.New(CLASS_t.PLANE);
                geom.Body = b.Tag;
                geom.Doubles = plane;
                face.Geom = geom.Tag;
                var outer = rings.OrderByDescending(r => Math.Abs(Kernel.Dot(Newell(r), n))).First();
                foreach (var ring in rings)
                {
                    var points = Kernel.Dot(Newell(ring), n) > 0 == (ring == outer) ? ring : Enumerable.Reverse(ring).ToList();
                    var loop = Kernel.New(CLASS_t.LOOP, b.Tag);
                    loop.Owner = face.Tag;
                    loop.Type = (int)(ring == outer ? LOOP.type_t.outer : LOOP.type_t.inner);
                    var vertices = points.Select(p => Vertex(b.Tag, p)).ToArray();
                    for (int i = 0; i < points.Count; i++)
                    {
                        var edge = Kernel.New(CLASS_t.EDGE, b.Tag);
                        var line = Kernel.New(CLASS_t.LINE, b.Tag);
                        double[] span = Kernel.Sub(points[(i + 1) % points.Count], points[i]);
                        line.Doubles = points[i].Concat(Kernel.Unit(span)).ToArray();
                        edge.Geom = line.Tag;
                        edge.Kids.AddRange(new[] { vertices[i], vertices[(i + 1) % points.Count] });
                        edge.Doubles = new[] { 0, Kernel.Length(span) };
                        loop.Kids.Add(edge.Tag);
                    }
                    face.Kids.Add(loop.Tag);
                }
            }
            return b.Tag;
        }

        /// <summary>A vertex of the body at the position.</summary>
        internal static int Vertex(int body, double[] position)
        {
            var vertex = Kernel.New(CLASS_t.VERTEX, body);
            var point = Kernel.New(CLASS_t.POINT, body);
            point.Doubles = position;
            vertex.Geom = point.Tag;
            return vertex.Tag;
        }

        /// <summary>Twice the ring's area times its normal (Newell's sum).</summary>
        static double[] Newell(List<double[]> ring) =>
            Enumerable.Range(0, ring.Count).Aggregate(new double[3], (s, i) => Kernel.Add(s, Kernel.Cross(ring[i], ring[(i + 1) % ring.Count])));

        public static ERROR.code_t create_sheet_polygon(int n_vertices, VECTOR_t[] vertices, out BODY_t body)
        {
            body = BODY_t.@null;
            if (!Kernel.Started) return Kernel.NotStarted("BODY.create_sheet_polygon");
            var ring = vertices.Take(n_vertices).Select(v => v.ToArray()).ToList();
            double[] n = Kernel.Unit(Newell(ring));
            if (ring.Count < 3 || Kernel.Length(n) == 0 || ring.Any(p => Math.Abs(Kernel.Dot(Kernel.Sub(p, ring[0]), n)) > 1e-6))
                return Kernel.Fail(ERROR.code_t.bad_value, "BODY.create_sheet_polygon");
            body = PlanarSheet(ring[0].Concat(n).Concat(Kernel.Unit(Kernel.Sub(ring[1], ring[0]))).ToArray(), new List<List<List<double[]>>> { new List<List<double[]>> { ring } });
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t make_curves_outline(int n_bodies, BODY_t[] bodies, TRANSF_t[] transfs, VECTOR1_t direction, make_curves_outline_o_t* options,
            int* n_curves, CURVE_t** curves, INTERVAL_t** intervals, TOPOL_t** outer_faces, int** faces_per_loop, double** edge_separations, double* max_separation)
        {
            *n_curves = 0;
            double[] d = Kernel.Unit(direction.ToArray());
            double[] u = Kernel.Unit(Kernel.Cross(d, Math.Abs(d[0]) < 0.9 ? new double[] { 1, 0, 0 } : new double[] { 0, 1, 0 })), v = Kernel.Cross(d, u);
            var hulls = new List<List<double[]>>();
            for (int i = 0; i < n_bodies; i++)
            {
                if (Kernel.Get(bodies[i].Value, CLASS_t.BODY) == null) return Kernel.BadTag("BODY.make_curves_outline");
                var m = transfs != null && transfs.Length > i ? Kernel.Get(transfs[i].Value, CLASS_t.TRANSF)?.Doubles : null;
                var hull = Hull(Corners(bodies[i].Value).Select(p => m == null ? p : Kernel.Apply(m, p, 1)).Select(p => new[] { Kernel.Dot(p, u), Kernel.Dot(p, v) }).ToList());
                if (ConvexPlanes(bodies[i].Value) == null || hulls.Any(h => !Apart(h, hull))) return Kernel.NotDone("BODY.make_curves_outline");
                hulls.Add(hull);
            }
            double height = options != null ? Kernel.Dot(options->project_position.ToArray(), d) : 0;
            var lines = new List<CURVE_t>();
            var spans = new List<INTERVAL_t>();
            foreach (var hull in hulls)
                for (int i = 0; i < hull.Count; i++)
                {
                    double[] a = Lay(hull[i], u, v, d, height), b = Lay(hull[(i + 1) % hull.Count], u, v, d, height);
                    var line = Kernel.New(CLASS_t.LINE);
                    line.Doubles = a.Concat(Kernel.Unit(Kernel.Sub(b, a))).ToArray();
                    lines.Add(line.Tag);
                    spans.Add(new INTERVAL_t(0, Kernel.Length(Kernel.Sub(b, a))));
                }
            *n_curves = lines.Count;
            *curves = Kernel.Array(lines);
            *intervals = Kernel.Array(spans);
            if (outer_faces != null) *outer_faces = null;
            if (faces_per_loop != null) *faces_per_loop = null;
            if (edge_separations != null) *edge_separations = Kernel.Array(new double[lines.Count]);
            if (max_separation != null) *max_separation = 0;
            return ERROR.code_t.no_errors;
        }

        static double[] Lay(double[] p, double[] u, double[] v, double[] d, double height) => Kernel.Add(Kernel.Add(d.Select(c => c * height).ToArray(), u, p[0]), v, p[1]);

        /// <summary>The convex hull of points in the plane, anticlockwise, without repeated or straight-through corners.</summary>
        static List<double[]> Hull(List<double[]> points)
        {
            var sorted = points.OrderBy(p => p[0]).ThenBy(p => p[1]).ToList();
            var hull = new List<double[]>();
            double Turn(double[] o, double[] a, double[] b) => (a[0] - o[0]) * (b[1] - o[1]) - (a[1] - o[1]) * (b[0] - o[0]);
            for (int pass = 0; pass < 2; pass++)
            {
                int start = hull.Count;
                foreach (var p in sorted)
                {
                    while (hull.Count >= start + 2 && Turn(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 1e-12 * (1 + p[0] * p[0] + p[1] * p[1]))
                        hull.RemoveAt(hull.Count - 1);
                    hull.Add(p);
                }
                hull.RemoveAt(hull.Count - 1);
                sorted.Reverse();
            }
            return hull;
        }

        /// <summary>Whether a side of either convex polygon separates them by more than the kernel's tolerance.</summary>
        static bool Apart(List<double[]> a, List<double[]> b) => new[] { a, b }.Any(p => Enumerable.Range(0, p.Count).Any(i =>
        {
            double[] q = p[i], r = p[(i + 1) % p.Count];
            Func<double[], double> along = x => (x[0] - q[0]) * (r[1] - q[1]) - (x[1] - q[1]) * (r[0] - q[0]);
            double tol = 1e-6 * Math.Sqrt(Math.Pow(r[0] - q[0], 2) + Math.Pow(r[1] - q[1], 2));
            return a.Max(along) < b.Min(along) - tol || b.Max(along) < a.Min(along) - tol;
        }));
    }

    public static unsafe partial class CURVE
    {
        /// <summary>A line lying on a plane is one straight SP-curve on it, bounded by the interval.</summary>
        public static ERROR.code_t make_spcurves_2(CURVE_t curve, INTERVAL_t interval, SURF_t surf, double tolerance, make_spcurves_o_t* options, int* n_spcurves, SPCURVE_t** spcurves)
        {
            *n_spcurves = 0;
            *spcurves = null;
            var c = Kernel.Get(curve.Value, CLASS_t.CURVE);
            var s = Kernel.Get(surf.Value, CLASS_t.SURF);
            if (c == null || s == null) return Kernel.BadTag("CURVE.make_spcurves_2");
            if (c.Class != CLASS_t.LINE && c.Class != CLASS_t.SPCURVE || s.Class != CLASS_t.PLANE) return Kernel.NotDone("CURVE.make_spcurves_2");
            double[] ends = { interval.value[0], interval.value[1] }, n = s.Doubles.Skip(3).Take(3).ToArray();
            if (ends.Any(t => Math.Abs(Kernel.Dot(Kernel.Sub(Eval.Curve(c, t), s.Doubles.Take(3).ToArray()), n)) > Math.Max(tolerance, Kernel.Precision)))
                return Kernel.Fail(ERROR.code_t.bad_value, "CURVE.make_spcurves_2");
            var sp = Kernel.New(CLASS_t.SPCURVE);
            sp.Doubles = c.Doubles.Take(6).Concat(ends).ToArray();
            sp.Geom = s.Tag;
            *n_spcurves = 1;
            *spcurves = Kernel.Array(new[] { new SPCURVE_t(sp.Tag) });
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class SURF
    {
        /// <summary>A planar sheet with one face for each trim set, its loops the straight curves of each trim loop joined end to end within the tolerance.</summary>
        public static ERROR.code_t make_sheet_trimmed(SURF_t surf, trim_data_t trim_data, double tolerance, make_sheet_trimmed_o_t* options, BODY_t* body, check_state_t* state)
        {
            *body = 0;
            *state = check_state_t.fault;
            var s = Kernel.Get(surf.Value, CLASS_t.SURF);
            if (s == null) return Kernel.BadTag("SURF.make_sheet_trimmed");
            var pieces = new List<Tuple<int, int, double[][]>>();
            for (int i = 0; i < trim_data.n_spcurves; i++)
            {
                var c = Kernel.Get(trim_data.spcurves[i].Value, CLASS_t.CURVE);
                if (c == null) return Kernel.BadTag("SURF.make_sheet_trimmed");
                if (c.Class != CLASS_t.LINE && c.Class != CLASS_t.SPCURVE || s.Class != CLASS_t.PLANE) return Kernel.NotDone("SURF.make_sheet_trimmed");
                INTERVAL_t span = trim_data.intervals[i];
                pieces.Add(Tuple.Create(trim_data.trim_set[i], trim_data.trim_loop[i], new[] { Eval.Curve(c, span.value[0]), Eval.Curve(c, span.value[1]) }));
            }
            var faces = pieces.GroupBy(p => p.Item1).Select(set => set.GroupBy(p => p.Item2).Select(loop => Ring(loop.Select(p => p.Item3).ToList(), Math.Max(tolerance, 1e-6))).ToList()).ToList();
            if (faces.Count == 0 || faces.Any(f => f.Contains(null))) return Kernel.Fail(ERROR.code_t.bad_value, "SURF.make_sheet_trimmed");
            *body = BODY.PlanarSheet(s.Doubles, faces, s.Tag);
            *state = check_state_t.ok;
            return ERROR.code_t.no_errors;
        }

        /// <summary>The corners of the segments joined end to end into one closed ring, else null.</summary>
        static List<double[]> Ring(List<double[][]> segments, double tolerance)
        {
            Func<double[], double[], bool> meet = (a, b) => Kernel.Length(Kernel.Sub(a, b)) <= tolerance;
            var ring = new List<double[]> { segments[0][0] };
            double[] end = segments[0][1];
            var rest = segments.Skip(1).ToList();
            while (rest.Count > 0)
            {
                var next = rest.FirstOrDefault(g => meet(g[0], end) || meet(g[1], end));
                if (next == null) return null;
                rest.Remove(next);
                ring.Add(end);
                end = meet(next[0], end) ? next[1] : next[0];
            }
            return ring.Count > 2 && meet(end, ring[0]) ? ring : null;
        }
    }
}
