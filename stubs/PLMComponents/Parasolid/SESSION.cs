// Stand-in for the geometry kernel wrapper's SESSION class (PLMComponents.Parasolid.PK_.Unsafe):
// registers the frustrum, starts and stops the kernel, and answers session-wide queries.
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class SESSION
    {
        /// <summary>The application's callbacks for start/stop, memory, files and graphical output.</summary>
        public struct frustrum_t
        {
            public FSTART.f_t fstart;
            public FSTOP.f_t fstop;
            public FABORT.f_t fabort;
            public FMALLO.f_t fmallo;
            public FMFREE.f_t fmfree;
            public FFOPRD.f_t ffoprd;
            public FFOPWR.f_t ffopwr;
            public FFCLOS.f_t ffclos;
            public FFREAD.f_t ffread;
            public FFWRIT.f_t ffwrit;
            public GOCLSG.f_t goclsg;
            public GOOPSG.f_t goopsg;
            public GOSGMT.f_t gosgmt;
            public UCOPRD.f_t ucoprd;
            public UCOPWR.f_t ucopwr;
        }

        static readonly string[] SystemAttdefs = { "SDL/TYSA_COLOUR", "SDL/TYSA_COLOUR_2", "SDL/TYSA_TRANSLUCENCY" };

        public struct start_o_t
        {
            public LOGICAL_t journalling;
            public start_o_t(bool defaults) { journalling = LOGICAL_t.@false; }
        }

        public static ERROR.code_t register_frustrum(frustrum_t frustrum)
        {
            if (Kernel.Started) return Kernel.Fail(ERROR.code_t.session_already_started, "SESSION.register_frustrum");
            Kernel.Frustrum = frustrum;
            Kernel.FrustrumRegistered = true;
            return ERROR.code_t.no_errors;
        }

        /// <summary>Starts the kernel through the frustrum's start callback, with one empty partition current.</summary>
        public static ERROR.code_t start(start_o_t* options)
        {
            if (Kernel.Started) return Kernel.Fail(ERROR.code_t.session_already_started, "SESSION.start");
            if (!Kernel.FrustrumRegistered || Kernel.Frustrum.fstart == null) return Kernel.Fail(ERROR.code_t.session_not_started, "SESSION.start");
            int ifail = 0;
            Kernel.Frustrum.fstart(&ifail);
            if (ifail != 0) return Kernel.Fail(ERROR.code_t.session_not_started, "SESSION.start");
            Kernel.Reset();
            Kernel.Started = true;
            Kernel.CurrentPartition = Kernel.New(CLASS_t.PARTITION).Tag;
            // The kernel's system attribute definitions, made in the same order every session so
            // that their tags stay the same across a restart.
            foreach (var name in SystemAttdefs) Kernel.New(CLASS_t.ATTDEF).Text = name;
            return ERROR.code_t.no_errors;
        }

        /// <summary>Stops the kernel through the frustrum's stop callback; every entity is gone afterwards.</summary>
        public static ERROR.code_t stop()
        {
            if (!Kernel.Started) return Kernel.Fail(ERROR.code_t.session_not_started, "SESSION.stop");
            int ifail = 0;
            Kernel.Frustrum.fstop?.Invoke(&ifail);
            Kernel.Started = false;
            Kernel.Reset();
            return ERROR.code_t.no_errors;
        }

        /// <summary>How many threads the kernel may use; the stand-in keeps the number and works on one.</summary>
        public static ERROR.code_t set_smp(int n_threads)
        {
            if (!Kernel.Started) return Kernel.NotStarted("SESSION.set_smp");
            if (n_threads < 1) return Kernel.Fail(ERROR.code_t.bad_value, "SESSION.set_smp");
            Kernel.Threads = n_threads;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t tidy() => Kernel.Started ? ERROR.code_t.no_errors : Kernel.NotStarted("SESSION.tidy");

        public static ERROR.code_t ask_curr_partition(PARTITION_t* partition)
        {
            if (!Kernel.Started) return Kernel.NotStarted("SESSION.ask_curr_partition");
            *partition = Kernel.CurrentPartition;
            return ERROR.code_t.no_errors;
        }

        /// <summary>The parts (bodies and assemblies) in the session.</summary>
        public static ERROR.code_t ask_parts(int* n_parts, PART_t** parts)
        {
            if (!Kernel.Started) return Kernel.NotStarted("SESSION.ask_parts");
            Kernel.Tags(Kernel.Ents.Values.Where(e => e.Body == 0 && (e.Class == CLASS_t.BODY || e.Class == CLASS_t.ASSEMBLY)).Select(e => e.Tag).OrderBy(t => t), n_parts, parts);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_precision(double* precision)
        {
            if (!Kernel.Started) return Kernel.NotStarted("SESSION.ask_precision");
            *precision = Kernel.Precision;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t set_precision(double precision)
        {
            if (!Kernel.Started) return Kernel.NotStarted("SESSION.set_precision");
            if (precision <= 0) return Kernel.Fail(ERROR.code_t.bad_value, "SESSION.set_precision");
            Kernel.Precision = precision;
            return ERROR.code_t.no_errors;
        }
    }
}
