using System;
namespace DRARINIX.Drivers
{
    /// <summary>
    /// The documents' one geometry-kernel session: started by the first document that needs it,
    /// its current partition reset when a document's partition is deleted, stopped on request.
    /// </summary>
    public static class ParasolidKernel
    {
        private static Session s_session;

        /// <summary>Starts the kernel session unless one is running.</summary>
        public static void CreateKernelObject()
        {
            if (s_session == null)
            {
                s_session = new Session();
                s_session.Start();
            }
        }

        /// <summary>Makes the session's own partition current again.</summary>
        public static void ResetSessionPartition()
        {
            CreateKernelObject();
            s_session.ResetSessionPartition();
        }

        public static void StopSession()
        {
            if (s_session != null)
            {
                s_session.Stop();
                s_session = null;
            }
        }
    }
}
