namespace DRARINIX.MelveTor
{
    // The pick filter (Picking's int, one bit per kind of entity; 236 by default picks faces,
    // edges, planes, points and coordinate systems) under the names the tree nodes test it with.

    /// <summary>Bits for tessellated entities.</summary>
    public enum SETPICKFILTER
    {
        BODY = 1,
        PART = 2,
        FACE = 4,
        EDGE = 8
    }

    /// <summary>Bits for reference planes and points.</summary>
    public enum Pick_Filter
    {
        PICK_PLANE = 32,
        PICK_ENTITY = 64
    }

    /// <summary>Bit for reference coordinate systems.</summary>
    public enum TREEENTITYTYPE
    {
        TREEENTITYTYPE_COORDSYS = 128
    }
}
