namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Bits of a document's pick filter (the int Picking holds): which kinds of entity a pick may
    /// select. The numbers are those the display and the kernel driver test (vertex 1, edge 2,
    /// face 4, body 8, part 16) and the tools set (an edge 3, a face 4, a body 8, bodies 24).
    /// </summary>
    public enum PICKFILTER
    {
        Vertex = 1,
        EDGE = 2,
        Curve = EDGE,
        FACE = 4,
        SurfaceSingle = FACE,
        BODY = 8,
        BodySingle = BODY,
        PART = 16,
        BodyAll = PART,
        // Names the feature tools (002) use.
        PICKFILTER_REF_POINT = 32,
        PICKFILTER_REF_AXIS = 64,
        PICKFILTER_REF_PLANE = 128,
        PICKFILTER_REF_CORD = 256,
        PICKFILTER_RECOGNIZED_TESSID = 512,
        PICKFILTER_UNRECOGNIZED_TESSID = 1024,
        MODEL_DRAWER = 2048,
        MODEL_USER_MENU = 4096,
        REFERENCE_MENU_BAR = 8192,
        REFERENCE_MODEL_TREE = 16384,
        PICKFILTER_CURVE = EDGE,
        NONGEOM_CSYS = PICKFILTER_REF_CORD,
        // Names the assembly and coordinate-system tools (002) use.
        CSYS = PICKFILTER_REF_CORD, C_SYS = PICKFILTER_REF_CORD, LINE = EDGE, POINT = PICKFILTER_REF_POINT,
        PF_FACE_EDGE_VERTEX = FACE | EDGE | Vertex, PF_REFERENCE_PLANE_LIB = PICKFILTER_REF_PLANE,
        // The filters the assembly and appearance tools (002) set: the display's default (faces,
        // edges and reference entities), a component or body picked through its faces and
        // edges, a single face, and the tools' own manipulator arrows (PMI items).
        DRARINIX_RESET_FEATURE_FILTERS = FACE | EDGE | PICKFILTER_REF_POINT | PICKFILTER_REF_AXIS | PICKFILTER_REF_PLANE,
        DRARINIX_COMP_EXPLORER_FILTERS = FACE | EDGE, MeshModelFilter = FACE | EDGE, AssemblyOrInstanceOrBodyFilter = FACE | EDGE,
        sftBody = FACE | EDGE, sftFileName = FACE | EDGE, COMPNODE = FACE | EDGE, Entity_Leaf = FACE | EDGE, sftFace = FACE,
        TempPlaneFilter = PICKFILTER_REF_POINT,
        // Names the analysis tools (002) use. The body pick controls.
        Body = BODY, ePickBody = BODY, ePickSelected = BODY, DRARINIX_PICK_BODIES = BODY, KEYSTROKE_EDITOR_PARTS = BODY,
        ENT_PART = PART,
    }
}
