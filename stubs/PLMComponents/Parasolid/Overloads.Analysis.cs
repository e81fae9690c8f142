// Stand-in for the geometry kernel wrapper (PLMComponents.Parasolid.PK_.Unsafe): the pointer forms of
// REGION.is_solid and BODY.boolean_2, and the out form of BODY.ask_faces, that the analysis tools
// (002) call; they answer as the other forms do.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class REGION
    {
        public static ERROR.code_t is_solid(REGION_t region, LOGICAL_t* is_solid)
        {
            LOGICAL_t solid;
            var code = REGION.is_solid(region, out solid);
            *is_solid = solid;
            return code;
        }
    }

    public static unsafe partial class BODY
    {
        public static ERROR.code_t boolean_2(BODY_t target, int n_tools, BODY_t[] tools, boolean_o_t* options, TOPOL.track_r_t* tracking, boolean_r_t* results)
        {
            TOPOL.track_r_t track;
            boolean_r_t result;
            var code = boolean_2(target, n_tools, tools, *options, out track, out result);
            *tracking = track;
            *results = result;
            return code;
        }

        public static ERROR.code_t ask_faces(BODY_t body, out int n_faces, out FACE_t* faces)
        {
            int n;
            FACE_t* found;
            var code = ask_faces(body, &n, &found);
            n_faces = n;
            faces = found;
            return code;
        }
    }
}
