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
        GdtPmi = 24, User_Defined = 25, Not_Defined = 26, SectionArrow = 27,

        // Further names the model tree (MelveTor) uses, values of their own.
        ESDATASUBTYPE_pmi_view_indicator = 1000,
        ESDATASUBTYPE_pmi_small_pea,
        ESDST_OBJECT_DATA_ANGULAR_DIMENSIONS_BETWEEN_LINES,
        ESDST_OBJECT_DATA_ANGULAR_DIMENSIONS_BETWEEN_POINTS,
        ESDST_OBJECT_DATA_LINEAR_DIMENSIONS,
        ESDST_OBJECT_DATA_RADIUS_DIMENSIONS,
        ESD_PMI_PERSISTENT_NOTES,
        EP_NON_GRAPHICS,
        NULLDATASUBTYPE,
        UNKNOWN,
        SURFACE,
        NURB,
        SOLID_GEOM,
        NONRATIONALBSPLSURFACE,
        ESDATASUBTYPE_NONE,
        ESDATASUBTYPE_PIPINGNETWORKSYSTEM,
        ESDATASUBTYPE_PROXYPIPINGNETWORKSYSTEM,
        ES_PMI_CoordSys,
        ES_PMI_AXIS,
        ES_PMI_PLANE,
        ES_PMI_POINT,
        ES_PMI_EMPTY,
        ES_PMI_GDT,
        ES_PMI_SurfTexture,
        ES_PMI_WELD,
        ES_PMI_SEC_ARROW,
        ES_PMI_Flag,
        ES_PMI_Connector,
        ES_PMI_WIRE,
        ES_PMI_CONTROLLPOINT_AND_CONTROLPOLYGON,
        ES_PMI_CROSS_SECTION_CURVE,
        ES_PMI_Layout,
        ES_PMI_VC_LINEAR,
        DRARINIX_DATASUBTYPE_OTHER,
        REF_AXIS,
        REF_COORD_SYS,
        ESDATA_REF_PLANE,
        ESNONE,
        ESDATASUBTYPE_PMIFEATURECONTROLFRAME,
        ESDATASUBTYPE_PMIDATUMFEATURE,
        ESDATASUBTYPE_PMITOLERANCE,
        ESDATASUBTYPE_PMIDIMALIGNEDTEXT,
        ESDATASUBTYPE_PMIGENERALOFFSETTEXT,
        ESDATASUBTYPE_PMIGENERALALIGNEDTEXT,
        CRMSURFACEMESH,
        ES_TESSELFACESET,
        ES_TESSELPNTSET,
        ES_TESSELLINESET,
        ES_TESSELWIREBODY,
        FACET,
        ROUNDEDFACET,
        LINE,
        POINT,
        // Names the display component (013) uses, values of their own.
        ESDATASUBTYPE_PMI_OTHERENTITIES,
        ESD_DST_PROFILE,
        Pt13dirGdtSym,
        // Names the CAD documents (001) use, values of their own.
        SMARTSOLID = 3000, PMI_SECTION_ANNOTATION_CALLOUT, PMI_SECTION_ANNOTATION_DATUMIDENTIFIER,
        PMI_SECTION_ANNOTATION_DATUMTARGET, PMI_SECTION_ANNOTATION_DRAWINGIDENTIFIER,
        PMI_SECTION_ANNOTATION_GDTFEATURELINE, PMI_SECTION_ANNOTATION_GDTFRAME,
        PMI_SECTION_ANNOTATION_REFERENCEDIMENSION,
        // Names the feature tools (002) use: values of their own, and the same values under other names.
        ESREFERENCELINE_SUBTYPE = 2000,
        ESDATASUBTYPE_BODY,
        ESDATASUBTYPE_WIREBODY,
        // Values of their own: the project files store subtypes by name (ToString), and a second
        // name for Axis, Planes, CSys or Points would be written in their place.
        ESREFAXIS_SUBTYPE = 2010,
        ESREFPLANE_SUBTYPE,
        ESREFCOORDSYS_SUBTYPE,
        ESREFPOINT_SUBTYPE,
        // Names the assembly and appearance tools (002) use: values of their own, the move arrows
        // (drawn as section arrows), and the body, face and reference subtypes under other names.
        ESVIEW = 3100, VECTOR, ES_RING, ES_CYLINDRICAL_FACE,
        ESDATASUBTYPE_FACE_RDB, ESDATASUBTYPE_FACE_IDB, POINTCLOUD, POINTCLOUDCURVE,
        ESMEASUREARROW_DATASUBTYPE = ES_PMI_SEC_ARROW, PMI_VIEW_ANCHOR = ES_PMI_SEC_ARROW, ESDATASUBTYPE_COORDSYSOBJECT = ES_PMI_SEC_ARROW,
        ESDATASUBTYPE_PMICOORDINATE_SYSTEM = ES_PMI_CoordSys, ES_REFERENCECOORDSYS = ES_PMI_CoordSys, ESDS_DGTS = ES_PMI_GDT,
        ESDS_COORD_SYS = ESREFCOORDSYS_SUBTYPE, ESDATASUBTYPE_CSYS = ESREFCOORDSYS_SUBTYPE, ESDS_AXIS = ESREFAXIS_SUBTYPE,
        ESDATASUBTYPE_REFERENCE_PLANE = ESREFPLANE_SUBTYPE,
        ESSUBTYPE_WIRE = ESDATASUBTYPE_WIREBODY, ES_ES_WIREBODY = ESDATASUBTYPE_WIREBODY, WIRE_BODY = ESDATASUBTYPE_WIREBODY,
        // Names the analysis tools (002) use. Values of their own, and the wire body and PMI subtypes under other names.
        // The codes above (0 to 27) have no second name: an entity's subtype is written by name and read back as "Solids", "Sheets", ...
        BODY_SYMBOL = 5000, ESDATASUBTYPE_COMPOUND, ESDATASUBTYPE_STP, ES_DATASUBTYPE_IDENTITIY, NODE_PSPIPE,
        Parasolid_OverAllBounding_Subtype, ESWIREBODYTYPE = ESDATASUBTYPE_WIREBODY,
        ESDATASUBTYPE_GDTCONTROLFRAME = ESDATASUBTYPE_PMIFEATURECONTROLFRAME, ESDATASUBTYPE_TESSFACESET = ES_TESSELFACESET,
    };
}
