namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Bits of a document's pick filter (the int Picking holds): which kinds of entity a pick may
    /// select. The numbers are those the tree nodes test (body 1, part 2, face 4, edge 8).
    /// </summary>
    public enum PICKFILTER
    {
        BODY = 1,
        BodySingle = BODY,
        PART = 2,
        BodyAll = PART,
        FACE = 4,
        SurfaceSingle = FACE,
        EDGE = 8,
        Curve = EDGE,
        Vertex = 16
    }
}
