// Stand-in for the geometry kernel wrapper's BODY functions that make a solid from facets
// (PLMComponents.Parasolid.PK_.Unsafe): planar sheets from polygons and sewing sheets into a body are
// the geometry kernel's own modelling work and are not rebuilt; each answers not_implemented with
// no body.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class BODY
    {
        public static ERROR.code_t create_sheet_polygon(int n_vertices, VECTOR_t[] vertices, out BODY_t body)
        {
            body = BODY_t.@null;
            return Kernel.NotDone("BODY.create_sheet_polygon");
        }

        public static ERROR.code_t sew_bodies(int n_bodies, BODY_t[] bodies, double gap_width, out int n_sewn_bodies, out BODY_t[] sewn_bodies)
        {
            n_sewn_bodies = 0;
            sewn_bodies = new BODY_t[0];
            return Kernel.NotDone("BODY.sew_bodies");
        }
    }
}
