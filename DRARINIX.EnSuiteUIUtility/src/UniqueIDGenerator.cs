namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>
    /// Hands out process-wide unique positive ids, used as tree node keys, GL display list ids and
    /// GL pick names. Ids only count up, so a deleted id is never handed out again before
    /// ResetUniqueTags.
    /// </summary>
    public static class UniqueIDGenerator
    {
        private static readonly object s_lock = new object();
        private static int s_nextTag = 1;

        public static int GetUniqueTag()
        {
            return GetUniqueTags(1);
        }

        /// <summary>Reserves count consecutive ids and returns the first.</summary>
        public static int GetUniqueTags(int count)
        {
            lock (s_lock)
            {
                int first = s_nextTag;
                s_nextTag += count;
                return first;
            }
        }

        /// <summary>Releases an id; ids are not reused, so there is nothing to undo.</summary>
        public static void DeleteUniqueId(int id)
        {
        }

        /// <summary>Starts the numbering again, once every earlier id has been released.</summary>
        public static void ResetUniqueTags()
        {
            lock (s_lock)
            {
                s_nextTag = 1;
            }
        }
    }
}
