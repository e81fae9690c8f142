// Stand-in for the product's CAD 3D core-profile (GL4) display control, a renderer that is not
// rebuilt: nothing here creates it, so the feature tools' branches that test for it are not
// taken. It holds the two edge-drawing switches the tools set.
using DRARINIX.DisplayComponent;

namespace DRARINIX.CybeLor
{
    public class Cad3DCoreProfileGLControl : CoreProfileGLControl
    {
        /// <summary>Highlighted entities are drawn by their edges only.</summary>
        public bool DrawEdgesOnlyForHighLight { get; set; }

        /// <summary>Selected entities are drawn by their edges only.</summary>
        public bool DrawEdgesOnlyForSelection { get; set; }
    }
}
