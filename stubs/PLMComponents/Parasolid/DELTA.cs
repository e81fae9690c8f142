// Stand-in for the geometry kernel wrapper's DELTA class (PLMComponents.Parasolid.PK_.Unsafe):
// the application's callbacks that keep the kernel's rollback data (see PMARK).
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class DELTA
    {
        public delegate ERROR.code_t open_for_read_f_t(DELTA_t key);
        public delegate ERROR.code_t open_for_write_f_t(PMARK_t pmark, DELTA_t* key);
        public delegate ERROR.code_t read_f_t(DELTA_t key, uint n_bytes, byte* bytes);
        public delegate ERROR.code_t write_f_t(DELTA_t key, uint n_bytes, byte* bytes);
        public delegate ERROR.code_t close_f_t(DELTA_t key);
        public delegate ERROR.code_t delete_f_t(DELTA_t key);

        public struct frustrum_t
        {
            public open_for_read_f_t open_for_read_fn;
            public open_for_write_f_t open_for_write_fn;
            public read_f_t read_fn;
            public write_f_t write_fn;
            public close_f_t close_fn;
            public delete_f_t delete_fn;
        }

        public static ERROR.code_t register_callbacks(frustrum_t frustrum)
        {
            Kernel.Deltas = frustrum;
            Kernel.DeltasRegistered = true;
            return ERROR.code_t.no_errors;
        }
    }

    public partial struct DELTA_t
    {
        public static explicit operator DELTA_t(uint value) => new DELTA_t((int)value);
    }
}
