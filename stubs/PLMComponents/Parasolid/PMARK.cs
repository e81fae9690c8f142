// Stand-in for the geometry kernel wrapper's PMARK class (PLMComponents.Parasolid.PK_.Unsafe):
// partition marks. A mark keeps the partition's entities as the kernel's text form, written and
// read back through the application's delta frustrum when one is registered.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class PMARK
    {
        internal static ERROR.code_t Save(Ent mark)
        {
            // Each mark keeps a full copy of the partition's entities, unlike the kernel, which
            // records only the changes between marks.
            var ents = Kernel.Ents.Values.Where(e => e.Partition == mark.Partition && e.Class != CLASS_t.PMARK && e.Tag != mark.Partition).OrderBy(e => e.Tag);
            var bytes = Encoding.UTF8.GetBytes(Kernel.Write(ents));
            if (!Kernel.DeltasRegistered)
            {
                mark.Text = Encoding.UTF8.GetString(bytes);
                return ERROR.code_t.no_errors;
            }
            DELTA_t key;
            var code = Kernel.Deltas.open_for_write_fn(mark.Tag, &key);
            if (code != ERROR.code_t.no_errors) return code;
            fixed (byte* p = bytes) code = Kernel.Deltas.write_fn(key, (uint)bytes.Length, p);
            Kernel.Deltas.close_fn(key);
            mark.Ints = new[] { bytes.Length, key.Value };
            return code;
        }

        static string Load(Ent mark, out ERROR.code_t code)
        {
            code = ERROR.code_t.no_errors;
            if (mark.Ints.Length < 2) return mark.Text;
            var bytes = new byte[mark.Ints[0]];
            DELTA_t key = mark.Ints[1];
            code = Kernel.Deltas.open_for_read_fn(key);
            if (code != ERROR.code_t.no_errors) return null;
            fixed (byte* p = bytes) code = Kernel.Deltas.read_fn(key, (uint)bytes.Length, p);
            Kernel.Deltas.close_fn(key);
            return code == ERROR.code_t.no_errors ? Encoding.UTF8.GetString(bytes) : null;
        }

        /// <summary>Returns the mark's partition to the state it had when the mark was made; the counts tell what was re-made, changed and removed.</summary>
        public static ERROR.code_t @goto(PMARK_t pmark, int* n_new, ENTITY_t** new_entities, int* n_mod, ENTITY_t** mod_entities, int* n_del, int** del_entities)
        {
            var mark = Kernel.Get(pmark.Value, CLASS_t.PMARK);
            if (mark == null) return Kernel.BadTag("PMARK.goto");
            var text = Load(mark, out var code);
            var saved = text == null ? null : Kernel.Read(text);
            if (saved == null) return Kernel.Fail(code != ERROR.code_t.no_errors ? code : ERROR.code_t.PK_ERROR_corrupt_data, "PMARK.goto");
            var now = Kernel.Ents.Values.Where(e => e.Partition == mark.Partition && e.Class != CLASS_t.PMARK && e.Tag != mark.Partition).ToList();
            var savedTags = new HashSet<int>(saved.Select(e => e.Tag));
            var nowTags = new HashSet<int>(now.Select(e => e.Tag));
            foreach (var e in now) Kernel.Ents.Remove(e.Tag);
            foreach (var e in saved) Kernel.Ents[e.Tag] = e;
            Kernel.Tags(saved.Where(e => !nowTags.Contains(e.Tag)).Select(e => e.Tag), n_new, new_entities);
            // Every saved entity that still exists is listed as modified, whether or not it
            // changed, unlike the kernel, which reports only the entities that did change.
            Kernel.Tags(saved.Where(e => nowTags.Contains(e.Tag)).Select(e => e.Tag), n_mod, mod_entities);
            Kernel.Tags(now.Where(e => !savedTags.Contains(e.Tag)).Select(e => e.Tag), n_del, del_entities);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t delete(int n_pmarks, PMARK_t* pmarks, int* n_failed, PMARK_t** failed)
        {
            var bad = new List<int>();
            for (int i = 0; i < n_pmarks; i++)
            {
                var mark = Kernel.Get(pmarks[i].Value, CLASS_t.PMARK);
                if (mark == null) { bad.Add(pmarks[i].Value); continue; }
                if (mark.Ints.Length >= 2) Kernel.Deltas.delete_fn(mark.Ints[1]);
                Kernel.Delete(mark.Tag);
            }
            Kernel.Tags(bad, n_failed, failed);
            return Kernel.Started ? ERROR.code_t.no_errors : Kernel.NotStarted("PMARK.delete");
        }
    }
}
