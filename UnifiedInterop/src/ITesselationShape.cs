/*
 * COM-visible contract for one tessellation shape, holding its color, its strip type, and its
 * vertex and normal index arrays, which are passed as raw Int32 pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [Guid("e4c98d97-11d1-344e-835a-e4e68e61ba70")]
    [ComVisible(true)]
    public interface ITesselationShape
    {
        void SetColor   (DRARINIXColor Color_in);
        DRARINIXColor GetColor();
        TESSELATIONSTRIPTYPE GetTesselationStripType();
        unsafe void SetStripIndices(System.Int32 NoVertexIndices_in, System.Int32* StripVertexIndices_in, System.Int32 NoNormalIndices_in, System.Int32* StripNormalIndices_in);
        void GetVertexIndicesCount(ref System.Int32 NoVertexIndices_out);
        void GetNormalIndicesCount(ref System.Int32 NoNormalIndices_out);
        /// <summary>
        /// Only pointers are returned, so read GetVertexIndicesCount and GetNormalIndicesCount
        /// first to know how far each array may be read.
        /// </summary>
        unsafe void GetStripIndices(ref System.Int32* StripVerticalIndices_out, ref System.Int32* StripNormalIndices_out);
    }
}
