// Stand-in for the geometry kernel wrapper's MEMORY class (PLMComponents.Parasolid.PK_.Unsafe):
// arrays the kernel returns are allocated through the registered callbacks and freed here.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class MEMORY
    {
        public delegate void* alloc_f_t(ulong nBytes);
        public delegate void free_f_t(void* memory);

        public struct frustrum_t
        {
            public alloc_f_t alloc_fn;
            public free_f_t free_fn;
        }

        public static ERROR.code_t register_callbacks(frustrum_t frustrum)
        {
            Kernel.Memory = frustrum;
            Kernel.MemoryRegistered = true;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t free(void* memory)
        {
            Kernel.Free(memory);
            return ERROR.code_t.no_errors;
        }
    }
}
