// Stand-in for the geometry kernel wrapper's PARTITION class (PLMComponents.Parasolid.PK_.Unsafe):
// partitions group entities; one is current and receives what is created.
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class PARTITION
    {
        public struct delete_o_t
        {
            public LOGICAL_t delete_non_empty;
            public delete_o_t(bool defaults) { delete_non_empty = LOGICAL_t.@false; }
        }

        public static ERROR.code_t create_empty(PARTITION_t* partition)
        {
            if (!Kernel.Started) return Kernel.NotStarted("PARTITION.create_empty");
            *partition = Kernel.New(CLASS_t.PARTITION).Tag;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t set_current(PARTITION_t partition)
        {
            if (Kernel.Get(partition.Value, CLASS_t.PARTITION) == null) return Kernel.BadTag("PARTITION.set_current");
            Kernel.CurrentPartition = partition.Value;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t @is(PARTITION_t partition, LOGICAL_t* is_partition)
        {
            *is_partition = (LOGICAL_t)(Kernel.Get(partition.Value, CLASS_t.PARTITION) != null);
            return ERROR.code_t.no_errors;
        }

        /// <summary>Deletes a partition other than the current one, with its entities when delete_non_empty is set.</summary>
        public static ERROR.code_t delete(PARTITION_t partition, delete_o_t* options)
        {
            if (Kernel.Get(partition.Value, CLASS_t.PARTITION) == null || partition.Value == Kernel.CurrentPartition) return Kernel.BadTag("PARTITION.delete");
            var members = Kernel.Ents.Values.Where(e => e.Partition == partition.Value && e.Tag != partition.Value).Select(e => e.Tag).ToList();
            if (members.Count > 0 && (options == null || options->delete_non_empty == LOGICAL_t.@false))
                return Kernel.Fail(ERROR.code_t.partition_not_empty, "PARTITION.delete");
            foreach (var t in members) Kernel.Delete(t);
            Kernel.Delete(partition.Value);
            return ERROR.code_t.no_errors;
        }

        /// <summary>Marks the partition's state; PMARK.goto returns to it. The state is written through the delta frustrum.</summary>
        public static ERROR.code_t make_pmark(PARTITION_t partition, PMARK_t* pmark)
        {
            if (Kernel.Get(partition.Value, CLASS_t.PARTITION) == null) return Kernel.BadTag("PARTITION.make_pmark");
            var mark = Kernel.New(CLASS_t.PMARK);
            mark.Partition = partition.Value;
            var code = PMARK.Save(mark);
            if (code != ERROR.code_t.no_errors)
            {
                Kernel.Ents.Remove(mark.Tag);
                return Kernel.Fail(code, "PARTITION.make_pmark");
            }
            *pmark = mark.Tag;
            return ERROR.code_t.no_errors;
        }
    }
}
