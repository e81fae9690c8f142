// Stand-in for the geometry kernel wrapper's BODY.section_with_surf (PLMComponents.Parasolid.PK_.Unsafe),
// done exactly where the cut of a body the stand-in holds stays in closed form: a block cut by a plane
// parallel to two of its faces gives two blocks. Other bodies and surfaces answer not_implemented.
using System;
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        /// <summary>
        /// The body cut by the plane: the part on the side the plane's normal points to is the front
        /// body, the other the back one, each with its face in the plane (the fence names the sides
        /// returned); the body is used up. A plane that misses the body leaves it whole on its side.
        /// </summary>
        public static ERROR.code_t section_with_surf(BODY_t body, SURF_t surf, section_o_t* options, section_r_t* results)
        {
            *results = default(section_r_t);
            var plane = Kernel.Get(surf.Value, CLASS_t.PLANE);
            if (Kernel.Get(body.Value, CLASS_t.BODY) == null || plane == null) return Kernel.BadTag("BODY.section_with_surf");
            double[] normal = Kernel.Unit(plane.Doubles.Skip(3).Take(3).ToArray());
            var axes = BlockAxes(body.Value);
            int a = axes == null ? -1 : axes.FindIndex(x => Parallel(x, normal));
            if (a < 0) return Kernel.NotDone("BODY.section_with_surf");
            double[] lo = new double[3], hi = new double[3];
            for (int i = 0; i < 3; i++)
            {
                var along = Corners(body.Value).Select(c => Kernel.Dot(c, axes[i])).ToList();
                lo[i] = along.Min(); hi[i] = along.Max();
            }
            double cut = Kernel.Dot(plane.Doubles.Take(3).ToArray(), axes[a]);
            bool forward = Kernel.Dot(normal, axes[a]) > 0;
            section_fence_t fence = options == null ? section_fence_t.front : options->fence;
            var pieces = new[] { new List<BODY_t>(), new List<BODY_t>() };
            var faces = new[] { new List<FACE_t>(), new List<FACE_t>() };
            if (cut - lo[a] <= Kernel.Precision || hi[a] - cut <= Kernel.Precision)
                pieces[(cut - lo[a] <= Kernel.Precision) == forward ? 0 : 1].Add(body);
            else
            {
                // Side 0 (front) runs from the cut along the normal, side 1 (back) against it.
                for (int side = 0; side < 2; side++)
                {
                    if (fence != section_fence_t.both && (int)fence != side + 1) continue;
                    double[] from = (double[])lo.Clone(), to = (double[])hi.Clone();
                    if ((side == 0) == forward) from[a] = cut; else to[a] = cut;
                    BODY_t piece = Block(axes, from, to);
                    pieces[side].Add(piece);
                    faces[side].AddRange(Kernel.Of(piece.Value, CLASS_t.FACE).Where(f =>
                    {
                        double[] d = Kernel.Get(f.Geom).Doubles;
                        return Parallel(d.Skip(3).Take(3).ToArray(), axes[a]) && Math.Abs(Kernel.Dot(d.Take(3).ToArray(), axes[a]) - cut) <= Kernel.Precision;
                    }).Select(f => (FACE_t)f.Tag));
                }
                Kernel.Delete(body.Value);
            }
            if (fence != section_fence_t.back)
            {
                results->front_bodies = new array_t { length = pieces[0].Count, array = pieces[0].Count > 0 ? Kernel.Array(pieces[0]) : null };
                results->front_faces = new FACE.array_t { length = faces[0].Count, array = faces[0].Count > 0 ? Kernel.Array(faces[0]) : null };
            }
            if (fence != section_fence_t.front)
            {
                results->back_bodies = new array_t { length = pieces[1].Count, array = pieces[1].Count > 0 ? Kernel.Array(pieces[1]) : null };
                results->back_faces = new FACE.array_t { length = faces[1].Count, array = faces[1].Count > 0 ? Kernel.Array(faces[1]) : null };
            }
            return ERROR.code_t.no_errors;
        }
    }
}
