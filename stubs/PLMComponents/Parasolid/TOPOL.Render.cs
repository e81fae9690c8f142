// Stand-in for the geometry kernel wrapper's graphical output and facets
// (PLMComponents.Parasolid.PK_.Unsafe.TOPOL render_line / render_facet / facet): the kernel stand-in
// hands edges and faces to the frustrum's GO callbacks, and faces' triangles to the caller. Edges go
// out as line, circle or ellipse segments; a planar face bounded by one loop of straight edges goes
// out as one triangle strip; other faces go out empty.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    /// <summary>
    /// The edges and faces go to the frustrum's GO callbacks much as the kernel sends them. In this
    /// stub, though, a face gets facets only when it lies on a plane and is bounded by one loop of
    /// straight edges. The kernel facets faces of every surface type, so here a curved face is
    /// opened and closed with no facets sent between.
    /// </summary>
    public enum render_edge_t { all_edges = 1, all_edges_exc_marked = 2, no_edges = 3 }
    public enum render_bcurve_t { bcurve_all = 1, bcurve_none = 2 }
    public enum render_silhouette_t { silhouette_none = 1, silhouette_fancy = 2 }
    public enum render_vis_t { vis_all = 1, vis_visible = 2 }
    public enum facet_match_t { facet_match = 1, facet_no_match = 2 }
    public enum facet_go_normals_t { go_no_normals = 0, go_normals = 1 }
    public enum facet_go_strips_t { go_no_strips = 0, go_strips = 1 }

    public static unsafe partial class TOPOL
    {
        public struct render_line_o_t
        {
            public render_edge_t edge;
            public render_bcurve_t bcurve;
            public LOGICAL_t is_curve_chord_tol;
            public double curve_chord_tol;
            public double curve_chord_ang;
            public render_silhouette_t silhouette;
            public render_vis_t visibility;
            public render_line_o_t(bool defaults)
            {
                edge = render_edge_t.all_edges; bcurve = render_bcurve_t.bcurve_all; is_curve_chord_tol = LOGICAL_t.@false;
                curve_chord_tol = 0; curve_chord_ang = 0; silhouette = render_silhouette_t.silhouette_none; visibility = render_vis_t.vis_all;
            }
        }

        public struct facet_control_t
        {
            public facet_match_t match;
            public LOGICAL_t is_curve_chord_tol;
            public double curve_chord_tol;
            public LOGICAL_t is_surface_plane_tol;
            public double surface_plane_tol;
        }

        public struct facet_go_option_t
        {
            public facet_go_normals_t go_normals;
            public facet_go_strips_t go_strips;
            public int go_max_facets_per_strip;
        }

        public struct render_facet_o_t
        {
            public facet_control_t control;
            public facet_go_option_t go_option;
            public render_facet_o_t(bool defaults) { control = new facet_control_t { match = facet_match_t.facet_match }; go_option = default(facet_go_option_t); }
        }

        const int SegBody = 2003, SegEdge = 2006, SegRenderLine = 2007, SegFace = 2017, SegTriStrip = 2024;

        static void Go(GOSGMT.f_t fn, int segtyp, int tag, double[] geom, int ngeom, int[] lntp)
        {
            if (fn == null) return;
            int n = 1, nl = lntp.Length, ifail = 0;
            fixed (double* g = geom.Length > 0 ? geom : new double[1]) fixed (int* l = lntp)
                fn(&segtyp, &n, &tag, &ngeom, g, &nl, l, &ifail);
        }

        static void Open(int segtyp, int tag) { if (Kernel.Frustrum.goopsg != null) Go(new GOSGMT.f_t(Kernel.Frustrum.goopsg), segtyp, tag, new double[0], 0, new int[5]); }
        static void Close(int segtyp, int tag) { if (Kernel.Frustrum.goclsg != null) Go(new GOSGMT.f_t(Kernel.Frustrum.goclsg), segtyp, tag, new double[0], 0, new int[5]); }

        static double[] Moved(double[] p, double[] m, double w) => m == null ? p : Kernel.Apply(m, p, w);

        /// <summary>Hands the edges of the topologies to the frustrum as render-line segments, body by body.</summary>
        public static ERROR.code_t render_line(int n_topols, TOPOL_t[] topols, TRANSF_t[] transfs, TRANSF_t view, render_line_o_t* options)
        {
            if (!Kernel.Started) return Kernel.NotStarted("TOPOL.render_line");
            for (int i = 0; i < n_topols; i++)
            {
                var t = Kernel.Get(topols[i].Value);
                if (t == null) return Kernel.BadTag("TOPOL.render_line");
                var m = transfs != null && transfs.Length > i ? Kernel.Get(transfs[i].Value, CLASS_t.TRANSF)?.Doubles : null;
                var edges = t.Class == CLASS_t.EDGE ? new List<Ent> { t } : t.Class == CLASS_t.FACE ? Topo.EdgesOfFace(t).Select(Kernel.Get).ToList() : Kernel.Of(t.Tag, CLASS_t.EDGE).ToList();
                int body = t.Class == CLASS_t.BODY ? t.Tag : t.Body;
                Open(SegBody, body);
                foreach (var e in edges) Line(e, m);
                Close(SegBody, body);
            }
            return ERROR.code_t.no_errors;
        }

        static void Line(Ent edge, double[] m)
        {
            var c = Kernel.Get(edge.Geom);
            var ends = edge.Kids.Select(v => Moved(Kernel.Points(v)[0], m, 1)).ToList();
            var lntp = new int[5];
            double[] geom;
            if (c != null && (c.Class == CLASS_t.CIRCLE || c.Class == CLASS_t.ELLIPSE))
            {
                var centre = Moved(c.Doubles.Take(3).ToArray(), m, 1);
                var axis = Moved(c.Doubles.Skip(3).Take(3).ToArray(), m, 0);
                var refd = Moved(c.Doubles.Skip(6).Take(3).ToArray(), m, 0);
                bool arc = ends.Count == 2 && Kernel.Length(Kernel.Sub(ends[0], ends[1])) > Kernel.Precision;
                if (c.Class == CLASS_t.CIRCLE)
                {
                    lntp[1] = (int)(arc ? PK_LAYER_nodes_t.PK_LAYER_nodes_circle_arc_c : PK_LAYER_nodes_t.PK_LAYER_nodes_circle_c);
                    geom = centre.Concat(axis).Concat(new[] { c.Doubles[9] }).Concat(arc ? ends[0].Concat(ends[1]) : new double[0]).ToArray();
                }
                else
                {
                    lntp[1] = (int)(arc ? PK_LAYER_nodes_t.PK_LAYER_nodes_ellipse_arc_c : PK_LAYER_nodes_t.PK_LAYER_nodes_ellipse_c);
                    geom = centre.Concat(refd).Concat(Kernel.Cross(axis, refd)).Concat(new[] { c.Doubles[9], c.Doubles[10] }).Concat(arc ? ends[0].Concat(ends[1]) : new double[0]).ToArray();
                }
            }
            else if (ends.Count == 2)
            {
                lntp[1] = (int)PK_LAYER_nodes_t.PK_LAYER_nodes_line_c;
                geom = ends[0].Concat(ends[1]).ToArray();
            }
            else return;
            lntp[3] = (int)GeometryLineFlags.VISIBLE;
            lntp[4] = (int)GeometryLineType.EDGE;
            Go(Kernel.Frustrum.gosgmt, SegRenderLine, edge.Tag, geom, 2, lntp);
        }

        /// <summary>Hands the faces to the frustrum: each face is opened, its facets sent, and closed.</summary>
        public static ERROR.code_t render_facet(int n_topols, TOPOL_t[] topols, TRANSF_t[] transfs, TRANSF_t view, render_facet_o_t* options)
        {
            if (!Kernel.Started) return Kernel.NotStarted("TOPOL.render_facet");
            var faces = Faces(n_topols, topols);
            if (faces == null) return Kernel.BadTag("TOPOL.render_facet");
            foreach (var byBody in faces.GroupBy(f => f.Body))
            {
                Open(SegBody, byBody.Key);
                foreach (var f in byBody)
                {
                    Open(SegFace, f.Tag);
                    var strip = Strip(f);
                    if (strip != null) Go(Kernel.Frustrum.gosgmt, SegTriStrip, f.Tag, strip.Item1, strip.Item2, new[] { 0, (int)PK_facet_type_t.PK_facet_type_strips_c, strip.Item2, 0, 0 });
                    Close(SegFace, f.Tag);
                }
                Close(SegBody, byBody.Key);
            }
            return ERROR.code_t.no_errors;
        }

        /// <summary>
        /// The facets of the topologies' faces, the triangles of the strips render_facet hands to
        /// the frustrum (the view's): one row a triangle, its normal then its three corners wound
        /// round it, in model space (PK_TOPOL_facet's tables, in plain form).
        /// </summary>
        public static ERROR.code_t facet(int n_topols, TOPOL_t[] topols, out double[][] facets)
        {
            facets = new double[0][];
            if (!Kernel.Started) return Kernel.NotStarted("TOPOL.facet");
            var faces = Faces(n_topols, topols);
            if (faces == null) return Kernel.BadTag("TOPOL.facet");
            var rows = new List<double[]>();
            foreach (var strip in faces.Select(Strip).Where(s => s != null))
            {
                var normal = strip.Item1.Skip(3 * strip.Item2).Take(3).ToArray();
                for (int k = 0; k + 2 < strip.Item2; k++)
                {
                    var c = Enumerable.Range(k, 3).Select(j => strip.Item1.Skip(3 * j).Take(3).ToArray()).ToArray();
                    if (Kernel.Dot(Kernel.Cross(Kernel.Sub(c[1], c[0]), Kernel.Sub(c[2], c[0])), normal) < 0) c = new[] { c[0], c[2], c[1] };
                    rows.Add(normal.Concat(c.SelectMany(p => p)).ToArray());
                }
            }
            facets = rows.ToArray();
            return ERROR.code_t.no_errors;
        }

        /// <summary>The faces of the topologies (a face, or a body's or its entity's body's faces); null for a bad tag.</summary>
        static List<Ent> Faces(int n_topols, TOPOL_t[] topols)
        {
            var faces = new List<Ent>();
            for (int i = 0; i < n_topols; i++)
            {
                var t = Kernel.Get(topols[i].Value);
                if (t == null) return null;
                faces.AddRange(t.Class == CLASS_t.FACE ? new List<Ent> { t } : Kernel.Of(t.Class == CLASS_t.BODY ? t.Tag : t.Body, CLASS_t.FACE));
            }
            return faces;
        }

        /// <summary>Positions then normals of a triangle strip over a planar face with one loop of straight edges.</summary>
        static Tuple<double[], int> Strip(Ent face)
        {
            var s = Kernel.Get(face.Geom);
            if (s == null || s.Class != CLASS_t.PLANE || face.Kids.Count != 1) return null;
            var loop = Kernel.Get(face.Kids[0]);
            if (loop == null || loop.Kids.Count < 3 || loop.Kids.Any(e => Kernel.Get(e)?.Kids.Count != 2)) return null;
            var ring = new List<int>();
            foreach (var e in loop.Kids.Select(Kernel.Get))
                if (ring.Count == 0) ring.AddRange(e.Kids);
                else if (e.Kids[0] == ring.Last()) ring.Add(e.Kids[1]);
                else if (e.Kids[1] == ring.Last()) ring.Add(e.Kids[0]);
                else if (e.Kids.Contains(ring[0]) && ring.Count == 2) { ring.Reverse(); ring.Add(e.Kids[0] == ring.Last() ? e.Kids[1] : e.Kids[0]); }
                else return null;
            if (ring.Count > 1 && ring.First() == ring.Last()) ring.RemoveAt(ring.Count - 1);
            var order = new List<int>();
            for (int lo = 0, hi = ring.Count - 1; lo <= hi; lo++, hi--) { order.Add(ring[lo]); if (lo != hi) order.Add(ring[hi]); }
            var normal = s.Doubles.Skip(3).Take(3).ToArray();
            if (face.Type != 0) normal = normal.Select(x => -x).ToArray();
            var geom = order.SelectMany(v => Kernel.Points(v)[0]).Concat(order.SelectMany(v => normal)).ToArray();
            return Tuple.Create(geom, order.Count);
        }
    }
}
