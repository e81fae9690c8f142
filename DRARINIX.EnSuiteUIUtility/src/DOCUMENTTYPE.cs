/*
 * Names the short codes 0 to 18 for document kinds, from UNKNOWN at 0 to WPFASSEMBLYCOMPARE at 18.
 * As const fields, their values are copied into every assembly that uses them, so changing one
 * needs those callers rebuilt.
 */
namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>Document type ids, as IDocument.GetDocumentType returns them.</summary>
    public static class DOCUMENTTYPE
    {
        /// <summary>
        /// UNKNOWN is 0, the default of a short, so an unset value reads as unknown.
        /// </summary>
        public const short UNKNOWN = 0;
        public const short CAD3D = 1;
        public const short CAD2D = 2;
        public const short TESSELATION = 3;
        public const short POINTCLOUD = 4;
        public const short LARGEASSEMBLY = 5;
        public const short HIERARCHY = 6;
        public const short MODELCOMPARE = 7;
        public const short BILLOFMATERIALS = 8;
        public const short BATCH = 9;
        public const short IMAGE = 10;
        public const short FORMAT = 11;
        public const short BROWSER = 12;
        public const short HELP = 13;
        public const short SUPPORT = 14;
        public const short SEARCH = 15;
        public const short ESPUBLISH = 16;
        public const short ASSEMBLYCOMPARE = 17;
        public const short WPFASSEMBLYCOMPARE = 18;
    }
}
