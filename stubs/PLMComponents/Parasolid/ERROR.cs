// Stand-in for the geometry kernel wrapper's ERROR class (PLMComponents.Parasolid.PK_.Unsafe):
// the error codes every kernel function returns and the registration of the application's handler.
namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class ERROR
    {
        /// <summary>The no-error code stands under the several names its callers use.</summary>
        public enum code_t
        {
            no_errors = 0, PK_ERROR_no_errors = 0, NONE = 0, NO_ERROR = 0, OK = 0, Okay = 0,
            session_not_started = 1, session_already_started = 2, bad_tag = 3, wrong_class = 4, bad_value = 5,
            not_implemented = 6, PK_ERROR_bad_delta = 7, PK_ERROR_corrupt_data = 8, PK_ERROR_out_of_memory = 9,
            file_read_failure = 10, file_write_failure = 11, PARALLEL = 12, PK_ERROR_vector_zero_length = 13,
            PK_ERROR_bad_transf = 14, partition_not_empty = 15
        }

        /// <summary>What the handler is told about a failed call.</summary>
        public struct sf_t
        {
            public code_t code;
            public string function;
        }

        public delegate code_t handler_f_t(sf_t* error);

        public struct frustrum_t { public handler_f_t handler_fn; }

        public static code_t register_callbacks(frustrum_t frustrum)
        {
            Kernel.Errors = frustrum;
            Kernel.ErrorsRegistered = true;
            return code_t.no_errors;
        }
    }
}
