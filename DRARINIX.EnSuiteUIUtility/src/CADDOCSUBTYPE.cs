namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Sub type of a CAD document or file format. The numbers are those of the DOCSUBTYPE
    /// elements in the extension filter list (ExtensionFilters.xml).
    /// </summary>
    public enum CADDOCSUBTYPE
    {
        INVALID = -1,
        UNKNOWN = 0,
        ES3D = 1,
        CAD3DIGITIZER = 2,
        CAD3DLIMITEDPLUS = 3,
        CLOUDPOINT = 4,
        TESSELATED = 5,
        TESSELLATED = TESSELATED,
        JT = 6,
        COLLECTION = 7,
        STANDALONE = 8,
        NATIVE = 9,
        Manufmodel = 10,
        ASSEMBLY = 11,
        // The CAD formats a component is inserted from (CADDocumentBase.AddSelectedFileToTheNode): Parasolid, and the others the translator reads.
        SOLID = CAD3DIGITIZER,
        SHEETMETAL = CAD3DLIMITEDPLUS,
        PMI = 14,
        PATHSANDPMI = 15,
        TEMPLATE = 16,
        WRAP = 17,
        LIST = 18,
        CADDOCSUBTYPE_PS = 19,
        CADDOC_LAVA = 20,
        SUBTYPE_DW = 21,
        // Names the coordinate-system tool (002) uses: a reference document.
        _REFDOC = 22,
        // Names the analysis tools (002) use. Piping and plant documents, values of their own; a CAD part document (the sub type of the CAD formats' filters), point cloud and tessellated documents.
        CADDOCSUBTYPE_PCF = 30, CADDOCSUBTYPE_PLANT,
        PART = CAD3DLIMITEDPLUS, CAD = CAD3DLIMITEDPLUS, CAD_PART = CAD3DLIMITEDPLUS, POINTCLOUD = CLOUDPOINT, CLOUD = CLOUDPOINT,
        EXTERNALCLOUD_FILE = CLOUDPOINT, TESS = TESSELATED, CADDOCSUBTYPE_TESSELATION = TESSELATED,
    }
}
