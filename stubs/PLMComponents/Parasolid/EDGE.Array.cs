// Stand-in for the geometry kernel wrapper (PLMComponents.Parasolid.PK_.Unsafe): an array of edges, as the face-set search answers its bounding edges.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class EDGE
    {
        public struct array_t { public int length; public EDGE_t* array; }
    }
}
