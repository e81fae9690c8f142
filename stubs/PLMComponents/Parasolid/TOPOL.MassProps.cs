// Stand-in for the geometry kernel wrapper's TOPOL.eval_mass_props (PLMComponents.Parasolid.PK_.Unsafe):
// the totals of the topologies given, at unit density, exact for what the stand-in holds in closed
// form: vertices and point bodies (no amount, centre at the point), straight edges and wires of them
// (length), planar faces bounded by straight edges and the sheets and solids made of them (area,
// volume; periphery the face's perimeter, the sheet's free edges' length or the solid's surface
// area). Polygons are split into triangles, solids into tetrahedra from the origin; the moment of
// inertia is the tensor at the centre of gravity. Other geometry answers not_implemented.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class TOPOL
    {
        /// <summary>Integrals over the pieces added: amount, first moment, second moment (∫ x xᵀ), periphery.</summary>
        sealed class Moments
        {
            public double Amount, Periphery;
            public double[] First = new double[3];
            public double[,] Second = new double[3, 3];
            public List<double[]> Points = new List<double[]>();

            /// <summary>A simplex (segment, triangle or tetrahedron) of the given signed measure.</summary>
            public void Add(double measure, params double[][] v)
            {
                int d = v.Length - 1;
                var s = v.Aggregate(new double[3], (a, p) => Kernel.Add(a, p));
                Amount += measure;
                for (int i = 0; i < 3; i++)
                {
                    First[i] += measure * s[i] / (d + 1);
                    for (int j = 0; j < 3; j++)
                        Second[i, j] += measure / ((d + 1) * (d + 2)) * (v.Sum(p => p[i] * p[j]) + s[i] * s[j]);
                }
            }

            public void Add(Moments m, int sign)
            {
                Amount += sign * m.Amount;
                Periphery += m.Periphery;
                for (int i = 0; i < 3; i++)
                {
                    First[i] += sign * m.First[i];
                    for (int j = 0; j < 3; j++) Second[i, j] += sign * m.Second[i, j];
                }
            }
        }

        static double Area(double[][] t, double[] n) => Kernel.Dot(Kernel.Cross(Kernel.Sub(t[1], t[0]), Kernel.Sub(t[2], t[0])), n) / 2;

        static double EdgeLength(Ent edge) => Kernel.Length(Kernel.Sub(Kernel.Points(edge.Kids[1])[0], Kernel.Points(edge.Kids[0])[0]));

        static bool Straight(Ent edge) => edge != null && edge.Kids.Count == 2 && Kernel.Get(edge.Geom)?.Class == CLASS_t.LINE;

        /// <summary>
        /// The triangles of a planar face bounded by straight edges, wound round its outward normal
        /// (the holes' against it, so that their areas count negative); null for any other face.
        /// </summary>
        static List<double[][]> FaceTriangles(Ent face, out double perimeter, out double[] normal)
        {
            perimeter = 0;
            normal = null;
            var plane = Kernel.Get(face.Geom);
            if (plane == null || plane.Class != CLASS_t.PLANE) return null;
            normal = Kernel.Unit(Topo.Outward(face, plane));
            var loops = new List<List<double[][]>>();
            foreach (var loop in face.Kids.Select(k => Kernel.Get(k)))
            {
                var edges = loop.Kids.Select(k => Kernel.Get(k)).ToList();
                if (!edges.All(Straight)) return null;
                var ring = new List<double[]>();
                for (int i = 0; i < edges.Count; i++)
                {
                    perimeter += EdgeLength(edges[i]);
                    int shared = edges[i].Kids.Intersect(edges[(i + 1) % edges.Count].Kids).FirstOrDefault();
                    if (shared == 0) return null;
                    ring.Add(Kernel.Points(shared)[0]);
                }
                loops.Add(Enumerable.Range(1, Math.Max(0, ring.Count - 2)).Select(j => new[] { ring[0], ring[j], ring[j + 1] }).ToList());
            }
            // The loop round the largest area is the outer one.
            var n = normal;
            Func<List<double[][]>, double> signed = l => l.Sum(t => Area(t, n));
            var outer = loops.OrderByDescending(l => Math.Abs(signed(l))).FirstOrDefault();
            var triangles = new List<double[][]>();
            foreach (var l in loops)
                triangles.AddRange((signed(l) < 0) == (l == outer) ? l.Select(t => new[] { t[0], t[2], t[1] }) : l);
            return triangles;
        }

        /// <summary>Adds a vertex, edge, face or body to the totals; false where the geometry is not held in closed form.</summary>
        static bool AddMoments(Ent e, Moments total)
        {
            if (e.Class == CLASS_t.VERTEX || e.Class == CLASS_t.BODY && e.Type == (int)BODY.type_t.minimum)
            {
                total.Points.Add(Kernel.Points(e.Tag)[0]);
                return true;
            }
            var faces = e.Class == CLASS_t.FACE ? new List<Ent> { e } : e.Class == CLASS_t.BODY ? Kernel.Of(e.Tag, CLASS_t.FACE).ToList() : new List<Ent>();
            if (faces.Count == 0)
            {
                var edges = e.Class == CLASS_t.EDGE ? new List<Ent> { e } : e.Class == CLASS_t.BODY ? Kernel.Of(e.Tag, CLASS_t.EDGE).ToList() : new List<Ent>();
                if (edges.Count == 0 || !edges.All(Straight)) return false;
                foreach (var x in edges)
                {
                    total.Add(EdgeLength(x), Kernel.Points(x.Kids[0])[0], Kernel.Points(x.Kids[1])[0]);
                    total.Periphery += EdgeLength(x);
                }
                return true;
            }
            bool solid = e.Class == CLASS_t.BODY && e.Type == (int)BODY.type_t.solid;
            var piece = new Moments();
            double area = 0, perimeters = 0;
            var uses = new Dictionary<int, int>();
            foreach (var f in faces)
            {
                var triangles = FaceTriangles(f, out double perimeter, out double[] n);
                if (triangles == null) return false;
                perimeters += perimeter;
                foreach (var t in triangles)
                {
                    area += Area(t, n);
                    if (solid) piece.Add(Kernel.Dot(t[0], Kernel.Cross(t[1], t[2])) / 6, new double[3], t[0], t[1], t[2]);
                    else piece.Add(Area(t, n), t);
                }
                foreach (int edge in f.Kids.SelectMany(l => Kernel.Get(l).Kids))
                    uses[edge] = uses.TryGetValue(edge, out int u) ? u + 1 : 1;
            }
            // A face's periphery is its perimeter, a sheet's its free edges, a solid's its surface.
            piece.Periphery = solid ? area : e.Class == CLASS_t.FACE ? perimeters : uses.Where(u => u.Value == 1).Sum(u => EdgeLength(Kernel.Get(u.Key)));
            // Faces whose normals point into the solid give a negative volume.
            total.Add(piece, piece.Amount < 0 ? -1 : 1);
            return true;
        }

        public static ERROR.code_t eval_mass_props(int n_topols, TOPOL_t[] topols, double accuracy, eval_mass_props_o_t* options,
            double[] amount, double[] mass, double[] c_of_g, double[] m_of_i, double[] periphery)
        {
            var total = new Moments();
            for (int i = 0; i < n_topols; i++)
            {
                var e = Kernel.Get(topols[i].Value);
                if (e == null) return Kernel.BadTag("TOPOL.eval_mass_props");
                if (!AddMoments(e, total)) return Kernel.NotDone("TOPOL.eval_mass_props");
            }
            double m = total.Amount;
            var centre = m != 0 ? total.First.Select(x => x / m).ToArray()
                : total.Points.Count > 0 ? Enumerable.Range(0, 3).Select(k => total.Points.Average(p => p[k])).ToArray() : new double[3];
            if (amount != null && amount.Length > 0) amount[0] = m;
            if (mass != null && mass.Length > 0) mass[0] = m;
            if (periphery != null && periphery.Length > 0) periphery[0] = total.Periphery;
            if (c_of_g != null && c_of_g.Length >= 3) Array.Copy(centre, c_of_g, 3);
            if (m_of_i != null && m_of_i.Length >= 9)
            {
                // The second moment about the centre, turned into the inertia tensor there: I = tr(C)·1 - C.
                var c = new double[3, 3];
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++) c[i, j] = total.Second[i, j] - m * centre[i] * centre[j];
                double trace = c[0, 0] + c[1, 1] + c[2, 2];
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++) m_of_i[3 * i + j] = (i == j ? trace : 0) - c[i, j];
            }
            return ERROR.code_t.no_errors;
        }
    }
}
