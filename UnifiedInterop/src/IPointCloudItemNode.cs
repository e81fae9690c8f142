/*
 * COM-visible contract for a point-cloud node. A count comes first, then each point's X, Y and Z
 * is read into ref doubles by unsigned index; color and bounding box are read alongside.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [Guid("48a61be9-0467-3a7c-98a9-8567e899e2a0")]
    [ComVisible(true)]
    public interface IPointCloudItemNode
    {
        void GetPointCloudCount(ref System.UInt32 Count_out);
        System.Int16 GetPointCloudData
            (System.UInt32 Index_in, ref System.Double PointX_out, ref System.Double PointY_out, ref System.Double PointZ_out);
        DRARINIXColor GetColor();
        void SetColor(DRARINIXColor DRARINIXColor_in);
        BoundingBox GetBoundingBox();
    }
}
