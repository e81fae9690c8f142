/*
 * Collects positive body tags in the order they are added and later deletes every collected entity
 * through PsUtility.DeleteEntity. It then empties the list, so a second DeleteAllBodies call finds
 * nothing left to delete.
 */
using System.Collections.Generic;

namespace DRARINIX.Drivers
{
    public class DRARINIXTransBodyList
    {
        private readonly List<int> m_PsBodies = new List<int>();
        /// <summary>
        /// Tags of zero or below are dropped silently, so Count reports only the accepted tags.
        /// </summary>
        public void AddBody(int iBodyTag)
        {
            if (iBodyTag > 0)
            {
                m_PsBodies.Add(iBodyTag);
            }
        }

        public int Count
        {
            get { return m_PsBodies.Count; }
        }

        public void DeleteAllBodies()
        {
            if (m_PsBodies == null || m_PsBodies.Count < 1)
                return;

            int count = m_PsBodies.Count;
            for (int i = 0; i < count; i++)
            {
                PsUtility.DeleteEntity(m_PsBodies[i]);
            }
            m_PsBodies.Clear();
        }
    }
}
