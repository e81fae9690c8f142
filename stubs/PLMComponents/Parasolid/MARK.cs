// Stand-in for the geometry kernel wrapper's MARK class (PLMComponents.Parasolid.PK_.Unsafe):
// session marks, made and deleted around an operation.
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe partial class MARK
    {
        public static ERROR.code_t create(MARK_t* mark)
        {
            if (!Kernel.Started) return Kernel.NotStarted("MARK.create");
            var state = Kernel.Ents.Values.Where(e => e.Class != CLASS_t.MARK).Select(e => e.Clone()).ToList();
            *mark = Kernel.New(CLASS_t.MARK).Tag;
            States[mark->Value] = state;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t delete(MARK_t mark)
        {
            if (Kernel.Get(mark.Value, CLASS_t.MARK) == null) return Kernel.BadTag("MARK.delete");
            Kernel.Delete(mark.Value);
            States.Remove(mark.Value);
            return ERROR.code_t.no_errors;
        }
    }
}
