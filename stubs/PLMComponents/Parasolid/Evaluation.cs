// Stand-in for the geometry kernel wrapper's evaluation functions of CURVE, SURF, EDGE and FACE
// (PLMComponents.Parasolid.PK_.Unsafe). Lines, and the straight SP-curves made on planes
// (BODY.Outline.cs; bounded by their interval), run loc + t dir; circles and ellipses run
// centre + a cos t ref + b sin t (axis x ref); planes run loc + u ref + v (axis x ref); cylinders
// run loc + r cos u ref + r sin u (axis x ref) + v axis. Other surfaces answer not_implemented.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static class PARAM
    {
        public enum periodic_t { absent = 0, present = 1 }
    }

    internal static class Eval
    {
        /// <summary>Position on a curve at t, or null for a curve the stand-in does not evaluate.</summary>
        internal static double[] Curve(Ent c, double t)
        {
            var d = c.Doubles;
            switch (c.Class)
            {
                case CLASS_t.LINE:
                case CLASS_t.SPCURVE: return Kernel.Add(d.Take(3).ToArray(), d.Skip(3).Take(3).ToArray(), t);
                case CLASS_t.CIRCLE:
                case CLASS_t.ELLIPSE:
                    double a = d[9], b = c.Class == CLASS_t.CIRCLE ? d[9] : d[10];
                    var refd = d.Skip(6).Take(3).ToArray();
                    var side = Kernel.Cross(d.Skip(3).Take(3).ToArray(), refd);
                    return Kernel.Add(Kernel.Add(d.Take(3).ToArray(), refd, a * Math.Cos(t)), side, b * Math.Sin(t));
                default: return null;
            }
        }

        internal static double? CurveParam(Ent c, double[] p)
        {
            var d = c.Doubles;
            var rel = Kernel.Sub(p, d.Take(3).ToArray());
            switch (c.Class)
            {
                case CLASS_t.LINE:
                case CLASS_t.SPCURVE: return Kernel.Dot(rel, d.Skip(3).Take(3).ToArray());
                case CLASS_t.CIRCLE:
                case CLASS_t.ELLIPSE:
                    double a = d[9], b = c.Class == CLASS_t.CIRCLE ? d[9] : d[10];
                    var refd = d.Skip(6).Take(3).ToArray();
                    var side = Kernel.Cross(d.Skip(3).Take(3).ToArray(), refd);
                    double t = Math.Atan2(Kernel.Dot(rel, side) / b, Kernel.Dot(rel, refd) / a);
                    return t < 0 ? t + 2 * Math.PI : t;
                default: return null;
            }
        }

        internal static double Length(Ent c, double t0, double t1)
        {
            const int steps = 256;
            double len = 0;
            var prev = Curve(c, t0);
            for (int i = 1; i <= steps; i++)
            {
                var p = Curve(c, t0 + (t1 - t0) * i / steps);
                len += Kernel.Length(Kernel.Sub(p, prev));
                prev = p;
            }
            return len;
        }

        /// <summary>Position and normal on a surface at (u, v), or null for one the stand-in does not evaluate.</summary>
        internal static double[][] Surface(Ent s, double u, double v)
        {
            var d = s.Doubles;
            var loc = d.Take(3).ToArray();
            var axis = d.Skip(3).Take(3).ToArray();
            var refd = d.Skip(6).Take(3).ToArray();
            var side = Kernel.Cross(axis, refd);
            switch (s.Class)
            {
                case CLASS_t.PLANE: return new[] { Kernel.Add(Kernel.Add(loc, refd, u), side, v), axis };
                case CLASS_t.CYL:
                    var radial = Kernel.Add(Kernel.Add(new double[3], refd, Math.Cos(u)), side, Math.Sin(u));
                    return new[] { Kernel.Add(Kernel.Add(loc, radial, d[9]), axis, v), radial };
                default: return null;
            }
        }

        internal static double[] SurfaceParam(Ent s, double[] p)
        {
            var d = s.Doubles;
            var rel = Kernel.Sub(p, d.Take(3).ToArray());
            var axis = d.Skip(3).Take(3).ToArray();
            var refd = d.Skip(6).Take(3).ToArray();
            var side = Kernel.Cross(axis, refd);
            switch (s.Class)
            {
                case CLASS_t.PLANE: return new[] { Kernel.Dot(rel, refd), Kernel.Dot(rel, side) };
                case CLASS_t.CYL:
                    double u = Math.Atan2(Kernel.Dot(rel, side), Kernel.Dot(rel, refd));
                    return new[] { u < 0 ? u + 2 * Math.PI : u, Kernel.Dot(rel, axis) };
                default: return null;
            }
        }

        /// <summary>The (u, v) of a face's vertices, in loop order.</summary>
        internal static List<double[]> FaceUVs(Ent face, Ent surf)
        {
            var verts = face.Kids.SelectMany(l => Kernel.Get(l).Kids).SelectMany(e => Kernel.Get(e).Kids).Distinct();
            return verts.Select(v => SurfaceParam(surf, Kernel.Points(v)[0])).ToList();
        }
    }

    public static unsafe partial class CURVE
    {
        public static ERROR.code_t eval(CURVE_t curve, double t, int n_derivs, VECTOR_t* p)
        {
            var c = Kernel.Get(curve.Value, CLASS_t.CURVE);
            if (c == null) return Kernel.BadTag("CURVE.eval");
            var pos = Eval.Curve(c, t);
            if (pos == null) return Kernel.NotDone("CURVE.eval");
            p[0] = new VECTOR_t(pos);
            for (int i = 1; i <= n_derivs; i++)
            {
                // Each derivative order gets the same central-difference estimate of the first
                // derivative (step 1e-6), so p[2] and higher repeat p[1]. Parasolid returns each
                // order's own exact derivative.
                double h = 1e-6;
                p[i] = new VECTOR_t(Kernel.Sub(Eval.Curve(c, t + h), Eval.Curve(c, t - h)).Select(x => x / (2 * h)).ToArray());
            }
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t parameterise_vector(CURVE_t curve, VECTOR_t vector, double* t)
        {
            var c = Kernel.Get(curve.Value, CLASS_t.CURVE);
            if (c == null) return Kernel.BadTag("CURVE.parameterise_vector");
            var p = Eval.CurveParam(c, vector.ToArray());
            if (p == null) return Kernel.NotDone("CURVE.parameterise_vector");
            *t = p.Value;
            return ERROR.code_t.no_errors;
        }

        /// <summary>The interval from start to end; on a closed curve it runs forward past 2 pi when it must.</summary>
        public static ERROR.code_t find_vector_interval(CURVE_t curve, VECTOR_t start, VECTOR_t end, INTERVAL_t* interval)
        {
            var c = Kernel.Get(curve.Value, CLASS_t.CURVE);
            if (c == null) return Kernel.BadTag("CURVE.find_vector_interval");
            var a = Eval.CurveParam(c, start.ToArray());
            var b = Eval.CurveParam(c, end.ToArray());
            if (a == null || b == null) return Kernel.NotDone("CURVE.find_vector_interval");
            double hi = b.Value;
            if (c.Class != CLASS_t.LINE && c.Class != CLASS_t.SPCURVE && hi <= a.Value) hi += 2 * Math.PI;
            *interval = new INTERVAL_t(a.Value, hi);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t find_length(CURVE_t curve, INTERVAL_t interval, double* length, INTERVAL_t* found)
        {
            var c = Kernel.Get(curve.Value, CLASS_t.CURVE);
            if (c == null) return Kernel.BadTag("CURVE.find_length");
            if (Eval.Curve(c, 0) == null) return Kernel.NotDone("CURVE.find_length");
            *length = Eval.Length(c, interval.value[0], interval.value[1]);
            if (found != null) *found = interval;
            return ERROR.code_t.no_errors;
        }

        /// <summary>Where two curves cross, with the parameter on each; answered for two lines.</summary>
        public static ERROR.code_t intersect_curve(CURVE_t first, CURVE_t second, int* n_points, VECTOR_t** points, double** first_params, double** second_params)
        {
            *n_points = 0;
            var a = Kernel.Get(first.Value, CLASS_t.CURVE);
            var b = Kernel.Get(second.Value, CLASS_t.CURVE);
            if (a == null || b == null) return Kernel.BadTag("CURVE.intersect_curve");
            if (a.Class != CLASS_t.LINE || b.Class != CLASS_t.LINE) return Kernel.NotDone("CURVE.intersect_curve");
            double[] p = a.Doubles.Take(3).ToArray(), u = a.Doubles.Skip(3).Take(3).ToArray();
            double[] q = b.Doubles.Take(3).ToArray(), v = b.Doubles.Skip(3).Take(3).ToArray();
            var n = Kernel.Cross(u, v);
            double nn = Kernel.Dot(n, n);
            if (nn <= 1e-24) return ERROR.code_t.no_errors;
            var w = Kernel.Sub(q, p);
            double s = Kernel.Dot(Kernel.Cross(w, v), n) / nn, t = Kernel.Dot(Kernel.Cross(w, u), n) / nn;
            var hit = Kernel.Add(p, u, s);
            if (Kernel.Length(Kernel.Sub(hit, Kernel.Add(q, v, t))) > Math.Max(Kernel.Precision, 1e-6)) return ERROR.code_t.no_errors;
            *n_points = 1;
            *points = Kernel.Array(new[] { new VECTOR_t(hit) });
            *first_params = Kernel.Array(new[] { s });
            *second_params = Kernel.Array(new[] { t });
            return ERROR.code_t.no_errors;
        }

        /// <summary>Lines are unbounded (the interval is the kernel's size box); SP-curves keep theirs; circles and ellipses run 0 to 2 pi.</summary>
        public static ERROR.code_t ask_interval(CURVE_t curve, INTERVAL_t* interval)
        {
            var c = Kernel.Get(curve.Value, CLASS_t.CURVE);
            if (c == null) return Kernel.BadTag("CURVE.ask_interval");
            *interval = c.Class == CLASS_t.LINE ? new INTERVAL_t(-1e3, 1e3) : c.Class == CLASS_t.SPCURVE ? new INTERVAL_t(c.Doubles[6], c.Doubles[7]) : new INTERVAL_t(0, 2 * Math.PI);
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class SURF
    {
        public static ERROR.code_t eval(SURF_t surf, UV_t uv, int n_u_derivs, int n_v_derivs, LOGICAL_t triangular, VECTOR_t* p)
        {
            var s = Kernel.Get(surf.Value, CLASS_t.SURF);
            if (s == null) return Kernel.BadTag("SURF.eval");
            // n_u_derivs, n_v_derivs and triangular are ignored, and only the position is written
            // to p[0]. Parasolid also fills p with the requested partial derivatives after the
            // position.
            var r = Eval.Surface(s, uv.param[0], uv.param[1]);
            if (r == null) return Kernel.NotDone("SURF.eval");
            *p = new VECTOR_t(r[0]);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t eval_with_normal(SURF_t surf, UV_t uv, int n_u_derivs, int n_v_derivs, LOGICAL_t triangular, VECTOR_t* p, VECTOR_t* normal)
        {
            var s = Kernel.Get(surf.Value, CLASS_t.SURF);
            if (s == null) return Kernel.BadTag("SURF.eval_with_normal");
            var r = Eval.Surface(s, uv.param[0], uv.param[1]);
            if (r == null) return Kernel.NotDone("SURF.eval_with_normal");
            *p = new VECTOR_t(r[0]);
            *normal = new VECTOR_t(r[1]);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t parameterise_vector(SURF_t surf, VECTOR_t vector, UV_t* uv)
        {
            var s = Kernel.Get(surf.Value, CLASS_t.SURF);
            if (s == null) return Kernel.BadTag("SURF.parameterise_vector");
            var r = Eval.SurfaceParam(s, vector.ToArray());
            if (r == null) return Kernel.NotDone("SURF.parameterise_vector");
            uv->param[0] = r[0];
            uv->param[1] = r[1];
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class FACE
    {
        public static ERROR.code_t find_uvbox(FACE_t face, UVBOX_t* uvbox)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            var s = f == null ? null : Kernel.Get(f.Geom);
            if (s == null) return Kernel.BadTag("FACE.find_uvbox");
            var uvs = Eval.FaceUVs(f, s);
            // The box spans only the vertices' (u, v), so it can be smaller than Parasolid's box,
            // which covers the whole face. A cylindrical face whose arcs bulge between vertices
            // gets a u range that is too narrow here.
            if (uvs.Count == 0 || uvs.Any(x => x == null)) return Kernel.NotDone("FACE.find_uvbox");
            uvbox->param[0] = uvs.Min(x => x[0]); uvbox->param[1] = uvs.Min(x => x[1]);
            uvbox->param[2] = uvs.Max(x => x[0]); uvbox->param[3] = uvs.Max(x => x[1]);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t find_uvbox(FACE_t face, out UVBOX_t uvbox)
        {
            UVBOX_t b = default(UVBOX_t);
            var code = find_uvbox(face, &b);
            uvbox = b;
            return code;
        }

        public static ERROR.code_t is_periodic(FACE_t face, PARAM.periodic_t* u, PARAM.periodic_t* v)
        {
            var f = Kernel.Get(face.Value, CLASS_t.FACE);
            var s = f == null ? null : Kernel.Get(f.Geom);
            if (s == null) return Kernel.BadTag("FACE.is_periodic");
            *u = s.Class == CLASS_t.PLANE ? PARAM.periodic_t.absent : PARAM.periodic_t.present;
            *v = s.Class == CLASS_t.SPHERE || s.Class == CLASS_t.TORUS ? PARAM.periodic_t.present : PARAM.periodic_t.absent;
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class EDGE
    {
        public enum vertex_type_t { open_c = 3650, closed_c = 3651, ring_c = 3652 }

        public struct ask_type_t { public vertex_type_t vertex_type; }

        public static ERROR.code_t ask_type(EDGE_t edge, ask_type_t* type)
        {
            var e = Kernel.Get(edge.Value, CLASS_t.EDGE);
            if (e == null) return Kernel.BadTag("EDGE.ask_type");
            type->vertex_type = e.Kids.Count == 0 ? vertex_type_t.ring_c : e.Kids.Count == 1 || e.Kids[0] == e.Kids[1] ? vertex_type_t.closed_c : vertex_type_t.open_c;
            return ERROR.code_t.no_errors;
        }

        /// <summary>The edge's curve, its class, end points and interval; sense is always with the curve here.</summary>
        public static ERROR.code_t ask_geometry(EDGE_t edge, LOGICAL_t want_interval, CURVE_t* curve, CLASS_t* curve_class, VECTOR_t* ends, INTERVAL_t* interval, LOGICAL_t* sense)
        {
            var e = Kernel.Get(edge.Value, CLASS_t.EDGE);
            if (e == null) return Kernel.BadTag("EDGE.ask_geometry");
            var c = Kernel.Get(e.Geom);
            *curve = e.Geom;
            *curve_class = c?.Class ?? CLASS_t.CLASS_null;
            if (ends != null && e.Kids.Count > 0)
            {
                ends[0] = new VECTOR_t(Kernel.Points(e.Kids[0])[0]);
                ends[1] = new VECTOR_t(Kernel.Points(e.Kids[e.Kids.Count - 1])[0]);
            }
            if (interval != null && e.Doubles.Length >= 2) *interval = new INTERVAL_t(e.Doubles[0], e.Doubles[1]);
            if (sense != null) *sense = LOGICAL_t.@true;
            return ERROR.code_t.no_errors;
        }

        /// <summary>Which part of the edge holds the point: a vertex, the edge, or null.</summary>
        public static ERROR.code_t contains_vector(EDGE_t edge, VECTOR_t vector, TOPOL_t* topol)
        {
            var e = Kernel.Get(edge.Value, CLASS_t.EDGE);
            var c = e == null ? null : Kernel.Get(e.Geom);
            if (c == null) return Kernel.BadTag("EDGE.contains_vector");
            var p = vector.ToArray();
            double tol = Math.Max(Kernel.Precision, 1e-6);
            *topol = 0;
            foreach (var v in e.Kids)
                if (Kernel.Length(Kernel.Sub(Kernel.Points(v)[0], p)) <= tol) { *topol = v; return ERROR.code_t.no_errors; }
            var t = Eval.CurveParam(c, p);
            if (t == null) return Kernel.NotDone("EDGE.contains_vector");
            double lo = e.Doubles.Length >= 2 ? e.Doubles[0] : double.MinValue, hi = e.Doubles.Length >= 2 ? e.Doubles[1] : double.MaxValue;
            if (Kernel.Length(Kernel.Sub(Eval.Curve(c, t.Value), p)) <= tol && (t >= lo - tol && t <= hi + tol || c.Class != CLASS_t.LINE && t + 2 * Math.PI <= hi + tol))
                *topol = edge.Value;
            return ERROR.code_t.no_errors;
        }
    }
}
