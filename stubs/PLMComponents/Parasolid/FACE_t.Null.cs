// Stand-in for the geometry kernel wrapper's tag types (PLMComponents.Parasolid.PK_.Unsafe): the NULL name of the null face tag.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public partial struct FACE_t
    {
        public static readonly FACE_t NULL = new FACE_t(0);
    }
}
