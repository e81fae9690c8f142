// Stand-in for the geometry kernel wrapper's BODY functions that make a solid from facets
// (PLMComponents.Parasolid.PK_.Unsafe): sewing is done exactly for sheets of planar faces with one
// loop of straight edges each (planar sheets from polygons: BODY.Outline.cs) that sew into one body;
// other sheets answer not_implemented with no body.
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        /// <summary>
        /// Sews the sheets into one body, which takes their place: corners nearer than the gap width
        /// are one vertex, and the sides of faces between the same two vertices one edge. Where every
        /// edge has a face on each side the body is a solid, its faces turned outward, else a sheet.
        /// Sheets that fall apart into several bodies, or whose faces cannot be turned alike, answer
        /// not_implemented.
        /// </summary>
        public static ERROR.code_t sew_bodies(int n_bodies, BODY_t[] bodies, double gap_width, out int n_sewn_bodies, out BODY_t[] sewn_bodies)
        {
            n_sewn_bodies = 0;
            sewn_bodies = new BODY_t[0];
            var faces = new List<Ent>();
            for (int i = 0; i < n_bodies; i++)
            {
                var sheet = Kernel.Get(bodies[i].Value, CLASS_t.BODY);
                if (sheet == null) return Kernel.BadTag("BODY.sew_bodies");
                if (sheet.Type != (int)type_t.sheet) return Kernel.NotDone("BODY.sew_bodies");
                faces.AddRange(Kernel.Of(bodies[i].Value, CLASS_t.FACE));
            }
            if (faces.Count == 0 || faces.Any(f => f.Kids.Count != 1 || Kernel.Get(f.Geom, CLASS_t.PLANE) == null || Topo.EdgesOfFace(f).Any(e => Kernel.Get(Kernel.Get(e).Geom, CLASS_t.LINE) == null)))
                return Kernel.NotDone("BODY.sew_bodies");
            // Each face's ring of corners, as indices of the sewn vertices.
            var points = new List<double[]>();
            int Point(double[] p)
            {
                int k = points.FindIndex(q => Kernel.Length(Kernel.Sub(p, q)) <= System.Math.Max(gap_width, Kernel.Precision));
                if (k < 0) { points.Add(p); k = points.Count - 1; }
                return k;
            }
            var rings = faces.Select(f =>
            {
                var loop = Kernel.Get(f.Kids[0]).Kids;
                return loop.Select((e, i) => Point(Kernel.Pos(Kernel.Get(Kernel.Get(e).Kids.Intersect(Kernel.Get(loop[(i + loop.Count - 1) % loop.Count]).Kids).First()).Geom))).ToList();
            }).ToList();
            // The faces on each side: face and whether it runs along the edge from its lower vertex.
            var sides = new Dictionary<(int, int), List<(int Face, bool Up)>>();
            for (int f = 0; f < rings.Count; f++)
                for (int i = 0; i < rings[f].Count; i++)
                {
                    int a = rings[f][i], b = rings[f][(i + 1) % rings[f].Count];
                    var key = (System.Math.Min(a, b), System.Math.Max(a, b));
                    if (!sides.TryGetValue(key, out var list)) sides[key] = list = new List<(int, bool)>();
                    list.Add((f, a < b));
                }
            if (sides.Values.Any(s => s.Count > 2)) return Kernel.NotDone("BODY.sew_bodies");
            // Faces either side of an edge run along it in opposite ways once turned alike.
            var turned = new bool?[rings.Count];
            turned[0] = false;
            var next = new Queue<int>(new[] { 0 });
            while (next.Count > 0)
            {
                int f = next.Dequeue();
                foreach (var s in sides.Values.Where(s => s.Count == 2 && s.Any(x => x.Face == f)))
                {
                    var me = s[s[0].Face == f ? 0 : 1];
                    var other = s[s[0].Face == f ? 1 : 0];
                    bool turn = turned[f].Value ^ (me.Up == other.Up);
                    if (turned[other.Face] == null) { turned[other.Face] = turn; next.Enqueue(other.Face); }
                    else if (turned[other.Face] != turn) return Kernel.NotDone("BODY.sew_bodies");
                }
            }
            if (turned.Any(t => t == null)) return Kernel.NotDone("BODY.sew_bodies");
            var normals = rings.Select((r, f) => Kernel.Add(new double[3], Newell(r.Select(k => points[k]).ToList()), turned[f].Value ? -1 : 1)).ToList();
            bool solid = sides.Values.All(s => s.Count == 2);
            // A closed shell whose faces point inward (negative volume) is turned round.
            if (solid && rings.Select((r, f) => Kernel.Dot(normals[f], points[r[0]])).Sum() < 0)
                normals = normals.Select(n => n.Select(c => -c).ToArray()).ToList();

            var body = Kernel.New(CLASS_t.BODY);
            body.Type = (int)(solid ? type_t.solid : type_t.sheet);
            Kernel.New(CLASS_t.REGION, body.Tag).Type = solid ? 1 : 0;
            var vertices = points.Select(p => Vertex(body.Tag, p)).ToList();
            var edges = new Dictionary<(int, int), int>();
            for (int f = 0; f < rings.Count; f++)
            {
                var face = Kernel.New(CLASS_t.FACE, body.Tag);
                var plane = Kernel.New(CLASS_t.PLANE, body.Tag);
                plane.Doubles = (double[])Kernel.Get(faces[f].Geom).Doubles.Clone();
                face.Geom = plane.Tag;
                face.Type = Kernel.Dot(normals[f], plane.Doubles.Skip(3).Take(3).ToArray()) > 0 ? 0 : 1;
                var loop = Kernel.New(CLASS_t.LOOP, body.Tag);
                loop.Owner = face.Tag;
                loop.Type = (int)LOOP.type_t.outer;
                face.Kids.Add(loop.Tag);
                for (int i = 0; i < rings[f].Count; i++)
                {
                    int a = rings[f][i], b = rings[f][(i + 1) % rings[f].Count];
                    var key = (System.Math.Min(a, b), System.Math.Max(a, b));
                    if (!edges.TryGetValue(key, out var edge))
                    {
                        var e = Kernel.New(CLASS_t.EDGE, body.Tag);
                        var line = Kernel.New(CLASS_t.LINE, body.Tag);
                        double[] span = Kernel.Sub(points[key.Item2], points[key.Item1]);
                        line.Doubles = points[key.Item1].Concat(Kernel.Unit(span)).ToArray();
                        e.Geom = line.Tag;
                        e.Kids.AddRange(new[] { vertices[key.Item1], vertices[key.Item2] });
                        e.Doubles = new[] { 0, Kernel.Length(span) };
                        edges[key] = edge = e.Tag;
                    }
                    loop.Kids.Add(edge);
                }
            }
            for (int i = 0; i < n_bodies; i++) Kernel.Delete(bodies[i].Value);
            n_sewn_bodies = 1;
            sewn_bodies = new BODY_t[] { body.Tag };
            return ERROR.code_t.no_errors;
        }
    }
}
