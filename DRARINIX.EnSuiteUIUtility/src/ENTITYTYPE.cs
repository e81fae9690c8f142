namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Kind of entity a tree node renders or reports for a picked entity id.
    /// </summary>
    public enum ENTITYTYPE
    {
        UNKNOWN,
        FACE,
        EDGE,
        VERTEX,
        BODY,
        ENT_POINT,
        UGENT_GPNT,
        ENT_ITEM_NODE,
        TREEENTITYTYPE_COORDSYS,
        ENTITY_PMI,
        GROUPNODE,
        ENTITYTYPE_NONEEXIST,
        // Names the display component (013) uses.
        ESLOOP,
        ENTITYTYPE_BODY = BODY,
        ENTITYTYPE_FACE = FACE,
        ENTITYTYPE_EDGE = EDGE,
        ENTITYTYPE_VERTEX = VERTEX,
        ENTITYTYPE_POINT = ENT_POINT,
        ESBODY = BODY,
        ESFACE = FACE,
        ESEDGE = EDGE,
        // Names the geometry-kernel driver (011) uses.
        Invalid,
        PackagedPart,
        AssemblyPart,
        Body = BODY,
        Face = FACE,
        Edge = EDGE,
        // Names the CAD documents (001) and the section view (012) use.
        ENTITY_UNKNOWN = UNKNOWN,
        ENTITY_UNDEFINED = UNKNOWN,
        ENTITY_FACE = FACE,
        ENTITY_EDGE = EDGE,
        ENTIY_EDGE = EDGE,
        ENTITY_VERTEX = VERTEX,
        ENTITY_BODY = BODY,
        ENTITY_SOLID = BODY,
        ENTITY_LOOP = ESLOOP,
        // The kinds of GL lists a CAD document regenerates.
        TREENODE,
        INSTANCE,
        FACET,
        SHEETENTITY,
        CURVEENTITY,
        ET_LINE,
        ET_ARC,
        ET_POINT,
        ET_NORMAL,
        ET_SPHERE,
    }
}
