// Stand-in for the product's CAD 3D display control, a renderer variant that is not rebuilt:
// nothing here creates it (documents draw through OpenGlDisplayControl, which it adds nothing
// to), so the feature tools' branches that test for it are not taken.
using DRARINIX.DisplayComponent;

namespace DRARINIX.CybeLor
{
    public class Cad3DDisplayControl : OpenGlDisplayControl
    {
    }
}
