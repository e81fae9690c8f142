using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum ESDATASUBTYPE
    {
        /// <summary>
        /// Explicit subtype codes used for PMI and entity typing; never renumber.
        /// </summary>
        Points = 0, Curves = 1, Faces = 2, Sheets = 3, Solids = 4, Axis = 5, Planes = 6, CSys = 7,
        Extrude = 8, Fillet = 9, Chamfer = 10, Group = 11, Entities = 12, Datum_Entities = 13, Layer = 14,
        Visibility = 15, Layer_Category = 16, AnnotationNote = 17, Dimension = 18,
        AnnotationNotePolyline = 19, DimensionPolyline = 20, Datum = 21, DatumTarget = 22, Roughness = 23,
        GdtPmi = 24, User_Defined = 25, Not_Defined = 26, SectionArrow = 27
    };
}
