using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CADDocuments
{
    /// <summary>The skeleton (bounding) boxes of the large-assembly document's components.</summary>
    static class SkeletonBoxUtil
    {
        /// <summary>The box of a tessellation node's bounding box.</summary>
        public static Box3D GetBoxFrom(UnifiedInterop.BoundingBox boundingBox)
        {
            Box3D box = new Box3D();
            box.xmin = boundingBox.XMin;
            box.ymin = boundingBox.YMin;
            box.zmin = boundingBox.ZMin;
            box.xmax = boundingBox.XMax;
            box.ymax = boundingBox.YMax;
            box.zmax = boundingBox.ZMax;
            return box;
        }

        /// <summary>Grows box to hold nodeBox as well.</summary>
        public static void BoxTessNodes(ref Box3D box, Box3D nodeBox)
        {
            box = Box3D.Add(box, nodeBox);
        }
    }
}
