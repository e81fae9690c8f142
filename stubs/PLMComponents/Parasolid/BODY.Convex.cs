// Stand-in for the geometry kernel wrapper's BODY.intersect_bodies, TOPOL.clash, TOPOL.range_geom_array
// and TOPOL.range_array_vector (PLMComponents.Parasolid.PK_.Unsafe), done exactly for the bodies the
// stand-in can hold in closed form: convex solids bounded by planar faces (blocks). A wire body of
// straight edges is clipped to them; two blocks with parallel faces intersect in a block (touching
// ones whose regions were made void, in the rectangle of face they share); two convex solids clash
// when no face normal or edge cross product separates them; bodies of straight edges are nearest a
// plane at a vertex; a point's distance to a block adds up its heights outside the block's faces
// (rectangles are made as BODY.Outline.cs's planar sheets). TOPOL.range_geom: a point is nearest a
// planar face of straight edges at its foot on the plane, where that lies inside the face's loops,
// else at the nearest point of its edges.
// Other bodies answer not_implemented.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        /// <summary>The outward planes (point, normal) of a convex solid of planar faces, else null.</summary>
        internal static List<double[][]> ConvexPlanes(int body)
        {
            var b = Kernel.Get(body, CLASS_t.BODY);
            if (b == null || b.Type != (int)type_t.solid) return null;
            var planes = new List<double[][]>();
            foreach (var face in Kernel.Of(body, CLASS_t.FACE))
            {
                var plane = Kernel.Get(face.Geom, CLASS_t.PLANE);
                if (plane == null) return null;
                planes.Add(new[] { plane.Doubles.Take(3).ToArray(), Topo.Outward(face, plane) });
            }
            var corners = Corners(body);
            return planes.Count > 3 && corners.All(p => planes.All(q => Kernel.Dot(Kernel.Sub(p, q[0]), q[1]) < 1e-9)) ? planes : null;
        }

        /// <summary>The block spanning lo to hi along three perpendicular directions.</summary>
        static BODY_t Block(List<double[]> axes, double[] lo, double[] hi)
        {
            double[] z = axes[2], x = axes[0];
            if (Kernel.Dot(Kernel.Cross(axes[0], axes[1]), z) < 0) z = z.Select(c => -c).ToArray();
            double[] origin = Enumerable.Range(0, 3).Aggregate(new double[3], (o, i) => Kernel.Add(o, axes[i], i == 2 && z != axes[2] ? hi[i] : i == 2 ? lo[i] : (lo[i] + hi[i]) / 2));
            var basis = new AXIS2_sf_t { location = new VECTOR_t(origin[0], origin[1], origin[2]), axis = new VECTOR1_t(z[0], z[1], z[2]), ref_direction = new VECTOR1_t(x[0], x[1], x[2]) };
            BODY_t block;
            create_solid_block(hi[0] - lo[0], hi[1] - lo[1], hi[2] - lo[2], &basis, &block);
            return block;
        }

        /// <summary>The three face directions of a block (a convex solid of six planar faces), else null.</summary>
        static List<double[]> BlockAxes(int body)
        {
            var planes = ConvexPlanes(body);
            if (planes == null || planes.Count != 6) return null;
            var axes = new List<double[]>();
            foreach (var q in planes)
                if (!axes.Any(a => Parallel(a, q[1]))) axes.Add(Kernel.Unit(q[1]));
            return axes.Count == 3 ? axes : null;
        }

        /// <summary>Whether two directions of unit length are parallel, either way round.</summary>
        internal static bool Parallel(double[] a, double[] b) => Math.Abs(Math.Abs(Kernel.Dot(a, b)) - 1) < 1e-9;

        internal static List<double[]> Corners(int body) => Kernel.Of(body, CLASS_t.VERTEX).Select(v => Kernel.Pos(v.Geom)).ToList();

        /// <summary>A sheet body of one planar face, the parallelogram at corner spanned by u and v.</summary>
        static BODY_t Rectangle(double[] corner, double[] u, double[] v) =>
            PlanarSheet(Kernel.Add(corner, Kernel.Add(u, v), 0.5).Concat(Kernel.Unit(Kernel.Cross(u, v))).Concat(Kernel.Unit(u)).ToArray(), new List<List<List<double[]>>>
                { new List<List<double[]>> { new List<double[]> { corner, Kernel.Add(corner, u), Kernel.Add(Kernel.Add(corner, u), v), Kernel.Add(corner, v) } } });

        /// <summary>The lines of a wire body's edges: point, direction and interval.</summary>
        static List<double[]> Segments(int body) => Kernel.Of(body, CLASS_t.EDGE).Select(e =>
        {
            var line = Kernel.Get(e.Geom, CLASS_t.LINE);
            return line == null || e.Doubles.Length < 2 ? null : line.Doubles.Take(6).Concat(e.Doubles.Take(2)).ToArray();
        }).ToList();

        /// <summary>
        /// The body cut to the common part with all tools; the body and the tools are used up.
        /// A wire of straight edges keeps the pieces of its edges inside the convex tools; a block
        /// and blocks with parallel faces give the common block.
        /// </summary>
        public static ERROR.code_t intersect_bodies(BODY_t body, int n_tools, BODY_t[] tools, int* n_bodies, BODY_t** bodies)
        {
            *n_bodies = 0; *bodies = null;
            var b = Kernel.Get(body.Value, CLASS_t.BODY);
            if (b == null || tools.Take(n_tools).Any(t => Kernel.Get(t.Value, CLASS_t.BODY) == null)) return Kernel.BadTag("BODY.intersect_bodies");
            var toolPlanes = tools.Take(n_tools).Select(t => ConvexPlanes(t.Value)).ToList();
            if (toolPlanes.Any(p => p == null)) return Kernel.NotDone("BODY.intersect_bodies");
            var results = new List<BODY_t>();
            if (b.Type == (int)type_t.wire)
            {
                var segments = Segments(body.Value);
                if (segments.Any(s => s == null)) return Kernel.NotDone("BODY.intersect_bodies");
                foreach (var s in segments)
                {
                    double[] p = s.Take(3).ToArray(), d = s.Skip(3).Take(3).ToArray();
                    double t0 = s[6], t1 = s[7];
                    foreach (var q in toolPlanes.SelectMany(x => x))
                    {
                        double a = Kernel.Dot(Kernel.Sub(p, q[0]), q[1]), rate = Kernel.Dot(d, q[1]);
                        if (Math.Abs(rate) < 1e-12) { if (a > 1e-9) t1 = t0 - 1; continue; }
                        double t = -a / rate;
                        if (rate > 0) t1 = Math.Min(t1, t); else t0 = Math.Max(t0, t);
                    }
                    if (t1 - t0 <= Kernel.Precision) continue;
                    LINE_t line; BODY_t piece;
                    var data = new LINE_sf_t();
                    data.basis_set.location = new VECTOR_t(p[0], p[1], p[2]);
                    data.basis_set.axis = new VECTOR1_t(d[0], d[1], d[2]);
                    LINE.create(&data, &line);
                    var interval = new INTERVAL_t();
                    interval.value[0] = t0; interval.value[1] = t1;
                    if (CURVE.make_wire_body((CURVE_t)line, interval, &piece) == ERROR.code_t.no_errors) results.Add(piece);
                }
            }
            else
            {
                // Blocks: the common interval along each of the body's three face directions.
                var axes = BlockAxes(body.Value);
                if (axes == null || toolPlanes.Any(p => p.Count != 6) || toolPlanes.SelectMany(x => x).Any(q => !axes.Any(a => Parallel(a, q[1]))))
                    return Kernel.NotDone("BODY.intersect_bodies");
                var lo = new double[3]; var hi = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    lo[i] = double.MinValue; hi[i] = double.MaxValue;
                    foreach (int solid in new[] { body.Value }.Concat(tools.Take(n_tools).Select(t => t.Value)))
                    {
                        var along = Corners(solid).Select(c => Kernel.Dot(c, axes[i])).ToList();
                        lo[i] = Math.Max(lo[i], along.Min()); hi[i] = Math.Min(hi[i], along.Max());
                    }
                }
                // Solids whose regions were made void are shells: touching ones share a rectangle of face.
                bool shells = new[] { body.Value }.Concat(tools.Take(n_tools).Select(t => t.Value)).All(t => Kernel.Of(t, CLASS_t.REGION).All(r => r.Type == 0));
                var flat = Enumerable.Range(0, 3).Where(i => Math.Abs(hi[i] - lo[i]) <= Kernel.Precision).ToList();
                if (shells && !(flat.Count == 1 && Enumerable.Range(0, 3).All(i => hi[i] - lo[i] > Kernel.Precision || flat.Contains(i))))
                    return Kernel.NotDone("BODY.intersect_bodies");
                if (shells)
                {
                    int a = flat[0], u = (a + 1) % 3, w = (a + 2) % 3;
                    double[] corner = Kernel.Add(Kernel.Add(Kernel.Add(new double[3], axes[a], lo[a]), axes[u], lo[u]), axes[w], lo[w]);
                    results.Add(Rectangle(corner, axes[u].Select(c => c * (hi[u] - lo[u])).ToArray(), axes[w].Select(c => c * (hi[w] - lo[w])).ToArray()));
                }
                else if (Enumerable.Range(0, 3).All(i => hi[i] - lo[i] > Kernel.Precision))
                    results.Add(Block(axes, lo, hi));
            }
            Kernel.Delete(body.Value);
            foreach (var t in tools.Take(n_tools)) Kernel.Delete(t.Value);
            *n_bodies = results.Count;
            *bodies = results.Count > 0 ? Kernel.Array(results) : null;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class TOPOL
    {
        /// <summary>
        /// Clashes between the convex solid targets and tools (placed where their tags are): a pair
        /// overlaps (positive) unless a face normal or an edge cross product separates them; a pair
        /// that only touches abuts (abut_no_class).
        /// </summary>
        public static ERROR.code_t clash(int n_targets, TOPOL_t[] targets, TRANSF_t[] target_transfs, int n_tools, TOPOL_t[] tools, TRANSF_t[] tool_transfs, clash_o_t* options, int* n_clashes, clash_t** clashes)
        {
            *n_clashes = 0; *clashes = null;
            if (targets.Take(n_targets).Concat(tools.Take(n_tools)).Any(t => BODY.ConvexPlanes(t.Value) == null))
                return Kernel.NotDone("TOPOL.clash");
            var found = new List<clash_t>();
            foreach (var a in targets.Take(n_targets))
                foreach (var b in tools.Take(n_tools))
                {
                    double gap = Overlap(a.Value, b.Value);
                    if (gap < -Kernel.Precision) continue;
                    found.Add(new clash_t { clash_type = gap <= Kernel.Precision ? clash_type_t.abut_no_class : clash_type_t.positive, topol_1 = a, topol_2 = b });
                    if (options != null && options->find_all == LOGICAL_t.@false) break;
                }
            *n_clashes = found.Count;
            *clashes = found.Count > 0 ? Kernel.Array(found) : null;
            return ERROR.code_t.no_errors;
        }

        /// <summary>
        /// The least distance between bodies of straight edges and planes: a polyhedron is nearest
        /// a plane at a vertex; bodies that reach through a plane answer non_positive.
        /// </summary>
        public static ERROR.code_t range_geom_array(int n_topols, TOPOL_t[] topols, int n_geoms, GEOM_t[] geoms, range_geom_array_o_t* options, range_result_t* result, range_2_r_t* range)
        {
            *result = range_result_t.not_found;
            var bodies = topols.Take(n_topols).Select(t => Kernel.Get(t.Value, CLASS_t.BODY)).ToList();
            var planes = geoms.Take(n_geoms).Select(g => Kernel.Get(g.Value, CLASS_t.PLANE)).ToList();
            if (bodies.Any(b => b == null) || planes.Any(p => p == null)) return Kernel.BadTag("TOPOL.range_geom_array");
            if (bodies.Any(b => Kernel.Of(b.Tag, CLASS_t.EDGE).Any(e => Kernel.Get(e.Geom, CLASS_t.LINE) == null))) return Kernel.NotDone("TOPOL.range_geom_array");
            var heights = bodies.SelectMany(b => BODY.Corners(b.Tag)).SelectMany(v => planes.Select(p => Kernel.Dot(Kernel.Sub(v, p.Doubles.Take(3).ToArray()), p.Doubles.Skip(3).Take(3).ToArray()))).ToList();
            if (heights.Count == 0) return Kernel.NotDone("TOPOL.range_geom_array");
            bool through = heights.Min() < 0 && heights.Max() > 0;
            *result = through ? range_result_t.non_positive : range_result_t.DISTANCE_RESULT;
            range->distance = through ? 0 : heights.Min(Math.Abs);
            return ERROR.code_t.no_errors;
        }

        /// <summary>The least distance from a point to blocks (solids of six faces in three directions): nought inside.</summary>
        public static ERROR.code_t range_array_vector(int n_topols, TOPOL_t[] topols, VECTOR_t vector, range_array_vector_o_t options, out range_result_t result, out range_1_r_t range)
        {
            result = range_result_t.not_found;
            range = default(range_1_r_t);
            double[] p = vector.ToArray();
            double best = double.MaxValue;
            foreach (var t in topols.Take(n_topols))
            {
                var planes = BODY.ConvexPlanes(t.Value);
                if (planes == null || planes.Count != 6) return Kernel.NotDone("TOPOL.range_array_vector");
                // Outside each pair of opposite faces by the larger of the two heights, if any.
                var outside = planes.Select(q => Math.Max(0, Kernel.Dot(Kernel.Sub(p, q[0]), Kernel.Unit(q[1])))).ToList();
                var axes = planes.Select(q => Kernel.Unit(q[1])).ToList();
                if (axes.Any(a => axes.Count(b => BODY.Parallel(a, b)) != 2 || axes.Count(b => Math.Abs(Kernel.Dot(a, b)) < 1e-9) != 4))
                    return Kernel.NotDone("TOPOL.range_array_vector");
                best = Math.Min(best, Math.Sqrt(outside.Sum(h => h * h)));
            }
            if (best == double.MaxValue) return Kernel.NotDone("TOPOL.range_array_vector");
            result = range_result_t.DISTANCE_RESULT;
            range.distance = best;
            return ERROR.code_t.no_errors;
        }

        /// <summary>
        /// The least distance from a point to a planar face of straight edges: the point's foot on
        /// the plane where the loops' edges cross a line from it along the plane's u direction an odd
        /// number of times (inside the face), else the nearest point of the face's edges.
        /// </summary>
        public static ERROR.code_t range_geom(TOPOL_t topol, GEOM_t geom, range_geom_o_t* options, range_result_t* result, range_2_r_t* range)
        {
            *result = range_result_t.not_found;
            if (Kernel.Get(topol.Value) == null || Kernel.Get(geom.Value) == null) return Kernel.BadTag("TOPOL.range_geom");
            var point = Kernel.Get(geom.Value, CLASS_t.POINT);
            var face = Kernel.Get(topol.Value, CLASS_t.FACE);
            var plane = face == null ? null : Kernel.Get(face.Geom, CLASS_t.PLANE);
            var edges = plane == null ? new List<Ent>() : Topo.EdgesOfFace(face).Select(e => Kernel.Get(e)).ToList();
            if (point == null || edges.Count == 0 || edges.Any(e => Kernel.Get(e.Geom, CLASS_t.LINE) == null || e.Kids.Count != 2))
                return Kernel.NotDone("TOPOL.range_geom");
            double[] p = point.Doubles, n = plane.Doubles.Skip(3).Take(3).ToArray();
            double[] foot = Kernel.Add(p, n, -Kernel.Dot(Kernel.Sub(p, plane.Doubles.Take(3).ToArray()), n)), f = Eval.SurfaceParam(plane, foot);
            var ends = edges.Select(e => e.Kids.Select(v => Kernel.Points(v)[0]).ToArray()).ToList();
            bool inside = ends.Select(s => s.Select(q => Eval.SurfaceParam(plane, q)).ToArray()).Count(s =>
                (s[0][1] > f[1]) != (s[1][1] > f[1]) && s[0][0] + (f[1] - s[0][1]) / (s[1][1] - s[0][1]) * (s[1][0] - s[0][0]) > f[0]) % 2 == 1;
            double[] near = inside ? foot : ends.Select(s =>
            {
                double[] d = Kernel.Sub(s[1], s[0]);
                return Kernel.Add(s[0], d, Math.Max(0, Math.Min(1, Kernel.Dot(Kernel.Sub(p, s[0]), d) / Kernel.Dot(d, d))));
            }).OrderBy(q => Kernel.Length(Kernel.Sub(p, q))).First();
            *result = range_result_t.DISTANCE_RESULT;
            range->distance = Kernel.Length(Kernel.Sub(p, near));
            range->endsI0 = new range_end_t { entity = topol, vector = new VECTOR_t(near) };
            range->endsI1 = new range_end_t { vector = new VECTOR_t(p) };
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t range_geom(TOPOL_t topol, GEOM_t geom, range_geom_o_t options, out range_result_t result, out range_2_r_t range)
        {
            range_result_t r = range_result_t.not_found;
            range_2_r_t d = default(range_2_r_t);
            var code = range_geom(topol, geom, &options, &r, &d);
            result = r;
            range = d;
            return code;
        }

        /// <summary>The least overlap of two convex solids over the separating directions (negative: apart).</summary>
        static double Overlap(int a, int b)
        {
            List<double[]> ca = BODY.Corners(a), cb = BODY.Corners(b);
            var normals = BODY.ConvexPlanes(a).Concat(BODY.ConvexPlanes(b)).Select(p => p[1]).ToList();
            Func<int, List<double[]>> edges = body => Kernel.Of(body, CLASS_t.EDGE).Select(e => Kernel.Get(e.Geom, CLASS_t.LINE)?.Doubles.Skip(3).Take(3).ToArray()).Where(d => d != null).ToList();
            foreach (var da in edges(a))
                foreach (var db in edges(b))
                    if (Kernel.Length(Kernel.Cross(da, db)) > 1e-9) normals.Add(Kernel.Unit(Kernel.Cross(da, db)));
            return normals.Min(n =>
            {
                var pa = ca.Select(p => Kernel.Dot(p, n)).ToList();
                var pb = cb.Select(p => Kernel.Dot(p, n)).ToList();
                return Math.Min(pa.Max(), pb.Max()) - Math.Max(pa.Min(), pb.Min());
            });
        }
    }
}
