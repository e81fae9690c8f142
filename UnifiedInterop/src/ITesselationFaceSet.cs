/*
 * COM-visible contract for a set of tessellated faces, which are fetched by index and counted with
 * GetFaceCount.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [Guid("30d59fb4-709a-38e4-816a-9e4e9a76b1e9")]
    [ComVisible(true)]
    public interface ITesselationFaceSet
    {
        void SetFaceCumulativeStripCount(System.Int32 Index_in);
        TesselationFace GetTesselatedFaceAt(System.Int32 Index_in);
        System.Int32    GetFaceCount();
    }
}
