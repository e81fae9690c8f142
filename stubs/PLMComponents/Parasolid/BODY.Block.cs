// Stand-in for the geometry kernel wrapper's BODY.create_solid_block (PLMComponents.Parasolid.PK_.Unsafe):
// a solid box of planar faces, straight edges and corner vertices, the base centred on the basis
// set's location and the box standing along its axis.
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        public static ERROR.code_t create_solid_block(double x, double y, double z, AXIS2_sf_t* basis_set, BODY_t* body)
        {
            // A solid block gets only this one region here, while Parasolid gives a solid body an
            // outer void region as well as its solid region, so BODY.ask_regions answers one
            // region for this block where Parasolid answers two.
            if (!Kernel.Started) return Kernel.NotStarted("BODY.create_solid_block");
            var b = Kernel.New(CLASS_t.BODY);
            b.Type = (int)type_t.solid;
            Kernel.New(CLASS_t.REGION, b.Tag).Type = 1;
            double[] o = basis_set->location.ToArray(), zd = Kernel.Unit(basis_set->axis.ToArray()), xd = Kernel.Unit(basis_set->ref_direction.ToArray());
            double[][] dirs = { xd, Kernel.Cross(zd, xd), zd };
            double[] size = { x, y, z };
            // Corner i has bit a set when it lies at the far side along direction a.
            double[] Corner(int i) => Enumerable.Range(0, 3).Aggregate(o, (p, a) => Kernel.Add(p, dirs[a], a == 2 ? ((i >> a) & 1) * z : (((i >> a) & 1) - 0.5) * size[a]));
            var vertices = Enumerable.Range(0, 8).Select(i =>
            {
                var v = Kernel.New(CLASS_t.VERTEX, b.Tag);
                var p = Kernel.New(CLASS_t.POINT, b.Tag);
                p.Doubles = Corner(i);
                v.Geom = p.Tag;
                return v.Tag;
            }).ToArray();
            var edges = new System.Collections.Generic.Dictionary<int, int>();
            int Edge(int i, int j)
            {
                int key = System.Math.Min(i, j) * 8 + System.Math.Max(i, j);
                if (edges.TryGetValue(key, out var tag)) return tag;
                var e = Kernel.New(CLASS_t.EDGE, b.Tag);
                var line = Kernel.New(CLASS_t.LINE, b.Tag);
                var d = Kernel.Sub(Corner(j), Corner(i));
                line.Doubles = Corner(i).Concat(Kernel.Unit(d)).ToArray();
                e.Geom = line.Tag;
                e.Kids.AddRange(new[] { vertices[i], vertices[j] });
                e.Doubles = new[] { 0, Kernel.Length(d) };
                return edges[key] = e.Tag;
            }
            for (int a = 0; a < 3; a++)
                for (int s = 0; s < 2; s++)
                {
                    int bit = s << a, u = 1 << ((a + 1) % 3), w = 1 << ((a + 2) % 3);
                    int[] ring = { bit, bit | u, bit | u | w, bit | w };
                    var face = Kernel.New(CLASS_t.FACE, b.Tag);
                    var plane = Kernel.New(CLASS_t.PLANE, b.Tag);
                    double[] centre = Kernel.Add(Corner(ring[0]), Kernel.Sub(Corner(ring[2]), Corner(ring[0])), 0.5);
                    plane.Doubles = centre.Concat(s == 1 ? dirs[a] : dirs[a].Select(c => -c)).Concat(dirs[(a + 1) % 3]).ToArray();
                    face.Geom = plane.Tag;
                    var loop = Kernel.New(CLASS_t.LOOP, b.Tag);
                    loop.Owner = face.Tag;
                    loop.Type = (int)LOOP.type_t.outer;
                    loop.Kids.AddRange(Enumerable.Range(0, 4).Select(k => Edge(ring[k], ring[(k + 1) % 4])));
                    face.Kids.Add(loop.Tag);
                }
            *body = b.Tag;
            return ERROR.code_t.no_errors;
        }
    }
}
