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
        ENTITYTYPE_NONEEXIST
    }
}
