// Stand-in for the GL object of a body in the core-profile (GL4) renderer, which is not rebuilt
// here: the compatibility-profile display of this build creates none, so a data object's
// GLDataObject stays null and the tools' GL4 branches are not taken. It keeps what those branches
// read (the object id, each entity's run of indices, the colour buffer, the edges' original ids)
// and draws nothing.
using System.Collections.Generic;
using DRARINIX.CoreProfileDisplayUtility;

namespace DRARINIX.MelveTor
{
    public class CCEGLDataObject
    {
        /// <summary>The id of the body's GL object in the document's render data.</summary>
        public int GLOBJECTID;

        /// <summary>Entity (face, edge) id to its run of indices in the body's buffers.</summary>
        public Dictionary<int, CoreProfileUtility.BufferIndexDetail> EntityGLIndices = new Dictionary<int, CoreProfileUtility.BufferIndexDetail>();

        /// <summary>The body's vertex buffers.</summary>
        public CoreProfileUtility.VboDetails GLDataVbo = new CoreProfileUtility.VboDetails();

        /// <summary>Edge id in the buffers to the edge's original (kernel) id.</summary>
        public Dictionary<int, int> m_EdgeOriginalIds = new Dictionary<int, int>();

        /// <summary>Draws the entity's strips of the given kinds (nothing is uploaded here).</summary>
        public void DrawEntity(int entityId, SortedList<CoreProfileUtility.BufferDataType, bool> stripTypes)
        {
        }
    }

    public partial class DRARINIXItemObjects
    {
        /// <summary>The object's GL data in a core-profile display; null in the compatibility-profile display.</summary>
        public CCEGLDataObject GLDataObject { get; set; }
    }
}
