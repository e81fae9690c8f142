// Stand-in for the geometry kernel wrapper's ATTDEF class (PLMComponents.Parasolid.PK_.Unsafe):
// attribute definitions, found by name. The callers create none, so a definition is made the
// first time its name is asked for.
using System.Linq;
using System.Text;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public struct ATTDEF_sf_t
    {
        public string name;
        public int n_fields;
    }

    public static unsafe class ATTDEF
    {
        public static ERROR.code_t find(string name, ATTDEF_t* attdef)
        {
            if (!Kernel.Started) { *attdef = 0; return Kernel.NotStarted("ATTDEF.find"); }
            var def = Kernel.Ents.Values.FirstOrDefault(e => e.Class == CLASS_t.ATTDEF && e.Text == name);
            if (def == null)
            {
                def = Kernel.New(CLASS_t.ATTDEF);
                def.Text = name;
            }
            *attdef = def.Tag;
            return ERROR.code_t.no_errors;
        }

        /// <summary>The name as bytes; it ends at a zero or at the first byte that cannot be part of a name.</summary>
        public static ERROR.code_t find(byte* name, ATTDEF_t* attdef)
        {
            var sb = new StringBuilder();
            for (int i = 0; name[i] > 32 && name[i] < 127; i++) sb.Append((char)name[i]);
            return find(sb.ToString(), attdef);
        }

        public static ERROR.code_t find(void* name, out ATTDEF_t attdef)
        {
            ATTDEF_t d = 0;
            var code = find((byte*)name, &d);
            attdef = d;
            return code;
        }

        public static ERROR.code_t ask(ATTDEF_t attdef, ATTDEF_sf_t* definition)
        {
            var def = Kernel.Get(attdef.Value, CLASS_t.ATTDEF);
            if (def == null) return Kernel.BadTag("ATTDEF.ask");
            definition->name = def.Text;
            definition->n_fields = 1;
            return ERROR.code_t.no_errors;
        }
    }
}
