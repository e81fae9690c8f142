/*
 * Creates a display item from vertex and normal float lists, a two-dimensional transformation
 * array and a selection flag.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// TesselationShapeDisplay inherited from the COM.
    /// </summary>
    public interface ITesselationShapeDisplay
    {
        void CreateDisplayItem([In] List<float> VertexData, [In] List<float> NormalData, [In] double[,] Transformation, [In] bool IsSelected);
    }
}
