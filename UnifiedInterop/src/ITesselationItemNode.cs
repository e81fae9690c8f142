/*
 * COM-visible contract for a tessellated item. Shapes are created by strip type and read back by
 * index up to GetShapeCount. The vertex and normal float arrays go in and out as raw pointers,
 * with their lengths handled separately.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [Guid("ebf35384-68a3-3ba0-bf94-1fe348ac5a48")]
    [ComVisible(true)]
    public interface ITesselationItemNode
    {
        ITesselationShape   CreateNewShapeNode(TESSELATIONSTRIPTYPE StripType_in);
        void    SetBoundingBox  (BoundingBox StripBoxValue_in);
        System.Int32    GetShapeCount();
        ITesselationShape   GetShapeAtIndex     (System.Int32 ShapeAtIndex_in);
        BoundingBox     GetBoundingBox();
        void    SetEsDataSubtype        (ESDATASUBTYPE EsDataType_in);
        unsafe void    SetStripData    (System.Int32 NoVerteices_in, float* Vertices_in, System.Int32 NoNormal_in, 
                                        float* Normals_in);
        void    GetVerticesCount    (ref System.Int32 NoVerteices_out);
        void    GetNormalCount      (ref System.Int32 NoNormal_out);
        /// <summary>
        /// Only pointers come back, so take the lengths from GetVerticesCount and GetNormalCount
        /// before reading them.
        /// </summary>
        unsafe void    GetStripData    (ref float* Vertices_out, ref float* Normals_out);
    }
}
