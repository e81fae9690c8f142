/*
 * Keeps one process-wide bulletin board in the static m_BB and wraps its native calls. Initialize
 * creates it once, StartBB and CloseBB switch its status between live and dead, IsBulletinBoardON
 * reads that status back, and GetModifiedEntity pulls the logged events and sorts entity ids into
 * new, deleted and changed lists. Every public static method dereferences m_BB, so Initialize must
 * run first or they throw a NullReferenceException. New and changed ids are filtered through
 * IsValidEntity, which keeps only bodies, assemblies and parts.
 */
using System;
using System.Collections;
using PLMComponents;
using PLMComponents.Parasolid;
using PK_ = PLMComponents.Parasolid.PK_;
using System.Windows.Forms;

namespace DRARINIX.Drivers
{
    public partial class BulletinBoard
    {
        #region Private Members
        /// <summary>
        /// Shared instance; the setter below can replace it, and setting it to null lets Initialize
        /// create a fresh one.
        /// </summary>
        static BulletinBoard m_BB=null;

        /// <summary>
        /// Native board handle passed to every status and event call below.
        /// </summary>
        PK_.Unsafe.BB_t m_BBoard;

        #endregion

        #region Constructors
       
        #endregion

        #region Properties
        public static BulletinBoard BBClassVariable
        {
            set
            {
                m_BB = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// While m_BB is set, a second call throws, so only one board exists per process; the early
        /// return skips the throw on the first call.
        /// </summary>
        internal static void Initialize()
        {
            if (m_BB == null)
            {
                m_BB = new BulletinBoard();
                m_BB.CreateBB();
                return;
            }
            throw new Exception("Multiple Sessions cannot be created");
        }   
        public static void StartBB()
        {
            PK_.Unsafe.ERROR.code_t code = 0;
            // Any nonzero error code from the status change becomes an exception, so callers
            // either get a live board or an exception.
            code = PK_.Unsafe.BB.set_status(m_BB.m_BBoard, PK_.Unsafe.BB.status_t.PK_BB_status_live_c);
            if (code != 0)
            {
                throw new Exception("Bluittin Board Unable to Start");
            }
        }

        public unsafe static void GetModifiedEntity(ref ArrayList NewEnty, bool NeedNewEnty, ref ArrayList DeletedEnty, bool NeedDelEnty, ref ArrayList ChangedEnty, bool needchangdEnty)
        {
            int i = 0;
            int n_events;
            int* logArray;
            int* action;
            PK_.Unsafe.ENTITY_t* Entity;
            PK_.Unsafe.BB.event_t* events;
            PK_.Unsafe.CLASS_t * Class;
            // The returned arrays are parallel and indexed by event number, so Entity[i] and
            // events[i] describe the same event.
            PK_.Unsafe.BB.output_events(m_BB.m_BBoard, PK_.Unsafe.LOGICAL_t.@true, &n_events, &logArray, &Entity, &events, &Class, &action);
            for (i = 0; i < n_events; i++)
            {
                if (events[i] == PK_.Unsafe.BB.event_t.PK_BB_event_new_c)
                {
                    // The Contains check keeps each id once per list, even across several events
                    // or a list passed in non-empty; two new events for entity 42 add it once.
                    if (NeedNewEnty && !NewEnty.Contains((int)Entity[i]))
                    {
                        //Check for validit of entity before attaching
                        if(m_BB.IsValidEntity((int)Entity[i]))
                        NewEnty.Add((int)Entity[i]);
                    }
                }
                if (events[i] == PK_.Unsafe.BB.event_t.PK_BB_event_del_c)
                {
                    // Deleted ids skip IsValidEntity and are added as logged.
                    if (NeedDelEnty && !DeletedEnty.Contains((int)Entity[i]))
                    {   
                        DeletedEnty.Add((int)Entity[i]);
                    }
                }
                if (events[i] == PK_.Unsafe.BB.event_t.PK_BB_event_chge_c)
                {
                    if (needchangdEnty && !ChangedEnty.Contains((int)Entity[i]))
                    {
                        //Check for validit of entity before attaching
                        if (m_BB.IsValidEntity((int)Entity[i]))
                        ChangedEnty.Add((int)Entity[i]);
                    }
                }
            }
            // The five native arrays are freed only when events were returned.
            if (n_events != 0)
            {
                PK_.Unsafe.MEMORY.free(logArray);
                PK_.Unsafe.MEMORY.free(Entity);
                PK_.Unsafe.MEMORY.free(events);
                PK_.Unsafe.MEMORY.free(Class);
                PK_.Unsafe.MEMORY.free(action);
            }
        }

        public static void CloseBB()
        {
            // The return code is ignored here, unlike in StartBB.
            PK_.Unsafe.BB.set_status(m_BB.m_BBoard, PK_.Unsafe.BB.status_t.PK_BB_status_dead_c);
        }

        public unsafe static bool IsBulletinBoardON()
        {
            // Starts as dead, so only a status reported as live yields true.
            PK_.Unsafe.BB.status_t status = PK_.Unsafe.BB.status_t.PK_BB_status_dead_c;
            PK_.Unsafe.BB.ask_status(m_BB.m_BBoard, &status);
            if (status == PK_.Unsafe.BB.status_t.PK_BB_status_live_c)
            {
                return true;
            }
            return false;
        }
        #endregion

        private unsafe bool IsValidEntity(Int32 entid)
        {
            PK_.Unsafe.BODY_t Body_t=0;
            PK_.Unsafe.CLASS_t entClass;
            PK_.Unsafe.LOGICAL_t valid = PK_.Unsafe.LOGICAL_t.@false;
           
            // Ids that are not entities return false before their class is asked.
            PK_.Unsafe.ENTITY.@is(entid, &valid);
            if (!(bool)valid)
            {
                return false;
            }
            PK_.Unsafe.ENTITY.ask_class((PK_.Unsafe.ENTITY_t)entid, &entClass);
            //Add to list only if body, assembly or part
            if (entClass == PK_.Unsafe.CLASS_t.PK_CLASS_body || entClass == PK_.Unsafe.CLASS_t.PK_CLASS_assembly || entClass == PK_.Unsafe.CLASS_t.PK_CLASS_part)
            {
                return true;
            }
            return false;
            
        }
    }
}
