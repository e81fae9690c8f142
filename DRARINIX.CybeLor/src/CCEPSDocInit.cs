/*
 * Declares two callback signatures, each taking an integer plane number.
 */
namespace DRARINIX.CybeLor
{
    /// <summary>
    /// Handlers return area, perimeter and volume text through the ref parameters.
    /// </summary>
    public delegate void DelgatGetSectViewProp(int SecPlane, double nonManifoldLeng, ref string SecArea, ref string SecPerimeter, ref string SecVolume);
    public delegate void DelgatOpenSectdBodies(int Plane);
}
