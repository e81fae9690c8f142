using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.MelveTor
{
    /// <summary>
    /// A PMI item node used as a manipulator arrow (section view, move component): which arrow of
    /// the move plane it is and that plane; and its draw in a core-profile frame.
    /// </summary>
    public partial class PMIItemNode
    {
        /// <summary>The arrow of the move-component plane this node draws.</summary>
        public MoveCompPlane.ArrowDir Direction;

        /// <summary>The move-component plane the arrow belongs to (shared, not a copy).</summary>
        public MoveCompPlane m_MoveCompPlane;

        /// <summary>
        /// Draws the node in a core-profile frame; the compatibility-profile display draws it in
        /// immediate mode, as ReDraw does, whatever the category.
        /// </summary>
        public void DrawCoreProfile(DRAWCATEGORY category)
        {
            ReDraw();
        }
    }
}
