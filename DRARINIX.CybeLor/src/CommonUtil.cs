using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.CybeLor
{
    /// <summary>Values the feature tools share with the entity nodes' picking.</summary>
    public class CommonUtil
    {
        /// <summary>
        /// Pick filters (the document's PICKFILTER bits) the tools set: faces, one body of a part,
        /// the whole part of an assembly, and the entities of point-cloud and mesh documents.
        /// </summary>
        public enum PickFilters
        {
            FACE = PICKFILTER.FACE,
            PART = PICKFILTER.BODY,
            ASSEMBLY = PICKFILTER.PART,
            PointCloud = 225,
            Mesh3d = PICKFILTER.PART | PICKFILTER.FACE | PICKFILTER.EDGE
        }
    }
}
