/*
 * Holds two untyped values together; the default constructor leaves both null, and either field
 * can be reassigned freely.
 */
namespace DRARINIX.MelveTor
{
    public sealed class PairObject
    {
        public object First;
        public object Second;

        public PairObject()
        {
            First = null;
            Second = null;
        }

        public PairObject(object first, object second)
        {
            First = first;
            Second = second;
        }
    }
}
