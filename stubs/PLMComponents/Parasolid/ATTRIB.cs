// Stand-in for the geometry kernel wrapper's ATTRIB class (PLMComponents.Parasolid.PK_.Unsafe):
// attributes hang on an entity under a definition and hold ints or doubles (one field here).
using System.Collections.Generic;
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class ATTRIB
    {
        internal static IEnumerable<Ent> Of(int owner, int attdef) =>
            Kernel.Ents.Values.Where(a => a.Class == CLASS_t.ATTRIB && a.Owner == owner && (attdef == 0 || a.Geom == attdef)).OrderBy(a => a.Tag).ToList();

        public static ERROR.code_t create_empty(ENTITY_t owner, ATTDEF_t attdef, ATTRIB_t* attrib)
        {
            var o = Kernel.Get(owner.Value);
            if (o == null || Kernel.Get(attdef.Value, CLASS_t.ATTDEF) == null) return Kernel.BadTag("ATTRIB.create_empty");
            var a = Kernel.New(CLASS_t.ATTRIB, o.Body != 0 ? o.Body : 0);
            a.Owner = owner.Value;
            a.Geom = attdef.Value;
            *attrib = a.Tag;
            Kernel.Changed(owner.Value);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t create_empty(ENTITY_t owner, ATTDEF_t attdef, out ATTRIB_t attrib)
        {
            ATTRIB_t a = 0;
            var code = create_empty(owner, attdef, &a);
            attrib = a;
            return code;
        }

        /// <summary>
        /// In every method here the field argument is ignored, because the attribute keeps one int
        /// list and one double list; in Parasolid, field picks which field of the attribute is set
        /// or read.
        /// </summary>
        public static ERROR.code_t set_ints(ATTRIB_t attrib, int field, int n_ints, int* ints)
        {
            var a = Kernel.Get(attrib.Value, CLASS_t.ATTRIB);
            if (a == null) return Kernel.BadTag("ATTRIB.set_ints");
            a.Ints = new int[n_ints];
            for (int i = 0; i < n_ints; i++) a.Ints[i] = ints[i];
            Kernel.Changed(a.Owner);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t set_doubles(ATTRIB_t attrib, int field, int n_doubles, double[] doubles)
        {
            var a = Kernel.Get(attrib.Value, CLASS_t.ATTRIB);
            if (a == null) return Kernel.BadTag("ATTRIB.set_doubles");
            a.Doubles = doubles.Take(n_doubles).ToArray();
            Kernel.Changed(a.Owner);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_ints(ATTRIB_t attrib, int field, int* n_ints, int** ints)
        {
            var a = Kernel.Get(attrib.Value, CLASS_t.ATTRIB);
            if (a == null) { *n_ints = 0; return Kernel.BadTag("ATTRIB.ask_ints"); }
            *n_ints = a.Ints.Length;
            *ints = Kernel.Array(a.Ints);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_doubles(ATTRIB_t attrib, int field, int* n_doubles, double** doubles)
        {
            var a = Kernel.Get(attrib.Value, CLASS_t.ATTRIB);
            if (a == null) { *n_doubles = 0; return Kernel.BadTag("ATTRIB.ask_doubles"); }
            *n_doubles = a.Doubles.Length;
            *doubles = Kernel.Array(a.Doubles);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_doubles(ATTRIB_t attrib, int field, out int n_doubles, out double* doubles)
        {
            int n = 0;
            double* d = null;
            var code = ask_doubles(attrib, field, &n, &d);
            n_doubles = n;
            doubles = d;
            return code;
        }
    }
}
