// Stand-in for the geometry kernel wrapper's BODY functions that make a solid from facets
// (PLMComponents.Parasolid.PK_.Unsafe): sewing sheets into a body is the geometry kernel's own
// modelling work and is not rebuilt; it answers not_implemented with no body (planar sheets from
// polygons: BODY.Outline.cs).
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        public static ERROR.code_t sew_bodies(int n_bodies, BODY_t[] bodies, double gap_width, out int n_sewn_bodies, out BODY_t[] sewn_bodies)
        {
            n_sewn_bodies = 0;
            sewn_bodies = new BODY_t[0];
            return Kernel.NotDone("BODY.sew_bodies");
        }
    }
}
