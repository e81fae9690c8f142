// Stand-in for the geometry kernel wrapper's SURF, CURVE and GEOM classes (PLMComponents.Parasolid.PK_.Unsafe):
// evaluation and parameterisation of planes, lines and circles held by the kernel stand-in;
// other surfaces and curve operations answer not_implemented.
using System;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class SURF
    {
        public static ERROR.code_t ask_faces(SURF_t surf, int* n_faces, FACE_t** faces)
        {
            if (Kernel.Get(surf.Value, CLASS_t.SURF) == null) { *n_faces = 0; return Kernel.BadTag("SURF.ask_faces"); }
            Kernel.Tags(Kernel.Ents.Values.Where(f => f.Class == CLASS_t.FACE && f.Geom == surf.Value).Select(f => f.Tag).OrderBy(t => t), n_faces, faces);
            return ERROR.code_t.no_errors;
        }
    }

    public static unsafe partial class CURVE
    {
    }

    public static unsafe partial class GEOM
    {
    }

    public static unsafe partial class TOPOL
    {
    }

    public static unsafe partial class FIN
    {
    }
}
