using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum ESDATATYPE
    {
        /// <summary>
        /// Explicit top-level data type codes; keep them stable.
        /// </summary>
        Geometry = 0, ESDatum = 1, Feature = 2, ESGroup = 3, Pmi = 4, PointCloud = 5, Tesselation = 6, Folder = 7,

        // Further names the model tree (MelveTor) uses, values of their own.
        ESDATATYPE_FOLDER = 1000,
        REGULAR,
        DRARINIX_DATATYPE_PMI,
        ED_HELPER_DATA,
        DES_PROPERTY,
        ESREFERENCE,
        ESTESSELATION,
    };
}
