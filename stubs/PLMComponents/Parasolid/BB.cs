// Stand-in for the geometry kernel wrapper's BB class (PLMComponents.Parasolid.PK_.Unsafe):
// bulletin boards record which entities are made, changed and deleted while they are live.
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    /// <summary>
    /// Keeps each board as a kernel entity whose Type field holds its dead or live status, with its
    /// event list in Kernel.BBEvents under its tag; output_events copies that list into parallel
    /// arrays, left unset when it is empty, and clears it on request.
    /// </summary>
    public static unsafe class BB
    {
        public enum status_t { PK_BB_status_dead_c = 0, PK_BB_status_live_c = 1 }

        public enum event_t { PK_BB_event_new_c = 1, PK_BB_event_del_c = 2, PK_BB_event_chge_c = 3 }

        internal struct Event
        {
            public int Tag;
            public event_t Kind;
            public CLASS_t Class;
        }

        /// <summary>Makes a board, dead until set_status makes it live.</summary>
        public static ERROR.code_t create(BB_t* bb)
        {
            if (!Kernel.Started) return Kernel.NotStarted("BB.create");
            var board = Kernel.New(CLASS_t.BB);
            Kernel.BBEvents[board.Tag] = new System.Collections.Generic.List<Event>();
            *bb = board.Tag;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t set_status(BB_t bb, status_t status)
        {
            var board = Kernel.Get(bb.Value, CLASS_t.BB);
            if (board == null) return Kernel.BadTag("BB.set_status");
            board.Type = (int)status;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_status(BB_t bb, status_t* status)
        {
            var board = Kernel.Get(bb.Value, CLASS_t.BB);
            if (board == null) return Kernel.BadTag("BB.ask_status");
            *status = (status_t)board.Type;
            return ERROR.code_t.no_errors;
        }

        /// <summary>The events recorded so far, in order, as parallel arrays; empty clears the board.</summary>
        public static ERROR.code_t output_events(BB_t bb, LOGICAL_t empty, int* n_events, int** log, ENTITY_t** entities, event_t** events, CLASS_t** classes, int** actions)
        {
            if (Kernel.Get(bb.Value, CLASS_t.BB) == null) return Kernel.BadTag("BB.output_events");
            var list = Kernel.BBEvents[bb.Value];
            *n_events = list.Count;
            if (list.Count > 0)
            {
                *log = Kernel.Array(Enumerable.Range(0, list.Count).ToList());
                *entities = Kernel.Array(list.Select(e => (ENTITY_t)e.Tag).ToList());
                *events = Kernel.Array(list.Select(e => e.Kind).ToList());
                *classes = Kernel.Array(list.Select(e => e.Class).ToList());
                *actions = Kernel.Array(list.Select(e => (int)e.Kind).ToList());
            }
            if ((bool)empty) list.Clear();
            return ERROR.code_t.no_errors;
        }
    }
}
