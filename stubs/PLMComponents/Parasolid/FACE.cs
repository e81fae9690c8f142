// Stand-in for the geometry kernel wrapper's FACE class, modelling part (PLMComponents.Parasolid.PK_.Unsafe):
// deleting faces and blends, feature recognition, offsets and imprints need the geometry kernel
// and answer not_implemented; point containment and uv boxes are answered for planar faces.
using System;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class FACE
    {
        public enum heal_t { HEAL_NO = 0, on = 1, force = 2 }

        public enum heal_loops_t { heal_isolated_new = 1 }
    }
}
